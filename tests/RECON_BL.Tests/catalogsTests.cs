/*
 * Tests the business-layer catalogs for roles, courts, crimes, freedoms and rooms against the
 * database that testDatabase builds before any test. Each test inserts text in mixed case with
 * stray spaces and checks that it comes back trimmed and upper-cased. It then finds the row
 * through all, byId and qry. It also checks that a second insert differing only in case or spaces
 * is refused, and that update renames a row or refuses an unknown id. Tests run one after another
 * over one shared database, so a count holds only where no other test writes that table.
 */
using System;
using System.Linq;
using RECON_DAL.Models;
using Xunit;

namespace RECON_BL.Tests
{
    /// <summary>
    /// Roles and the courts, crimes, freedoms and rooms catalogs.
    /// </summary>
    public class catalogsTests
    {
        [Fact]
        public void rolesListFindAndQuery()
        {
            // The two roles exist only because testDatabase seeds them, ADMINISTRADOR first, so
            // they hold ids 1 and 2.
            var roles = new roles_RECON_BL();

            Assert.Equal(new[] { "ADMINISTRADOR", "CAPTURISTA" }, roles.all().Select(role => role.role));
            // The third argument is a text filter that ignores case, so "captur" matches
            // CAPTURISTA.
            Assert.Equal("CAPTURISTA", roles.all(null, null, "captur").Single().role);
            // The first two arguments are skip and take: skipping 1 and taking 1 of the two roles
            // leaves CAPTURISTA.
            Assert.Equal("CAPTURISTA", roles.all(1, 1).Single().role);
            Assert.Equal("ADMINISTRADOR", roles.byId(1).Single().role);
            Assert.Equal(2, roles.qry(qry => qry.role.StartsWith("CAP")).Single().id);
            // With no predicate, qry returns every row, here the two seeded roles.
            Assert.Equal(2, roles.qry().Count());
        }

        [Fact]
        public void courtsAddListFindQueryAndRename()
        {
            var courts = new courts_RECON_BL();
            // The leading and trailing spaces and the lower case show the normalization that the
            // next assertion expects.
            var court = courts.insert(new caCourtInsertModel_RECON_DAL { descrip = " juzgado primero penal " });

            Assert.Equal("JUZGADO PRIMERO PENAL", court.descrip);
            Assert.Equal(court.id, courts.all(null, null, "primero penal").Single().id);
            Assert.Equal(court.descrip, courts.byId(court.id).Single().descrip);
            Assert.Equal(court.id, courts.qry(qry => qry.descrip == "JUZGADO PRIMERO PENAL").Single().id);
            Assert.Contains(courts.qry(), item => item.id == court.id);
            // The duplicate check runs after the same trimming and upper-casing, so this text
            // clashes with the stored row.
            Assert.Contains("ya se encuentra", Assert.Throws<Exception>(() => courts.insert(new caCourtInsertModel_RECON_DAL { descrip = " Juzgado Primero Penal " })).Message);

            Assert.Equal("JUZGADO SEGUNDO PENAL", courts.update(new caCourtUpdateModel_RECON_DAL { id = court.id, descrip = "JUZGADO SEGUNDO PENAL" }).descrip);
            // A fresh instance reads the rename from the database rather than from the first
            // instance's own state.
            Assert.Equal("JUZGADO SEGUNDO PENAL", new courts_RECON_BL().byId(court.id).Single().descrip);
            // No test in this run creates 999 rows in this table, so id 999 is unknown.
            Assert.Contains("no encontrado", Assert.Throws<Exception>(() => courts.update(new caCourtUpdateModel_RECON_DAL { id = 999, descrip = "X" })).Message);
        }

        [Fact]
        public void crimesAllGivesItsMetadataAndQueryGivesTheRows()
        {
            var crimes = new crimes_RECON_BL();
            var robo = crimes.insert(new caCrimeInsertModel_RECON_DAL { descrip = "robo simple" });
            crimes.insert(new caCrimeInsertModel_RECON_DAL { descrip = "robo calificado" });
            crimes.insert(new caCrimeInsertModel_RECON_DAL { descrip = "fraude" });

            // Of the three crimes, two match "robo". Skip 1 and take 10 pass over ROBO SIMPLE and
            // return only ROBO CALIFICADO, in insertion order.
            var all = crimes.all(1, 10, "robo");
            Assert.Equal(2, all._MetaData.total_count);
            // The metadata's take is expected to be 2, the matching total. It is neither the 10
            // that was asked for nor the 1 row returned.
            Assert.Equal(2, all._MetaData.take);
            Assert.Equal(1, all._MetaData.skip);
            Assert.Equal("ROBO CALIFICADO", all.Data.Single().descrip);
            // With no arguments, take equals all three crimes, because only this test inserts
            // crimes.
            Assert.Equal(3, crimes.all()._MetaData.take);

            // For crimes, byId wraps its rows in Data, as all does.
            Assert.Equal("ROBO SIMPLE", crimes.byId(robo.id).Data.Single().descrip);
            // qry returns plain rows with no metadata wrapper.
            var row = crimes.qry(qry => qry.descrip == "FRAUDE").Single();
            Assert.True(row.id > 0);
            Assert.Equal("FRAUDE", row.descrip);
            Assert.Contains(crimes.qry(), item => item.id == robo.id);
            // The trailing space and mixed case are removed before the check, so "Fraude " clashes
            // with FRAUDE.
            Assert.Contains("ya se encuentra", Assert.Throws<Exception>(() => crimes.insert(new caCrimeInsertModel_RECON_DAL { descrip = "Fraude " })).Message);

            Assert.Equal("ROBO", crimes.update(new caCrimeUpdateModel_RECON_DAL { id = robo.id, descrip = "ROBO" }).descrip);
            Assert.Contains("no encontrado", Assert.Throws<Exception>(() => crimes.update(new caCrimeUpdateModel_RECON_DAL { id = 999, descrip = "X" })).Message);
        }

        [Fact]
        public void freedomsAddListFindQueryAndRename()
        {
            var freedoms = new freedoms_RECON_BL();
            var freedom = freedoms.insert(new caFreedomInsertModel_RECON_DAL { descrip = "condicional" });

            // The filter matches on part of the text, so "condic" finds CONDICIONAL.
            Assert.Equal(freedom.id, freedoms.all(null, null, "condic").Single().id);
            Assert.Equal("CONDICIONAL", freedoms.byId(freedom.id).Single().descrip);
            Assert.Single(freedoms.qry(qry => qry.id == freedom.id));
            Assert.Contains(freedoms.qry(), item => item.id == freedom.id);
            // The leading space is trimmed before the duplicate check.
            Assert.Contains("ya se encuentra", Assert.Throws<Exception>(() => freedoms.insert(new caFreedomInsertModel_RECON_DAL { descrip = " Condicional" })).Message);
            Assert.Equal("ANTICIPADA", freedoms.update(new caFreedomUpdateModel_RECON_DAL { id = freedom.id, descrip = "ANTICIPADA" }).descrip);
            Assert.Contains("no encontrado", Assert.Throws<Exception>(() => freedoms.update(new caFreedomUpdateModel_RECON_DAL { id = 999, descrip = "X" })).Message);
        }

        [Fact]
        public void roomsAddListFindQueryAndRename()
        {
            var rooms = new rooms_RECON_BL();
            var room = rooms.insert(new caRoomInsertModel_RECON_DAL { descrip = "sala 1" });
            rooms.insert(new caRoomInsertModel_RECON_DAL { descrip = "sala 2" });

            // Rooms come back in insertion order.
            Assert.Equal(new[] { "SALA 1", "SALA 2" }, rooms.all(null, null, "sala").Select(item => item.descrip));
            // Skip 1 with a null take returns all the remaining rows, here only SALA 2.
            Assert.Equal("SALA 2", rooms.all(1, null, "sala").Single().descrip);
            Assert.Equal("SALA 1", rooms.byId(room.id).Single().descrip);
            // The count of 2 holds only because no other test inserts rooms.
            Assert.Equal(2, rooms.qry().Count());
            // "Sala 2 " is trimmed and upper-cased into the existing SALA 2, so it is refused.
            Assert.Contains("ya se encuentra", Assert.Throws<Exception>(() => rooms.insert(new caRoomInsertModel_RECON_DAL { descrip = "Sala 2 " })).Message);
            Assert.Equal("SALA ORAL", rooms.update(new caRoomUpdateModel_RECON_DAL { id = room.id, descrip = "SALA ORAL" }).descrip);
            Assert.Contains("no encontrado", Assert.Throws<Exception>(() => rooms.update(new caRoomUpdateModel_RECON_DAL { id = 999, descrip = "X" })).Message);
        }
    }
}
