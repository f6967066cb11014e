namespace Pridavex.VSA2.Model.Targets
{
    public class NullLegacyAgent : LegacyAgent
    {
        public static readonly LegacyAgent Instance = new NullLegacyAgent();
    }
}
