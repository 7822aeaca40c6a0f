/*
 * Produces standard normal random numbers from two separate uniform `Random` streams, seeded with
 * a seed and with its bitwise complement. Each Box-Muller step makes two normal values: one is
 * returned and the other is stored in gset, with iset set. The next call then returns the stored
 * value without drawing, so the calls alternate. Next turns these normal values into bounded
 * integers by scaling and rejection.
 */
using System;

namespace TorsaRen.ExtendMath
{
    public class NormalGenerator_3 : INormalGenerator
    {
        private bool iset;

        private double gset;

        private Random random1;

        private Random random2;

        public NormalGenerator_3()
        {
            // The second stream takes the complemented tick count, so the two generators start
            // from different seeds.
            this.random1 = new Random((int)DateTime.Now.Ticks);
            this.random2 = new Random(~(int)DateTime.Now.Ticks);
        }

        public NormalGenerator_3(int seed)
        {
            this.random1 = new Random(seed);
            this.random2 = new Random(~seed);
        }

        public double nextBak()
        {
            if (this.iset)
            {
                this.iset = false;
                return this.gset;
            }

            double value;
            double v1;
            double v2;
            double radiusSq;
            bool outsideUnitCircle;

            do
            {
                v1 = 2.0 * random1.NextDouble() - 1.0;
                v2 = 2.0 * random2.NextDouble() - 1.0;
                radiusSq = v1 * v1 + v2 * v2;
                // The point must lie strictly inside the unit disc and not at the origin, so Log
                // and the division stay finite. Example: v1=0.6 and v2=0 give radiusSq=0.36 and
                // value≈2.382, so the call returns 0 and stores about 1.429.
                outsideUnitCircle = radiusSq >= 1.0 || radiusSq == 0.0;
            } while (outsideUnitCircle);
            value = Math.Sqrt(-2.0 * Math.Log(radiusSq) / radiusSq);
            gset = v1 * value;
            iset = true;
            return v2 * value;
        }

        public double NextDouble()
        {
            if (this.iset)
            {
                this.iset = false;
                return this.gset;
            }
            // The flag is set before drawing, so the call after this one returns gset.
            this.iset = true;
            double u1 = this.random1.NextDouble();
            double u2 = this.random2.NextDouble();
            // gset takes its radius from u1 and its angle from u2, and the returned value takes
            // its radius from u2 and its angle from u1.
            this.gset = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
            return Math.Sqrt(-2.0 * Math.Log(u2)) * Math.Sin(2 * Math.PI * u1);
        }

        public int Next(int minValue, int maxValue)
        {
            if (minValue >= maxValue)
                throw new Exception("参数错误： minValue >= maxValue");
            // Draws that land outside [minValue, maxValue + 1) are redrawn, and flooring keeps the
            // integer result within [minValue, maxValue], as INormalGenerator.Next promises, for
            // negative values as well.
            double num;
            do
            {
                // With min=0 and max=10, the normal draw 0.35 gives 3.5, which floors to 3.
                num = minValue + ((double)maxValue - minValue) * NextDouble();
            } while (num < minValue || num >= maxValue + 1.0);
            return (int)Math.Floor(num);
        }
    }
}
