namespace Pridavex.KAV.Model
{
    /// <summary>
    /// Placeholder for the antivirus agent type a device may refer to; the web and service hosts make the real one at run time.
    /// </summary>
    public class Agent
    {
    }
}
