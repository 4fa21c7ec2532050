/*
 * Maps the caCourts table: int key, descrip text, fIns and optional fAct.
 */
using System;

namespace RECON_DAL.Entities
{
    public class caCourts
    {
        public int id { get; set; }
        public string descrip { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
    }
}
