/*
 * Response shape for caExpedientQuality: int key and descrip text.
 */
namespace RECON_DAL.Models
{
    public class caExpedientQualityResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
