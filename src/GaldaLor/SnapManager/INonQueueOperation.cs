/*
 * Receives status and progress-tree updates for an SMOperation, plus messages given either as
 * machine name and text or as an SmEventMessage.
 */
using System;

namespace GaldaLor.SnapManager
{
    public interface INonQueueOperation
    {
        void SetOperationStatus(SMOperation op);
        void RemoveProgressNode(SMOperation op);
        void AddProgressNode(SMOperation op);

        void CallbackMessage(SMOperation operation, String sMachineName, String sMessage);
        void CallbackMessage(SMOperation operation, SmEventMessage eventMessage);
    }
}
