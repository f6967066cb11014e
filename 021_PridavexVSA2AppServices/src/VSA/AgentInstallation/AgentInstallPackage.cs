/*
 * Carries the ID and name of one agent install package.
 */
namespace Pridavex.VSA2.AppServices.VSA.AgentInstallation
{
    public class AgentInstallPackage
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
