/*
 * Reads and writes court catalog rows through one Entity Framework context per instance. Each read
 * comes as entities and as a wrapper that maps them to the court response model with
 * DoItWithGenerics. insert and update reuse caCourtsQry to detect duplicates or to load the row
 * before SaveChanges.
 */
using RECON_DAL.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace RECON_BL
{
    public class courts_RECON_BL
    {
        /// <summary>
        /// Shared by all methods of one instance; update relies on the row it loads being tracked
        /// by this same context.
        /// </summary>
        bdRECONDIGPRESCOLIMAEntities dbEntitie;
        public courts_RECON_BL()
        {
            dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
        }

        /// <summary>
        /// Paging and text filtering happen in the spGgetCourts stored procedure; its result rows
        /// are then mapped to caCourts.
        /// </summary>
        public IEnumerable<caCourts> caCourtsAll(int? skip = null, int? take = null, string filter = null)
        {
            return dbEntitie.spGgetCourts(skip, take, filter).ToList().DoItWithGenericsList<spGgetCourts_Result, caCourts>();
        }

        public IEnumerable<RECON_DAL.Models.caCourtResponseModel_RECON_DAL> all(int? skip = null, int? take = null, string filter = null)
        {
            return caCourtsAll(skip, take, filter).ToList().DoItWithGenericsList<caCourts, RECON_DAL.Models.caCourtResponseModel_RECON_DAL>();
        }

        public IEnumerable<caCourts> caCourtsById(int id)
        {
            return dbEntitie.caCourts.Where(qry => qry.id == id).ToList();
        }

        public IEnumerable<RECON_DAL.Models.caCourtResponseModel_RECON_DAL> byId(int id)
        {
            return caCourtsById(id).ToList().DoItWithGenericsList<caCourts, RECON_DAL.Models.caCourtResponseModel_RECON_DAL>();
        }

        /// <summary>
        /// A null filter becomes match-all, and rows are ordered by id before paging, so skip 20
        /// with take 10 returns rows 21 to 30 in id order.
        /// </summary>
        public IEnumerable<caCourts> caCourtsQry(System.Linq.Expressions.Expression<Func<caCourts, bool>> filter = null, int? skip = null, int? take = null)
        {
            if (filter == null)
                filter = ob => true;
            // Only the skip-only branch returns the query without ToList, so that query runs
            // against the database when the caller enumerates it.
            if (skip.HasValue && take.HasValue)
                return dbEntitie.caCourts.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            else if (skip.HasValue)
                return dbEntitie.caCourts.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            else if (take.HasValue)
                return dbEntitie.caCourts.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            else
                return dbEntitie.caCourts.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        public IEnumerable<RECON_DAL.Models.caCourtResponseModel_RECON_DAL> qry(System.Linq.Expressions.Expression<Func<caCourts, bool>> filter = null, int? skip = null, int? take = null)
        {
            return caCourtsQry(filter, skip, take).ToList().DoItWithGenericsList<caCourts, RECON_DAL.Models.caCourtResponseModel_RECON_DAL>();
        }

        public RECON_DAL.Models.caCourtResponseModel_RECON_DAL insert(RECON_DAL.Models.caCourtInsertModel_RECON_DAL item)
        {
            var court = item.DoItWithGenerics<RECON_DAL.Models.caCourtInsertModel_RECON_DAL, caCourts>(true);
            // A row with an equal descrip counts as a duplicate and throws before anything is
            // added.
            if (caCourtsQry(qry => qry.descrip.Equals(court.descrip)).Any())
                throw new Exception($"El registro [ {court.descrip} ] ya se encuentra");

            // Stamps the insert time; the entity is then saved, and that saved entity is what gets
            // mapped into the response.
            court.fIns = DateTime.Now;
            dbEntitie.caCourts.Add(court);
            dbEntitie.SaveChanges();
            return court.DoItWithGenerics<caCourts, RECON_DAL.Models.caCourtResponseModel_RECON_DAL>();
        }

        public RECON_DAL.Models.caCourtResponseModel_RECON_DAL update(RECON_DAL.Models.caCourtUpdateModel_RECON_DAL item)
        {
            // Only descrip and fAct are changed on the loaded row; its other fields keep their
            // stored values.
            var court = caCourtsQry(qry => qry.id == item.id.Value).FirstOrDefault();
            if (court == null)
                throw new Exception($"Registro con el id [ {item.id} ] no encontrado");
            court.descrip = item.descrip;
            court.fAct = DateTime.Now;
            dbEntitie.caCourts.Attach(court);
            // Marking the entry Modified makes SaveChanges write every column of the row, not just
            // the two that changed.
            dbEntitie.Entry(court).State = System.Data.Entity.EntityState.Modified;
            dbEntitie.SaveChanges();
            return court.DoItWithGenerics<caCourts, RECON_DAL.Models.caCourtResponseModel_RECON_DAL>();
        }
    }
}
