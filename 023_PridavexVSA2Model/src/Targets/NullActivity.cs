namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// The collector is idle.
    /// </summary>
    public class NullActivity : Activity
    {
    }
}
