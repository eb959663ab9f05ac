/*
 * Bundles a list of mirror update requests with one shared SmContext, so they are carried together
 * as a single internal request.
 */
namespace GaldaLor.SnapManager
{
    using System.Collections.Generic;
    using System.Security.Cryptography;

    using SDServiceProxy;

    public class UpdateMirrorInternalRequest 
    {
        public UpdateMirrorInternalRequest()
        {
        }
        /// <summary>
        /// Both fields start non-null, as an empty list and a new context, and the setters replace
        /// them by reference.
        /// </summary>
        private List<SmUpdateMirrorRequest> SmMirrorRequestList = new List<SmUpdateMirrorRequest>();
        private SmContext context = new SmContext();
        public List<SmUpdateMirrorRequest> SmUpdateMirrorRequestList
        {
            get
            {
                return SmMirrorRequestList;
            }
            set
            {
                SmMirrorRequestList = value;
            }
        }
        public SmContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }

    }
}
