using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager context object
    /// Holds key value pairs with type
    /// Keeping this generic, because it will help
    /// beyond hyper-v
    /// </summary>
    [DataContract]
    [KnownType(typeof(SmMetadata[]))]
    public class SmContext : ISmContext, ICloneable
    {
        // Container for key-value pair arrays
        [DataMember]
        [XmlIgnore]
        protected SmKeyValueCollection context = new SmKeyValueCollection();

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public SmContext()
        {
            
        }
      
        /// <summary>
        /// Get or Set a key value pair in the context.
        /// Key is case-insensitive.
        /// Type is assumed to be string, if not provided
        /// </summary>
        /// <param name="key">Key (case-insensitive)</param>
        /// <returns>SmKeyValue</returns>
        public virtual SmKeyValue this[string key]
        {
            get
            {
                // With no backing collection, a get returns null and never throws.
                if (context == null || context.Data == null)
                {
                    return null;
                }

                foreach (SmKeyValue kv in context.Data)
                {
                    // Case-insensitive match on the first key found. A null key argument or a null
                    // stored key throws NullReferenceException.
                    if (kv.Key.ToLower() == key.ToLower())
                    {
                        return kv;
                    }
                }

                return null;
            }

            set
            {
                // A set is silently ignored when there is no backing collection, so the value is
                // lost and no error is raised.
                if (context == null || context.Data == null)
                {
                    return;
                }

                // Set value if present
                foreach (SmKeyValue kv in context.Data)
                {
                    // Matches on the key alone and overwrites both value and type. A null value
                    // argument throws here, or at the SmKeyValue copy below.
                    if (kv.Key.ToLower() == key.ToLower())
                    {
                        kv.Value = value.Value;
                        kv.Type = value.Type;
                        return;
                    }
                }

                // New entry, add to the list
                {
                    // Stores a copy built from value, so later changes to the caller's object do
                    // not reach the context.
                    SmKeyValue kv = new SmKeyValue(value);
                    context.Data.Add(kv);
                }
            }
        }
      
        /// <summary>
        /// ToString() method to print key-value pairs
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string str = "";

            // No null guard, unlike the indexers; a null context or Data throws here.
            foreach (SmKeyValue kv in context.Data)
            {
                str = str + "Type: " + kv.Type + "   Value: " + kv.Value + " KEY: " + kv.Key + "\n";
            }

            return str;
        }

        /// <summary>
        /// Get or set the value for a key in the context. 
        /// Get will return a string.empty if the key/type doesn't exist. 
        /// Use overloaded method for getting/setting key/value/type pairs
        /// </summary>
        /// <param name="key">Case insensitive key string</param>
        /// <param name="type">Case insensitive type string</param>
        /// <returns></returns>
        public virtual string this[string key, string type]
        {
            get
            {
                if (context == null || context.Data == null)
                {
                    return string.Empty;
                }

                foreach (SmKeyValue pair in context.Data)
                {
                    // Both key and type must match. The same key can therefore hold several
                    // entries with different types, and this indexer reads only the one with the
                    // matching type.
                    if (pair.Key.ToLower() == key.ToLower() && pair.Type.ToLower() == type.ToLower())
                    {
                        return pair.Value;
                    }
                }
                return string.Empty;
            }

            set
            {
                if (context == null || context.Data == null)
                {
                    return;
                }

                // Set value if present
                foreach (SmKeyValue pair in context.Data)
                {
                    if (pair.Key.ToLower() == key.ToLower() && pair.Type.ToLower() == type.ToLower())
                    {
                        // Only the value changes. The stored key and type keep their original
                        // casing.
                        pair.Value = value;
                        return;
                    }
                }

                // New entry, add to the list
                {
                    // A new entry is added when no key and type pair matches, even if the key
                    // already exists under another type.
                    SmKeyValue pair = new SmKeyValue(key, value, type);
                    context.Data.Add(pair);
                }
            }
        }

        /// <summary>
        /// Contains key-value pair list
        /// </summary>
        [XmlElement("metadata")]
        public SmKeyValueCollection Context
        {
            // This XML name wraps the collection serialized as "metadata", while the DataContract
            // path serializes the protected field.
            get { return this.context; }
            set { this.context = value; }
        }

        /// <summary>Clones an SMContext object using copy by value and returns
        /// a reference to the newly cloned object.</summary>
        /// <returns>Reference to a new cloned instance of SMContext</returns>
        public object Clone()
        {
            // A deep copy of the entries: each SmKeyValue is rebuilt, so editing the clone leaves
            // the source untouched. The source's Data must not be null.
            SmContext clone = new SmContext();
            foreach (SmKeyValue metadataObject in this.context.Data)
            {
                clone.context.Data.Add(new SmKeyValue(metadataObject));
            }
            return clone;
        }
    }
}
