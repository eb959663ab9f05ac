/*
 * Mutable record of one operation on a named machine, holding its id, name, status and SmFault
 * result. The machine name can be set only through a constructor.
 */
namespace GaldaLor.SnapManager
{
   public class SMOperation
    {
       protected string _operationId;
       protected string sMachineName;
       protected SmFault _result;
       protected SMOperationStatus _status;
       protected string _operationName;

       public SMOperationStatus OperationStatus { get { return _status; } set { _status = value; } }

       public string operationName { get { return _operationName; } set { _operationName = value; } }

       public string OperationId { get { return _operationId; } set { _operationId = value; } }
       
       public string MachineName { get { return sMachineName; } }

       public override string ToString()
       {
           return "";
       }

       /// <summary>
       /// This constructor leaves the status at its enum default and the result null.
       /// </summary>
       public SMOperation(string sMachineName)
       {
           this.sMachineName = sMachineName;
       }

       public SMOperation(SMOperationStatus status, string sMachineName)
       {
           _status = status;
           this.sMachineName = sMachineName;
           // The result stays null until OperationResult is assigned.
           _result = null;
       }

       public SmFault OperationResult
       {
           get { return _result; }
           set { _result = value; }
       }
    }
}
