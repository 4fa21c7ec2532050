using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RECON_BL.Tests
{
    /// <summary>
    /// Makes the run's database afresh from schema.sql in a new folder, before any test.
    /// </summary>
    internal static class testDatabase
    {
        [ModuleInitializer]
        internal static void create()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Directory.CreateTempSubdirectory("recon-tests-").FullName + Path.DirectorySeparatorChar);
            execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            execute("INSERT INTO caRoles (role) VALUES (@p0), (@p1)", "ADMINISTRADOR", "CAPTURISTA");
            execute("INSERT INTO caPersons (fIns, curp, nombres) VALUES (@p0, @p1, @p2)", DateTime.Now, "PEPJ850101HCMRRN09", "JUAN");
        }

        /// <summary>
        /// Runs SQL with the values bound as @p0, @p1...: the rows that RECON_BL reads but has no
        /// way to write.
        /// </summary>
        internal static void execute(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["bdRECONDIGPRESCOLIMAEntities"].ConnectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(values.Select((value, i) => new SQLiteParameter($"@p{i}", value)).ToArray());
                command.ExecuteNonQuery();
            }
        }
    }
}
