/*
 * Carries the retention texts, error messages, schedule time, dates and storage type used when
 * editing a schedule, as a data contract whose members are written in the order their Order values
 * give.
 */
using System.Runtime.Serialization;
using GaldaLor.SnapManager;
using System.Collections.ObjectModel;
     
namespace GaldaLor.SnapManager
{
    [DataContract]
    public class EditSchedDataContractDescriptions
    {
        [DataMember(Order = 0)]
        public string retentionDescription;

        [DataMember(Order = 1)]
        public string retentionMessage;

        /// <summary>
        /// Starts as null, so a caller must assign a collection before adding messages to it.
        /// </summary>
        [DataMember(Order = 2)]
        public Collection<string> errMessage = null;
        
        [DataMember(Order = 3)]
        public string scheduleTime;

        [DataMember(Order = 4)]
        public string startDate;

        [DataMember(Order = 5)]
        public string endDate;

        [DataMember(Order = 5)]
        public SnapInfoStorageType eSnapInfoStorageType;

    }
}
