/*
 * Person update input: a nullable id with noCtrl, tel, cel and mail; curp is not included.
 */
namespace RECON_DAL.Models
{
    public class caPersonUpdateModel_RECON_DAL
    {
        public int? id { get; set; }
        public string noCtrl { get; set; }
        public string tel { get; set; }
        public string cel { get; set; }
        public string mail { get; set; }
    }
}
