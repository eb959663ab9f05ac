using System.ComponentModel;
using System.Management.Automation;
using System.Text;
using GaldaLor.SnapManager;
using SnapMgrCoreResource;
using System;

namespace SmhvPSSnapin
{
    // PowerShell uses the System.ComponentModel.RunInstaller attribute to
    // discover snap-ins for registration. 
    [System.ComponentModel.RunInstaller(true)]
    public class SMHVPSSnapin : PSSnapIn
    {
        /// <summary>
        /// Create an instance of SMHVPSSnapin class.
        /// </summary>
        public SMHVPSSnapin()
            : base()
        {
            // The server points at the local machine on the port that PortHelper reports for
            // LOCALHOST, so the management service must be listening there when the snap-in loads.
            SnapManagerServer snapManagerServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            // This subscription sits outside the try block, so any exception here propagates and
            // the snap-in instance is not created. It also runs before host tracking is
            // initialized.
            SnapMgrSubscriptionServiceClientFactory.CreateInstance(snapManagerServer).channel.Subscribe();
            try
            {
                // Any exception from tracker initialization is discarded, so the snap-in still
                // loads even when host tracking could not be set up.
                HostSubscribeTracker.GetHostSubscribeTracker().Initialize();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Get the name of the snapin.
        /// </summary>
        public override string Name
        {
            get
            {
                return SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SMHVPS_NAME);
            }
        }

        /// <summary>
        /// Get the vendor of the snapin.
        /// </summary>
        public override string Vendor
        {
            get
            {
                return " ";
            }
        }

        /// <summary>
        /// Get the resource name of the vendor.
        /// </summary>
        public override string VendorResource
        {
            get
            {
                return " ";
            }
        }

        /// <summary>
        /// Get the description of the snapin.
        /// </summary>
        public override string Description
        {
            get
            {
                return SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SMHVPS_DESCRIPTION);
            }
        }

        /// <summary>
        /// Get the resource name of the description.
        /// </summary>
        public override string DescriptionResource
        {
            get
            {
                return SnapMgrResourceAccessor.GetString(MessageConstants.IDS_SMHVPS_DESCRIPTIONRESOURCE);
            }
        }
    }
}
