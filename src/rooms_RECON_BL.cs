/*
 * Reads and writes caRooms records. Listing goes through the spGgetRooms call on the context,
 * whose result rows are converted to caRooms and then to response models. Id lookups and filtered,
 * paged queries go straight to the caRooms set. Insert and update persist through the same
 * per-instance context, and both depend on caRoomsQry: insert uses it for its duplicate check and
 * update uses it to load the row.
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
    public class rooms_RECON_BL
    {
        private bdRECONDIGPRESCOLIMAEntities dbEntitie;
        public rooms_RECON_BL()
        {
            dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
        }

        public IEnumerable<caRooms> caRoomsAll(
            int? skip = null,
            int? take = null,
            string filter = null
            )
        {
            // skip, take and filter are passed to spGgetRooms unchanged, nulls included. The
            // result rows are converted twice: here to caRooms, then to response models in all.
            return Utils.parseModel.DoItWithGenericsList<spGgetRooms_Result, caRooms>(dbEntitie.spGgetRooms(skip, take, filter).ToList());
        }

        public IEnumerable<caRoomResponseModel_RECON_DAL> all(
           int? skip = null,
           int? take = null,
           string filter = null
            )
        {
            return Utils.parseModel.DoItWithGenericsList<caRooms, caRoomResponseModel_RECON_DAL>(caRoomsAll(skip, take, filter).ToList());
        }

        public IEnumerable<caRooms> caRoomsById(
            int id
            )
        {
            return dbEntitie.caRooms.Where(qry => qry.id == id).ToList();
        }

        /// <summary>
        /// Unlike byId for expedients, this returns a sequence, which is empty for an unknown id.
        /// </summary>
        public IEnumerable<caRoomResponseModel_RECON_DAL> byId(int id)
        {
            return Utils.parseModel.DoItWithGenericsList<caRooms, caRoomResponseModel_RECON_DAL>(caRoomsById(id).ToList());
        }

        public IEnumerable<caRooms> caRoomsQry(
            Expression<Func<caRooms, bool>> filter = null,
            int? skip = null,
            int? take = null)
        {
            // A null filter becomes an always-true predicate, and the id ordering below keeps Skip
            // valid and pages stable.
            if (filter == null)
            {
                filter = ob => true;
            }

            if (skip != null && take != null)
            {
                return dbEntitie.caRooms.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            }
            else if (skip != null)
            {
                // The skip-only branch returns an unexecuted query, which runs when it is
                // enumerated.
                return dbEntitie.caRooms.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            }
            else if (take != null)
            {
                return dbEntitie.caRooms.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            }
            return dbEntitie.caRooms.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        public IEnumerable<caRoomResponseModel_RECON_DAL> qry(
            Expression<Func<caRooms, bool>> filter = null,
            int? skip = null,
            int? take = null)
        {
            return Utils.parseModel.DoItWithGenericsList<caRooms, caRoomResponseModel_RECON_DAL>(caRoomsQry(filter, skip, take).ToList());
        }

        public caRoomResponseModel_RECON_DAL insert(
            caRoomInsertModel_RECON_DAL item
            )
        {

            // The duplicate check and the error message both use the mapped room.descrip.
            caRooms room = Utils.parseModel.DoItWithGenerics<caRoomInsertModel_RECON_DAL, caRooms>(item, true);

            // The duplicate comparison runs in the database on descrip alone, so a second room
            // with the same description is rejected with a plain Exception before anything is
            // added.
            if (caRoomsQry(qry => qry.descrip.Equals(room.descrip)).Any())
            {
                throw new Exception(string.Format("El registro [ {0} ] ya se encuentra", room.descrip));
            }

            // fIns gets local server time just before the add. fAct is left as the mapping set it.
            room.fIns = DateTime.Now;
            dbEntitie.caRooms.Add(room);

            // After the save, the returned model is built from the same room object that was
            // added.
            dbEntitie.SaveChanges();

            return Utils.parseModel.DoItWithGenerics<caRooms, caRoomResponseModel_RECON_DAL>(room);
        }

        public caRoomResponseModel_RECON_DAL update(caRoomUpdateModel_RECON_DAL item)
        {
            // item.id.Value throws when id is null, before the not-found check is reached.
            caRooms room = caRoomsQry(qry => qry.id == item.id.Value).FirstOrDefault();

            if (room == null)
            {
                throw new Exception(string.Format("Registro con el id [ {0} ] no encontrado", item.id));
            }

            // Only descrip and fAct change. The other columns keep their loaded values.
            room.descrip = item.descrip;
            room.fAct = DateTime.Now;

            // The room was loaded through this same context. Setting its state to Modified makes
            // SaveChanges write every mapped column of the row, not only the two that changed.
            dbEntitie.caRooms.Attach(room);
            dbEntitie.Entry(room).State = EntityState.Modified;
            dbEntitie.SaveChanges();

            return Utils.parseModel.DoItWithGenerics<caRooms, caRoomResponseModel_RECON_DAL>(room);
        }

    }
}
