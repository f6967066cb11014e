/*
 * A mutable pair of integer bounds; nothing checks that Min is at most Max, and either bound can
 * change after construction.
 */
using System;

namespace Pridavex.Model.Scripting.Builder
{
    
    
    public class Range
    {
        private int max;
        private int min;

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
