using System;

namespace GaldaLor.SnapManager
{
    // Type strings
    public static class Types
    {
        /// <summary>
        /// Type tags for SmContext entries; the type indexer compares them case-insensitively.
        /// </summary>
        public static string _str = "str";
        public static string _int = "int";
        public static string _datetime = "datetime";
        public static string _bool = "bool";
    }

    // Request/Response Data Keys for Temp Data map
    // Note: This data may not be actually cached globally.
    // It merely serves to be an inmemory holder for the current transaction
    public static class OpTempdata
    {
        // Report file created to be used by caller of cmdlets
        public static string _reportcreated = "reportcreated";
        /// <summary>
        /// The identifiers read "repor..." while the values are spelled in full; use the
        /// identifiers as written.
        /// </summary>
        public static string _repornamefilter = "reportnamefilter";
        public static string _repordaysfilter = "reportdaysfilter";
        public static string _repordetailed = "reportdetailed";
        public static string _vmlastresult = "vmlastresult";
    }
}
