/*
 * Node in an object tree: name and type, a parent link, child objects and an untyped data slot;
 * nothing here keeps Parent and ChildObjects consistent.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public interface ISmObject
    {
        string Name
        {
            get;
            set;
        }
        string Type
        {
            get;
            set;
        }
        ISmObject Parent
        {
            get;
            set;
        }
        List<ISmObject> ChildObjects
        {
            get;
            set;
        }
        object Dataholder
        {
            get;
            set;
        }
    }
}
