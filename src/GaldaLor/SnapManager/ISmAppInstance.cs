/*
 * Name and type of an application instance, both read-write strings.
 */
using System;

namespace GaldaLor.SnapManager
{
    public interface ISmAppInstance
    {
        string Name
        {
            get;set;
        }

        string Type
        {
            get;set;
        }
    }
}
