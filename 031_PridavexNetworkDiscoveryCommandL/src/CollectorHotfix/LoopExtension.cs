/*
 * Adds an int extension that invokes an action that many times; zero or a negative count does
 * nothing.
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.CollectorHotfix
{
    public static class LoopExtension
    {
        public static void Times(this int number, Action action)
        {
            for(int i = 0; i < number; i++)
            {
                action.Invoke();
            }
        }
    }
}
