/*
 * Maps the reUserRoles table that joins users to roles. idUser and idRole are the foreign keys of
 * its two navigations, and each link carries its own dates and active flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace RECON_DAL.Entities
{
    public class reUserRoles
    {
        public int id { get; set; }
        public int idUser { get; set; }
        public int idRole { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
        public bool active { get; set; }
        [ForeignKey("idUser")]
        public virtual caUsers caUsers { get; set; }
        [ForeignKey("idRole")]
        public virtual caRoles caRoles { get; set; }
    }
}
