/*
 * Crime update input: the nullable id and descrip inherited from the base.
 */
namespace RECON_DAL.Models
{
    public class caCrimeUpdateModel_RECON_DAL : keyValueCatalogBaseUpdateResponseModel_RECON_DAL
    {
    }
}
