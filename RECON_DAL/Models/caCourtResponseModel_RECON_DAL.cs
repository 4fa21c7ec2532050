/*
 * Court as returned to callers, with the same property names as caCourts.
 */
using System;

namespace RECON_DAL.Models
{
    public class caCourtResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public string descrip { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
    }
}
