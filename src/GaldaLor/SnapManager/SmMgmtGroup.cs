/*
 * Defines a protection group as an SmObject that adds a user name, a description, creation and
 * modification times, and a list of SmPolicy objects. GetPolicy searches that list, and
 * GetAllAppObjects collects the children of the group's direct children. Clone builds a new group
 * whose SmCluster and SmHost children are themselves cloned. Each member is serialized twice over:
 * by DataContractSerializer through the protected fields, and by XmlSerializer through the public
 * properties as attributes or elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Lets both serializers recognize SmHost and SmCluster instances in a group's object graph
    /// where the declared type is a base type.
    /// </summary>
    [XmlInclude(typeof(SmHost))]
    [XmlInclude(typeof(SmCluster))]
    [DataContract]
    [KnownType(typeof(SmHost))]
    [KnownType(typeof(SmCluster))]
    public class SmMgmtGroup : SmObject
    {
        /// <summary>
        /// Sets Type for groups built in code. DataContractSerializer does not call this
        /// constructor, so a deserialized group takes its Type from the message.
        /// </summary>
        public SmMgmtGroup()
        {
            m_strDescription = string.Empty;
            Type = ApplicationTypeConstants.PROTECTION_GROUP;

        }
        public static string _pg = @"protection group";
       
        /// <summary>
        /// XmlIgnore keeps each backing field out of XML, where the matching property supplies the
        /// attribute; DataContract serialization uses the field.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        protected string m_strUserName = string.Empty;

        [XmlAttribute("username")]
        public string UserName
        {
            get
            {
                return m_strUserName;
            }
            set
            {
                m_strUserName = value;
            }
        }

        [DataMember]
        [XmlIgnore]
        protected string m_strDescription = string.Empty;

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
        [XmlIgnore]
        [DataMember]
        protected DateTime m_timeCreated;

        [XmlAttribute("creationtime")]
        public DateTime CreationTime
        {
            get
            {
                return m_timeCreated;
            }
            set
            {
                m_timeCreated = value;
            }
        }

        [DataMember]
        [XmlIgnore]
        protected DateTime m_timeModified;

        [XmlAttribute("modificationtime")]
        public DateTime ModificationTime
        {
            get
            {
                return m_timeModified;
            }
            set
            {
                m_timeModified = value;
            }
        }

        /// <summary>
        /// Has no initializer, so Policies is null until assigned, and GetPolicy then returns null.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected List<SmPolicy> m_Policies;

        [XmlElement("policies")]
        public List<SmPolicy> Policies
        {
            get
            {
                return m_Policies;
            }
            set
            {
                m_Policies = value;
            }
        }

        /// <summary>
        /// Policies is assigned by reference, so the clone and the original share one policy list.
        /// Children that are neither SmCluster nor SmHost are not carried over.
        /// </summary>
        public object Clone()
        {
            SmMgmtGroup managementGroup = new SmMgmtGroup()
            {
                Name = this.Name,
                Type = this.Type,
                Parent = this.Parent,
                Host = this.Host,
                Policies = this.Policies
            };
            foreach (SmObject o in this.Children)
            {
                // SmCluster is tested first, so an object that is both types takes the cluster
                // branch.
                if (o is SmCluster)
                {
                    SmCluster cluster = (SmCluster)o;
                    managementGroup.Children.Add(cluster.Clone() as SmCluster);
                }
                else if (o is SmHost)
                {
                    SmHost host = (SmHost)o;
                    managementGroup.Children.Add(host.Clone() as SmHost);
                }
            }

            return managementGroup;
        }

        /// <summary>
        /// Compares strId case-insensitively with each policy's Id or Name (the SmObject members,
        /// not PolicyId) and returns the first match; for example, "Daily" finds a policy named
        /// "daily". A null or empty strId, a null list or no match gives null. Any exception, such
        /// as one from a policy with a null Id, also ends the search with null.
        /// </summary>
        public SmPolicy GetPolicy(string strId)
        {
            try
            {
                if (string.IsNullOrEmpty(strId))
                {
                    return null;
                }
                foreach (SmPolicy policy in m_Policies)
                {
                    if (policy != null)
                    {
                        if (policy.Id.ToLower() == strId.ToLower() || policy.Name.ToLower() == strId.ToLower())
                        {
                            return policy;
                        }
                    }
                }
                return null;

            }
            catch (Exception)
            {
                return null;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Goes one level down only and leaves out the direct children themselves; the objects are
        /// added by reference. For example, two hosts with three and two children give a list of
        /// five. No children gives an empty list, and an exception part way through returns what
        /// was collected so far.
        /// </summary>
        public List<SmObject> GetAllAppObjects()
        {
            List<SmObject> lstObjects = new List<SmObject>();
            try
            {
                if (this.Children == null || this.Children.Count <= 0)
                {
                    return lstObjects;
                }
                foreach (SmObject Obj in this.Children)
                {
                    if (Obj != null)
                    {
                        if (Obj.Children != null)
                        {
                            if (Obj.Children.Count > 0)
                            {
                                lstObjects.AddRange(Obj.Children);
                            }
                        }
                    }
                }
                return lstObjects;
            }
            catch (Exception)
            {
                return lstObjects;
            }
            catch
            {
                return lstObjects;
            }
        }
    }
}
