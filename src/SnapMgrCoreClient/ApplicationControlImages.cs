/*
 * Gives names to positions in ApplicationImageList, so tree and list controls can pick an image by
 * constant rather than by a bare number. Each value must match the position at which the list adds
 * that image.
 */
namespace SnapMgrCoreClient
{
    /// <summary>
    /// Indexes of the images in ApplicationImageList, in the order it adds them.
    /// </summary>
    public static class ApplicationControlImages
    {
        public const int HOSTS = 0;
        public const int HOST3 = 1;
        public const int EXCHANGE = 2;
        public const int CLUSTER = 3;
        /// <summary>
        /// No constant names index 4. BUSY is 5, so a new entry placed here must not shift the
        /// indexes that follow it.
        /// </summary>
        public const int BUSY = 5;
        public const int DATASET = 6;
        public const int POLICY = 7;
        public const int VMDELETED = 8;
        public const int ADDSERVER = 9;
        public const int UNPROTECTEDRESOURCES = 10;
        public const int RUNNING = 11;
        public const int HISTORY = 12;
        public const int DETAIL = 13;
        public const int SCHEDULED = 14;
        public const int VM = 15;
        public const int VHD = 16;
        public const int VM_SAN_16 = 17;
        public const int VM_NAS_16 = 18;
        public const int VM_SAN_NAS_MIXED16 = 19;
    }
}
