/*
 * Paging metadata for a list request: skip, take, filter and total_count.
 */
namespace RECON_DAL.Models
{
    public class _MetadataModel_RECON_DAL
    {
        public int? skip { get; set; }
        public int? take { get; set; }
        public string filter { get; set; }
        public int total_count { get; set; }
    }
}
