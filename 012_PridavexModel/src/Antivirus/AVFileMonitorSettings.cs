/*
 * Holds the on/off options for file monitoring on top of inherited file-scan settings, and can
 * copy them from another instance, clone them, or write them as XML. WriteXml writes attributes
 * first and then child elements, so the caller must already have opened the element these settings
 * belong to. It also reads inherited members such as AutoHeal and the extension lists directly.
 */
using System;
using System.Xml;

namespace Pridavex.Model.Antivirus
{
    public class AVFileMonitorSettings : AVAbstractFileSettings
    {
        #region Properties

        /// <summary>
        /// Monitoring, files without an extension and floppy drives default to included. Scan on
        /// close, potentially unwanted programs and cookies default to off.
        /// </summary>
        public virtual Boolean Enable { get { return _Enable; } set { _Enable = value; } }
        private Boolean _Enable = true;

        public virtual Boolean IncludeFilesWithNoExtension { get { return _IncludeFilesWithNoExtension; } set { _IncludeFilesWithNoExtension = value; } }
        private Boolean _IncludeFilesWithNoExtension = true;

        public virtual Boolean IncludeFloppyDrives { get { return _IncludeFloppyDrives; } set { _IncludeFloppyDrives = value; } }
        private Boolean _IncludeFloppyDrives = true;

        public virtual Boolean ScanOnClose { get { return _ScanOnClose; } set { _ScanOnClose = value; } }
        private Boolean _ScanOnClose = false;

        public virtual Boolean IncludePotentiallyUnwantedPrograms { get { return _IncludePotentiallyUnwantedPrograms; } set { _IncludePotentiallyUnwantedPrograms = value; } }
        private Boolean _IncludePotentiallyUnwantedPrograms = false;

        public virtual Boolean IncludeCookies { get { return _IncludeCookies; } set { _IncludeCookies = value; } }
        private Boolean _IncludeCookies = false;

        #endregion

        /// <summary>
        /// Lets the base copy its own fields first, then overwrites the six monitor flags. A null
        /// argument reaches base.CopyIn first; if that returns, the property reads throw
        /// NullReferenceException.
        /// </summary>
        public virtual void CopyIn(AVFileMonitorSettings settings)
        {
            base.CopyIn(settings);
            this.Enable = settings.Enable;
            this.IncludeCookies = settings.IncludeCookies;
            this.IncludeFilesWithNoExtension = settings.IncludeFilesWithNoExtension;
            this.IncludeFloppyDrives = settings.IncludeFloppyDrives;
            this.IncludePotentiallyUnwantedPrograms = settings.IncludePotentiallyUnwantedPrograms;
            this.ScanOnClose = settings.ScanOnClose;
        }

        /// <summary>
        /// MemberwiseClone is shallow, so any reference-typed fields, such as inherited
        /// collections, are shared between the original and the clone.
        /// </summary>
        public virtual AVFileMonitorSettings Clone()
        {
            AVFileMonitorSettings retval = (AVFileMonitorSettings)this.MemberwiseClone();
            return retval;
        }

        /// <summary>
        /// Booleans are written as "True" or "False". These attributes must come before any child
        /// element, because XmlWriter rejects attributes once element content has started.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Enable", Enable.ToString());
            writer.WriteAttributeString("IncludeFloppyDrives", IncludeFloppyDrives.ToString());
            writer.WriteAttributeString("UseHeuristicAnalysis", UseHeuristicAnalysis.ToString());
            writer.WriteAttributeString("AutoHeal", AutoHeal.ToString());
            writer.WriteAttributeString("IncludeFilesWithNoExtension", IncludeFilesWithNoExtension.ToString());
            writer.WriteAttributeString("ScanOnClose", ScanOnClose.ToString());
            writer.WriteAttributeString("IncludePotentiallyUnwantedPrograms", IncludePotentiallyUnwantedPrograms.ToString());
            writer.WriteAttributeString("IncludeCookies", IncludeCookies.ToString());
            writer.WriteAttributeString("ScanInfectableFilesOnly", ScanInfectableFilesOnly.ToString());

            // Each list becomes a wrapper element with one item child per entry, and an empty list
            // still writes the wrapper. A null collection makes the foreach throw.
            writer.WriteStartElement("IncludeExtensions");
            foreach (String item in this.IncludeExtensions)
            {
                writer.WriteElementString("item", item);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ExcludeExtensions");
            foreach (String item in this.ExcludeExtensions)
            {
                writer.WriteElementString("item", item);
            }
            writer.WriteEndElement();
        }
    }
}
