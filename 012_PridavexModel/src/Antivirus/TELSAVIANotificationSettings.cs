/*
 * Notification switches for an AVProfile: an Enable flag plus one flag for each kind of event. The
 * constructor turns on Enable, Scanning and ResidentShield and leaves the other four off. CopyIn
 * copies the seven flags from another instance, and WriteXml writes the same seven as attributes
 * on the writer's current element.
 */
namespace Pridavex.Model.Antivirus
{
    public class TELSAVIANotificationSettings
    {
        public TELSAVIANotificationSettings()
        {
            Enable = true;
            Update = false;
            Scanning = true;
            ResidentShield = true;
            ComponentStateChanges = false;
            Firewall = false;
            EmailScanner = false;
        }

        private AVProfile _Profile;
        private int _Id;
        private bool _Enable;
        private bool _Update;
        private bool _Scanning;
        private bool _ResidentShield;
        private bool _ComponentStateChanges;
        private bool _Firewall;
        private bool _EmailScanner;

        public virtual AVProfile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public virtual bool Update
        {
            get { return _Update; }
            set { _Update = value; }
        }

        public virtual bool Scanning
        {
            get { return _Scanning; }
            set { _Scanning = value; }
        }

        public virtual bool ResidentShield
        {
            get { return _ResidentShield; }
            set { _ResidentShield = value; }
        }

        public virtual bool ComponentStateChanges
        {
            get { return _ComponentStateChanges; }
            set { _ComponentStateChanges = value; }
        }

        public virtual bool Firewall
        {
            get { return _Firewall; }
            set { _Firewall = value; }
        }

        public virtual bool EmailScanner
        {
            get { return _EmailScanner; }
            set { _EmailScanner = value; }
        }

        /// <summary>
        /// Leaves Id and Profile unchanged. A null argument throws NullReferenceException on the
        /// first read.
        /// </summary>
        public virtual void CopyIn(TELSAVIANotificationSettings settings)
        {
            this.Enable = settings.Enable;
            this.Update = settings.Update;
            this.Scanning = settings.Scanning;
            this.ResidentShield = settings.ResidentShield;
            this.ComponentStateChanges = settings.ComponentStateChanges;
            this.Firewall = settings.Firewall;
            this.EmailScanner = settings.EmailScanner;
        }


        /// <summary>
        /// The attribute names match the property names, and the values are True or False from
        /// bool.ToString. The caller must have a start tag open for these attributes to attach to.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("Enable", Enable.ToString());
            writer.WriteAttributeString("Update", Update.ToString());
            writer.WriteAttributeString("Scanning", Scanning.ToString());
            writer.WriteAttributeString("ResidentShield", ResidentShield.ToString());
            writer.WriteAttributeString("ComponentStateChanges", ComponentStateChanges.ToString());
            writer.WriteAttributeString("Firewall", Firewall.ToString());
            writer.WriteAttributeString("EmailScanner", EmailScanner.ToString());
        }
    }
}
