using System;
using System.Collections.Generic;

namespace Pridavex.VSA2.Commons.Synch
{
    /// <summary>
    /// Matches sources to targets by key: matched targets get the source's values, unmatched sources
    /// become new targets (ToAdd), targets no source matches are reported for removal (ToRemove).
    /// </summary>
    public class OneWayKeyBasedSynchronizer<TSource, TTarget, TKey> where TTarget : new()
    {
        public Func<TSource, TKey> sourceKeyExtractor;
        public Func<TTarget, TKey> targetKeyExtractor;
        public Action<TSource, TTarget, TKey> ValueExtractor;

        public SynchResults<TSource, TTarget, TKey> Synch(IEnumerable<TSource> sources, IEnumerable<TTarget> targets)
        {
            var results = new SynchResults<TSource, TTarget, TKey>();
            var targetsByKey = new Dictionary<TKey, TTarget>();
            foreach (var target in targets)
                Try(results, SynchPhase.TargetKeyExtraction, target, () => targetsByKey[targetKeyExtractor(target)] = target);

            var seen = new HashSet<TKey>();
            foreach (var source in sources)
            {
                var key = default(TKey);
                if (!Try(results, SynchPhase.SourceKeyExtraction, source, () => key = sourceKeyExtractor(source)) || !seen.Add(key))
                    continue;

                TTarget target;
                var isNew = !targetsByKey.TryGetValue(key, out target);
                if (isNew)
                    target = new TTarget();
                if (Try(results, SynchPhase.AddUpdate, source, () => ValueExtractor(source, target, key)) && isNew)
                    results.ToAdd.Add(target);
            }

            foreach (var pair in targetsByKey)
            {
                if (!seen.Contains(pair.Key))
                    results.ToRemove.Add(pair.Value);
            }
            return results;
        }

        private static bool Try(SynchResults<TSource, TTarget, TKey> results, SynchPhase phase, object entity, Action step)
        {
            try
            {
                step();
                return true;
            }
            catch (Exception e)
            {
                results.Errors.Add(new SynchError { Message = e.Message, SynchPhase = phase, ProblemEntity = entity, InnerException = e });
                return false;
            }
        }
    }
}
