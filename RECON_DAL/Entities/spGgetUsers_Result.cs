/*
 * One flattened row of spGgetUsers: a user, its person and one of its roles. SqlQuery matches each
 * property to a column alias in that query, so renaming either side breaks the mapping. A user
 * with several roles appears once per role, with the user and person fields repeated on each row.
 * The user's password is not selected.
 */
using System;

namespace RECON_DAL.Entities
{
    public class spGgetUsers_Result
    {
        public int caUsersid { get; set; }
        public DateTime caUsersfIns { get; set; }
        public DateTime? caUsersFAct { get; set; }
        public bool caUsersActive { get; set; }
        public int? caUsersIdDepto { get; set; }
        public string caUsersUsername { get; set; }
        public int caPersonsId { get; set; }
        public DateTime caPersonsFIns { get; set; }
        public DateTime? caPersonsFAct { get; set; }
        public string caPersonsNoCtrl { get; set; }
        public string caPersonsCurp { get; set; }
        public string caPersonsPrimerApellido { get; set; }
        public string caPersonsSegundoApellido { get; set; }
        public string caPersonsNombres { get; set; }
        public string caPersonsTel { get; set; }
        public string caPersonsCel { get; set; }
        public string caPersonsMail { get; set; }
        public int caRolesId { get; set; }
        public string caRolesRole { get; set; }
        public DateTime reUserRolesFIns { get; set; }
        public DateTime? reUserRolesFAct { get; set; }
        public bool reUserRolesActive { get; set; }
    }
}
