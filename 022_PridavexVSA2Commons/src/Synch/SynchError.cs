using System;

namespace Pridavex.VSA2.Commons.Synch
{
    public class SynchError
    {
        public string Message { get; set; }
        public SynchPhase SynchPhase { get; set; }
        public object ProblemEntity { get; set; }
        public Exception InnerException { get; set; }
    }
}
