/*
 * Labels a VM as dedicated (0) or shared (1).
 */
namespace GaldaLor.SnapManager
{
    public enum VMHVState
    {
        VM_Dedicated = 0,
        VM_Shared = 1
    }
}
