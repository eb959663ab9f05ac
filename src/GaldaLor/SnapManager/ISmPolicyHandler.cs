namespace GaldaLor.SnapManager
{
	/// <summary>
	/// Defines an interface to handle any policy. Any policy related to SnapManagers
	/// need to be dealt via this interface
	/// </summary>
    public interface ISmPolicyHandler
    {
        // Initializes the policy handler
        void Initialize(SmPolicyInfo info);

		// Executes the policy. The implementation of this function should create
		// a thread to execute the policy namespace and return immediately
        void Execute();

        // Cancels the policy
        void Cancel();

        // Gets the execution status of the policy
        SmPolicyExecutionStatus GetStatus();

        // Policy name
        string PolicyName { get; set; }
    }
}
