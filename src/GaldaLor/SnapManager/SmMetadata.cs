using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{

    /// <summary>
    /// wrapper for the key-value object; represents additional metadata for the Smbackup object
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmMetadata[]))]
    public class SmMetadata:ISmMetadata
    {

        [XmlIgnore]
        [DataMember]
        protected SmKeyValueCollection metadata = new SmKeyValueCollection();


        /// <summary>
        /// get the value for the specified key; note that 
        /// no type distinction is made so if two elements contain 
        /// 'string a' and 'int a' as key-type combination, the results will 
        /// be indeterminate
        /// </summary>
        [XmlIgnore]
        public virtual SmKeyValue this[string key]
        {
            get
            {
                if (null == metadata || null == metadata.Data)
                    return null;
                foreach (SmKeyValue element in metadata.Data)
                {
                    if (element.Key.ToLower() == key.ToLower())
                    {
                        return element;
                    }
                }
                return null;
            }
            set
            {
                if (null == metadata || null == metadata.Data)
                    return;
                //
                //      Update an existing key in the metadata set
                //
                foreach (SmKeyValue element in metadata.Data)
                {
                    if (element.Key.ToLower() == key.ToLower())
                    {
                        element.Value = value.Value;
                        element.Type = value.Type;
                        // update and return
                        return;
                    }
                }
                //
                //  The key was not found
                //      create a new one
                //
                SmKeyValue newElement = new SmKeyValue(value);
                metadata.Data.Add(newElement);
            }
        }

        /// <summary>
        /// This function overrides the ToString() method of SmMetadata class
        /// </summary>
        /// <returns>String format of SMMetadata class</returns>
        public override string ToString()
        {
            string strData = "";
            foreach (SmKeyValue element in metadata.Data)
            {
                strData += "Type: "+element.Type+"   Value: "+element.Value+
                    " KEY: "+element.Key+"\n";
            }
            return strData;
        }

        /// <summary>
        /// get the value for the specified key; note that this version 
        /// uses the 'type' to search for the right value
        /// </summary>
        [XmlIgnore]
        public virtual string this[string key, string type]
        {
            get
            {
                if (null == metadata || null == metadata.Data)
                    return string.Empty;
                foreach (SmKeyValue element in metadata.Data)
                {
                    if (element.Key.ToLower() == key.ToLower() && element.Type.ToLower() == type.ToLower())
                    {
                        return element.Value;
                    }
                }
                return string.Empty;
            }
            set
            {
                if (null == metadata || null == metadata.Data)
                    return;

                foreach (SmKeyValue element in metadata.Data)
                {
                    if (element.Key.ToLower() == key.ToLower() && element.Type.ToLower() == type.ToLower())
                    {
                        element.Value = value;
                        return;
                    }
                }
                SmKeyValue newElement = new SmKeyValue(key, value, type);
                metadata.Data.Add(newElement);
            }
        }


        #region Properties
        [XmlElement("metadata")]
        public SmKeyValueCollection Data
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }
        #endregion
    };
};
