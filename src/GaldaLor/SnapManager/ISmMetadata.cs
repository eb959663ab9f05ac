/*
 * Same indexer pair as ISmContext: a string by key and type, or an SmKeyValue by key.
 */
namespace GaldaLor.SnapManager
{
    public interface ISmMetadata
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
