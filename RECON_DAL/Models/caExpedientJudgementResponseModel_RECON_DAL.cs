/*
 * Response shape for caExpedientJudgement: int key and descrip text.
 */
namespace RECON_DAL.Models
{
    public class caExpedientJudgementResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string descrip { get; set; }
    }
}
