using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Activities form a tree: each one holds its children and names its parent by id.
    /// </summary>
    public interface ISmActivity
    {
        SmOperationId Id
        {
            get; set;
        }

        SmOperationId ParentId
        {
            get;
            set;
        }

        /// <summary>
        /// Event triggered to capture exception messages.
        /// Send one response with client info, errMsg as parameters
        /// </summary>
        event NotifyEvent eventError;

        SmOperationType Type
        {
            get;
            set;
        }

        SmStatusInfo Status
        {
            get;
            set;
        }

        List<ISmActivity> Children
        {
            get;
            set;
        }

    }
}
