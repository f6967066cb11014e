namespace Pridavex.DataAccess
{
    /// <summary>
    /// How much of each entity a listing loads: only keys, a projection of the shown columns
    /// (Minimum, Minimum2), or whole entities (Deep).
    /// </summary>
    public enum HydrateLevel
    {
        NeedKeysOnly,
        Minimum,
        Minimum2,
        Deep
    }
}
