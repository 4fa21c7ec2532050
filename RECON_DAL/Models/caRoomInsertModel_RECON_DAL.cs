/*
 * Input for adding a room, carrying only its descrip text.
 */
namespace RECON_DAL.Models
{
    public class caRoomInsertModel_RECON_DAL
    {
        public string descrip { get; set; }
    }
}
