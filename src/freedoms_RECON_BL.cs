/*
 * Reads and writes freedom catalog rows through one Entity Framework context created per instance.
 * Every read has two forms: one returns caFreedoms entities, the other maps them to the freedom
 * response model with DoItWithGenerics. insert and update both go through caFreedomsQry, first to
 * reject a duplicate description and then to load the row to change, before calling SaveChanges.
 */
using RECON_DAL.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace RECON_BL
{
    public class freedoms_RECON_BL
    {
        /// <summary>
        /// Shared by all methods of one instance; update depends on the row it loads staying
        /// tracked by this context.
        /// </summary>
        bdRECONDIGPRESCOLIMAEntities dbEntitie;
        public freedoms_RECON_BL()
        {
            dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
        }

        public IEnumerable<caFreedoms> caFreedomsAll(int? skip = null, int? take = null, string filter = null)
        {
            // The spGgetFreedoms stored procedure applies skip, take and the text filter; its
            // result rows are mapped to caFreedoms.
            return dbEntitie.spGgetFreedoms(skip, take, filter).ToList().DoItWithGenericsList<spGgetFreedoms_Result, caFreedoms>();
        }

        public IEnumerable<RECON_DAL.Models.caFreedomResponseModel_RECON_DAL> all(int? skip = null, int? take = null, string filter = null)
        {
            return caFreedomsAll(skip, take, filter).ToList().DoItWithGenericsList<caFreedoms, RECON_DAL.Models.caFreedomResponseModel_RECON_DAL>();
        }

        public IEnumerable<caFreedoms> caFreedomsById(int id)
        {
            return dbEntitie.caFreedoms.Where(qry => qry.id == id).ToList();
        }

        public IEnumerable<RECON_DAL.Models.caFreedomResponseModel_RECON_DAL> byId(int id)
        {
            return caFreedomsById(id).ToList().DoItWithGenericsList<caFreedoms, RECON_DAL.Models.caFreedomResponseModel_RECON_DAL>();
        }

        public IEnumerable<caFreedoms> caFreedomsQry(System.Linq.Expressions.Expression<Func<caFreedoms, bool>> filter = null, int? skip = null, int? take = null)
        {
            // Without a filter every row matches. Ordering by id comes before paging, so skip 0
            // with take 5 returns the five lowest ids.
            if (filter == null)
                filter = ob => true;
            // The skip-only branch alone returns the query without ToList; it runs against the
            // database only when the caller enumerates it.
            if (skip.HasValue && take.HasValue)
                return dbEntitie.caFreedoms.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            else if (skip.HasValue)
                return dbEntitie.caFreedoms.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            else if (take.HasValue)
                return dbEntitie.caFreedoms.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            else
                return dbEntitie.caFreedoms.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        public IEnumerable<RECON_DAL.Models.caFreedomResponseModel_RECON_DAL> qry(System.Linq.Expressions.Expression<Func<caFreedoms, bool>> filter = null, int? skip = null, int? take = null)
        {
            return caFreedomsQry(filter, skip, take).ToList().DoItWithGenericsList<caFreedoms, RECON_DAL.Models.caFreedomResponseModel_RECON_DAL>();
        }

        public RECON_DAL.Models.caFreedomResponseModel_RECON_DAL insert(RECON_DAL.Models.caFreedomInsertModel_RECON_DAL item)
        {
            var freedom = item.DoItWithGenerics<RECON_DAL.Models.caFreedomInsertModel_RECON_DAL, caFreedoms>(true);
            // An existing row with an equal descrip makes the insert throw before anything is
            // added.
            if (caFreedomsQry(qry => qry.descrip.Equals(freedom.descrip)).Any())
                throw new Exception($"El registro [ {freedom.descrip} ] ya se encuentra");

            // fIns holds the insert time; the entity is saved right away, and the response is
            // mapped from that saved entity.
            freedom.fIns = DateTime.Now;
            dbEntitie.caFreedoms.Add(freedom);
            dbEntitie.SaveChanges();
            return freedom.DoItWithGenerics<caFreedoms, RECON_DAL.Models.caFreedomResponseModel_RECON_DAL>();
        }

        public RECON_DAL.Models.caFreedomResponseModel_RECON_DAL update(RECON_DAL.Models.caFreedomUpdateModel_RECON_DAL item)
        {
            // A missing id throws; otherwise only descrip and the fAct timestamp are changed on
            // the loaded row.
            var freedom = caFreedomsQry(qry => qry.id == item.id.Value).FirstOrDefault();
            if (freedom == null)
                throw new Exception($"Registro con el id [ {item.id} ] no encontrado");
            freedom.descrip = item.descrip;
            freedom.fAct = DateTime.Now;
            dbEntitie.caFreedoms.Attach(freedom);
            // With the state set to Modified, SaveChanges writes every column of the row.
            dbEntitie.Entry(freedom).State = System.Data.Entity.EntityState.Modified;
            dbEntitie.SaveChanges();
            return freedom.DoItWithGenerics<caFreedoms, RECON_DAL.Models.caFreedomResponseModel_RECON_DAL>();
        }
    }
}
