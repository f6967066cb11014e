// Stand-in for Rhino.DSL: keeps the engine registered for each DSL base type; no script is compiled here.
using System;
using System.Collections.Generic;

namespace Rhino.DSL
{
    public class DslFactory
    {
        private readonly Dictionary<Type, DslEngine> engines = new Dictionary<Type, DslEngine>();

        public void Register<TDslBase>(DslEngine engine)
        {
            lock (engines)
                engines[typeof(TDslBase)] = engine;
        }
    }
}
