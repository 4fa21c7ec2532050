// Stand-in for the population-registry client. The real client calls the national registry's
// service, which can't be had here; this one looks the CURP up in a small CSV registry
// (CURP,apellido1,apellido2,nombres) whose path is the caller's app setting curpRegistry.
using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace CURP_DAL
{
    public class CURP
    {
        public class queryCURPModel
        {
            public string curp { get; set; }
        }

        public class queryCURPResultModel
        {
            public string apellido1 { get; set; }
            public string apellido2 { get; set; }
            public string nombres { get; set; }
        }

        /// <summary>
        /// The registry's record for the CURP, or null where the registry doesn't hold it.
        /// </summary>
        public queryCURPResultModel query(queryCURPModel model)
        {
            var registry = Path.Combine(AppContext.BaseDirectory, ConfigurationManager.AppSettings["curpRegistry"]);
            var fields = File.ReadLines(registry).Skip(1).Select(line => line.Split(','))
                .FirstOrDefault(record => record[0].Trim().Equals(model.curp, StringComparison.OrdinalIgnoreCase));
            if (fields == null)
                return null;
            return new queryCURPResultModel { apellido1 = fields[1].Trim(), apellido2 = fields[2].Trim(), nombres = fields[3].Trim() };
        }
    }
}
