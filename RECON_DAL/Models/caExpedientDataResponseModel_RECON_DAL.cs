/*
 * Key and the two dates of a maExpedients row, for responses.
 */
using System;

namespace RECON_DAL.Models
{
    public class caExpedientDataResponseModel_RECON_DAL
    {
        public int id { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
    }
}
