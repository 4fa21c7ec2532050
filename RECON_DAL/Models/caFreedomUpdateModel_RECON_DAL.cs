/*
 * Freedom update input: the nullable id and descrip inherited from the base.
 */
namespace RECON_DAL.Models
{
    public class caFreedomUpdateModel_RECON_DAL : keyValueCatalogBaseUpdateResponseModel_RECON_DAL
    {
    }
}
