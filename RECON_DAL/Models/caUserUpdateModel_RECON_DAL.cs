/*
 * User update input in which every value property is nullable; idRoles is a list of role ids.
 */
using System.Collections.Generic;

namespace RECON_DAL.Models
{
    public class caUserUpdateModel_RECON_DAL
    {
        public int? id { get; set; }
        public bool? active { get; set; }
        public int? idPerson { get; set; }
        public int? idDepto { get; set; }
        public string password { get; set; }
        public List<int> idRoles { get; set; }
    }
}
