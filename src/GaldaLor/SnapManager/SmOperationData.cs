/*
 * Defines two serializable containers used by operations: an id node holding its own id, a parent
 * id, a host and a list of child id nodes, and a key/value store kept as a plain list of
 * SmKeyValue entries. Lookups scan the list and compare keys ignoring case, so with duplicate keys
 * the earliest entry wins. The single-key setter updates a matching entry in place or appends, and
 * the key-and-type indexer does the same but also requires the type to match. With a null list,
 * getters report nothing found and setters do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmOperationId
    {
        [DataMember]
        private string parentid;
        [DataMember]
        private string id;
        [DataMember]
        private string strHost;
        [DataMember]
        private List<SmOperationId> childIds;
        /// <summary>
        /// Host starts empty and the child list starts empty; Id and ParentId stay null until
        /// assigned.
        /// </summary>
        public SmOperationId()
        {
            strHost = string.Empty;
            childIds = new List<SmOperationId>();
        }
        virtual public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        virtual public string ParentId
        {
            get
            {
                return parentid;
            }
            set
            {
                parentid = value;
            }
        }
        virtual public string Host
        {
            get
            {
                return strHost;
            }
            set
            {
                strHost = value;
            }
        }
        virtual public List<SmOperationId> ChildOperations
        {
            get
            {
                return childIds;
            }
            set
            {
                childIds = value;
            }
        }
    }
    /// <summary>
    /// RequestData is defined as a key value pair data contract. This will enable the developers to add their arbitary data to this class.
    /// </summary>
    [DataContract]
    public class SmOperationData
    {
        [DataMember]
        protected List<SmKeyValue> data = new List<SmKeyValue>();
        public SmOperationData()
        {
        }
        /// <summary>
        /// Keeps the caller's list itself, so changes made through either side are seen by both;
        /// passing null makes every lookup miss and every set do nothing.
        /// </summary>
        public SmOperationData(List<SmKeyValue> lstKeyValues)
        {
            this.data = lstKeyValues;
        }
        public virtual SmKeyValue this[string key]
        {
            get
            {
                //look for it in the dictionary
                if (string.IsNullOrEmpty(key) || null == this.data)
                {
                    return null;
                }

                // Linear scan; both sides are lowercased, so "Job_ID" finds an entry stored as
                // "job_id".
                foreach (SmKeyValue param in data)
                {
                    if (param.Key.ToLower() == key.ToLower())
                    {
                        return param;
                    }
                }

                //otherwise the key is not found
                return null;
            }
            // On a match it copies Key, Type and Value into the existing entry instead of
            // replacing it, so anyone holding that entry sees the change and the key takes value's
            // casing. Without a match, value itself is appended.
            set
            {
                if (string.IsNullOrEmpty(key) || null == this.data)
                {
                    return;
                }

                foreach (SmKeyValue param in data)
                {
                    if (param.Key.ToLower() == key.ToLower())
                    {
                        param.Key = value.Key;
                        param.Type = value.Type;
                        param.Value = value.Value;
                        return;
                    }
                }

                //Key is not found we need to add it
                this.data.Add(value);
            }
        }

        /// <summary>
        /// Uses the same case-insensitive match as the indexer, so a true result means the indexer
        /// getter returns an entry.
        /// </summary>
        public bool ContainsKey(string key)
        {
            //look for it in the dictionary
            if (string.IsNullOrEmpty(key) || null == this.data)
            {
                return false;
            }

            foreach (SmKeyValue param in this.data)
            {
                if (param.Key.ToLower() == key.ToLower())
                {
                    return true;
                }
            }

            //otherwise the key is not found
            return false;
        }

        public T GetProperty<T>(string key)
        {
            return default(T);
        }

        /// <summary>
        /// Hands out the backing list itself, not a copy.
        /// </summary>
        public List<SmKeyValue> Dictionary
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        /// <summary>
        /// Looks up by both key and type, ignoring case, and returns only the value text, or an
        /// empty string when nothing matches.
        /// </summary>
        public string this[string key, string type]
        {
            get
            {
                //look for it in the dictionary
                if (null == data)
                {
                    return string.Empty;
                }
                foreach (SmKeyValue param in data)
                {
                    if (param.Key.ToLower() == key.ToLower() && param.Type.ToLower() == type.ToLower())
                    {
                        return param.Value;
                    }
                }
                //otherwise the key is not found
                return string.Empty;
            }
            set
            {
                if (null == data) return;

                foreach (SmKeyValue param in data)
                {
                    if (param.Key.ToLower() == key.ToLower() && param.Type.ToLower() == type.ToLower())
                    {
                        // Only the value changes; the stored key and type keep their original
                        // casing.
                        param.Value = value;
                        return;
                    }
                }

                //Key is not found we need to add it
                SmKeyValue newVal = new SmKeyValue(key, value, type);
                data.Add(newVal);
            }
        }



    }
}
