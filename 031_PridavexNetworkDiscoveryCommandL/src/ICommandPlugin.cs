/*
 * Contract for each command; PluginManager finds implementations by reflection.
 */
namespace Pridavex.NetworkDiscovery.CommandLineUtility
{
    public interface ICommandPlugin
    {
        int Execute(string[] args);
        void PrintUsage();
        string CommandKey{ get; }
    }
}
