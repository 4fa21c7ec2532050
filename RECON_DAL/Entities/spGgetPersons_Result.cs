/*
 * Row shape for each SELECT * row of spGgetPersons. SqlQuery fills properties by column name, so
 * these names must stay equal to the caPersons column names.
 */
using System;

namespace RECON_DAL.Entities
{
    public class spGgetPersons_Result
    {
        public int id { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
        public string noCtrl { get; set; }
        public string curp { get; set; }
        public string primerApellido { get; set; }
        public string segundoApellido { get; set; }
        public string nombres { get; set; }
        public string tel { get; set; }
        public string cel { get; set; }
        public string mail { get; set; }
    }
}
