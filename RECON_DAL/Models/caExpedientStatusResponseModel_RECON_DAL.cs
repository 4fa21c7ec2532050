/*
 * Response shape for caExpedientStatus: int key and descrip text.
 */
namespace RECON_DAL.Models
{
    public class caExpedientStatusResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
