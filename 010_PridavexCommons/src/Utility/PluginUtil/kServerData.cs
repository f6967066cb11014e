/*
 * XML-serializable list of name/value pairs: the root element holds repeated kServerRow elements,
 * each storing its pair as attributes.
 */
namespace Pridavex.Commons.Utility.PluginUtil
{
    using System;

    [System.Xml.Serialization.XmlRoot("kServerData")]
    [Serializable]
    public class kServerData
    {
        [System.Xml.Serialization.XmlElement("kServerRow")]
        public kServerRow[] kServerRows;
    }

    [System.Xml.Serialization.XmlRoot("kServerRow")]
    [Serializable]
    public class kServerRow
    {
        [System.Xml.Serialization.XmlAttribute("name")]
        public string name = "";

        [System.Xml.Serialization.XmlAttribute("value")]
        public string value = "";
    }
}
