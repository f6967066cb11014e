namespace Pridavex.Commons.VSA.Utility
{
    public class XlateRequest
    {
        public string BaseStr { get; set; }
    }
}
