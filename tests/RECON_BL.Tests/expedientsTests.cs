/*
 * Tests case files and their seven fixed catalogs. Their rows are written straight into the
 * database with testDatabase.execute, because the business layer only reads them. For case files,
 * byId returns one object or null, and qry takes an optional predicate followed by skip and take.
 * The catalogs expose a list and a by-id lookup for each table.
 */
using System.Linq;
using Xunit;

namespace RECON_BL.Tests
{
    /// <summary>
    /// Case files and their seven fixed catalogs, whose rows only the database writes.
    /// </summary>
    public class expedientsTests
    {
        [Fact]
        public void byIdAndPagedQuery()
        {
            // Only this test writes maExpedients, so the three rows take ids 1, 2 and 3.
            testDatabase.execute("INSERT INTO maExpedients (fIns) VALUES (@p0), (@p0), (@p0)", System.DateTime.Now);
            var expedients = new expedients_RECON_BL();

            Assert.Equal(2, expedients.byId(2).id);
            Assert.Null(expedients.byId(999));
            // No predicate, skip 1 and take 2 over ids 1 to 3 leave 2 and 3.
            Assert.Equal(new[] { 2, 3 }, expedients.qry(null, 1, 2).Select(item => item.id));
            // The predicate keeps ids 2 and 3, and skip 1 leaves 3. A missing take sets no limit.
            Assert.Equal(new[] { 3 }, expedients.qry(item => item.id > 1, 1).Select(item => item.id));
            Assert.Equal(new[] { 1 }, expedients.qry(null, null, 1).Select(item => item.id));
        }

        [Fact]
        public void theSevenCatalogsListAndFind()
        {
            // Each table gets "Name 1" and "Name 2", which become ids 1 and 2.
            foreach (var table in new[] { "ConfModRev", "Gender", "Judgement", "Jurisdiction", "Quality", "Resolution", "Status" })
                testDatabase.execute($"INSERT INTO caExpedient{table} (descrip) VALUES (@p0), (@p1)", table + " 1", table + " 2");
            var catalogs = new expedientStaticCatalogs_RECON_BL();

            Assert.Equal(new[] { "ConfModRev 1", "ConfModRev 2" }, catalogs.caExpedientConfModRev.Select(item => item.descrip));
            Assert.Equal("ConfModRev 2", catalogs.caExpedientConfModRevById(2).Single().descrip);
            Assert.Equal("Gender 2", catalogs.caExpedientGender.Last().descrip);
            Assert.Equal("Gender 1", catalogs.caExpedientGenderById(1).Single().descrip);
            Assert.Equal("Judgement 2", catalogs.caExpedientJudgement.Last().descrip);
            Assert.Equal("Judgement 1", catalogs.caExpedientJudgementById(1).Single().descrip);
            Assert.Equal("Jurisdiction 2", catalogs.caExpedientJurisdiction.Last().descrip);
            Assert.Equal("Jurisdiction 1", catalogs.caExpedientJurisdictionById(1).Single().descrip);
            Assert.Equal("Quality 2", catalogs.caExpedientQuality.Last().descrip);
            Assert.Equal("Quality 1", catalogs.caExpedientQualityById(1).Single().descrip);
            Assert.Equal("Resolution 2", catalogs.caExpedientResolution.Last().descrip);
            Assert.Equal("Resolution 1", catalogs.caExpedientResolutionById(1).Single().descrip);
            Assert.Equal("Status 2", catalogs.caExpedientStatus.Last().descrip);
            Assert.Equal("Status 1", catalogs.caExpedientStatusById(1).Single().descrip);
            // An unknown catalog id gives an empty result, whereas byId on case files gives null.
            Assert.Empty(catalogs.caExpedientStatusById(999));
        }
    }
}
