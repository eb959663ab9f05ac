using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Base Sm message for Request/Response
    /// Contains operation id
    /// </summary>
    [DataContract]
    public class SmMessage
    {
        ///SmOperationId contains unique operation specific id (jobid etc)
        [DataMember]
        protected SmOperationId operationId = new SmOperationId();

        /// <summary>
        /// Constructor initializes new instance of a message object
        /// </summary>
        public SmMessage()
        { }

        /// <summary>
        /// Constructor initializes new instance of a message object with host and id
        /// </summary>
        /// <param name="strHost">Host Name</param>
        /// <param name="strId">Operation Id. Id is unique per Operation per cmdlet command call per host</param>
        public SmMessage(string strHost, string strId)
        {
            // Writes into the SmOperationId created by the field initializer, so an instance built
            // this way always has a non-null Id.
            operationId.Host = strHost;
            operationId.Id = strId;
        }

        /// <summary>
        /// Id container for the smm operation
        /// </summary>
        public virtual SmOperationId Id
        {
            get
            {
                return this.operationId;
            }
            set
            {
                // Accepts null, and then Id returns null too; readers cannot count on a non-null
                // Id after a set.
                this.operationId = value;
            }
        }
    }

    /// <summary>
    /// Base Request Class for all requests
    /// Exposes context interface,
    /// via which any operation parameters can be
    /// passed to cmdlets
    /// </summary>
    [DataContract]
    public class SmRequest : SmMessage
    {
        /// <summary>
        /// SmContext contains operation specific metadata
        /// </summary>
        [DataMember]
        protected SmContext context = new SmContext();

        /// <summary>
        /// Constructor
        /// </summary>
        public SmRequest() { }
        /// <summary>
        /// Operation context of the request
        /// </summary>
        public SmContext Context
        {
            get
            {
                // Starts as an empty SmContext from the field initializer, but the setter allows
                // null, which the SmContext indexers do not guard against.
                return this.context;
            }

            set
            {
                this.context = value;
            }
        }
    }


    /// <summary>
    /// SmGetApplicationsRequest is request to fetch applications available on specified host
    /// If host is not given, its local machine
    /// </summary>
    [DataContract]
    public class SmGetApplicationsRequest : SmRequest
    {
        /// <summary>
        /// initializes new instance of smgetapplicationsrequest. 
        /// </summary>
        public SmGetApplicationsRequest()
        {
        }
    }

    /// <summary>
    /// Response base class. Contains a SMResult object
    /// which can contain any error messages as well as
    /// general information messages. Error messages will overwrite
    /// general information messages.
    /// </summary>
    [DataContract]
    public class SmResponse : SmMessage
    {
        /// <summary>
        /// Result member
        /// </summary>
        protected SMResult m_Result = new SMResult();


        /// <summary>
        /// Constructor
        /// </summary>
        public SmResponse()
        {
        }

        /// <summary>
        /// ErrorMessage data contract
        /// </summary>
        [DataMember]
        public SMResult Result
        {
            get
            {
                // Result is the DataMember here, not m_Result, so the property name is what goes
                // on the wire.
                return this.m_Result;
            }
            set
            {
                this.m_Result = value;
            }
        }

    }

    /// <summary>
    /// SmGetApplicationsResponse returns list of Application types supported by host.
    /// </summary>
    [DataContract]
    public class SmGetApplicationsResponse : SmResponse
    {
        /// <summary>
        /// List of Application Types supported by host.
        /// </summary>
        protected List<SmAppType> m_SmAppTypelist;

        /// <summary>
        /// List of Application Types supported by host.
        /// </summary>
        [DataMember]
        public List<SmAppType> SmAppTypelist
        {
            get
            {
                // Null until set, since nothing initializes it; consumers must check before
                // iterating.
                return this.m_SmAppTypelist;
            }
            set
            {
                this.m_SmAppTypelist = value;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public SmGetApplicationsResponse()
        {
        }
    }
}
