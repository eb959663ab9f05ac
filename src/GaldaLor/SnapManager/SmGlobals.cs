/*
 * Holds the XML namespace strings of the service data contracts and declares two interfaces with
 * no members.
 */
namespace GaldaLor.SnapManager
{
    /// <summary>
    /// XML namespaces of the service data contracts.
    /// </summary>
    public static class SmGlobals
    {
        public const string NS_SM = "http://www.galdalor.com/SnapManager/v_1.0";
        public const string NS_SM_CFG = "http://www.galdalor.com/SnapManager/Config/v_1.0";
        public const string NS_SM_SMHV = "http://www.galdalor.com/SnapManager/HyperV/v_1.0";
    }

    public interface ISmStorageManagement
    {
    }

    public interface ISmFilter
    {
    }
}
