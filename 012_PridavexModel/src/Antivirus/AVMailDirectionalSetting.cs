/*
 * Holds a mail certification setting (an on/off flag, a certify level and a certify text) and
 * writes the three values as XML attributes through a caller-supplied writer.
 */
using System;
using System.Xml;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    public class AVMailDirectionalSetting
    {
        private bool _Enable;
        private CertifyLevelType _CertifyLevel;
        /// <summary>
        /// New instances start with this text, with Enable false and with CertifyLevel at None, the
        /// enum's zero value.
        /// </summary>
        private String _CertifyText = "All is clear";

        public virtual Boolean Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public virtual CertifyLevelType CertifyLevel
        {
            get { return _CertifyLevel; }
            set { _CertifyLevel = value; }
        }

        public virtual String CertifyText
        {
            get { return _CertifyText; }
            set { _CertifyText = value; }
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have an element open and must close
        /// it afterwards. Enable comes out as "True" or "False" from bool.ToString, and
        /// CertifyLevel comes out as its member name.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Enable", Enable.ToString());
            writer.WriteAttributeString("CertifyLevel", CertifyLevel.ToString());
            writer.WriteAttributeString("CertifyText", CertifyText);
        }

        public enum CertifyLevelType
        {
            None = 0,
            AttachmentsOnly,
            All
        }
    }
}
