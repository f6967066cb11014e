/*
 * Constructing this class always fails: the constructor prints a message to the console, then
 * throws.
 */
using System;

namespace Pridavex.VersionSolution
{
    public class DummyClassThatYouNeverEverEverUse
    {
        public DummyClassThatYouNeverEverEverUse()
        {
            Console.WriteLine ("Stop");
            throw new InvalidOperationException("Stop doing bad things.");
        }
    }
}
