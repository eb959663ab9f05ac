using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SnapManager management object. This class will be used by
    /// all platform specific management objects
    /// </summary>
    [DataContract]
    public class SmObject : ISmObject, IEquatable<SmObject>, ICloneable
    {
        /// <summary>
        /// Object Id. Use GUID when possible. Otherwise, reversed tags
        /// will be used. Note that tags like 'Storage Group' 'Exchange Mailbox Store'
        /// cannot be reversed
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected string m_Id;

        /// <summary>
        /// Parent
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected SmObject m_Parent;

        /// <summary>
        /// SmObject Name
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected string m_strName = string.Empty;

        /// <summary>
        /// SmObject Type
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected string m_strType = string.Empty;

        /// <summary>
        /// SmObject Child Objects
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected List<SmObject> m_ChildObjects = new List<SmObject>();

        /// <summary>
        /// SmObject Host
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected string m_strHost = string.Empty;

        /// <summary>
        /// SmObject attached data
        /// </summary>
        [DataMember]
        [XmlIgnore]
        protected object m_dataholder;

        /// <summary>
        /// Flag to determine if supports NTFS permissions or not.
        /// </summary>     
        [XmlIgnore]
        protected bool m_IsNTFSVolumeSecurityStyle;

        /// <summary>
        /// Empty constructor for XML Serialization
        /// </summary>
        public SmObject()
        {
            // Repeats the field initializers so that XmlSerializer and derived classes start from
            // empty strings, not null.
            this.m_strName = String.Empty;
            this.m_strType = String.Empty;
        }

        /// <summary>
        /// Constructor for Derived classes from factory methods
        /// </summary>
        public SmObject(string strName, string strType)
        {
            // Whatever is passed, including null, is stored; Equals and Exists later call ToLower
            // on these values.
            this.m_strName = strName;
            this.m_strType = strType;
        }

        /// <summary>
        /// Sm Object Name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get
            {
                return this.m_strName;
            }

            set
            {
                this.m_strName = value;
            }
        }

        /// <summary>
        /// Sm Object Type
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            get
            {
                return this.m_strType;
            }
            set
            {
                this.m_strType = value;
            }
        }

        /// <summary>
        /// Sm Object Id
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }

        /// <summary>
        /// Sm Object Host
        /// </summary>
        [XmlElement("host")]
        public string Host
        {
            get
            {
                return this.m_strHost;
            }
            set
            {
                this.m_strHost = value;
            }
        }

        /// <summary>
        /// Sm Object Children management objects.
        /// Returned in a List, appropriate for the Object
        /// This is a convenience interface property getter
        /// </summary>
        [XmlIgnore]
        public List<ISmObject> ChildObjects
        {
            get
            {
                // A new list is built on every get, so adding to the returned list does not change
                // the children; assign through the setter or Children instead.
                List<ISmObject> retList = new List<ISmObject>();
                if (m_ChildObjects == null)
                {
                    return retList;
                }

                foreach (SmObject o in m_ChildObjects)
                {
                    retList.Add(o);
                }

                return retList;
            }

            set
            {
                // A null list is ignored rather than clearing the children.
                if (value == null)
                {
                    return;
                }

                // Only SmObject instances are added to the child list
                foreach (ISmObject o in value)
                {
                    if (o is SmObject)
                    {
                        // The setter appends and never replaces, so assigning twice accumulates
                        // children. Items that are not SmObject are dropped silently. A null
                        // m_ChildObjects, which Children allows, throws here.
                        this.m_ChildObjects.Add(o as SmObject);
                    }
                }
            }
        }

        /// <summary>
        /// ChildObjects setter/getter used for xml serialization
        /// </summary>
        [XmlElement("smobject")]
        public List<SmObject> Children
        {
            get
            {
                return this.m_ChildObjects;
            }
            set
            {
                this.m_ChildObjects = value;
            }
        }

        /// <summary>
        /// Parent SmObject, implementing the ISmObject interface
        /// </summary>
        [XmlIgnore]
        public ISmObject Parent
        {
            get
            {
                return this.m_Parent;
            }
            set
            {
                // Parents that are not SmObject become null through the "as" cast.
                this.m_Parent = value as SmObject;
            }
        }

        /// <summary>
        /// Parent SmObject used for xml serialization
        /// </summary>
        [XmlIgnore]
        public SmObject ParentSmObject
        {
            get
            {
                return this.m_Parent;
            }
            set
            {
                this.m_Parent = value;
            }
        }

        /// <summary>
        /// Sm Object Data holder. The platform can populate this data member
        /// with platform specific object holders
        /// The app/client controls the type of the dataholder and does the
        /// (de)referencing appropriately
        /// </summary>
        [XmlIgnore]
        public object Dataholder
        {
            get
            {
                return this.m_dataholder;
            }
            set
            {
                this.m_dataholder = value;
            }
        }

        /// <summary>
        /// Property to determine if supports NTFS permissions or not.
        /// </summary>    
        [XmlIgnore]
        public bool IsNTFSVolumeSecurityStyle
        {
            get
            {
                return this.m_IsNTFSVolumeSecurityStyle;
            }
            set
            {
                this.m_IsNTFSVolumeSecurityStyle = value;
            }
        }

        #region " ICloneable Implementation "
        public object Clone()
        {
            // Only the children are deep-cloned. The parent and Dataholder references are shared
            // with the source, and IsNTFSVolumeSecurityStyle is not copied.
            SmObject clonedObject = new SmObject();
            try
            {
                clonedObject.Name = this.Name;
                clonedObject.Type = this.Type;
                clonedObject.Id = this.Id;
                // The cloned children keep the source as their parent, because only this field is
                // copied; it is never re-pointed at the clone.
                clonedObject.m_Parent = this.m_Parent;
                clonedObject.Host = this.Host;
                clonedObject.Dataholder = this.Dataholder;

                if ((this.m_ChildObjects) != null)
                {
                    foreach (SmObject obj in this.m_ChildObjects)
                    {
                        // A null child makes obj.Clone() throw; the catch then returns the clone
                        // with only the children copied so far.
                        clonedObject.m_ChildObjects.Add(obj.Clone() as SmObject);
                    }
                }

            }
            catch (Exception)
            {
                // Errors never propagate out of Clone; the caller gets a partly filled object.
                return clonedObject;
            }
            catch
            { return clonedObject; }
            return clonedObject;
        }
        #endregion " ICloneable Implementation "

        #region " IEquatable Implementation "

        /// <summary>
        /// IEquatable Implementation
        /// </summary>
        /// <param name="comparableObject"></param>
        /// <returns></returns>
        public bool Equals(SmObject comparableObject)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(comparableObject, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (Object.ReferenceEquals(this, comparableObject))
            {
                return true;
            }

            // Equality is by case-insensitive Name only; Host, Type and Id are ignored. A null
            // Name on either side throws.
            if (comparableObject.Name.ToLower().Equals(this.Name.ToLower()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IEquatable Implementation
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash uses the lower-cased Name only, matching Equals, which compares Name only
            // and ignores case. Equals(object) is not overridden, so non-generic callers get
            // reference equality.
            return this.Name == null ? 0 : this.Name.ToLower().GetHashCode();
        }
        #endregion " IEquatable Implementation "

        #region " Methods "

        /// <summary>
        /// Returns a unique string descriptor of the object
        /// </summary>
        /// <returns>Unique string descriptor of the object</returns>        
        public string GetDescription()
        {
            try
            {
                // Format renders null fields as empty, so a null name gives "[type]".
                return string.Format("{0}[{1}]", this.m_strName, this.m_strType);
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
        /// Check whether the obj exists in lstObjs or not.
        /// </summary>
        /// <param name="lstObjs">List of SM Objects</param>
        /// <param name="obj">SM Object.</param>
        /// <returns>Flag value indicating if the obj exists in lstObjs</returns>
        public static bool Exists(List<SmObject> lstObjs, SmObject obj)
        {
            try
            {
                if (lstObjs == null || obj == null)
                {
                    return false;
                }

                foreach (SmObject tmpObj in lstObjs)
                {
                    // Matches on Id and Type, not on the Name used by Equals. A null Id or Type,
                    // on either side, throws and is reported as not found.
                    if ((tmpObj.Id.ToLower() == obj.Id.ToLower()) &&
                        (tmpObj.Type.ToLower() == obj.Type.ToLower()))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            catch
            {
                return false;

            }
        }

        /// <summary>
        /// Check whether the two lists lstObjs and lstCompareObjs are same or not.
        /// </summary>
        /// <param name="lstObjs">List of SM Objects</param>
        /// <param name="lstCompareObjs">List of SM Objects.</param>
        /// <returns>Flag value indicating if the two given list are same or not</returns>        
        public static bool Compare(List<SmObject> lstObjs, List<SmObject> lstCompareObjs)
        {
            try
            {
                // Both null counts as equal. If only one is null, the Count check below throws and
                // the catch returns false.
                if (lstObjs == null && lstCompareObjs == null)
                {
                    return true;
                }

                // Both lists empty counts as equal.
                if (lstObjs.Count <= 0 && lstCompareObjs.Count <= 0)
                {
                    return true;
                }

                if (lstObjs == null || lstCompareObjs == null)
                {
                    return false;
                }

                if (lstObjs.Count <= 0 || lstCompareObjs.Count <= 0)
                {
                    return false;
                }

                // Containment both ways: every item of each list must exist in the other;
                // duplicate counts are not checked.
                foreach (SmObject tmpObj in lstObjs)
                {
                    bool blnExists = Exists(lstCompareObjs, tmpObj);
                    if (blnExists == false)
                    { return false; }
                }

                foreach (SmObject tmpObj in lstCompareObjs)
                {
                    if (Exists(lstObjs, tmpObj) == false)
                    { return false; }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion " Methods "
    }
}
