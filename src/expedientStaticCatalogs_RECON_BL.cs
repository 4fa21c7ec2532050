/*
 * Serves read-only lookup catalogs, with two members for each catalog table: a property that
 * returns the whole table and a ById method that returns the rows whose id matches. Each member
 * queries its table through the instance's single context and materializes the rows with ToList.
 * It then passes the entity list to Utils.parseModel.DoItWithGenericsList, whose type arguments
 * name the response model to produce. Nothing is cached, so every property read or ById call runs
 * a new database query.
 */
using RECON_DAL.Entities;
using RECON_DAL.Models;
using System.Collections.Generic;
using System.Linq;

namespace RECON_BL
{
    public class expedientStaticCatalogs_RECON_BL
    {
		/// <summary>
		/// Created once in the constructor and used by every catalog member, so all lookups on one
		/// instance go through the same context.
		/// </summary>
		private bdRECONDIGPRESCOLIMAEntities dbEntitie;
		public expedientStaticCatalogs_RECON_BL()
        {
			dbEntitie = new bdRECONDIGPRESCOLIMAEntities();
		}

		/// <summary>
		/// Each read of this property loads the entire caExpedientConfModRev table. ToList runs the
		/// query first, so the converter always receives in-memory entities rather than a query.
		/// </summary>
		public IEnumerable<caExpedientConfModRevResponseModel_RECON_DAL> caExpedientConfModRev
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientConfModRev, caExpedientConfModRevResponseModel_RECON_DAL>(dbEntitie.caExpedientConfModRev.ToList());
			}
		}

		/// <summary>
		/// Returns a sequence rather than a single model. An id with no row gives an empty
		/// sequence, and a matching id gives the mapped rows with that id.
		/// </summary>
		public IEnumerable<caExpedientConfModRevResponseModel_RECON_DAL> caExpedientConfModRevById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientConfModRev, caExpedientConfModRevResponseModel_RECON_DAL>(dbEntitie.caExpedientConfModRev.Where(qry => qry.id == id).ToList());
		}

		/// <summary>
		/// Follows the same full-table read and conversion as the property above, for
		/// caExpedientGender rows.
		/// </summary>
		public IEnumerable<caExpedientGenderResponseModel_RECON_DAL> caExpedientGender
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientGender, caExpedientGenderResponseModel_RECON_DAL>(dbEntitie.caExpedientGender.ToList());
			}
		}

		/// <summary>
		/// The id filter is translated into the database query before ToList, so only matching rows
		/// are loaded and converted.
		/// </summary>
		public IEnumerable<caExpedientGenderResponseModel_RECON_DAL> caExpedientGenderById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientGender, caExpedientGenderResponseModel_RECON_DAL>(dbEntitie.caExpedientGender.Where(qry => qry.id == id).ToList());
		}

		public IEnumerable<caExpedientJudgementResponseModel_RECON_DAL> caExpedientJudgement
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientJudgement, caExpedientJudgementResponseModel_RECON_DAL>(dbEntitie.caExpedientJudgement.ToList());
			}
		}

		public IEnumerable<caExpedientJudgementResponseModel_RECON_DAL> caExpedientJudgementById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientJudgement, caExpedientJudgementResponseModel_RECON_DAL>(dbEntitie.caExpedientJudgement.Where(qry => qry.id == id).ToList());
		}

		/// <summary>
		/// Same whole-table pattern. A table with no rows yields an empty list going into the
		/// converter, not null.
		/// </summary>
		public IEnumerable<caExpedientJurisdictionResponseModel_RECON_DAL> caExpedientJurisdiction
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientJurisdiction, caExpedientJurisdictionResponseModel_RECON_DAL>(dbEntitie.caExpedientJurisdiction.ToList());
			}
		}

		public IEnumerable<caExpedientJurisdictionResponseModel_RECON_DAL> caExpedientJurisdictionById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientJurisdiction, caExpedientJurisdictionResponseModel_RECON_DAL>(dbEntitie.caExpedientJurisdiction.Where(qry => qry.id == id).ToList());
		}

		public IEnumerable<caExpedientQualityResponseModel_RECON_DAL> caExpedientQuality
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientQuality, caExpedientQualityResponseModel_RECON_DAL>(dbEntitie.caExpedientQuality.ToList());
			}
		}

		public IEnumerable<caExpedientQualityResponseModel_RECON_DAL> caExpedientQualityById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientQuality, caExpedientQualityResponseModel_RECON_DAL>(dbEntitie.caExpedientQuality.Where(qry => qry.id == id).ToList());
		}

		public IEnumerable<caExpedientResolutionResponseModel_RECON_DAL> caExpedientResolution
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientResolution, caExpedientResolutionResponseModel_RECON_DAL>(dbEntitie.caExpedientResolution.ToList());
			}
		}

		public IEnumerable<caExpedientResolutionResponseModel_RECON_DAL> caExpedientResolutionById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientResolution, caExpedientResolutionResponseModel_RECON_DAL>(dbEntitie.caExpedientResolution.Where(qry => qry.id == id).ToList());
		}

		/// <summary>
		/// The status catalog follows the same pair shape: a full table here and an id filter
		/// below.
		/// </summary>
		public IEnumerable<caExpedientStatusResponseModel_RECON_DAL> caExpedientStatus
		{
			get
			{
				return Utils.parseModel.DoItWithGenericsList<caExpedientStatus, caExpedientStatusResponseModel_RECON_DAL>(dbEntitie.caExpedientStatus.ToList());
			}
		}

		/// <summary>
		/// As with the other ById methods, callers that want one status must take the first element
		/// and handle the empty case themselves.
		/// </summary>
		public IEnumerable<caExpedientStatusResponseModel_RECON_DAL> caExpedientStatusById(int id)
		{
			return Utils.parseModel.DoItWithGenericsList<caExpedientStatus, caExpedientStatusResponseModel_RECON_DAL>(dbEntitie.caExpedientStatus.Where(qry => qry.id == id).ToList());
		}


	}
}
