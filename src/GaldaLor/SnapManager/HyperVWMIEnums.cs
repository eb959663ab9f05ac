namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Return values of Hyper-V management (WMI) methods.
    /// </summary>
    public enum HyperVWMIReturnValue
    {
        CompletedSuccessfully = 0,
        ExecutedAsAJob = 4096
    }

    /// <summary>
    /// States of a CIM concrete job.
    /// </summary>
    public enum JobState
    {
        Starting = 3,
        Running = 4,
        Completed = 7,
        Terminated = 8,
        Exception = 10,
        CompletedWithWarnings = 32768,
        Cancelled = 32769
    }

    /// <summary>
    /// CIM resource types of Hyper-V resource allocation settings.
    /// </summary>
    public enum WmiResourceType
    {
        VHD = 31
    }
}
