/*
 * Checks that log_RECON_BL.insert gives each entry a new non-empty Guid in uId, that byId finds an
 * entry by that Guid as a string, and that all and qry return the entries.
 */
using System;
using System.Linq;
using RECON_DAL.Entities;
using Xunit;

namespace RECON_BL.Tests
{
    public class logTests
    {
        [Fact]
        public void insertMakesTheUIdAndTheEntryIsFoundByItsText()
        {
            var log = new log_RECON_BL();
            var entry = log.insert(new tblLog { fIns = DateTime.Now, descrip = "inicio de sesión" });
            var other = log.insert(new tblLog { fIns = DateTime.Now, descrip = "cierre de sesión" });

            Assert.NotEqual(Guid.Empty, entry.uId);
            Assert.NotEqual(entry.uId, other.uId);
            // byId takes the Guid in its string form.
            Assert.Equal("inicio de sesión", log.byId(entry.uId.ToString()).Single().descrip);
            Assert.Contains(log.all(), item => item.uId == other.uId);
            // Single holds only because no other entry in this run starts with "inicio".
            Assert.Equal(entry.uId, log.qry(item => item.descrip.StartsWith("inicio")).Single().uId);
            Assert.Contains(log.qry(), item => item.uId == other.uId);
        }
    }
}
