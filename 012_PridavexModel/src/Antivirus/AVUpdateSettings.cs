/*
 * Holds the proxy and update-server settings of one antivirus profile and writes them as update
 * configuration XML. Values are set through properties, copied between instances with CopyIn, or
 * duplicated with Clone. WriteXml then serializes them onto an element the caller has already
 * opened. The nested enums are written by their member names, so their spelling and case are part
 * of the XML format.
 */
using System;
using Iesi.Collections;
using System.Xml;

namespace Pridavex.Model.Antivirus
{
    public class AVUpdateSettings
    {
        #region Enums

        /// <summary>
        /// WriteXml writes member names as attribute values, so renaming a member changes the
        /// output.
        /// </summary>
        public enum ServerAuthenticationType
        {
            any,
            basic,
            ntlm
        }
        public enum ProxySourceType
        {
            manual,
            browser,
            script,
            autoDetect
        }

        public enum ProxyModeType
        {
            disable,
            use,
            allowBypass
        }

        public enum ProxyBrowserType
        {
            ie,
            firefox,
            mozilla,
            opera
        }

        #endregion

        private int _Id;
        private AVProfile _Profile;
        private AVUpdateSettings.ProxyModeType _ProxyMode;
        /// <summary>
        /// Starts as autoDetect. The other enum fields start at their first member, since that
        /// member is 0: disable for mode, ie for browser and any for authentication type.
        /// </summary>
        private AVUpdateSettings.ProxySourceType _ProxyType = AVUpdateSettings.ProxySourceType.autoDetect;
        private AVUpdateSettings.ProxyBrowserType _ProxyBrowser;
        private string _ProxyScript;
        private string _ProxyServerName;
        /// <summary>
        /// Held as text and written to XML unchanged; no numeric range is checked here.
        /// </summary>
        private string _ProxyServerPort;
        private Boolean _ProxyServerAuthenticationEnabled;
        private string _ProxyServerUsername;
        private string _ProxyServerPassword;
        private AVUpdateSettings.ServerAuthenticationType _ProxyServerAuthenticationType;
        private string _UpdateUrlName;
        private string _UpdateUrl;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual AVProfile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        public virtual AVUpdateSettings.ProxyModeType ProxyMode
        {
            get { return _ProxyMode; }
            set { _ProxyMode = value; }
        }

        public virtual AVUpdateSettings.ProxySourceType ProxyType
        {
            get { return _ProxyType; }
            set { _ProxyType = value; }
        }

        public virtual AVUpdateSettings.ProxyBrowserType ProxyBrowser
        {
            get { return _ProxyBrowser; }
            set { _ProxyBrowser = value; }
        }

        public virtual string ProxyScript
        {
            get { return _ProxyScript; }
            set { _ProxyScript = value; }
        }

        public virtual string ProxyServerName
        {
            get { return _ProxyServerName; }
            set { _ProxyServerName = value; }
        }

        public virtual string ProxyServerPort
        {
            get { return _ProxyServerPort; }
            set { _ProxyServerPort = value; }
        }

        public virtual Boolean ProxyServerAuthenticationEnabled
        {
            get { return _ProxyServerAuthenticationEnabled; }
            set { _ProxyServerAuthenticationEnabled = value; }
        }

        public virtual string ProxyServerUsername
        {
            get { return _ProxyServerUsername; }
            set { _ProxyServerUsername = value; }
        }

        public virtual string ProxyServerPassword
        {
            get { return _ProxyServerPassword; }
            set { _ProxyServerPassword = value; }
        }

        public virtual AVUpdateSettings.ServerAuthenticationType ProxyServerAuthenticationType
        {
            get { return _ProxyServerAuthenticationType; }
            set { _ProxyServerAuthenticationType = value; }
        }

        public virtual string UpdateUrlName
        {
            get { return _UpdateUrlName; }
            set { _UpdateUrlName = value; }
        }

        public virtual string UpdateUrl
        {
            get { return _UpdateUrl; }
            set { _UpdateUrl = value; }
        }

        /// <summary>
        /// Copies every setting except Id and Profile, so the target keeps its own identity and
        /// owner. The source must not be null.
        /// </summary>
        public virtual void CopyIn(AVUpdateSettings settings)
        {
            this.ProxyMode = settings.ProxyMode;
            this.ProxyBrowser = settings.ProxyBrowser;
            this.ProxyScript = settings.ProxyScript;
            this.ProxyServerAuthenticationEnabled = settings.ProxyServerAuthenticationEnabled;
            this.ProxyServerAuthenticationType = settings.ProxyServerAuthenticationType;
            this.ProxyServerName = settings.ProxyServerName;
            this.ProxyServerPassword = settings.ProxyServerPassword;
            this.ProxyServerPort = settings.ProxyServerPort;
            this.ProxyServerUsername = settings.ProxyServerUsername;
            this.ProxyType = settings.ProxyType;
            this.UpdateUrl = settings.UpdateUrl;
            this.UpdateUrlName = settings.UpdateUrlName;
        }

        /// <summary>
        /// Makes a shallow copy that includes Id and the same Profile reference. The string and
        /// enum fields need no deeper copy, because strings are immutable and enums are values.
        /// </summary>
        public virtual AVUpdateSettings Clone()
        {
            return (AVUpdateSettings)MemberwiseClone();
        }

        /// <summary>
        /// Starts by writing attributes, so the writer must be inside an open start element with no
        /// content yet, and the caller closes that element afterwards. The first six attributes are
        /// fixed values that do not depend on the settings.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("UpdateFilesMode", "nextRestart");
            writer.WriteAttributeString("UseRestorePoint", "True");
            writer.WriteAttributeString("UseDNSUpdate", "True");
            writer.WriteAttributeString("ConfirmAppClosures", "False");
            writer.WriteAttributeString("CheckComputerTime", "True");
            writer.WriteAttributeString("TimeDiff", "12");

            writer.WriteStartElement("ProxySettings");
            // Enums are written by name, so ProxyMode allowBypass gives Mode="allowBypass", and
            // the Boolean becomes "True" or "False".
            writer.WriteAttributeString("Mode", this.ProxyMode.ToString());
            writer.WriteAttributeString("Type", this.ProxyType.ToString());
            writer.WriteAttributeString("Browser", this.ProxyBrowser.ToString());
            writer.WriteAttributeString("Script", this.ProxyScript);
            writer.WriteAttributeString("ServerName", this.ProxyServerName);
            writer.WriteAttributeString("ServerPort", this.ProxyServerPort);
            writer.WriteAttributeString("ServerAuthenticationEnabled", this.ProxyServerAuthenticationEnabled.ToString());
            writer.WriteAttributeString("ServerUsername", this.ProxyServerUsername);
            writer.WriteAttributeString("ServerPassword", this.ProxyServerPassword);
            writer.WriteAttributeString("ServerAuthenticationType", this.ProxyServerAuthenticationType.ToString());
            writer.WriteEndElement();

            // The profile's own server is listed first, and only when UpdateUrl is non-empty. The
            // two fixed entries always follow, so the list has two or three items.
            writer.WriteStartElement("Url");
            if (!string.IsNullOrEmpty(this.UpdateUrl))
            {
                writer.WriteStartElement("UrlItem");
                writer.WriteAttributeString("Name", this.UpdateUrlName);
                writer.WriteAttributeString("Location", this.UpdateUrl);
                writer.WriteEndElement();
            }
            writer.WriteStartElement("UrlItem");
            writer.WriteAttributeString("Name", "update primary server");
            writer.WriteAttributeString("Location", "http://update.avg.com/softw/12/update/");
            writer.WriteEndElement();
            writer.WriteStartElement("UrlItem");
            writer.WriteAttributeString("Name", "update backup server");
            writer.WriteAttributeString("Location", "http://backup.avg.cz/softw/12/update/");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

    }
}
