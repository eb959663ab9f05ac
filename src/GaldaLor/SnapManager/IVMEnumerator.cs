/*
 * Declares how Hyper-V virtual machines are listed as HyperVVMInfoDetail records. Implementations
 * either enumerate every VM, in a variant with or without storage footprint, or look up the VMs
 * named in a list, with HostName as settable state on the implementing object.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceProcess;
using System.Security.Principal;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel.Web;
using System.Resources;
using SnapDrive;
using SnapDrive.Nsf.Interfaces;
using SnapDrive.Nsf.Interfaces.Clusters;
using SnapDrive.Nsf.Interfaces.Virtualization;

namespace GaldaLor.SnapManager
{
    public interface IVMEnumerator
    {
        String HostName { get; set; }
        /// <summary>
        /// Both enumeration methods take the same Boolean flag and return the same record type, so
        /// callers choose between them by method, not by parameters.
        /// </summary>
        List<HyperVVMInfoDetail> EnumerateVirtualMachinesWithStorageFootprint(Boolean bGetVMSnapshots);
        List<HyperVVMInfoDetail> EnumerateVirtualMachinesWithoutStorageFootprint(Boolean bGetVMSnapshots);
        List<HyperVVMInfoDetail> GetVMInformation(List<string> vms);
    }
}
