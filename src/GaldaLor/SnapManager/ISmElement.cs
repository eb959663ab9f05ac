/*
 * Element with string, value and type views, set up from a state string.
 */
using System;

namespace GaldaLor.SnapManager
{
    public interface ISmElement
    {
        string ElementString();
        object ElementValue();
        void Initialize(String strState);
        string ElementType();
    }
}
