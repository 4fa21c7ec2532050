using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace RECON_DAL.Entities
{
    /// <summary>
    /// The SQLite provider writes a Skip without a Take as a bare OFFSET, which SQLite refuses:
    /// it needs a LIMIT first, and LIMIT -1 takes every row.
    /// </summary>
    public class sqliteOffsetInterceptor : DbCommandInterceptor
    {
        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = Regex.Replace(command.CommandText, @"(?<!LIMIT .*) OFFSET ", " LIMIT -1 OFFSET ");
        }
    }
}
