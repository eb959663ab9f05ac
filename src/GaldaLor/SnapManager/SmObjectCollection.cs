using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SmObject list class for Xml serialization
    /// </summary>
    public class SmObjectCollection
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SmObjectCollection()
        { }

        /// <summary>
        /// The list reference is kept, not copied, so later changes to it show up here. Null
        /// replaces the default empty list.
        /// </summary>
        public SmObjectCollection(List<SmObject> lstObj)
        {
            objects = lstObj;
        }
        /// <summary>
        /// List of objects
        /// </summary>
        [XmlElement("smobj")]
        public List<SmObject> objects = new List<SmObject>();
    }
}
