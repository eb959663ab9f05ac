/*
 * One-way string callback that many service contracts here name as their callback contract.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    public interface IGenericEvent
    {
        [OperationContract(IsOneWay = true)]
        void GenericMethod(string Param1);
    }
}
