/*
 * Request carrying text and the file it belongs to, with an SmOperationData that starts as a fresh
 * instance on each new request. It mirrors SmGetFileTextRequest with Text added.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmSetFileTextRequest : SmRequest
    {
        [DataMember] protected string m_strText = string.Empty;
        [DataMember] protected string m_strFile = string.Empty;
        [DataMember] protected SmOperationData m_OperationData = new SmOperationData();

        public string Text
        {
            get
            {
                return m_strText;
            }

            set
            {
                this.m_strText = value;
            }
        }

        public string File
        {
            get
            {
                return m_strFile;
            }

            set
            {
                this.m_strFile = value;
            }
        }
        /// <summary>
        /// Both this property and m_OperationData are data members, serialized as Data and
        /// m_OperationData.
        /// </summary>
        [DataMember]
        public SmOperationData Data
        {
            get
            {
                return m_OperationData;
            }
            set
            {
                this.m_OperationData = value;
            }
        }
    }
}
