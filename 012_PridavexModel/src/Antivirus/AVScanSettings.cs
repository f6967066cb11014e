/*
 * Holds the options for a full scan in an antivirus profile, on top of the file settings inherited
 * from its base class: which areas and kinds of file to include, heuristics, priority and the
 * pause between files. CopyIn lets the base class copy its own settings, then overwrites these
 * options from another instance. WriteXml writes some of the options as attributes, followed by
 * the include and exclude extension lists, and Clone makes a shallow copy.
 */
using System;
using System.Xml;
using Pridavex.Utilities.Conversion;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Contains all settings specific to Full Scanning for an AV profile.
    /// </summary>
    public class AVScanSettings : AVAbstractFileSettings
    {
        /// <summary>
        /// Values run from 0 to 6 without gaps, and a new instance starts at None, the member for
        /// 0.
        /// </summary>
        public enum ScanPauseType
        {
            None = 0,
            Minimum = 1,
            Default = 2,
            One_Millisecond = 3,
            Five_Milliseconds = 4,
            Ten_Milliseconds = 5,
            Fifty_Milliseconds = 6
        }

        /// <summary>
        /// The values are 1, 3 and 4, with no member for 0 or 2. A new instance's field starts at
        /// 0, so until it is set, ScanPriorityLevel.ToString() returns the digit 0 instead of a
        /// name; once set, the value is written by name, such as High.
        /// </summary>
        public enum ScanPriorityLevelType
        {
            Low = 1,
            Default = 3,
            High = 4
        }

        private bool _ScanSystemAreaFirst;
        private bool _IncludeActiveProcesses;
        private bool _IncludeNtfsStreams;
        private bool _IncludeRuntimeCompressedFiles;
        private bool _UseSmartScan;
        private bool _IncludeArchives;
        private bool _EnableAntiSpyware;
        private bool _IncludeCookies;
        private bool _IncludeRegistry;
        private bool _AddExtensions;
        private bool _ScanPotentiallyUnwantedPrograms;
        private bool _ScanInfectableFilesOnly;
        private bool _ScanForRootkits;
        private bool _ScanOnComputerStartup;
        private ScanPriorityLevelType _ScanPriorityLevel;
        private ScanPauseType _ScanPauseBetweenFiles;

        public virtual bool ScanSystemAreaFirst
        {
            get { return _ScanSystemAreaFirst; }
            set { _ScanSystemAreaFirst = value; }
        }

        public virtual bool IncludeActiveProcesses
        {
            get { return _IncludeActiveProcesses; }
            set { _IncludeActiveProcesses = value; }
        }

        public virtual bool IncludeNtfsStreams
        {
            get { return _IncludeNtfsStreams; }
            set { _IncludeNtfsStreams = value; }
        }

        public virtual bool IncludeRuntimeCompressedFiles
        {
            get { return _IncludeRuntimeCompressedFiles; }
            set { _IncludeRuntimeCompressedFiles = value; }
        }

        public virtual bool UseSmartScan
        {
            get { return _UseSmartScan; }
            set { _UseSmartScan = value; }
        }

        public virtual bool IncludeArchives
        {
            get { return _IncludeArchives; }
            set { _IncludeArchives = value; }
        }

        public virtual bool EnableAntiSpyware
        {
            get { return _EnableAntiSpyware; }
            set { _EnableAntiSpyware = value; }
        }

        public virtual bool IncludeCookies
        {
            get { return _IncludeCookies; }
            set { _IncludeCookies = value; }
        }

        public virtual bool IncludeRegistry
        {
            get { return _IncludeRegistry; }
            set { _IncludeRegistry = value; }
        }


        public virtual ScanPauseType ScanPauseBetweenFiles
        {
            get { return _ScanPauseBetweenFiles; }
            set { _ScanPauseBetweenFiles = value; }
        }

        public virtual ScanPriorityLevelType ScanPriorityLevel
        {
            get { return _ScanPriorityLevel; }
            set { _ScanPriorityLevel = value; }
        }

        public virtual bool AddExtensions
        {
            get { return _AddExtensions; }
            set { _AddExtensions = value; }
        }

        public virtual bool ScanPotentiallyUnwantedPrograms
        {
            get { return _ScanPotentiallyUnwantedPrograms; }
            set { _ScanPotentiallyUnwantedPrograms = value; }
        }

        public virtual bool ScanInfectableFilesOnly
        {
            get { return _ScanInfectableFilesOnly; }
            set { _ScanInfectableFilesOnly = value; }
        }

        public virtual bool ScanForRootkits
        {
            // The getter returns false whatever was set, so CopyIn always copies false and
            // WriteXml always writes False for this option.
            get { return false; }
            set { _ScanForRootkits = value; }
        }

        public virtual bool ScanOnComputerStartup
        {
            get { return _ScanOnComputerStartup; }
            set { _ScanOnComputerStartup = value; }
        }

        public virtual void CopyIn(AVScanSettings settings)
        {
            // Base-class settings are copied first, then each option is copied one value at a
            // time, including UseHeuristicAnalysis, which the base class declares.
            base.CopyIn(settings);
            EnableAntiSpyware = settings.EnableAntiSpyware;
            IncludeCookies = settings.IncludeCookies;
            IncludeRegistry = settings.IncludeRegistry;
            IncludeArchives = settings.IncludeArchives;
            ScanPriorityLevel = settings.ScanPriorityLevel;
            ScanPauseBetweenFiles = settings.ScanPauseBetweenFiles;
   
            /* Full scan related settings */
            ScanSystemAreaFirst = settings.ScanSystemAreaFirst;
            IncludeActiveProcesses = settings.IncludeActiveProcesses;
            IncludeNtfsStreams = settings.IncludeNtfsStreams;
            IncludeRuntimeCompressedFiles = settings.IncludeRuntimeCompressedFiles;
            UseHeuristicAnalysis = settings.UseHeuristicAnalysis;
            UseSmartScan = settings.UseSmartScan;
            ScanInfectableFilesOnly = settings.ScanInfectableFilesOnly;
            AddExtensions = settings.AddExtensions;
            ScanPotentiallyUnwantedPrograms = settings.ScanPotentiallyUnwantedPrograms;
            ScanForRootkits = settings.ScanForRootkits;
            ScanOnComputerStartup = settings.ScanOnComputerStartup;

            // The exclusion list is updated in place, RetainAll first and then AddAll, so its
            // contents match the source while the set object stays this instance's own; for
            // example, exe and dll copied from dll and sys becomes dll and sys.
            ExcludeExtensions.RetainAll(settings.ExcludeExtensions);
            ExcludeExtensions.AddAll(settings.ExcludeExtensions);
        }

        /// <summary>
        /// Writes onto an element the caller has opened. The attributes must come before the two
        /// child elements because an XmlWriter accepts attributes only while the element's start
        /// tag is open. Enums and booleans are written with ToString, which gives member names and
        /// True or False.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            /* Basic Attributes first */
            writer.WriteAttributeString("ScanPriorityLevel", ScanPriorityLevel.ToString());
            writer.WriteAttributeString("ScanInfectableFilesOnly", this.ScanInfectableFilesOnly.ToString());
            // The ScanSystemEnvironment attribute carries the ScanSystemAreaFirst value.
            writer.WriteAttributeString("ScanSystemEnvironment", this.ScanSystemAreaFirst.ToString());
            writer.WriteAttributeString("UseHeuristicAnalysis", this.UseHeuristicAnalysis.ToString());
            writer.WriteAttributeString("IncludeArchives", this.IncludeArchives.ToString());
            writer.WriteAttributeString("IncludeCookies", this.IncludeCookies.ToString());
            writer.WriteAttributeString("ScanPotentiallyUnwantedPrograms", this.ScanPotentiallyUnwantedPrograms.ToString());
            writer.WriteAttributeString("ScanForRootkits", this.ScanForRootkits.ToString());

            /* Logically include extensions list */
            writer.WriteStartElement("IncludeExtensions");
            // Each extension becomes one item child; an empty list still produces its empty
            // wrapper element.
            foreach (String extension in IncludeExtensions)
                writer.WriteElementString("item", extension);
            writer.WriteEndElement();

            /* Logically exclude extensions list */
            writer.WriteStartElement("ExcludeExtensions");
            foreach (String extension in ExcludeExtensions)
                writer.WriteElementString("item", extension);
            writer.WriteEndElement();

        }

        public virtual AVScanSettings Clone()
        {
            // MemberwiseClone copies every field. This class's own fields are booleans and enums,
            // so the clone's copies are independent, while any reference-typed fields held by the
            // base class are shared between the original and the clone.
            return (AVScanSettings)this.MemberwiseClone();
        }

    }

}
