/*
 * Request naming a file whose text is wanted, with an SmOperationData that starts as a fresh
 * instance on each new request.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetFileTextRequest : SmRequest
    {
        [DataMember] protected string m_strFile = string.Empty;
        [DataMember] protected SmOperationData m_OperationData = new SmOperationData();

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
        /// The property and m_OperationData are both data members, serialized as Data and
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
