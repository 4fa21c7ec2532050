/*
 * Tests persons_RECON_BL, which registers a person by CURP. Insert trims and upper-cases the CURP,
 * takes the surnames and given names from curpRegistry.csv, upper-cases noCtrl, and trims and
 * lower-cases mail. It refuses a CURP already stored or missing from the registry. Update changes
 * only the fields sent and refuses an unknown id or an empty request.
 */
using System;
using System.Linq;
using RECON_DAL.Models;
using Xunit;

namespace RECON_BL.Tests
{
    /// <summary>
    /// Persons, registered by CURP against curpRegistry.csv.
    /// </summary>
    public class personsTests
    {
        [Fact]
        public void insertTakesTheNamesFromTheRegistryAndListAndFindGiveThePerson()
        {
            // The request carries no names. Spaces and mixed case show the normalization asserted
            // below.
            var person = new persons_RECON_BL().insert(new caPersonInsertModel_RECON_DAL { curp = " goma800101hcmrrn01 ", noCtrl = "a-1", mail = " Antonio@Correo.MX " });

            Assert.Equal("GOMA800101HCMRRN01", person.curp);
            Assert.Equal(("GOMEZ", "MARTINEZ", "ANTONIO"), (person.primerApellido, person.segundoApellido, person.nombres));
            Assert.Equal("A-1", person.noCtrl);
            Assert.Equal("antonio@correo.mx", person.mail);

            var persons = new persons_RECON_BL();
            // The text filter matches the second surname regardless of case.
            Assert.Equal(person.id, persons.all(null, null, "martinez").Single().id);
            Assert.Equal("GOMEZ", persons.byId(person.id).Single().primerApellido);
            Assert.Equal(person.id, persons.qry(qry => qry.curp == "GOMA800101HCMRRN01").Single().id);
            Assert.Contains(persons.qry(), item => item.id == person.id);
        }

        [Fact]
        public void insertRefusesAKeptCurpAndOneTheRegistryLacks()
        {
            var persons = new persons_RECON_BL();
            // An insert without mail leaves mail null.
            Assert.Null(persons.insert(new caPersonInsertModel_RECON_DAL { curp = "LOPB900215MCMPRR02" }).mail);

            // The lower-case CURP matches the stored one after upper-casing, so it is refused.
            Assert.Contains("ya se encuentra registrada", Assert.Throws<Exception>(() => persons.insert(new caPersonInsertModel_RECON_DAL { curp = "lopb900215mcmprr02", mail = "c@correo.mx" })).Message);
            // The message repeats the CURP inside brackets.
            Assert.Equal("No se encuentra la CURP [ XXXX000000HXXXXX00 ]", Assert.Throws<Exception>(() => persons.insert(new caPersonInsertModel_RECON_DAL { curp = "XXXX000000HXXXXX00", mail = "d@correo.mx" })).Message);
        }

        [Fact]
        public void updateChangesTheFieldsSentAndRefusesUnknownIdsAndEmptyRequests()
        {
            var persons = new persons_RECON_BL();
            var person = persons.insert(new caPersonInsertModel_RECON_DAL { curp = "RUIC750630HCMZRR03", tel = "3120000000", mail = "c@correo.mx" });

            // Only cel is sent, with spaces that the update trims.
            var updated = persons.update(new caPersonUpdateModel_RECON_DAL { id = person.id, cel = " 3121111111 " });

            Assert.Equal("3121111111", updated.cel);
            // A fresh instance shows that tel, which was not sent, is kept in the database.
            Assert.Equal("3120000000", new persons_RECON_BL().byId(person.id).Single().tel);
            Assert.NotNull(updated.fAct);
            Assert.Contains("no encontrada", Assert.Throws<Exception>(() => persons.update(new caPersonUpdateModel_RECON_DAL { id = 999, tel = "1" })).Message);
            // A request with only an id has nothing to change and is refused.
            Assert.Contains("Sin información", Assert.Throws<Exception>(() => persons.update(new caPersonUpdateModel_RECON_DAL { id = person.id })).Message);
        }
    }
}
