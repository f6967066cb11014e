/*
 * Exposes Collector.ForceHotfix as the ForceCollectorHotfix command. Arguments are ignored.
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.CollectorHotfix
{
    public class CollectorHotfixPlugin : ICommandPlugin
    {

        public int Execute(string[] args)
        {
            Collector.ForceHotfix();
            // Returns 0 once ForceHotfix has restored the manifest; errors propagate as
            // exceptions.
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine(@"Trick KND Service into re-installing all collectors that it knows about.");
            Console.WriteLine("KndUtil.exe ForceCollectorHotfix");
        }

        public string CommandKey { get { return "ForceCollectorHotfix"; } }
    }

}
