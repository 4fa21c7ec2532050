/*
 * Maps the maExpedients table, which holds only a key and two dates.
 */
using System;

namespace RECON_DAL.Entities
{
    public class maExpedients
    {
        public int id { get; set; }
        public DateTime fIns { get; set; }
        public DateTime? fAct { get; set; }
    }
}
