/*
 * Contract for notifications around an execution: one begin call and two end overloads, one of
 * which takes an exception.
 */
using System;


namespace GaldaLor.SnapManager
{
    public interface INotificationHandler
    {

        void BeginExecute();
        void EndExecute(Exception e);
        void EndExecute();
    }

}
