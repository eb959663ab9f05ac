/*
 * Contracts for listing folders on a host. The request names a host and a folder; the response
 * returns folder names as strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetHostFoldersRequest : SmResponse
    {
        [DataMember]
        protected string m_Host = string.Empty;
        [DataMember]
        protected string m_FolderName = string.Empty;
        /// <summary>
        /// Host for which we want to get folders
        /// </summary>
        /// 
        public string Host
        {
            get
            {
                return m_Host;
            }
            // The setter stores null as an empty string. Deserialization writes the field directly
            // and skips this check.
            set
            {
                if (value != null)
                    m_Host = value;
                else
                    m_Host = string.Empty;
            }
        }

        /// <summary>
        /// Folder name to get folders for.
        /// </summary>
        /// 
        public string FolderName
        {
            get
            {
                return m_FolderName;
            }
            // Same null handling as Host: null becomes an empty string when set through the
            // property, but not when deserialized.
            set
            {
                if (value != null)
                    m_FolderName = value;
                else
                    m_FolderName = string.Empty;
            }
        }
    }

    [DataContract]
    public class SmGetHostFoldersResponse : SmResponse
    {
        /// <summary>
        /// Starts empty, but a deserialized message without this member leaves it null, because
        /// DataContractSerializer runs no initializers.
        /// </summary>
        [DataMember]
        protected List<string> m_Folders = new List<string>();
        public List<string> Folders
        {
            get
            {
                return m_Folders;
            }
            set
            {
                m_Folders = value;
            }
        }
    }
}
