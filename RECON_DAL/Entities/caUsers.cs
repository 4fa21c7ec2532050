/*
 * Maps the caUsers table. Each user points at one caPersons row through idPerson and holds its
 * reUserRoles links. The constructor starts that collection as an empty HashSet, so a new user can
 * be given roles before it is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace RECON_DAL.Entities
{
    public class caUsers
    {
        public caUsers()
        {
            reUserRoles = new HashSet<reUserRoles>();
        }

        public int id { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
        public bool active { get; set; }
        public int? idDepto { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public int idPerson { get; set; }
        [ForeignKey("idPerson")]
        public virtual caPersons caPersons { get; set; }
        public virtual ICollection<reUserRoles> reUserRoles { get; set; }
    }
}
