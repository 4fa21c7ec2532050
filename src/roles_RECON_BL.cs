/*
 * Gives read-only access to role catalog rows through one Entity Framework context per instance.
 * Each lookup returns caRoles entities, and a matching wrapper maps them to the role response
 * model with DoItWithGenerics.
 */
using RECON_DAL.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace RECON_BL
{
    public class roles_RECON_BL
    {
        /// <summary>
        /// Created in the constructor and shared by all queries of this instance.
        /// </summary>
        bdRECONDIGPRESCOLIMAEntities dbEntitie;
        public roles_RECON_BL()
        {
            dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
        }

        //BL
        public IEnumerable<caRoles> caRolesAll(int? skip = null, int? take = null, string filter = null)
        {
            // The spGgetRoles stored procedure applies skip, take and the text filter before the
            // rows are mapped to caRoles.
            return dbEntitie.spGgetRoles(skip, take, filter).ToList().DoItWithGenericsList<spGgetRoles_Result, caRoles>();
        }

        //Models
        public IEnumerable<RECON_DAL.Models.caRolResponseModel_RECON_DAL> all(int? skip = null, int? take = null, string filter = null)
        {
            return caRolesAll(skip, take, filter).ToList().DoItWithGenericsList<caRoles, RECON_DAL.Models.caRolResponseModel_RECON_DAL>();
        }

        //BL
        public IEnumerable<caRoles> caRolesById(int id)
        {
            return dbEntitie.caRoles.Where(qry => qry.id == id).ToList();
        }

        //Models
        public IEnumerable<RECON_DAL.Models.caRolResponseModel_RECON_DAL> byId(int id)
        {
            return caRolesById(id).ToList().DoItWithGenericsList<caRoles, RECON_DAL.Models.caRolResponseModel_RECON_DAL>();
        }

        //BL
        public IEnumerable<caRoles> caRolesQry(System.Linq.Expressions.Expression<Func<caRoles, bool>> filter = null, int? skip = null, int? take = null)
        {
            // A missing filter matches every role.
            if (filter == null)
                filter = ob => true;
            // Results are ordered by id before paging, so skip 10 with take 10 gives roles 11 to
            // 20 in id order. Only the skip-only branch returns the query without ToList, so it
            // runs when the caller enumerates it.
            if (skip.HasValue && take.HasValue)
                return dbEntitie.caRoles.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            else if (skip.HasValue)
                return dbEntitie.caRoles.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            else if (take.HasValue)
                return dbEntitie.caRoles.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            else
                return dbEntitie.caRoles.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        //Models
        public IEnumerable<RECON_DAL.Models.caRolResponseModel_RECON_DAL> qry(System.Linq.Expressions.Expression<Func<caRoles, bool>> filter = null, int? skip = null, int? take = null)
        {
            return caRolesQry(filter, skip, take).ToList().DoItWithGenericsList<caRoles, RECON_DAL.Models.caRolResponseModel_RECON_DAL>();
        }
    }
}
