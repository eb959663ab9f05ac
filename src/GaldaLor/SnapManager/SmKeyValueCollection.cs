/*
 * Holds an ordered list of SmKeyValue pairs that serialise both as a data contract and as XML
 * "data" elements. GetDescription renders each pair on its own line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{

    /// <summary>
    /// represents a collection of key-value metadata objects
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmKeyValue[]))]
    public class SmKeyValueCollection
    {
        /// <summary>
        /// Excluded from XML itself, because the Data property below supplies the XML form.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        protected List<SmKeyValue> keyvalueCollection = new List<SmKeyValue>();

        /// <summary>
        /// The setter accepts any list, including null. GetDescription tolerates a null list.
        /// </summary>
        [XmlElement("data")]
        public List<SmKeyValue> Data
        {
            get
            {
                return keyvalueCollection;
            }
            set
            {
                keyvalueCollection = value;
            }
        }
        /// <summary>
        /// Joins each pair's "key : value" text with newlines. For example, pairs a=1 and b=2 give
        /// "a : 1", a newline, "b : 2" and a newline. A null or empty list gives an empty string. A
        /// null entry causes an exception, and the method then returns an empty string.
        /// </summary>
        public string GetDescription()
        {
            try
            {
                if (keyvalueCollection != null && keyvalueCollection.Count > 0)
                {
                    string strData = String.Empty;
                    foreach (SmKeyValue keyvalue in keyvalueCollection)
                    {
                        strData += keyvalue.GetDescription() + Environment.NewLine;
                    }
                    return strData;
                }
                else
                    return String.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }
    };
}
