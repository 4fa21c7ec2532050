/*
 * Reads maExpedients rows by id, or through an optional filter expression with optional paging,
 * and converts them with Utils.parseModel. The entity-returning methods build and run the queries,
 * and byId and qry call them and then map the results. Any change to filtering or paging therefore
 * belongs in maExpedientsQry. One context is created per instance and is used by every query.
 */
using RECON_DAL.Entities;
using RECON_DAL.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;


namespace RECON_BL
{
    public class expedients_RECON_BL
    {
        private bdRECONDIGPRESCOLIMAEntities dbEntitie;
        public expedients_RECON_BL()
        {
            dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
        }

        public IEnumerable<maExpedients> maExpedientsById(
            int id
            )
        {
            return dbEntitie.maExpedients.Where(qry => qry.id == id).ToList();
        }

        public caExpedientDataResponseModel_RECON_DAL byId(int id)
        {
            // FirstOrDefault yields null when no row has this id, so in that case DoItWithGenerics
            // receives null and decides the result.
            return Utils.parseModel.DoItWithGenerics<maExpedients, caExpedientDataResponseModel_RECON_DAL>(maExpedientsById(id).FirstOrDefault());
        }

        public IEnumerable<maExpedients> maExpedientsQry(
            Expression<Func<maExpedients, bool>> filter = null,
            int? skip = null,
            int? take = null)
        {
            // A null filter becomes an always-true predicate, so the same Where/OrderBy chain also
            // serves unfiltered calls.
            if (filter == null)
            {
                filter = ob => true;
            }

            // Ordering by id before Skip or Take gives stable pages, and Entity Framework requires
            // an ordering before Skip. For example, skip 20 and take 10 return the 21st to 30th
            // rows in id order.
            if (skip != null && take != null)
            {
                return dbEntitie.maExpedients.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            }
            else if (skip != null)
            {
                // This is the only branch that returns the query without ToList. It runs when the
                // caller enumerates it, still against this instance's context.
                return dbEntitie.maExpedients.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            }
            else if (take != null)
            {
                return dbEntitie.maExpedients.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            }
            return dbEntitie.maExpedients.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        public IEnumerable<caExpedientResponseModel_RECON_DAL> qry(
            Expression<Func<maExpedients, bool>> filter = null,
            int? skip = null,
            int? take = null)
        {
            // ToList here forces the deferred skip-only query to run before the mapping.
            return Utils.parseModel.DoItWithGenericsList<maExpedients, caExpedientResponseModel_RECON_DAL>(maExpedientsQry(filter, skip, take).ToList());
        }

    }
}
