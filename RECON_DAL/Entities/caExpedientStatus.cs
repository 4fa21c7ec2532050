/*
 * Maps the caExpedientStatus table as an int key with descrip text.
 */
namespace RECON_DAL.Entities
{
    public class caExpedientStatus
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
