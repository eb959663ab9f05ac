/*
 * Carries a file's major, minor and build numbers and its version string to service clients as a
 * data contract. The serializer reads and writes the protected fields, not the properties. An
 * instance is either filled from a System.Diagnostics.FileVersionInfo or built empty, with zero
 * parts and an empty version string.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// This object is used for passing file version details to clients.
    /// </summary>
	[DataContract(Namespace = SmGlobals.NS_SM)]
    public class FileVersionDetails
    {
		[DataMember]
		protected int fileMajorPart;

		[DataMember]
		protected int fileMinorPart;

		[DataMember]
		protected int fileBuildPart;

		[DataMember]
		protected string fileVersion = string.Empty;

		/// <summary>
		/// Copies the three numeric parts and the version string from fileInfo, which must not be
		/// null. FileVersion takes whatever string fileInfo reports, replacing the empty default.
		/// </summary>
		public FileVersionDetails(FileVersionInfo fileInfo)
        {
            this.FileMajorPart = fileInfo.FileMajorPart;
            this.FileMinorPart = fileInfo.FileMinorPart;
            this.fileBuildPart = fileInfo.FileBuildPart;
            this.FileVersion = fileInfo.FileVersion;
        }

        /// <summary>
        /// Sets all three parts to zero and keeps FileVersion at its empty-string initializer.
        /// </summary>
        public FileVersionDetails()
        {
            this.FileMajorPart = 0;
            this.FileMinorPart = 0;
            this.fileBuildPart = 0;
        }

		public int FileMajorPart
		{
			get
			{
				return this.fileMajorPart;
			}

			set
			{
				this.fileMajorPart = value;
			}
		}

		public int FileMinorPart
		{
			get
			{
				return this.fileMinorPart;
			}

			set
			{
				this.fileMinorPart = value;
			}
		}

		public int FileBuildPart
		{
			get
			{
				return this.fileBuildPart;
			}

			set
			{
				this.fileBuildPart = value;
			}
		}

		public string FileVersion
		{
			get
			{
				return this.fileVersion;
			}

			set
			{
				this.fileVersion = value;
			}
		}
    }
}
