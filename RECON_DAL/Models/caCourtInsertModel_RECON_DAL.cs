/*
 * Input for adding a court, carrying only its descrip text.
 */
namespace RECON_DAL.Models
{
    public class caCourtInsertModel_RECON_DAL
    {
        public string descrip { get; set; }
    }
}
