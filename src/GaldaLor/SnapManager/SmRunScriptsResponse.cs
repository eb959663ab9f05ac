/*
 * Response carrying an integer status together with a start time and an end time.
 */
using System;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    [DataContract]
    public class SmRunScriptsResponse : SmResponse
    {
        /// <summary>
        /// Status is 0 until set, and this type gives its values no meaning.
        /// </summary>
        [DataMember] protected int m_nStatus;
        /// <summary>
        /// Unset times hold DateTime.MinValue, so EndTime minus StartTime gives a duration only
        /// once both have been assigned.
        /// </summary>
        [DataMember] protected DateTime m_endTime;
        [DataMember] protected DateTime m_startTime;
        
        public int Status
        {
            get
            {
                return m_nStatus;
            }

            set
            {
                this.m_nStatus = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return m_endTime;
            }

            set
            {
                this.m_endTime = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return m_startTime;
            }

            set
            {
                this.m_startTime = value;
            }
        }
    }
}
