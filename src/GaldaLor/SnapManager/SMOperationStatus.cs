/*
 * Gives operation states fixed values from 0 for done through 5 for aborted.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public enum SMOperationStatus
    {
        #region Members
        OperationDone=0,

        OperationStarted=1,

        OperationNotStarted=2,

        OperationProgress=3,

        OperationFailed=4,

        OperationAborted=5
        #endregion

    };
}
