using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace RECON_DAL.Entities
{
    /// <summary>
    /// Registers the SQLite provider in code: .NET has no DbProviderFactories section in a config.
    /// Entity Framework finds this class because it stands in the context's assembly.
    /// </summary>
    public class sqliteConfiguration : DbConfiguration
    {
        public sqliteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            AddInterceptor(new sqliteOffsetInterceptor());
        }
    }
}
