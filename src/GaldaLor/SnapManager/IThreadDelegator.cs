/*
 * Exposes one parameterless Run method that returns nothing.
 */
namespace GaldaLor.SnapManager
{
    public interface IThreadDelegator
    {
        void Run();
    }
}
