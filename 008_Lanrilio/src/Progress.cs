/*
 * Holds an integer Value kept inside a Start..End range and exposes it as a 0 to 100 percentage.
 * Every setter keeps Start <= End and re-clamps Value, so Value never leaves the range. The
 * defaults are 0 to 100 with Value 0.
 */
using System;

namespace Lanrilio
{
    public class Progress
    {
        public Progress()
        {
            start = 0;
            end = 100;

            Value = 0;
        }

        public Progress(int start, int end, int value)
        {
            if (start > end)
            {
                throw new InvalidRangeException(this, "'Start' may not be greater than 'End'.");
            }

            this.start = start;
            this.end = end;

            // Goes through the property so an out-of-range value is clamped; new Progress(0, 10,
            // 15) holds 10.
            Value = value;
        }

        public int Start
        {
            get { return start; }
            set
            {
                if (value > end)
                {
                    throw new InvalidRangeException(this, "'Start' may not be greater than 'End'.");
                }

                start = value;
                // Re-clamps the existing value: with range 0..100 and Value 10, setting Start to
                // 20 moves Value to 20.
                this.value = clamp(this.value);
            }
        }

        public int End
        {
            get { return end; }
            set
            {
                if (value < start)
                {
                    throw new InvalidRangeException(this, "'End' may not be smaller than 'Start'.");
                }

                end = value;
                this.value = clamp(this.value);
            }
        }

        public int Value
        {
            get => value;
            // Out-of-range values are clamped, not rejected.
            set => this.value = clamp(value);
        }

        public float Percentile
        {
            get
            {
                // Example: Start 50, End 150 and Value 75 give (75 - 50) / 100 * 100 = 25; a
                // zero-width range reports 0.
                int range = end - start;
                // can't divide by 0.
                if (range == 0)
                {
                    return 0;
                }
                // 0 - 100 values.
                return (float)(Value - start) / (float)range * 100;
            }
            set
            {
                int range = end - start;
                // Maps the percentage back with Math.Round's to-even rounding and then clamps:
                // over 0..10, 25 gives 2.5 and rounds to 2, and 150 gives 15, which is clamped to
                // 10.
                Value = (int)Math.Round(start + (range * value / 100f), 0);
            }
        }

        protected int clamp(int value)
        {
            if (value < start)
            {
                return start;
            }

            if (value > end)
            {
                return end;
            }

            return value;
        }

        private int start;
        private int end;
        private int value;
    }
}
