/*
 * Person input with no name properties: curp, noCtrl, tel, cel and mail only.
 */
namespace RECON_DAL.Models
{
    public class caPersonInsertModel_RECON_DAL
    {
        public string curp { get; set; }
        public string noCtrl { get; set; }
        public string tel { get; set; }
        public string cel { get; set; }
        public string mail { get; set; }
    }
}
