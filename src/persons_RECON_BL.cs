/*
 * Manages the caPersons catalogue through one context per instance, mapping entities to response
 * models with Utils.parseModel. Reads go either through the spGgetPersons stored procedure, which
 * receives skip, take and filter, or through LINQ over caPersons ordered by id. Insert rejects a
 * CURP already stored, looks the CURP up through CURP_DAL and copies the names from that record
 * before saving. Update changes only the contact fields supplied and refuses a request that
 * supplies none.
 */
using Res = RECON_DAL.Entities;
using Mod = RECON_DAL.Models;
using CURP = CURP_DAL.CURP;

using RECON_DAL.Entities;
using RECON_DAL.Models;

using System;
using System.Linq;
using System.Collections.Generic;

namespace RECON_BL {
    public class persons_RECON_BL {

        /// <summary>
        /// Shared by every method of the instance, so the entity that caPersonsQry returns inside
        /// update is already tracked by the context that saves it.
        /// </summary>
        private bdRECONDIGPRESCOLIMAEntities dbEntitie;

        public persons_RECON_BL() => dbEntitie = new bdRECONDIGPRESCOLIMAEntities();

        public IEnumerable<Res.caPersons> caPersonsAll(int? skip = null, int? take = null, string filter = null) => Utils.parseModel.DoItWithGenericsList<Res.spGgetPersons_Result,Res.caPersons>(dbEntitie.spGgetPersons(skip, take, filter).ToList(),false);

        /// <summary>
        /// Metodo búsqueda completa de personas
        /// </summary>
        /// <param name="skip">Number of registrys for skip</param>
        /// <param name="take">Number of registrys for get</param>
        /// <param name="filter">Filter for results</param>
        /// <returns> IEnumerable response model LIST DAL LAYOUT</returns>
        public IEnumerable<Mod.caPersonResponseModel_RECON_DAL> all(int? skip = null, int? take = null, string filter = null) => Utils.parseModel.DoItWithGenericsList<Res.caPersons,Mod.caPersonResponseModel_RECON_DAL>(caPersonsAll(skip,take,filter).ToList(), false);

        public IEnumerable<Res.caPersons> caPersonsById(int id) => dbEntitie.caPersons.Where(qry => qry.id == id).ToList();

        /// <summary>
        /// Metodo del id persona
        /// </summary>
        /// <param name="id">Ingresa un id</param>
        ///<returns> IEnumerable response model LIST DAL LAYOUT</returns>
        public IEnumerable<Mod.caPersonResponseModel_RECON_DAL> byId(int id) => Utils.parseModel.DoItWithGenericsList<Res.caPersons,Mod.caPersonResponseModel_RECON_DAL>(caPersonsById(id).ToList(), false);

        /// <summary>
        /// A null filter becomes one matching every row. Ordering by id gives Skip and Take a
        /// stable order: skip 10 with take 5 yields the 11th to 15th rows by id. The skip-only
        /// branch returns the query without ToList, so it runs when enumerated.
        /// </summary>
        public IEnumerable<Res.caPersons> caPersonsQry(System.Linq.Expressions.Expression<Func<caPersons, bool>> filter = null, int? skip = null, int? take = null) {
            if (filter == null)
                filter = ob => true;
            if (skip != null && take != null)
                return dbEntitie.caPersons.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            else if (skip != null)
                return dbEntitie.caPersons.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            else if (take != null)
                return dbEntitie.caPersons.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            else
                return dbEntitie.caPersons.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        /// <summary>
        /// Metodo para hacer consultas a la BD con parámetro de registros a obtener
        /// </summary>
        /// <param name="filter">filtro para la consulta</param>
        /// <returns>IEnumerable response model LIST DAL LAYOUT</returns>
        public IEnumerable<Mod.caPersonResponseModel_RECON_DAL> qry(System.Linq.Expressions.Expression<Func<caPersons, bool>> filter = null, int? skip = null, int? take = null) => Utils.parseModel.DoItWithGenericsList<Res.caPersons,Mod.caPersonResponseModel_RECON_DAL>(caPersonsQry(filter,skip,take).ToList(),false);

        /// <summary>
        /// Metodo de inserción de datos a la BD
        /// </summary>
        /// <param name="item">Modelo de inserción con vado para validar</param>
        /// <returns>resfrescado de datos|REGISTRO DE CONTINUAR</returns>
        public Mod.caPersonResponseModel_RECON_DAL insert(Mod.caPersonInsertModel_RECON_DAL item) {
            caPersons model = Utils.parseModel.DoItWithGenerics<Mod.caPersonInsertModel_RECON_DAL, Res.caPersons> (item, true);
            // Any stored row with the same curp stops the insert before the external lookup or any
            // save.
            if (caPersonsQry(qry => qry.curp.Equals(model.curp)).Any())
                throw new Exception (string.Format ("La CURP [ {0} ] ya se encuentra registrada", model.curp));

            // A null lookup result aborts the insert, so no person is stored without a matching
            // CURP record.
            var curpRecord = new CURP().query(new CURP.queryCURPModel { curp = model.curp });
            if (curpRecord == null)
                throw new Exception ($"No se encuentra la CURP [ {model.curp} ]");
            // The names from the CURP record replace whatever names the insert model carried.
            model.primerApellido = curpRecord.apellido1;
            model.segundoApellido = curpRecord.apellido2;
            model.nombres = curpRecord.nombres;
            // Mail is lower-cased on insert; a person may have none.
            model.mail = model.mail?.ToLower();
            model.fIns = DateTime.Now;
            dbEntitie.caPersons.Add(model);
            dbEntitie.SaveChanges();
            return Utils.parseModel.DoItWithGenerics<Res.caPersons, Mod.caPersonResponseModel_RECON_DAL>(model,false);
        }

        public Mod.caPersonResponseModel_RECON_DAL update(Mod.caPersonUpdateModel_RECON_DAL item) {
            // The person is looked up by id through caPersonsQry, so the match is a tracked entity
            // of this instance's context.
            var person = caPersonsQry(qry => qry.id == item.id.Value).FirstOrDefault();
            bool isMod = false;
            if (person == null)
                throw new Exception(string.Format("Persona con el id [ {0} ] no encontrada", item.id));
            // A null field is left unchanged, while a non-null one is trimmed and stored, so an
            // input of spaces only is saved as an empty string.
            if (item.noCtrl != null)
            {
                person.noCtrl = item.noCtrl.Trim();
                isMod = true;
            }
            if(item.tel != null)
            {
                person.tel = item.tel.Trim();
                isMod = true;
            }
            if(item.cel != null)
            {
                person.cel = item.cel.Trim();
                isMod = true;
            }
            if(item.mail != null)
            {
                person.mail = item.mail.Trim();
                isMod = true;
            }
            // isMod is true once any of the four fields was supplied; a request with only tel "
            // 555 " stores "555" and passes.
            if (!isMod)
                throw new Exception("Sin información suficiente en la petición para modificar el registro");
            person.fAct = DateTime.Now;
            // Setting the state to Modified marks every property as changed, so SaveChanges writes
            // all columns of the row, not only those set above.
            dbEntitie.caPersons.Attach(person);
            dbEntitie.Entry(person).State = System.Data.Entity.EntityState.Modified;
            dbEntitie.SaveChanges();
            return Utils.parseModel.DoItWithGenerics<Res.caPersons, Mod.caPersonResponseModel_RECON_DAL>(person, false);
        }
    }
}
