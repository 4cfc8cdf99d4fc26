/*
 * Holds rows of vehicle data for a lookup view, each row a flat set of strings. It also holds a
 * SessionContext kept behind get and set methods, and a CustomCombineTax_f string.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Vehicle
{
    public class VehicleLookupVM
    {
        /// <summary>
        /// Two separate lists of the same row type; nothing in this class fills or relates them, so
        /// each may be null until a caller sets it.
        /// </summary>
        public List<VehicleLookupRowVM> VehicleLookupRows { get; set; }
        public List<VehicleLookupRowVM> VehicleLookupRowsMain { get; set; }
        private SessionContext sessionContext;
        public SessionContext getSessionContext()
        {
            return sessionContext;
        }
        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }
        public string CustomCombineTax_f { get; set; }
        public class VehicleLookupRowVM
        {
            public string VehType { get; set; }
            public string VIN { get; set; }
            public string Make { get; set; }
            public string Year { get; set; }
            public string PlateNo { get; set; }
            public string Jurisdiction { get; set; }
            public string UnitNo { get; set; }
            public string VehId { get; set; }
            public string UID { get; set; }
            public string VehCode { get; set; }
            public string VehUsageType { get; set; }
            
        }
    }
}
