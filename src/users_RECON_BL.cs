/*
 * Reads, creates and updates application users and their role assignments through one Entity
 * Framework context, and turns the entity rows into response models. Listing goes either through
 * the spGgetUsers stored procedure, whose flat user-role rows caUsersAll folds into one model per
 * user, or through caUsersQry, which filters and pages the caUsers set in id order. insert and
 * update change caUsers entities on the shared context, save, then read the user back and build
 * the response with makeResponseModel. Both insert and update pass passwords through
 * StringCipher.Encrypt with the passphrase from application settings before saving.
 */
using RECON_DAL.Entities;
using RECON_DAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Utils;

namespace RECON_BL
{
    public class users_RECON_BL
    {
        /// <summary>
        /// One context is created per instance and every query and SaveChanges here goes through
        /// it, so entities read in update are tracked by the same context that later saves them.
        /// </summary>
        private bdRECONDIGPRESCOLIMAEntities dbEntitie;

        public users_RECON_BL() { dbEntitie = new bdRECONDIGPRESCOLIMAEntities(); }

        public IEnumerable<caUserResponseModel_RECON_DAL> caUsersAll(int? skip = null, int? take = null, string filter = null)
        {

            // The procedure receives skip, take and filter unchanged and returns flat rows that
            // repeat the user and person columns once per role, which is what the grouping below
            // relies on.
            var lstResult = dbEntitie.spGgetUsers(skip, take, filter).ToList();

            var lstModel = new List<caUserResponseModel_RECON_DAL>();
            foreach (var item in lstResult)
            {
                // Only the first row seen for a user id creates a model; later rows for that id
                // are passed over because the inner loop has already collected their roles.
                // Example: rows (user 1, role A), (user 1, role B), (user 2, role A) give two
                // models, user 1 with roles A and B. Users keep the order of their first row.
                if (!lstModel.Any(qry => qry.id == item.caUsersid))
                {
                    lstModel.Add(new caUserResponseModel_RECON_DAL
                    {
                        id = item.caUsersid,
                        fIns = item.caUsersfIns,
                        fAct = item.caUsersFAct,
                        active = item.caUsersActive,
                        idDepto = item.caUsersIdDepto,
                        username = item.caUsersUsername,
                        person = new caPersonResponseModel_RECON_DAL
                        {
                            id = item.caPersonsId,
                            fIns = item.caPersonsFIns,
                            fAct = item.caPersonsFAct,
                            noCtrl = item.caPersonsNoCtrl,
                            curp = item.caPersonsCurp,
                            primerApellido = item.caPersonsPrimerApellido,
                            segundoApellido = item.caPersonsSegundoApellido,
                            nombres = item.caPersonsNombres,
                            tel = item.caPersonsTel,
                            cel = item.caPersonsCel,
                            mail = item.caPersonsMail
                        },
                        roles = new List<rolesModel_RECON_DAL>()
                    });

                    // Last() is the model just added above, so every row sharing this user id
                    // becomes one of its roles.
                    foreach (var roles in lstResult.Where(qry => qry.caUsersid == item.caUsersid))
                    {
                        lstModel.Last().roles.Add(new rolesModel_RECON_DAL
                        {
                            id = roles.caRolesId,
                            role = roles.caRolesRole,
                            fIns = roles.reUserRolesFIns,
                            fAct = roles.reUserRolesFAct,
                            active = roles.reUserRolesActive
                        });
                    }
                }
            }

            return lstModel;
        }

        public IEnumerable<caUserResponseModel_RECON_DAL> all(int? skip = null, int? take = null, string filter = null) => caUsersAll(skip, take, filter);

        /// <summary>
        /// Filters caUsers on id and materializes the matches into a list; callers take
        /// FirstOrDefault of it.
        /// </summary>
        public IEnumerable<caUsers> caUsersById(int id) => dbEntitie.caUsers.Where(qry => qry.id == id).ToList();

        public caUserResponseModel_RECON_DAL byId(int id)
        {
            var user = caUsersById(id).FirstOrDefault();
            // An unknown id yields null rather than an exception.
            if (user == null)
            {
                return null;
            }
            // Person and role data come from the entity's caPersons and reUserRoles navigation
            // properties, and each role's name is read through caRoles.
            var model = new caUserResponseModel_RECON_DAL
            {
                id = user.id,
                fIns = user.fIns,
                fAct = user.fAct,
                active = user.active,
                idDepto = user.idDepto,
                username = user.username,
                person = new caPersonResponseModel_RECON_DAL
                {
                    id = user.caPersons.id,
                    fIns = user.caPersons.fIns,
                    fAct = user.caPersons.fAct,
                    noCtrl = user.caPersons.noCtrl,
                    curp = user.caPersons.curp,
                    primerApellido = user.caPersons.primerApellido,
                    segundoApellido = user.caPersons.segundoApellido,
                    nombres = user.caPersons.nombres,
                    tel = user.caPersons.tel,
                    cel = user.caPersons.cel,
                    mail = user.caPersons.mail
                },
                roles = new List<rolesModel_RECON_DAL>()
            };

            foreach (var roles in user.reUserRoles)
            {
                model.roles.Add(new rolesModel_RECON_DAL
                {
                    id = roles.idRole,
                    role = roles.caRoles.role,
                    fIns = roles.fIns,
                    fAct = roles.fAct,
                    active = roles.active
                });
            }

            return model;
        }

        public IEnumerable<caUsers> caUsersQry(Expression<Func<caUsers, bool>> filter = null, int? skip = null, int? take = null)
        {
            // A missing filter becomes a match-all predicate so the same query chain serves every
            // branch.
            if (filter == null)
            {
                filter = ob => true;
            }
            // Every branch orders by id before paging, which Entity Framework requires before Skip
            // and which keeps pages stable between calls. Example: skip 20 and take 10 return the
            // users ranked 21 to 30 by id.
            if (skip.HasValue && take.HasValue)
            {
                return dbEntitie.caUsers.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            }
            else if (skip.HasValue)
            {
                return dbEntitie.caUsers.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            }
            else if (take.HasValue)
            {
                return dbEntitie.caUsers.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            }
            else
            {
                return dbEntitie.caUsers.Where(filter).OrderBy(ob => ob.id).ToList();
            }
        }

        /// <summary>
        /// Runs caUsersQry with the same arguments and converts each entity to the response model
        /// through parseModel.DoItWithGenericsList.
        /// </summary>
        public IEnumerable<caUserResponseModel_RECON_DAL> qry(Expression<Func<
                                                                           caUsers,
                                                                           bool>> filter = null,
                                                              int? skip = null,
                                                              int? take = null) => parseModel.DoItWithGenericsList<caUsers, caUserResponseModel_RECON_DAL>(caUsersQry(filter, skip, take).ToList());                                    

        public caUserResponseModel_RECON_DAL insert(caUserInsertModel_RECON_DAL item)
        {
            // The insert model is converted into a new caUsers entity, which the steps below check
            // and complete before it is saved.
            var model = parseModel.DoItWithGenerics<caUserInsertModel_RECON_DAL, caUsers>(item);

            //Verificando si ya existe el usuario para su registro
            if (qry(qry => qry.username.Equals(model.username)).Any())
            {
                throw new Exception($"Usuario [ {model.username} ] ya se encuentra registrado");
            }

            // A user must point at an existing person; the lookup goes through a separate
            // persons_RECON_BL instance.
            if (!new persons_RECON_BL().caPersonsById(model.idPerson).Any())
            {
                throw new Exception($"Persona con el id [ {model.idPerson} ] no encontrada");
            }


            // The password from the request is replaced with its StringCipher.Encrypt result under
            // the passphrase setting, so only that form reaches SaveChanges.
            model.password = StringCipher.Encrypt(model.password, Properties.Settings.Default.pwdCipherPassPrhase);

            model.active = true;

            // Each id in idRoles becomes an active reUserRoles row in the new user's collection,
            // so the links are inserted by the same SaveChanges as the user.
            foreach (var roleId in item.idRoles)
            {
                model.reUserRoles.Add(new reUserRoles
                {
                    active = true,
                    fIns = DateTime.Now,
                    idRole = roleId
                });
            }

            model.fIns = DateTime.Now;

            dbEntitie.caUsers.Add(model);

            dbEntitie.SaveChanges();

            // After SaveChanges the entity carries its database id; the user is read again through
            // a new instance so makeResponseModel gets person and role data.
            return makeResponseModel(new users_RECON_BL().caUsersById(model.id).FirstOrDefault());

        }

        /// <summary>
        /// Applies a partial change: each field of the request is used only when present, and isMod
        /// records whether anything was supplied.
        /// </summary>
        public caUserResponseModel_RECON_DAL update(caUserUpdateModel_RECON_DAL item)
        {
            var model = caUsersQry(qry => qry.id == item.id.Value).FirstOrDefault();
            bool isMod = false;

            if (model == null)
            {
                throw new Exception($"Usuario con el id [ {item.id} ] no encontrado");
            }

            if (item.active != null)
            {
                model.active = item.active.Value;
                isMod = true;
            }
            if (item.idPerson != null)
            {
                model.idPerson = item.idPerson.Value;
                isMod = true;
            }
            if (item.idDepto != null)
            {
                model.idDepto = item.idDepto.Value;
                isMod = true;
            }
            // A null or empty password leaves the stored one as it is.
            if (!String.IsNullOrEmpty(item.password))
            {
                model.password = StringCipher.Encrypt(item.password, Properties.Settings.Default.pwdCipherPassPrhase);
                isMod = true;
            }

            // A non-null idRoles replaces the user's whole role set: the existing rows for this
            // user are removed and the listed ids added, so an empty list clears every role, while
            // a null idRoles keeps the current roles.
            if (item.idRoles != null)
            {
                //Eliminando registros para insertar posteriormente los que la aplicacion indique
                dbEntitie.reUserRoles.RemoveRange(dbEntitie.reUserRoles.Where(qry => qry.idUser == model.id));

                foreach (int roleId in item.idRoles)
                {
                    model.reUserRoles.Add(new reUserRoles
                    {
                        active = true,
                        fIns = DateTime.Now,
                        idRole = roleId
                    });
                }
                isMod = true;
            }
            // A request that sets none of the fields above is refused before anything is written.
            if (!isMod)
            {
                throw new Exception("Sin información suficiente en la petición para modificar el registro");
            }

            model.fAct = DateTime.Now;

            // The entity is attached and marked Modified, so SaveChanges writes all its scalar
            // columns together with the pending role removals and additions.
            dbEntitie.caUsers.Attach(model);
            dbEntitie.Entry(model).State = System.Data.Entity.EntityState.Modified;
            dbEntitie.SaveChanges();
            return makeResponseModel(new users_RECON_BL().caUsersById(model.id).FirstOrDefault());
        }

        private caUserResponseModel_RECON_DAL makeResponseModel(caUsers model)
        {
            // Scalar fields are copied by parseModel; person and roles are then filled in by hand
            // from the entity's navigation properties, with each role name taken from caRoles.
            var res = parseModel.DoItWithGenerics<caUsers, caUserResponseModel_RECON_DAL>(model);

            res.person = parseModel.DoItWithGenerics<caPersons, caPersonResponseModel_RECON_DAL>(model.caPersons);
            res.roles = new List<rolesModel_RECON_DAL>();

            foreach (var item in model.reUserRoles)
            {
                res.roles.Add(new rolesModel_RECON_DAL
                {
                    id = item.idRole,
                    role = item.caRoles.role,
                    fIns = item.fIns,
                    fAct = item.fAct,
                    active = item.active
                });
            }

            return res;

        }
    }
}
