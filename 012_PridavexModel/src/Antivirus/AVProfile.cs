/*
 * Represents one antivirus profile: its identity and version, general flags, exclusion sets for
 * paths, files and PUPs, a lock password, and sub-settings objects for quarantine, file
 * monitoring, mail plugins, full scans, Exchange, notifications and updates. Most sub-settings are
 * created lazily by their getters, and most of those getters also point the new object's Profile
 * back at this profile. CopySettings pulls another profile's configuration into this one, mostly
 * by calling each sub-settings object's CopyIn. WriteXml serializes the whole profile as one
 * Profile element, asking each sub-settings object to write into a wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   Profile entity maps to settings for each antivirus profile.
	/// </summary>
	public class AVProfile
	{
        private int _Id;
        private string _Name;
        /// <summary>
        /// New profiles start at version 1; neither CopySettings nor WriteXml changes it.
        /// </summary>
        private int _Version=1;
        private Boolean _Deleted;
        private AVQuarantineSettings _QuarantineSettings;
        private AVFileMonitorSettings _FileMonitorSettings;
        /// <summary>
        /// Keyed by plugin type, so each type holds at most one mail settings object.
        /// </summary>
        private IDictionary<MailPluginType, AVMailMonitorSettings> _MailPlugins = new Dictionary<MailPluginType, AVMailMonitorSettings>();
        private AVScanSettings _FullScanSettings;
        /// <summary>
        /// Created eagerly, unlike the other sub-settings, but the ExchangeSettings getter still
        /// replaces a null stored through the setter.
        /// </summary>
        private TELSAVIAExchangeSettings _ExchangeSettings = new TELSAVIAExchangeSettings();
		private bool _EnableUserResidentShieldControl;
		private UpdateSourceType _UpdateSource;
		private Boolean _Locked;
        private bool _SilentDeleteCookies = true;
        private String _TELSAVIAVersion;

		/// <summary>
		/// The exclusion sets are sorted sets, so WriteXml emits their entries in sorted order, and
		/// an entry equal to one already present is not added again.
		/// </summary>
		private Iesi.Collections.Generic.ISet<String> _ExcludePaths = new Iesi.Collections.Generic.SortedSet<String>();
		private Iesi.Collections.Generic.ISet<AVFileExclusion> _ExcludeFiles = new Iesi.Collections.Generic.SortedSet<AVFileExclusion>();
        private Iesi.Collections.Generic.ISet<AVPupExclusion> _ExcludePUPs = new Iesi.Collections.Generic.SortedSet<AVPupExclusion>();

        private TELSAVIANotificationSettings _NotificationSettings;
        private AVUpdateSettings _UpdateSettings;

        /* Lockdown settings */
        private Boolean _EnableGUIPassword;
        private String _GUIPassword;

        /// <summary>
        /// Both default plugins are added directly, without the Profile back-reference that
        /// CreateMailPlugin sets.
        /// </summary>
        public AVProfile()
        {
            /* Create defaults */
            _MailPlugins.Add(MailPluginType.Personal, new AVMailMonitorSettings());
            _MailPlugins.Add(MailPluginType.Exchange, new AVMailMonitorSettings());
        }


        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string GUIPassword
        {
            get { return _GUIPassword; }
            set { _GUIPassword = value; }
        }

        public virtual bool EnableGUIPassword
        {
            get { return _EnableGUIPassword; }
            set { _EnableGUIPassword = value; }
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        public virtual AVQuarantineSettings QuarantineSettings
        {
            get
            {
                // Created on first read; unlike most of the other lazy sub-settings, no Profile
                // reference is set here.
                if (_QuarantineSettings == null)
                    _QuarantineSettings = new AVQuarantineSettings();
                return _QuarantineSettings;
            }
            set { _QuarantineSettings = value; }
        }

        public virtual AVFileMonitorSettings FileMonitorSettings
        {
            get
            {
                // Because the object is created whenever the field is null, the getter never
                // returns null; a null stored through the setter is replaced with fresh defaults
                // on the next read.
                if (_FileMonitorSettings == null)
                {
                    _FileMonitorSettings = new AVFileMonitorSettings();
                    _FileMonitorSettings.Profile = this;
                }
                return _FileMonitorSettings;
            }
            set { _FileMonitorSettings = value; }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the type is already a key, so after the
        /// constructor this fails for Personal and Exchange unless MailPlugins has been replaced.
        /// The settings object is added before its Profile is set, so a failed Add leaves nothing
        /// half-registered.
        /// </summary>
        public virtual AVMailMonitorSettings CreateMailPlugin(MailPluginType type)
        {
            AVMailMonitorSettings settings = new AVMailMonitorSettings();
            MailPlugins.Add(type, settings);
            settings.Profile = this;
            return settings;
        }

        public virtual AVMailMonitorSettings MailMonitorSettings
        {
            get
            {
                // If MailPlugins was replaced with a dictionary that lacks a Personal entry,
                // reading this property creates one, so the getter does not throw for a missing
                // key.
                if (!MailPlugins.ContainsKey(MailPluginType.Personal))
                    CreateMailPlugin(MailPluginType.Personal);

                return MailPlugins[MailPluginType.Personal];
            }
            // The indexer adds or replaces the Personal entry without throwing, and the assigned
            // object's Profile is left as it was given.
            set { MailPlugins[MailPluginType.Personal] = value; }
        }

        public virtual AVScanSettings FullScanSettings
		{
            get
            {
                if (_FullScanSettings == null)
                {
                    _FullScanSettings = new AVScanSettings();
                    _FullScanSettings.Profile = this;
                }
                return _FullScanSettings;
            }
            set { _FullScanSettings = value; }
        }

        public virtual TELSAVIANotificationSettings NotificationSettings
        {
            get
            {
                if (_NotificationSettings == null)
                {
                    _NotificationSettings = new TELSAVIANotificationSettings();
                    _NotificationSettings.Profile = this;
                }
                return _NotificationSettings;
            }
            set { _NotificationSettings = value; }
        }
        public virtual AVUpdateSettings UpdateSettings
        {
            get
            {
                if (_UpdateSettings == null)
                {
                    _UpdateSettings = new AVUpdateSettings();
                    _UpdateSettings.Profile = this;
                }

                return _UpdateSettings;
            }
            set { _UpdateSettings = value; }
        }

		public virtual bool EnableUserResidentShieldControl
		{
            get { return _EnableUserResidentShieldControl; }
			set { _EnableUserResidentShieldControl = value; }
		}

		public virtual String TELSAVIAVersion
		{
            get { return _TELSAVIAVersion; }
			set { _TELSAVIAVersion = value; }
		}


		/// <summary>
		/// Overwrites this profile's configuration with the given one's. Id, Version, Deleted,
		/// Locked, TELSAVIAVersion and mail plugins other than Personal are not touched, so the
		/// target keeps its identity. The source's sub-settings are read through the lazy getters,
		/// so any the source lacks are created with defaults before they are copied.
		/// </summary>
		public virtual void CopySettings(AVProfile settings)
		{
            Name = settings.Name;
			EnableUserResidentShieldControl = settings.EnableUserResidentShieldControl;
            SilentDeleteCookies = settings.SilentDeleteCookies;

            GUIPassword = settings.GUIPassword;
            EnableGUIPassword = settings.EnableGUIPassword;

			UpdateSource = settings.UpdateSource;

            // Each exclusion set is updated in place: RetainAll removes what the source lacks and
            // AddAll adds what it has, so the contents match the source while the set objects stay
            // this profile's own.
            ExcludePaths.RetainAll(settings.ExcludePaths);
            ExcludePaths.AddAll(settings.ExcludePaths);
            ExcludeFiles.RetainAll(settings.ExcludeFiles);
            ExcludeFiles.AddAll(settings.ExcludeFiles);
            ExcludePUPs.RetainAll(settings.ExcludePUPs);
            ExcludePUPs.AddAll(settings.ExcludePUPs);

            FileMonitorSettings.CopyIn(settings.FileMonitorSettings);
            // Only the Personal mail plugin is copied, and its CopyIn makes the Incoming and
            // Outgoing objects shared with the source profile.
            MailMonitorSettings.CopyIn(settings.MailMonitorSettings); 

            FullScanSettings.CopyIn(settings.FullScanSettings);
            QuarantineSettings.CopyIn(settings.QuarantineSettings);
            ExchangeSettings.CopyIn(settings.ExchangeSettings);
            NotificationSettings.CopyIn(settings.NotificationSettings);
            UpdateSettings.CopyIn(settings.UpdateSettings);
		}


		public virtual Iesi.Collections.Generic.ISet<String> ExcludePaths
		{
			get { return _ExcludePaths; }
            set { _ExcludePaths = value; }
		}

		public virtual Iesi.Collections.Generic.ISet<AVFileExclusion> ExcludeFiles
		{
			get { return _ExcludeFiles; }
            set { _ExcludeFiles = value; }
		}

        public virtual int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public virtual UpdateSourceType UpdateSource
        {
            get { return _UpdateSource; }
            set { _UpdateSource = value; }
        }

        public virtual Boolean Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        public virtual Boolean Locked
        {
            get { return _Locked; }
            set { _Locked = value; }
        }


        public virtual Boolean SilentDeleteCookies
        {
            get { return _SilentDeleteCookies; }
            set { _SilentDeleteCookies = value; }
        }

        public virtual Iesi.Collections.Generic.ISet<AVPupExclusion> ExcludePUPs
		{
			get { return _ExcludePUPs; }
            set { _ExcludePUPs = value; }
		}

        public virtual TELSAVIAExchangeSettings ExchangeSettings
        {
            get 
            {
                // The null check covers a null stored through the setter. The Profile check then
                // attaches an object that has no profile yet to this one, and leaves an object
                // that already points at another profile as it is.
                if (_ExchangeSettings == null)
                    _ExchangeSettings = new TELSAVIAExchangeSettings();
                if (_ExchangeSettings.Profile == null)
                    _ExchangeSettings.Profile = this;

                return _ExchangeSettings;
            }
            set { _ExchangeSettings = value; }
        }

        public virtual IDictionary<MailPluginType, AVMailMonitorSettings> MailPlugins
        {
            get { return _MailPlugins; }
            set { _MailPlugins = value; }
        }

        public override string ToString()
        {
            // With Id 5 and Name Default this returns AVProfile (5: 'Default').
            return string.Format("AVProfile ({0}: '{1}')", Id, Name);
        }

        public virtual AVProfile AddPUPExclusion(string filename, string checksum, int size)
        {

            // A null checksum is turned into an empty string before the exclusion is built.
            if (checksum == null)
            { checksum = ""; }

            AddPUPExclusion(new AVPupExclusion(filename, checksum, size));

            return this; // so we can continue filling in...
        }

        public virtual AVProfile AddPUPExclusion(AVPupExclusion ex)
        {
            // The result of Add is ignored, so adding an exclusion equal to an existing one
            // changes nothing and raises no error; the profile is returned either way so calls can
            // be chained.
            ExcludePUPs.Add(ex);

            return this; // so we can continue filling in...
        }

        public virtual AVProfile AddFileExclusion(string filename)
        {
            AddFileExclusion(new AVFileExclusion(filename));

            return this; // so we can continue filling in...
        }

        public virtual AVProfile AddFileExclusion(AVFileExclusion ex)
        {
            ExcludeFiles.Add(ex);

            return this; // so we can continue filling in...
        }

        /// <summary>
        /// Writes a complete Profile element: identity and flag attributes first, then child
        /// elements in a fixed order. Every sub-settings getter used here is lazy, so writing a
        /// profile creates any missing sub-settings with their defaults, and the output always
        /// contains every section.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Profile");
            writer.WriteAttributeString("Id", this.Id.ToString());
            writer.WriteAttributeString("Version", this.Version.ToString());
            writer.WriteAttributeString("Name", this.Name);
            writer.WriteAttributeString("EnableUserResidentShieldControl", this.EnableUserResidentShieldControl.ToString());
            writer.WriteAttributeString("UpdateSource", this.UpdateSource.ToString());
            writer.WriteAttributeString("SilentDeleteCookies", this.SilentDeleteCookies.ToString());

            /* Quarantine Settings */
            writer.WriteStartElement("QuarantineSettings");
            // Each sub-settings WriteXml adds attributes and children to the wrapper element
            // opened just before the call, and this method then closes that wrapper.
            QuarantineSettings.WriteXml(writer);
            writer.WriteEndElement();

            /* Excluded Paths File Monitor */
            writer.WriteStartElement("ExcludePaths");
            foreach (string path in this.ExcludePaths)
                writer.WriteElementString("item", path);

            writer.WriteEndElement();

            /* Exclude explicit files */
            writer.WriteStartElement("ExcludeFiles");
            foreach (AVFileExclusion f in this.ExcludeFiles)
                writer.WriteElementString("item", f.Filename);
            writer.WriteEndElement();

            /* Exclude Potentially Unwanted Programs (PUP) files */
            writer.WriteStartElement("PUPFileExclusions");
            // Each PUP exclusion gets its own element, with the checksum and size written as
            // attributes next to the name instead of as plain item text.
            foreach (AVPupExclusion ex in _ExcludePUPs)
            {
                writer.WriteStartElement("PUPFileExclusion");
                writer.WriteAttributeString("name", ex.Filename);
                writer.WriteAttributeString("crc", ex.Checksum);
                writer.WriteAttributeString("size", ex.Size.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("FileMonitorSettings");
            FileMonitorSettings.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("MailMonitorSettings");
            MailMonitorSettings.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("FullScanSettings");
            FullScanSettings.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("ExchangeSettings");
            ExchangeSettings.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("LockSettings");
            // The DisableUI attribute takes its value from EnableGUIPassword.
            writer.WriteAttributeString("DisableUI", this.EnableGUIPassword.ToString());
            writer.WriteAttributeString("Password", this.GUIPassword);
            writer.WriteEndElement();

            writer.WriteStartElement("SysTrayNotifications");
            this.NotificationSettings.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("UpdateConfiguration");
            UpdateSettings.WriteXml(writer);
            writer.WriteEndElement();

            // Closes the Profile element opened at the top; every nested start above has already
            // been matched by its end.
            writer.WriteEndElement();

        }
    }
}
