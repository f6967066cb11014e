/*
 * Mutable pair of integer bounds, set by the constructor and changeable later; nothing checks that
 * min stays at or below max.
 */
using System;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class Range
    {
        int max;
        int min;

        public Range(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

    }
}
