/*
 * Checks logins and roles: validateUser decrypts the stored password of the first active user with
 * exactly that name, using the configured pass phrase, and compares it with the given one. It sets
 * userId only on a match.
 */
using System;
using System.Linq;

namespace RECON_BL
{
    public class auth_RECON_BL
    {
        public bool validateUser(string userName, string pwd, out int? userId)
        {
            userId = null;
            var users = new users_RECON_BL().caUsersQry(qry => qry.username.Equals(userName) && qry.active == true);
            var user = users.FirstOrDefault();
            if (user != null)
                if (Utils.StringCipher.Decrypt(user.password, Properties.Settings.Default.pwdCipherPassPrhase).Equals(pwd))
                {
                    userId = user.id;
                    return true;
                }

            return false;
        }

        public bool validateRolAccess(int userId, string[] roles)
        {
            var uroles = new users_RECON_BL().caUsersById(userId).FirstOrDefault().reUserRoles;
            foreach (var item in uroles)
            {
                // Returns true at the first of the user's roles whose name is in roles; a user
                // with no roles, or with none listed, gets false.
                if (roles.ToList().Contains(item.caRoles.role))
                    return true;
            }
            return false;
        }
    }
}
