namespace Pridavex.VSA2.Commons
{
    /// <summary>
    /// Marks a class as a service for convention based registration.
    /// </summary>
    public interface IService
    {
    }
}
