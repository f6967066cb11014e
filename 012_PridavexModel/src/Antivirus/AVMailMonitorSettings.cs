/*
 * Holds one mail-monitor configuration for an antivirus profile: on/off switches, archive and
 * reporting flags, the prefix added to infected messages' subjects, a set of attachment extensions
 * to strip, and separate Incoming and Outgoing directional settings. CopyIn overwrites these
 * values from another instance, keeping this object's own extension set and updating its contents
 * in place, while Clone makes a shallow copy. WriteXml writes the values as attributes on an
 * element the caller has already opened, then adds child elements for each direction and for the
 * extension list. RAFEAsString gives the extension set a single-string form by converting through
 * Konvert in both directions.
 */
using System;
using System.Xml;
using Iesi.Collections.Generic;
using Pridavex.Utilities.Conversion;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   Mail Monitor Settings for Antivirus Agent.
	/// </summary>
	public class AVMailMonitorSettings : AVAbstractSettings
	{
        /// <summary>
        /// Defaults for a new instance: monitoring, archive scanning, the heuristic attachment
        /// filter and subject marking start on, while the PUP, quarantine and reporting flags start
        /// off.
        /// </summary>
        private bool _Enable = true;
        /// <summary>
        /// Each instance starts with its own directional objects, but the setters and CopyIn can
        /// replace them with objects shared with another settings instance.
        /// </summary>
        private AVMailDirectionalSetting _Incoming = new AVMailDirectionalSetting();
        private AVMailDirectionalSetting _Outgoing = new AVMailDirectionalSetting();
        private bool _IncludeArchives = true;
        private bool _EnablePupsAndSpyware;
        private bool _QuarantineReportedArchives = false;
        private string rafeAsString;
        private bool _UseHeuristicAttachmentFilter = true;
        /// <summary>
        /// A sorted set, so WriteXml lists the extensions in sorted order and an extension added
        /// twice is kept once, as long as this default set is not replaced through the setter.
        /// </summary>
        private ISet<String> _RemoveAttachedFileExtensions = new SortedSet<String>();
        private bool _AddPrefixToSubject = true;
        private string _SubjectPrefixText = "***VIRUS DETECTED***";
        
        // Added in vsa 6.2: 
        private bool _ScanPotentiallyUnwantedPrograms = false;
        private bool _ReportPasswordProtectedArchives = false;
        private bool _ReportPasswordProtectedDocs = false;
        private Boolean _ReportFilesContainingMacro = false;
        private Boolean _ReportHiddenExtensions = false;
        
        /// <summary>
        /// MemberwiseClone copies field by field, so the clone's booleans and strings are
        /// independent, but Incoming, Outgoing and the extension set are the same objects as in the
        /// original; a change to one of them through either instance shows in both.
        /// </summary>
        public virtual AVMailMonitorSettings Clone()
		{
            return (AVMailMonitorSettings)this.MemberwiseClone();
        }

        public virtual AVMailDirectionalSetting Incoming
        {
            get { return _Incoming;  }
            set { _Incoming = value;  }
        }

        public virtual AVMailDirectionalSetting Outgoing
        {
            get { return _Outgoing; }
            set { _Outgoing = value;  }
        }

        public virtual Boolean EnablePupsAndSpyware
        {
            get { return _EnablePupsAndSpyware; }
            set { _EnablePupsAndSpyware = value; }
        }

        public virtual Boolean IncludeArchives
        {
            get { return _IncludeArchives; }
            set { _IncludeArchives = value; }
        }

        public virtual Boolean QuarantineReportedArchives
        {
            get { return _QuarantineReportedArchives; }
            set { _QuarantineReportedArchives = value; }
        }

        public virtual Boolean UseHeuristicAttachmentFilter
        {
            get { return _UseHeuristicAttachmentFilter; }
            set { _UseHeuristicAttachmentFilter = value; }
        }

        protected virtual string RAFEAsString
        {
            // Flattens the current extension set into one delimited string through Konvert.
            get { return Konvert.ToDelimitedString(RemoveAttachedFileExtensions);  }
            set 
            {
                // A null string empties the set rather than replacing it with null, so this path
                // never leaves RemoveAttachedFileExtensions null.
                if (value == null)
                {
                    RemoveAttachedFileExtensions.Clear();
                    return;
                }
                // The string is parsed into a temporary HashedSet, and the two calls after it make
                // the existing set equal to it without swapping the set object. For example, if
                // the set holds exe and vbs and the string parses to vbs and scr, RetainAll leaves
                // vbs and AddAll then yields scr and vbs.
                ISet<String> set = Konvert.ToCollection(value, typeof(HashedSet<string>)) as ISet<String>;
                RemoveAttachedFileExtensions.RetainAll(set);
                RemoveAttachedFileExtensions.AddAll(set);
            }
        }

        public virtual ISet<String> RemoveAttachedFileExtensions
        {
            get { return _RemoveAttachedFileExtensions; }
            set { _RemoveAttachedFileExtensions = value; }
        }

        public virtual bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public virtual bool AddPrefixToSubject
        {
            get { return _AddPrefixToSubject; }
            set { _AddPrefixToSubject = value; }
        }

        public virtual string SubjectPrefixText
        {
            get { return _SubjectPrefixText; }
            set { _SubjectPrefixText = value; }
        }

        public virtual bool ScanPotentiallyUnwantedPrograms
        {
            get { return _ScanPotentiallyUnwantedPrograms; }
            set { _ScanPotentiallyUnwantedPrograms = value; }
        }

        public virtual bool ReportPasswordProtectedArchives
        {
            get { return _ReportPasswordProtectedArchives; }
            set { _ReportPasswordProtectedArchives = value; }
        }

        public virtual bool ReportPasswordProtectedDocs
        {
            get { return _ReportPasswordProtectedDocs; }
            set { _ReportPasswordProtectedDocs = value; }
        }

        public virtual bool ReportFilesContainingMacro
        {
            get { return _ReportFilesContainingMacro; }
            set { _ReportFilesContainingMacro = value; }
        }

        public virtual bool ReportHiddenExtensions
        {
            get { return _ReportHiddenExtensions; }
            set { _ReportHiddenExtensions = value; }
        }

        /// <summary>
        /// Incoming and Outgoing are copied by reference, so after the copy both profiles share the
        /// same directional objects. ScanPotentiallyUnwantedPrograms is copied with the other options.
        /// </summary>
        public virtual void CopyIn(AVMailMonitorSettings settings)
            
        {
            base.CopyIn(settings);
                        
            Enable = settings.Enable;
            EnablePupsAndSpyware = settings.EnablePupsAndSpyware;
            IncludeArchives = settings.IncludeArchives;
            Incoming = settings.Incoming;
            Outgoing = settings.Outgoing;
            QuarantineReportedArchives = settings.QuarantineReportedArchives;
            ReportPasswordProtectedDocs = settings.ReportPasswordProtectedDocs;
            ReportFilesContainingMacro = settings.ReportFilesContainingMacro;
            ReportHiddenExtensions = settings.ReportHiddenExtensions;
            ReportPasswordProtectedArchives = settings.ReportPasswordProtectedArchives;
            ScanPotentiallyUnwantedPrograms = settings.ScanPotentiallyUnwantedPrograms;
            // RetainAll drops extensions the source lacks and AddAll brings in the ones it has, so
            // the set ends up with the source's contents while staying this object's own set
            // instead of becoming a reference to the source's.
            RemoveAttachedFileExtensions.RetainAll(settings.RemoveAttachedFileExtensions);
            RemoveAttachedFileExtensions.AddAll(settings.RemoveAttachedFileExtensions);
            UseHeuristicAttachmentFilter = settings.UseHeuristicAttachmentFilter;
            AddPrefixToSubject = settings.AddPrefixToSubject;
            SubjectPrefixText = settings.SubjectPrefixText;
            
        }
        
        /// <summary>
        /// Writes onto the element the caller has opened, so it must be called right after
        /// WriteStartElement and before any other content. All attributes come before the first
        /// child element because an XmlWriter accepts attributes only while the element's start tag
        /// is still open. Booleans are written with ToString, which gives True or False.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            // AutoHeal here, and UseHeuristicAnalysis below, are inherited from the base class and
            // are written alongside this class's own flags.
            writer.WriteAttributeString("AutoHeal", AutoHeal.ToString());
            writer.WriteAttributeString("Enable", Enable.ToString());
            writer.WriteAttributeString("IncludeArchives", IncludeArchives.ToString());
            writer.WriteAttributeString("QuarantineReportedArchives", QuarantineReportedArchives.ToString());
            writer.WriteAttributeString("ReportPasswordProtectedArchives", ReportPasswordProtectedArchives.ToString());
            writer.WriteAttributeString("ReportPasswordProtectedDocs", ReportPasswordProtectedDocs.ToString());
            writer.WriteAttributeString("ReportFilesContainingMacro", ReportFilesContainingMacro.ToString());
            writer.WriteAttributeString("ReportHiddenExtensions", ReportHiddenExtensions.ToString());
            
            /* Heuristic */
            writer.WriteAttributeString("UseHeuristicAnalysis", UseHeuristicAnalysis.ToString());
            
            /* PUP & Spyware */
            writer.WriteAttributeString("EnablePupsAndSpyware", EnablePupsAndSpyware.ToString());

            /* Marking infected messages */
            writer.WriteAttributeString("AddPrefixToSubject", AddPrefixToSubject.ToString());
            writer.WriteAttributeString("SubjectPrefixText", SubjectPrefixText);
            
            /* Directional Settings */
            writer.WriteStartElement("Incoming");
            // Each directional object writes into its own wrapper element, which is closed here
            // after it returns.
            Incoming.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("Outgoing");
            Outgoing.WriteXml(writer);
            writer.WriteEndElement();
            
            /* Add the attachment removal list for the profile */
            writer.WriteStartElement("RemoveAttachedFileExtensions");
            // Writes one item child per extension; an empty set still produces an empty
            // RemoveAttachedFileExtensions element.
            foreach(String item in RemoveAttachedFileExtensions)
                writer.WriteElementString("item", item);
            writer.WriteEndElement();

        }
    }
}
