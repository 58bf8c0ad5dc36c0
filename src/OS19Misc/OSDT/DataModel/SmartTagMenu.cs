using System.Collections.Generic;

namespace Talrotro.OfficeTools.DataModel
{
    /// <summary>
    /// A smart tag menu: the functions that it offers, in order.
    /// </summary>
    public class SmartTagMenu
    {
        /// <summary>
        /// Null when the JSON has no Functions; list order survives serialization.
        /// </summary>
        public List<string> Functions { get; set; }
    }
}
