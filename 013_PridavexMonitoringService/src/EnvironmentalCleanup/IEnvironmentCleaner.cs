/*
 * Contract with one parameterless cleanup call; it returns nothing, so its only effects are side
 * effects or exceptions.
 */
namespace Pridavex.Monitoring.Service.EnvironmentalCleanup
{
    public interface IEnvironmentCleaner
    {
        void CleanEnvironment();
    }
}
