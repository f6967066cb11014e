namespace Pridavex.Commons.VSA.Utility
{
    public class XlateRequest
    {
    }
}
