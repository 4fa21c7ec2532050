/*
 * Tests users_RECON_BL and auth_RECON_BL over the person with id 1 and the two roles that
 * testDatabase seeds. The helper inserts a user with a fixed password, that person, idDepto 4 and
 * the given role ids. The tests then check sign-in, the role check, insert, listing, finding and
 * update. Each test uses its own usernames because all of them share one database and run one
 * after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RECON_DAL.Models;
using Xunit;

namespace RECON_BL.Tests
{
    /// <summary>
    /// Sign-in, role check and users, over the person and the two roles that testDatabase seeds.
    /// </summary>
    public class usersTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own
        /// users_RECON_BL.
        /// </summary>
        private readonly users_RECON_BL users = new users_RECON_BL();

        private caUserResponseModel_RECON_DAL insert(string username, params int[] idRoles)
        {
            // idPerson 1 is the only seeded person, and the listing test reads back idDepto 4.
            return users.insert(new caUserInsertModel_RECON_DAL { username = username, password = "clave123", idPerson = 1, idDepto = 4, idRoles = idRoles.ToList() });
        }

        [Fact]
        public void signInAcceptsOnlyTheRightPasswordOfAnActiveUser()
        {
            var user = insert("ana", 1);
            var auth = new auth_RECON_BL();

            // On success, the out value is the user's id.
            Assert.True(auth.validateUser("ana", "clave123", out var userId));
            Assert.Equal(user.id, userId);
            Assert.False(auth.validateUser("ana", "otra", out userId));
            // On a wrong password, the out value is null.
            Assert.Null(userId);
            Assert.False(auth.validateUser("nadie", "clave123", out _));

            // Once the user is deactivated, the right password is refused too.
            users.update(new caUserUpdateModel_RECON_DAL { id = user.id, active = false });
            Assert.False(new auth_RECON_BL().validateUser("ana", "clave123", out _));
        }

        [Fact]
        public void roleCheckLooksAtTheUsersRoles()
        {
            var user = insert("beto", 2);
            var auth = new auth_RECON_BL();

            // One matching role is enough: CAPTURISTA matches even though SUPERVISOR is not
            // seeded.
            Assert.True(auth.validateRolAccess(user.id, new[] { "SUPERVISOR", "CAPTURISTA" }));
            Assert.False(auth.validateRolAccess(user.id, new[] { "ADMINISTRADOR" }));
        }

        [Fact]
        public void insertKeepsThePasswordCipheredAndAddsTheRoles()
        {
            var user = insert("carla", 1, 2);

            Assert.Equal("carla", user.username);
            Assert.True(user.active);
            Assert.Equal("JUAN", user.person.nombres);
            // The roles are sorted before comparing, so their order is not asserted.
            Assert.Equal(new[] { "ADMINISTRADOR", "CAPTURISTA" }, user.roles.Select(role => role.role).OrderBy(role => role));
            // The stored password differs from the plain text sent.
            Assert.NotEqual("clave123", users.caUsersById(user.id).Single().password);
        }

        [Fact]
        public void insertRefusesATakenUsernameAndAnUnknownPerson()
        {
            insert("dario", 1);

            // The username alone decides the clash, even with different roles.
            Assert.Contains("ya se encuentra registrado", Assert.Throws<Exception>(() => insert("dario", 2)).Message);
            Assert.Contains("no encontrada", Assert.Throws<Exception>(() => users.insert(new caUserInsertModel_RECON_DAL { username = "elena", password = "x", idPerson = 999, idRoles = new List<int>() })).Message);
        }

        [Fact]
        public void listAndFindGiveEachUserWithPersonAndRoles()
        {
            var user = insert("listado.uno", 1, 2);
            insert("listado.dos", 2);

            // Paging counts users, not their rows of roles.
            var listed = users.all(null, 1, "listado").Single();
            Assert.Equal(user.id, listed.id);
            Assert.Equal("PEPJ850101HCMRRN09", listed.person.curp);
            Assert.Equal(2, listed.roles.Count);
            // Skip 1 and take 5 over the two listado users leave the second.
            Assert.Equal("listado.dos", users.all(1, 5, "listado").Single().username);
            // The filter also matches the person's CURP regardless of case. Every user here shares
            // person 1, so the count is limited to the listado names.
            Assert.Equal(2, users.caUsersAll(null, null, "pepj850101").Count(item => item.username.StartsWith("listado")));

            // A new instance, as the caller makes one a request: the inserting one tracks the
            // plain entity it added, without its person loaded.
            var found = new users_RECON_BL().byId(user.id);
            Assert.Equal("listado.uno", found.username);
            Assert.Equal(4, found.idDepto);
            Assert.Equal("JUAN", found.person.nombres);
            // Both role ids come back, sorted before comparing.
            Assert.Equal(new[] { 1, 2 }, found.roles.Select(role => role.id).OrderBy(id => id));
            Assert.Equal("listado.uno", users.caUsersById(user.id).Single().username);
            Assert.Equal(user.id, users.qry(qry => qry.username == "listado.uno").Single().id);
            Assert.Single(users.caUsersQry(qry => qry.username == "listado.dos"));
            Assert.Contains(users.qry(), item => item.id == user.id);
            // An unknown id gives null rather than throwing.
            Assert.Null(users.byId(999));
        }

        [Fact]
        public void updateChangesFieldsPasswordAndReplacesRoles()
        {
            var user = insert("hector", 1);

            // The role list replaces the existing roles: role 1 is dropped and role 2 becomes the
            // only one.
            var updated = users.update(new caUserUpdateModel_RECON_DAL { id = user.id, idDepto = 7, password = "nueva", idRoles = new List<int> { 2 } });

            Assert.Equal(7, updated.idDepto);
            Assert.NotNull(updated.fAct);
            Assert.Equal("CAPTURISTA", updated.roles.Single().role);
            Assert.Equal("CAPTURISTA", new users_RECON_BL().byId(user.id).roles.Single().role);
            Assert.NotEqual("nueva", users.caUsersById(user.id).Single().password);
            // Sign-in accepts the new password, so it was ciphered the same way as at insert.
            Assert.True(new auth_RECON_BL().validateUser("hector", "nueva", out _));
        }

        [Fact]
        public void updateRefusesAnUnknownIdAndARequestWithNothingToChange()
        {
            var user = insert("ines", 1);

            Assert.Contains("no encontrado", Assert.Throws<Exception>(() => users.update(new caUserUpdateModel_RECON_DAL { id = 999, active = false })).Message);
            // A request with only an id has nothing to change and is refused.
            Assert.Contains("Sin información", Assert.Throws<Exception>(() => users.update(new caUserUpdateModel_RECON_DAL { id = user.id })).Message);
        }
    }
}
