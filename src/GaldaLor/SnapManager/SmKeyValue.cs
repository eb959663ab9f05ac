using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{

    /// <summary>
    /// represents a key-value metadata object
    /// </summary>
    [DataContract]
    public class SmKeyValue
    {
        /// <summary>
        /// datatype for the value
        /// eg. int, bool, float, string etc.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        protected string m_strType = string.Empty;

        /// <summary>
        /// string representation of the value
        /// </summary>
        [XmlIgnore]
        [DataMember]
        protected string m_Value = string.Empty;

        /// <summary>
        /// key of the key-value pair
        /// </summary>
        [XmlIgnore]
        [DataMember]
        protected string m_strKey = string.Empty;


        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public SmKeyValue()
        { }

        /// <summary>
        /// constructor with the key, value and type as paramters
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public SmKeyValue(string key, string value, string type)
        {
            m_strKey    = key;
            m_Value     = value;
            m_strType   = type;
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="keyValue">key-value pair</param>
        public SmKeyValue(SmKeyValue keyValue)
        {
            m_strKey    = keyValue.Key;
            m_Value     = keyValue.Value;
            m_strType   = keyValue.Type;
        }
        #endregion


        #region Properties
        [XmlAttribute("type")]
        public string Type
        {
            set
            {
                m_strType = value;
            }
            get
            {
                return m_strType;
            }
        }

        [XmlAttribute("value")]
        public string Value
        {
            set
            {
                m_Value = value;
            }
            get
            {
                return m_Value;
            }
        }

        [XmlAttribute("key")]
        public string Key
        {
            set
            {
                m_strKey = value;
            }
            get
            {
                return m_strKey;
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// provides a Value partaining to SmKeyValue provided as a parameter
        ///  A static method to return the value even if the key-value object is null:
        ///  if it is null, return "string.Empty"
        /// </summary>
        /// <returns>String value corresponding to the 'key'.</returns>
        public static string GetValue(SmKeyValue val)
        {
            try
            {
                if (null == val)
                    return string.Empty;
                else
                    return val.Value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Formats the pair as "key : value".
        /// </summary>
        public string GetDescription()
        {
            try
            {
                return String.Format("{0} : {1}", m_strKey, m_Value);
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
        #endregion
    };
}
