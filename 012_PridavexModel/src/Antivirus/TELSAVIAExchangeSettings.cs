/*
 * Exchange scanning settings tied to an AVProfile, whose mail plugin entry lives in that profile's
 * MailPlugins rather than here. MailPlugin reads and writes that entry under
 * MailPluginType.Exchange, so Profile must be set before MailPlugin, CopyIn or WriteXml is used.
 * CopyIn copies another instance's values onto this one, and WriteXml writes them as attributes
 * followed by a Plugin child element.
 */
namespace Pridavex.Model.Antivirus
{
    public class TELSAVIAExchangeSettings
    {
        private AVProfile _Profile;

        private int _Id;
        private bool _Enable;
        private bool _BackgroundScanning;
        private bool _ProactiveScanning;
        private bool _ScanRTF;
        /// <summary>
        /// The non-zero defaults are 5 scanning threads, a ScanTimeout of 120 and
        /// DeleteInfectedMessages on. CertificationText starts as an empty string, not null.
        /// </summary>
        private int _ScanningThreads = 5;
        private int _ScanTimeout = 120;
        private bool _QuarantineFiles;
        private bool _DeleteInfectedMessages = true;
        private string _CertificationText = "";
        private bool _EnableCertificationText;
        
        public virtual AVProfile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        public virtual bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public virtual bool BackgroundScanning
        {
            get { return _BackgroundScanning; }
            set { _BackgroundScanning = value; }
        }

        public virtual bool ProactiveScanning
        {
            get { return _ProactiveScanning; }
            set { _ProactiveScanning = value; }
        }

        public virtual bool ScanRTF
        {
            get { return _ScanRTF; }
            set { _ScanRTF = value; }
        }

        public virtual int ScanningThreads
        {
            get { return _ScanningThreads; }
            set { _ScanningThreads = value; }
        }

        public virtual int ScanTimeout
        {
            get { return _ScanTimeout; }
            set { _ScanTimeout = value; }
        }

        public virtual bool QuarantineFiles
        {
            get { return _QuarantineFiles; }
            set { _QuarantineFiles = value; }
        }

        public virtual bool DeleteInfectedMessages
        {
            get { return _DeleteInfectedMessages; }
            set { _DeleteInfectedMessages = value; }
        }

        public virtual AVMailMonitorSettings MailPlugin
        {
            // Reading has a side effect: if the profile lacks an Exchange entry, CreateMailPlugin
            // adds one before it is returned. A null Profile throws NullReferenceException here.
            get {
                if (!Profile.MailPlugins.ContainsKey(MailPluginType.Exchange))
                    Profile.CreateMailPlugin(MailPluginType.Exchange);
                return Profile.MailPlugins[MailPluginType.Exchange]; 
            }
            // Assigns the profile's Exchange entry directly, with no creation step.
            set { Profile.MailPlugins[MailPluginType.Exchange] = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }


        public virtual string CertificationText
        {
            get
            {
                return _CertificationText;
            }
            set
            {
                _CertificationText = value;
            }
        }



        public virtual bool EnableCertificationText
        {
            get
            {
                return _EnableCertificationText;
            }
            set
            {
                _EnableCertificationText = value;
            }
        }

        /// <summary>
        /// Copies values, not identity, so Id and Profile stay unchanged. Reading both MailPlugin
        /// properties first may create Exchange entries in either profile before the plugin
        /// settings are copied.
        /// </summary>
        public virtual void CopyIn(TELSAVIAExchangeSettings settings)
        {
            MailPlugin.CopyIn(settings.MailPlugin);
            
            this.Enable = settings.Enable;
            this.BackgroundScanning = settings.BackgroundScanning;
            this.ProactiveScanning = settings.ProactiveScanning;
            this.ScanRTF = settings.ScanRTF;
            this.ScanningThreads = settings.ScanningThreads;
            this.ScanTimeout = settings.ScanTimeout;
            this.QuarantineFiles = settings.QuarantineFiles;
            this.DeleteInfectedMessages = settings.DeleteInfectedMessages;
            this.EnableCertificationText = settings.EnableCertificationText;
            this.CertificationText = settings.CertificationText;
        }      

        /// <summary>
        /// The writer must be inside an open start tag, and the attributes must come before the
        /// Plugin child, so this order matters. Booleans come out as True or False from
        /// bool.ToString. CertifyEnable and CertifyText are the XML names of the two certification
        /// properties.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("Enable", Enable.ToString());
            writer.WriteAttributeString("BackgroundScanning", BackgroundScanning.ToString());
            writer.WriteAttributeString("ProactiveScanning", ProactiveScanning.ToString());
            writer.WriteAttributeString("ScanRTF", ScanRTF.ToString());
            writer.WriteAttributeString("ScanningThreads", ScanningThreads.ToString());
            writer.WriteAttributeString("ScanTimeout", ScanTimeout.ToString());
            writer.WriteAttributeString("QuarantineFiles", QuarantineFiles.ToString());
            writer.WriteAttributeString("DeleteInfectedMessages", DeleteInfectedMessages.ToString());
            writer.WriteAttributeString("CertifyEnable", EnableCertificationText.ToString());
            writer.WriteAttributeString("CertifyText", CertificationText);

            writer.WriteStartElement("Plugin");
            MailPlugin.WriteXml(writer);
            writer.WriteEndElement();
        }
    }
}
