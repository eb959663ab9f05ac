/*
 * A tag as three read-write strings: category, name and description.
 */
using System;

namespace GaldaLor.SnapManager
{
    public interface ISmTag
    {
        String Category
        {
            get;
            set;
        }

        String Name
        {
            get;
            set;
        }

        String Description
        {
            get;
            set;
        }
    }
}
