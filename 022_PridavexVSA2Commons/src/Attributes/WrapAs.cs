namespace Pridavex.VSA2.Commons.Attributes
{
    /// <summary>
    /// This is so that you may specify how to wrap out data in json. This would
    /// allow for one object to be used in various places
    /// </summary>
    public enum WrapAs
    {
        Raw,
        ExtJSFormLoad
    }
}
