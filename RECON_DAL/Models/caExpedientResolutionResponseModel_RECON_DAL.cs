/*
 * Response shape for caExpedientResolution: int key and descrip text.
 */
namespace RECON_DAL.Models
{
    public class caExpedientResolutionResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
