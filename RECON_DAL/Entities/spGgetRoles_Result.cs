/*
 * Row shape for spGgetRoles, filled by column name from caRoles.
 */
namespace RECON_DAL.Entities
{
    public class spGgetRoles_Result
    {
        public int id { get; set; }
        public string role { get; set; }
    }
}
