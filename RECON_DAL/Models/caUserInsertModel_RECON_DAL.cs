/*
 * User input: username and password, the existing person's idPerson, an optional idDepto and role
 * ids.
 */
using System.Collections.Generic;

namespace RECON_DAL.Models
{
    public class caUserInsertModel_RECON_DAL
    {
        public string username { get; set; }
        public string password { get; set; }
        public int idPerson { get; set; }
        public int? idDepto { get; set; }
        public List<int> idRoles { get; set; }
    }
}
