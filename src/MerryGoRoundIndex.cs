/*
 * Keeps a cyclic index over the inclusive range low to high, along with its wrapped neighbours.
 * Forward and Backward move current by one and wrap past either end, then Calculate refreshes
 * previous and next from the new current. Those two fields match current only when it changes
 * through these methods, or when Calculate is called after an outside change.
 */
namespace mygui
{
    public class MerryGoRoundIndex
    {
        public int current;
        public int previous;
        public int next;

        private int low;
        private int high;

        public MerryGoRoundIndex(int low_, int high_, int current_)
        {
            low = low_;
            high = high_;
            current = current_;
            Calculate();
        }

        /// <summary>
        /// With low 0 and high 3, Forward from 3 wraps current to 0, which makes previous 3 and
        /// next 1.
        /// </summary>
        public int Forward()
        {
            current ++;
            if (current > high)
            {
                current = low;
            }

            Calculate();
            return current;
        }

        public int Backward()
        {
            current--;
            if (current < low)
            {
                current = high;
            }

            Calculate();
            return current;
        }

        private int Previous()
        {
            int prev = current - 1;
            if (prev < low)
            {
                prev = high;
            }
            
            return prev;
        }

        private int Next()
        {
            int nex = current + 1;
            if (nex > high)
            {
                nex = low;
            }
            
            return nex;
        }

        public void Calculate()
        {
            previous = Previous();
            next = Next();
        }

    }
}
