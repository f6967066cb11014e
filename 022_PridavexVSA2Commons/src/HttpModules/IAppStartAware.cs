/*
 * Contract for a component exposing one parameterless Start step.
 */
namespace Pridavex.VSA2.Commons.HttpModules {
    public interface IAppStartAware {
        void Start();
    }
}
