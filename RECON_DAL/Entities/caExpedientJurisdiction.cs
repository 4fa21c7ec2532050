/*
 * Maps the caExpedientJurisdiction table as an int key with descrip text.
 */
namespace RECON_DAL.Entities
{
    public class caExpedientJurisdiction
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
