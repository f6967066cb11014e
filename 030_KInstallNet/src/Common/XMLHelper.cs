/*
 * Loads an XML file on first access to XmlDoc and answers XPath queries against that cached
 * document. FileName must be set before XmlDoc, Nav or GetXmlValue is first read. Because the
 * document is cached, changing FileName afterwards does not reload it. Nav wraps the same cached
 * document.
 */
using System.Xml;
using System.Xml.XPath;

namespace KInstallNet.Common
{
    public class XMLHelper
    {
        private string _fileName = string.Empty;
        private XmlDocument _xmlDoc = null;
        private XPathNavigator _nav = null;

        public XMLHelper()
        {		
        }

        public XMLHelper(string fileName)
        {
            this.FileName = fileName;
        }
		
        public string GetXmlValue(string xPath)
        {
            XmlElement d = this.XmlDoc.DocumentElement;
            XmlNodeList n = d.SelectNodes(xPath);
            if (n.Count > 0)
                return n[0].Value;
            else
                return string.Empty;
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public XmlDocument XmlDoc
        {
            get
            {
                if (_xmlDoc == null)
                {
                    _xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched while loading.
                    _xmlDoc.XmlResolver = null;
                    _xmlDoc.Load(this.FileName);
                }

                return _xmlDoc;
            }
        }

        public XPathNavigator Nav
        {
            get
            {
                if (_nav == null)
                {
                    _nav = this.XmlDoc.CreateNavigator();
                }
                return _nav;
            }
            set { _nav = value; }
        }
    }
}
