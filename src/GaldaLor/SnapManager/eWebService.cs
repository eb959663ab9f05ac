/*
 * Defines log levels numbered from 1, and web service versions whose values equal their numeric
 * suffix.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public enum eLogLevel { Error = 1, Warning = 2, Info = 3, Verbose = 4 };
    
    public enum eWebServiceVersion
    {
        eWebServiceVersion_10 = 10,
        eWebServiceVersion_11 = 11,
        eWebServiceVersion_12 = 12,
        eWebServiceVersion_13 = 13,
        eWebServiceVersion_14 = 14
    };  

    
}
