namespace Pridavex.Commons.Utility.Globalization.Domain
{
    ///<summary>
    /// One item of a value domain, with its value translated for the requested language.
    ///</summary>
    public class DomainItem
    {
        public string DomainRef { get; set; }

        public string ItemRef { get; set; }

        public string ItemValue { get; set; }

        public string TranslatedItemValue { get; set; }

        public int SequenceNumber { get; set; }
    }
}
