/*
 * Role as returned to callers: the caRoles id and role text.
 */
namespace RECON_DAL.Models
{
    public class caRolResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string role { get; set; }
    }
}
