/*
 * Holds quarantine limits with their defaults, copies them from another instance with CopyIn, and
 * writes them with WriteXml as attributes of the element the caller has open.
 */
using System.Xml;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   Quarantine Settings for Antivirus Agent.
	/// </summary>
	public class AVQuarantineSettings
	{
        public virtual int MaxSizePercentageOfDisk
        {
            get { return _MaxSizePercentageOfDisk; }
            set { _MaxSizePercentageOfDisk = value; }
        }

        public virtual int MinimumMBPreserveOnDisk
		{
            get { return _MinimumMBPreserveOnDisk; }
            set { _MinimumMBPreserveOnDisk = value; }
		}
        public virtual bool EnableAutoFileDeletion
		{
            get { return _EnableAutoFileDeletion; }
            set { _EnableAutoFileDeletion = value; }
		}
        public virtual int DaysBeforeDeletion
		{
            get { return _DaysBeforeDeletion; }
            set { _DaysBeforeDeletion = value; }
		}
        public virtual int MaxNumberOfFiles
		{
            get { return _MaxNumberOfFiles; }
            set { _MaxNumberOfFiles = value; }
		}
        public virtual bool EnableMaxSizeLimit
		{
            get { return _EnableMaxSizeLimit; }
            set { _EnableMaxSizeLimit = value; }
		}

        /// <summary>
        /// The defaults allow at most 60 percent of the disk, keep at least 1000 MB free, delete
        /// files after 60 days and hold at most 5000 files, with automatic deletion and the size
        /// limit both on.
        /// </summary>
        private int _MaxSizePercentageOfDisk = 60;
        private int _MinimumMBPreserveOnDisk = 1000;
		private bool _EnableAutoFileDeletion = true;
		private int _DaysBeforeDeletion = 60;
		private int _MaxNumberOfFiles = 5000;
		private bool _EnableMaxSizeLimit = true;

        public void CopyIn(AVQuarantineSettings settings)
        {
            // A plain value copy of all six properties; settings must not be null.
            MaxSizePercentageOfDisk = settings.MaxSizePercentageOfDisk;
            DaysBeforeDeletion = settings.DaysBeforeDeletion;
            EnableAutoFileDeletion = settings.EnableAutoFileDeletion;
            MaxNumberOfFiles = settings.MaxNumberOfFiles;
            MinimumMBPreserveOnDisk = settings.MinimumMBPreserveOnDisk;
            EnableMaxSizeLimit = settings.EnableMaxSizeLimit;


        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes five of the properties plus a fixed MaxItemSize literal that no property
            // affects. MinimumMBPreserveOnDisk is not part of the output, and booleans appear as
            // True or False.
            writer.WriteAttributeString("MaxSizePercentageOfDisk", this.MaxSizePercentageOfDisk.ToString());
            writer.WriteAttributeString("DaysBeforeDeletion", this.DaysBeforeDeletion.ToString());
            writer.WriteAttributeString("EnableAutoFileDeletion", this.EnableAutoFileDeletion.ToString());
            writer.WriteAttributeString("MaxNumberOfFiles", this.MaxNumberOfFiles.ToString());
            writer.WriteAttributeString("EnableMaxSizeLimit", this.EnableMaxSizeLimit.ToString());
            writer.WriteAttributeString("MaxItemSize", "999999999999");
        }

     }
}
