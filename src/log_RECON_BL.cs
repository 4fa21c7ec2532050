/*
 * Reads and appends tblLog rows, each method creating its own bdRECONDIGPRESCOLIMAEntities
 * context. The read methods return queries that run only when enumerated, and byId matches rows
 * whose uId, turned to a string, equals the given text.
 */
using Res = RECON_DAL.Entities;

using RECON_DAL.Entities;

using System;
using System.Linq;
using System.Collections.Generic;

namespace RECON_BL {
    public class log_RECON_BL {
        public IEnumerable<Res.tblLog> all() => new bdRECONDIGPRESCOLIMAEntities ().tblLog;
        public IEnumerable<Res.tblLog> byId(string uId) => new bdRECONDIGPRESCOLIMAEntities ().tblLog.Where(qry => qry.uId.ToString().Equals(uId));
        public IEnumerable<Res.tblLog> qry(System.Linq.Expressions.Expression<Func<Res.tblLog, bool>> filter = null) => new bdRECONDIGPRESCOLIMAEntities().tblLog.Where(filter ?? (qry => true));
        /// <summary>
        /// The item is added through the new context's tblLog collection initializer and saved,
        /// then the same object is returned.
        /// </summary>
        public Res.tblLog insert(Res.tblLog item) {
            new bdRECONDIGPRESCOLIMAEntities () {
                tblLog = { item }
            }.SaveChanges();
            return item;
        }
    }
}
