/*
 * Maps the tblLog table, keyed by a Guid uId. The key is marked DatabaseGenerated Identity, so EF
 * leaves its value to the store on insert.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RECON_DAL.Entities
{
    public class tblLog
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid uId { get; set; }
        public DateTime fIns { get; set; }
        public string descrip { get; set; }
    }
}
