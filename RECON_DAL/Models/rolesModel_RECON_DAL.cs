/*
 * A user's role entry: id and role as in caRoles, plus fIns, fAct and active as in reUserRoles.
 */
using System;

namespace RECON_DAL.Models
{
    public class rolesModel_RECON_DAL
    {
        public int id { get; set; }
        public string role { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
        public bool active { get; set; }
    }
}
