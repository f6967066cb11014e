using System.Collections.Generic;

namespace Pridavex.VSA2.Commons.Synch
{
    public class SynchResults<TSource, TTarget, TKey>
    {
        public SynchResults()
        {
            ToAdd = new List<TTarget>();
            ToRemove = new List<TTarget>();
            Errors = new List<SynchError>();
        }

        /// <summary>
        /// Targets made from sources that had no matching target; the caller adds them.
        /// </summary>
        public ICollection<TTarget> ToAdd { get; private set; }

        /// <summary>
        /// Targets no source matches any more; the caller removes them.
        /// </summary>
        public ICollection<TTarget> ToRemove { get; private set; }

        public ICollection<SynchError> Errors { get; private set; }
    }
}
