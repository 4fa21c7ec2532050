/*
 * Maps the caRoles table; reUserRoles rows point at it through idRole.
 */
namespace RECON_DAL.Entities
{
    public class caRoles
    {
        public int id { get; set; }
        public string role { get; set; }
    }
}
