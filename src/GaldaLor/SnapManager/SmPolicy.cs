/*
 * Defines a policy as an SmObject with a policy id, a description, a schedule and a collection of
 * SmKeyValue properties. The indexer and ContainsKey look up properties by key, ignoring case. The
 * indexer's setter updates a matching pair in place or appends a new one. Clone builds a new
 * policy with its own property list and schedule. Fields are serialized by DataContractSerializer,
 * and the public properties by XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmPolicy : SmObject
    {
        [DataMember]
        [XmlIgnore]
        protected SmSchedule m_Schedule;

        public SmPolicy()
        {
        }
        [DataMember]
        [XmlIgnore]
        protected string m_strPolicyName = string.Empty;
        [DataMember]
        [XmlIgnore]
        protected string m_strPolicyId = string.Empty;
        [DataMember]
        [XmlIgnore]
        protected string m_strDescription = string.Empty;

        /// <summary>
        /// PolicyId is separate from the inherited Id, which Clone copies and SmMgmtGroup.GetPolicy
        /// matches.
        /// </summary>
        [XmlAttribute("policyid")]
        public string PolicyId
        {
            get
            {
                return m_strPolicyId;
            }
            set
            {
                m_strPolicyId = value;
            }
        }

        [XmlAttribute("description")]
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
        /// <summary>
        /// Starts as an empty collection. The indexer and ContainsKey return null or false if it is
        /// set to null.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected SmKeyValueCollection m_propertyCollection = new SmKeyValueCollection();

        [XmlElement("properties")]
        public SmKeyValueCollection PolicyProperties
        {
            get
            {
                return m_propertyCollection;
            }
            set
            {
                m_propertyCollection = value;
            }
        }


        [XmlElement("schedule")]
        public SmSchedule Schedule
        {
            get
            {
                return m_Schedule;
            }
            set
            {
                m_Schedule = value;
            }
        }

        /// <summary>
        /// The list is new, but the SmKeyValue objects in it are shared, so changing a pair through
        /// the clone's indexer also changes the original. The clone always gets a new SmSchedule,
        /// with an empty task name and host list when the source has none. Every child is cloned
        /// through its own Clone.
        /// </summary>
        public object Clone()
        {
            SmPolicy policy = new SmPolicy();
            policy.Name = this.Name;
            policy.Type = this.Type;
            policy.Parent = this.Parent;
            policy.Host = this.Host;
            policy.Id = this.Id;
            policy.m_propertyCollection = new SmKeyValueCollection();
            policy.m_propertyCollection.Data = new List<SmKeyValue>();
            policy.m_propertyCollection.Data.AddRange(m_propertyCollection.Data);
            policy.Schedule = new SmSchedule();
            policy.Schedule.TaskName = this.Schedule != null ? this.Schedule.TaskName : string.Empty;
            policy.Schedule.Hosts = new List<string>();
            if (this.Schedule != null && this.Schedule.Hosts != null)
                policy.Schedule.Hosts.AddRange(this.Schedule.Hosts);
            foreach (SmObject o in this.Children)
            {
                policy.Children.Add(o.Clone() as SmObject);
            }
            return policy;
        }

        public virtual SmKeyValue this[string key]
        {
            // Returns the first pair whose Key equals key, ignoring case. Returns null for a null
            // or empty key, a null collection or no match.
            get
            {
                if (string.IsNullOrEmpty(key) || m_propertyCollection == null)
                {
                    return null;
                }
                foreach (SmKeyValue pair in m_propertyCollection.Data)
                {
                    if (pair.Key.ToLower() == key.ToLower())
                    {
                        return pair;
                    }
                }
                return null;
            }
            set
            {
                // On a match, the existing pair's Key, Type and Value are overwritten from value,
                // so its Key can change case or name. For example, with a pair "Count", p["count"]
                // = a pair keyed "COUNT" leaves one pair keyed "COUNT". Without a match, value
                // itself is appended, and its own Key, not the indexer's key, becomes the stored
                // key.
                if (string.IsNullOrEmpty(key) || m_propertyCollection == null)
                {
                    return;
                }
                foreach (SmKeyValue pair in m_propertyCollection.Data)
                {
                    if (pair.Key.ToLower() == key.ToLower())
                    {
                        pair.Key = value.Key;
                        pair.Type = value.Type;
                        pair.Value = value.Value;
                        return;
                    }

                }

                m_propertyCollection.Data.Add(value);
                return;
            }
        }

        /// <summary>
        /// Uses the same case-insensitive comparison as the indexer, so it returns true exactly
        /// when this[key] would return a pair.
        /// </summary>
        public bool ContainsKey(string key)
        {
            if (string.IsNullOrEmpty(key) || m_propertyCollection == null)
            {
                return false;
            }
            foreach (SmKeyValue pair in m_propertyCollection.Data)
            {
                if (pair.Key.ToLower() == key.ToLower())
                {
                    return true;
                }

            }
            return false;

        }
        public T GetProperty<T>(string key)
        {
            return default(T);
        }
    }
}
