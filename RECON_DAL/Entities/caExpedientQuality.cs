/*
 * Maps the caExpedientQuality table as an int key with descrip text.
 */
namespace RECON_DAL.Entities
{
    public class caExpedientQuality
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
