/*
 * User as returned to callers: the caUsers columns without password, its person nested, and its
 * roles listed as rolesModel entries.
 */
using System;
using System.Collections.Generic;

namespace RECON_DAL.Models
{
    public class caUserResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
        public bool active { get; set; }
        public int? idDepto { get; set; }
        public string username { get; set; }
        public caPersonResponseModel_RECON_DAL person { get; set; }
        public List<rolesModel_RECON_DAL> roles { get; set; }
    }
}
