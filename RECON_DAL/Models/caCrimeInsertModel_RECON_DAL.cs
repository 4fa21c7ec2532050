/*
 * Input for adding a crime, carrying only its descrip text.
 */
namespace RECON_DAL.Models
{
    public class caCrimeInsertModel_RECON_DAL
    {
        public string descrip { get; set; }
    }
}
