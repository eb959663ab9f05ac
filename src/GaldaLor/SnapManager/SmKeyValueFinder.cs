namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Predicate for list searches such as List.Find; the comparison is exact and case-sensitive,
    /// unlike SmPolicy's lookups.
    /// </summary>
    public class SmKeyValueFinder
    {
        private string _searchCriteria;

        // Constructor-based dependency injection.
        public SmKeyValueFinder( string searchCriteria )
        {
            _searchCriteria = searchCriteria;
        }
 
        // Instance method will be used as a callback.
        public bool FindStrategy( SmKeyValue p )
        {
            // A null p throws here.
            return ( p.Key == _searchCriteria );
        }
    }
}
