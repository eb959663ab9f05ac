/*
 * Response carrying a file's contents as one string, which is empty on a new instance until Text
 * is set.
 */
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmGetFileTextResponse : SmResponse
    {
        [DataMember] protected string m_strText = string.Empty;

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
    }
}
