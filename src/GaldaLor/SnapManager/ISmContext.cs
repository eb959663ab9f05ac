/*
 * Strings looked up by key and type, or a whole SmKeyValue looked up by key alone.
 */
namespace GaldaLor.SnapManager
{
    public interface ISmContext
    {
        string this[string key, string strType]
        {
            get;
            set;
        }
        SmKeyValue this[string key]
        {
            get;
            set;
        }
    }

}
