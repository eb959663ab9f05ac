/*
 * Holds WMI property data as plain objects: SMCIMProperty carries a name and value with its
 * CimType behind read-only properties, and SMPropertyCollection wraps a dictionary whose keys
 * ignore case.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace GaldaLor.SnapManager
{
    #region SMCIMProperty
    public class SMCIMProperty
    {
        private string strName;
        private object objValue;
        /// <summary>
        /// Starts as CimType.None, and the parameterless constructor leaves it at that, so a
        /// default instance has an empty name, a null value and no CIM type.
        /// </summary>
        private System.Management.CimType cimType = System.Management.CimType.None;
        public SMCIMProperty(string szName, object val, System.Management.CimType cType)
        {
            strName = szName;
            objValue = val;
            cimType = cType;
        }

        public SMCIMProperty()
        {
            strName = string.Empty;
            objValue = null;
        }

        public string Name
        {
            get
            {
                return strName;
            }
        }

        public object Value
        {
            get
            {
                return objValue;
            }
        }

        public System.Management.CimType CIMType
        {
            get
            {
                return cimType;
            }
        }

    }
    #endregion
    #region SMPropertyCollection
    public class SMPropertyCollection
    {
        public Dictionary<string, object> props;
        public SMPropertyCollection()
        {
            // With OrdinalIgnoreCase, "Name" and "name" are the same key, so a second Add with
            // either throws and the indexer overwrites the first value.
            props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }
    }
    #endregion
}
