/*
 * A page of crimes: the Data rows with the _MetaData describing that page.
 */
using System.Collections.Generic;

namespace RECON_DAL.Models
{
    public class caCrimeResponseModel_RECON_DAL
    {
        public _MetadataModel_RECON_DAL _MetaData { get; set; }
        public List<caCrimeDataResponseModel_RECON_DAL> Data { get; set; }
    }
}
