/*
 * An Entity Framework 6 context over the database named by the bdRECONDIGPRESCOLIMAEntities
 * connection string, with one DbSet per table, each table named exactly like its class. The spG
 * and spC methods run raw SQL through Database.SqlQuery. Each SQL text is built from the contains
 * filter clause and the page tail, and procedure binds the same three parameters to all of them.
 * Nothing here creates tables, so the schema must already exist.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SQLite;
using System.Linq;

namespace RECON_DAL.Entities
{
    public class bdRECONDIGPRESCOLIMAEntities : DbContext
    {
        static bdRECONDIGPRESCOLIMAEntities()
        {
            // A null initializer stops EF from creating or checking the database on first use.
            Database.SetInitializer<bdRECONDIGPRESCOLIMAEntities>(null);
        }

        /// <summary>
        /// Provider and connection come from the application config entry of this name.
        /// </summary>
        public bdRECONDIGPRESCOLIMAEntities() : base("name=bdRECONDIGPRESCOLIMAEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would look for pluralized table names instead of the class names.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }

        public virtual DbSet<caUsers> caUsers { get; set; }
        public virtual DbSet<reUserRoles> reUserRoles { get; set; }
        public virtual DbSet<caRoles> caRoles { get; set; }
        public virtual DbSet<caPersons> caPersons { get; set; }
        public virtual DbSet<caCourts> caCourts { get; set; }
        public virtual DbSet<caCrimes> caCrimes { get; set; }
        public virtual DbSet<caFreedoms> caFreedoms { get; set; }
        public virtual DbSet<caRooms> caRooms { get; set; }
        public virtual DbSet<maExpedients> maExpedients { get; set; }
        public virtual DbSet<caExpedientConfModRev> caExpedientConfModRev { get; set; }
        public virtual DbSet<caExpedientGender> caExpedientGender { get; set; }
        public virtual DbSet<caExpedientJudgement> caExpedientJudgement { get; set; }
        public virtual DbSet<caExpedientJurisdiction> caExpedientJurisdiction { get; set; }
        public virtual DbSet<caExpedientQuality> caExpedientQuality { get; set; }
        public virtual DbSet<caExpedientResolution> caExpedientResolution { get; set; }
        public virtual DbSet<caExpedientStatus> caExpedientStatus { get; set; }
        public virtual DbSet<tblLog> tblLog { get; set; }

        // SQLite has no stored procedures: each procedure is its one SELECT, with the values as
        // parameters. A null filter matches every row; null skip and take page from the first to the last.
        private const string page = " ORDER BY id LIMIT COALESCE(@take, -1) OFFSET COALESCE(@skip, 0)";

        private static string contains(params string[] columns) => "@filter IS NULL OR " + string.Join(" OR ", columns.Select(column => $"{column} LIKE '%' || @filter || '%'"));

        /// <summary>
        /// Every SQL text gets all three parameters, with DBNull for null, and SqlQuery maps result
        /// columns to T's properties by name; the query runs when the result is enumerated. For
        /// example, skip 20 and take 10 make the tail LIMIT 10 OFFSET 20, which is rows 21 to 30 in
        /// id order.
        /// </summary>
        private IEnumerable<T> procedure<T>(string sql, int? skip, int? take, string filter) => Database.SqlQuery<T>(sql,
            new SQLiteParameter("@skip", (object)skip ?? DBNull.Value),
            new SQLiteParameter("@take", (object)take ?? DBNull.Value),
            new SQLiteParameter("@filter", (object)filter ?? DBNull.Value));

        /// <summary>
        /// Pages users, not rows. The inner SELECT filters caUsers on username, or on
        /// primerApellido, segundoApellido, nombres or curp of the linked person, and takes the
        /// page there. The joins then add one row per role, so take 10 with two roles each gives up
        /// to 20 rows, and a user with no role link is dropped.
        /// </summary>
        public virtual IEnumerable<spGgetUsers_Result> spGgetUsers(int? skip, int? take, string filter) => procedure<spGgetUsers_Result>(
            "SELECT u.id AS caUsersid, u.fIns AS caUsersfIns, u.fAct AS caUsersFAct, u.active AS caUsersActive, u.idDepto AS caUsersIdDepto, u.username AS caUsersUsername, " +
            "p.id AS caPersonsId, p.fIns AS caPersonsFIns, p.fAct AS caPersonsFAct, p.noCtrl AS caPersonsNoCtrl, p.curp AS caPersonsCurp, p.primerApellido AS caPersonsPrimerApellido, " +
            "p.segundoApellido AS caPersonsSegundoApellido, p.nombres AS caPersonsNombres, p.tel AS caPersonsTel, p.cel AS caPersonsCel, p.mail AS caPersonsMail, " +
            "r.id AS caRolesId, r.role AS caRolesRole, ur.fIns AS reUserRolesFIns, ur.fAct AS reUserRolesFAct, ur.active AS reUserRolesActive " +
            "FROM (SELECT * FROM caUsers WHERE " + contains("username") +
            " OR idPerson IN (SELECT id FROM caPersons WHERE " + contains("primerApellido", "segundoApellido", "nombres", "curp") + ")" + page + ") u " +
            "JOIN caPersons p ON p.id = u.idPerson JOIN reUserRoles ur ON ur.idUser = u.id JOIN caRoles r ON r.id = ur.idRole ORDER BY u.id, r.id",
            skip, take, filter);

        /// <summary>
        /// Substring match on descrip, paged by id; crimes, freedoms and rooms below follow the
        /// same form.
        /// </summary>
        public virtual IEnumerable<spGgetCourts_Result> spGgetCourts(int? skip, int? take, string filter) => procedure<spGgetCourts_Result>("SELECT * FROM caCourts WHERE " + contains("descrip") + page, skip, take, filter);

        public virtual IEnumerable<spGgetCrimes_Result> spGgetCrimes(int? skip, int? take, string filter) => procedure<spGgetCrimes_Result>("SELECT * FROM caCrimes WHERE " + contains("descrip") + page, skip, take, filter);

        public virtual IEnumerable<spGgetFreedoms_Result> spGgetFreedoms(int? skip, int? take, string filter) => procedure<spGgetFreedoms_Result>("SELECT * FROM caFreedoms WHERE " + contains("descrip") + page, skip, take, filter);

        public virtual IEnumerable<spGgetPersons_Result> spGgetPersons(int? skip, int? take, string filter) => procedure<spGgetPersons_Result>(
            "SELECT * FROM caPersons WHERE " + contains("noCtrl", "curp", "primerApellido", "segundoApellido", "nombres", "tel", "cel", "mail") + page, skip, take, filter);

        public virtual IEnumerable<spGgetRoles_Result> spGgetRoles(int? skip, int? take, string filter) => procedure<spGgetRoles_Result>("SELECT * FROM caRoles WHERE " + contains("role") + page, skip, take, filter);

        public virtual IEnumerable<spGgetRooms_Result> spGgetRooms(int? skip, int? take, string filter) => procedure<spGgetRooms_Result>("SELECT * FROM caRooms WHERE " + contains("descrip") + page, skip, take, filter);

        /// <summary>
        /// Counts all rows the crimes filter matches, unpaged, and returns the count as a
        /// one-element sequence.
        /// </summary>
        public virtual IEnumerable<int?> spCgetTotalCountCrimes(string filter) => procedure<int?>("SELECT COUNT(*) FROM caCrimes WHERE " + contains("descrip"), null, null, filter);
    }
}
