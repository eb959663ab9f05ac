/*
 * Contract for objects that report an error's message, exception, details and corrective action.
 */
using System;

namespace SnapMgrHelper
{
    public interface ErrorDetails
    {
        string GetMessage();
        Exception GetException();
        string GetDetails();
        string GetCorrectiveAction();
    }
}
