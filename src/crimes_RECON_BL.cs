using Res = RECON_DAL.Entities;
using Mod = RECON_DAL.Models;

using RECON_DAL.Entities;
using RECON_DAL.Models;

using System;
using System.Linq;
using System.Collections.Generic;

namespace RECON_BL
{
    public class crimes_RECON_BL
    {

        private bdRECONDIGPRESCOLIMAEntities dbEntitie;

        /// <summary>
        /// One context serves the whole instance, so records read by one method are tracked for
        /// later updates.
        /// </summary>
        public crimes_RECON_BL() => dbEntitie = new bdRECONDIGPRESCOLIMAEntities();


        public IEnumerable<Res.caCrimes> caCrimesAll(int? skip = null, int? take = null, string filter = null) {
            return Utils.parseModel.DoItWithGenericsList<Res.spGgetCrimes_Result,Res.caCrimes>(dbEntitie.spGgetCrimes(skip,take,filter).ToList(),false);
        }

        /// <summary>
        /// Metodo búsqueda completa de delitos
        /// </summary>
        /// <returns>Modelo respuesta de catálogo de delitos</returns>
        public Mod.caCrimeResponseModel_RECON_DAL all(int? skip = null, int? take = null, string filter = null) {
            // The total comes from a separate count procedure over the same filter, so it matches
            // the rows the page query can see.
            var count = dbEntitie.spCgetTotalCountCrimes(filter).FirstOrDefault().Value;
            return new Mod.caCrimeResponseModel_RECON_DAL
            {
                _MetaData = new Mod._MetadataModel_RECON_DAL
                {
                    skip = skip,
                    take = (take == null || take > count) ? count : take,
                    filter = filter,
                    total_count = count
                },
                Data = Utils.parseModel.DoItWithGenericsList<Res.caCrimes,Mod.caCrimeDataResponseModel_RECON_DAL>(caCrimesAll(skip,take,filter).ToList(),false)
            };
        }

        public IEnumerable<Res.caCrimes> caCrimesById(int id) => dbEntitie.caCrimes.Where(qry => qry.id == id).ToList();
        /// <summary>
        /// Metodo de consulta de catalogo de delitos por id
        /// </summary>
        /// <param name="id">Ingresa un id</param>
        /// <returns>Modelo respuesta de catálogo de delitos</returns>
        public Mod.caCrimeResponseModel_RECON_DAL byId(int id) => new Mod.caCrimeResponseModel_RECON_DAL {
                Data = Utils.parseModel.DoItWithGenericsList<Res.caCrimes,Mod.caCrimeDataResponseModel_RECON_DAL>(caCrimesById(id).ToList(),false)
            };

        public IEnumerable<Res.caCrimes> caCrimesQry(System.Linq.Expressions.Expression<Func<caCrimes, bool>> filter = null, int? skip = null, int? take = null) {
            if (filter == null)
                filter = ob => true;
            // Every branch orders by id first, because Skip and Take on an unordered Entity
            // Framework query fail at run time.
            if (skip != null && take != null)
                return dbEntitie.caCrimes.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value).Take(take.Value).ToList();
            else if (skip != null)
                return dbEntitie.caCrimes.Where(filter).OrderBy(ob => ob.id).Skip(skip.Value);
            else if (take != null)
                return dbEntitie.caCrimes.Where(filter).OrderBy(ob => ob.id).Take(take.Value).ToList();
            else
                return dbEntitie.caCrimes.Where(filter).OrderBy(ob => ob.id).ToList();
        }

        /// <summary>
        /// Metodo para hacer consultas a la BD con parámetro de registros a obtener
        /// </summary>
        /// <param name="filter">filtro para la consulta</param>
        /// <returns>IEnumerable response model LIST DAL LAYOUT</returns>
        public IEnumerable<Mod.caCrimeDataResponseModel_RECON_DAL> qry(System.Linq.Expressions.Expression<Func<caCrimes, bool>> filter = null, int? skip = null, int? take = null) => Utils.parseModel.DoItWithGenericsList<Res.caCrimes,Mod.caCrimeDataResponseModel_RECON_DAL>(caCrimesQry(filter,skip,take).ToList(),false);

        /// <summary>
        /// Metodo de inserción de datos a la bd de catálogos de delitos
        /// </summary>
        /// <param name="item">Modelo de inserción con vado para validar</param>
        /// <returns>Modelo respuesta de catálogo de delitos | El registro continundo</returns>
        public Mod.caCrimeDataResponseModel_RECON_DAL insert(Mod.caCrimeInsertModel_RECON_DAL item) {
            Res.caCrimes model = Utils.parseModel.DoItWithGenerics<Mod.caCrimeInsertModel_RECON_DAL, Res.caCrimes> (item, true);
            // Descriptions act as unique keys; an existing one with the same text rejects the
            // insert before anything is saved.
            if (caCrimesQry(qry => qry.descrip.Equals(model.descrip)).Any ())
                throw new Exception (string.Format ("El registro [ {0} ] ya se encuentra", model.descrip));
            model.fIns = DateTime.Now;
            dbEntitie.caCrimes.Add (model);
            dbEntitie.SaveChanges ();
            return Utils.parseModel.DoItWithGenerics<Res.caCrimes,Mod.caCrimeDataResponseModel_RECON_DAL>(model, false);
        }

        /// <summary>
        /// Metodo de actualización de datos a la BD
        /// </summary>
        /// <param name="item">Modelo de actualización con vado para validar</param>
        /// <returns>Refreshing of resources - Continue register</returns>
        public Mod.caCrimeDataResponseModel_RECON_DAL update(Mod.caCrimeUpdateModel_RECON_DAL item) {
            // The record is read through the shared context, so it is already tracked before
            // Attach runs.
            var crime = caCrimesQry(qry => qry.id == item.id.Value).FirstOrDefault();
            if (crime == null)
                throw new Exception(string.Format("Registro con el id [ {0} ] no encontrado", item.id));
            // The description is always overwritten, with no duplicate check like the one made on
            // insert.
            crime.descrip = item.descrip;
            crime.fAct = DateTime.Now;
            dbEntitie.caCrimes.Attach(crime);
            // Marking the whole entity Modified writes every column, not only the description and
            // date.
            dbEntitie.Entry(crime).State = System.Data.Entity.EntityState.Modified;
            dbEntitie.SaveChanges();
            return Utils.parseModel.DoItWithGenerics<Res.caCrimes, Mod.caCrimeDataResponseModel_RECON_DAL>(crime, false);
        }
    }
}
