/*
 * Input for adding a freedom, carrying only its descrip text.
 */
namespace RECON_DAL.Models
{
    public class caFreedomInsertModel_RECON_DAL
    {
        public string descrip { get; set; }
    }
}
