namespace Pridavex.KAM.Model
{
    /// <summary>
    /// Placeholder for the antimalware agent type a device may refer to; the web and service hosts make the real one at run time.
    /// </summary>
    public class KamAgent
    {
    }
}
