namespace Pridavex.VSA2.Model.Profiles
{
    /// <summary>
    /// A ping sweep the collectors run every interval.
    /// </summary>
    public class NMapPingProfile : Profile
    {
    }
}
