namespace Pridavex.Commons.Utility.Globalization.Domain
{
    ///<summary>
    /// LangPac
    ///</summary>
    public class LangPac
    {
        ///<summary>
        /// BaseStr
        ///</summary>
        public string BaseStr { get; set; }

        ///<summary>
        /// Str
        ///</summary>
        public string Str { get; set; }

        ///<summary>
        /// LangId
        ///</summary>
        public int LangId { get; set; }

        ///<summary>
        /// IsEmptyStr
        ///</summary>
        public bool IsEmptyStr { get; set; }
    }
}
