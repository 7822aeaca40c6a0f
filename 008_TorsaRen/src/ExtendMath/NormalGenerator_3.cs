using System;

namespace TorsaRen.ExtendMath
{
    /// <summary>
    /// Produces standard normal values in pairs: each draw computes two, returns one and caches the
    /// other in gset for the next call.
    /// </summary>
    public class NormalGenerator_3 : INormalGenerator
    {
        private bool iset;

        private double gset;

        private Random random1;

        private Random random2;

        public NormalGenerator_3()
        {
            this.random1 = new Random((int)DateTime.Now.Ticks);
            // The second generator is seeded with the bitwise complement so the two uniform
            // streams differ even when built in the same tick.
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
            double num;
            double num2;
            double num3;
            bool flag;

            do
            {
                num = 2.0 * random1.NextDouble() - 1.0;
                num2 = 2.0 * random2.NextDouble() - 1.0;
                num3 = num * num + num2 * num2;
                // Rejects points outside the unit circle and the origin, since Log(0) and division
                // by zero would give infinity or NaN.
                flag = num3 >= 1.0 || num3 == 0.0;
            } while (flag);
            value = Math.Sqrt(-2.0 * Math.Log(num3) / num3);
            gset = num * value;
            iset = true;
            return num2 * value;
        }

        public double NextDouble()
        {
            if (this.iset)
            {
                this.iset = false;
                return this.gset;
            }
            this.iset = true;
            // NextDouble can return 0.0, and Log(0) then yields an infinite result.
            double num = this.random1.NextDouble();
            double num2 = this.random2.NextDouble();
            this.gset = Math.Sqrt(-2.0 * Math.Log(num)) * Math.Cos(6.2831853071795862 * num2);
            return Math.Sqrt(-2.0 * Math.Log(num2)) * Math.Sin(6.2831853071795862 * num);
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
                num = minValue + ((double)maxValue - minValue) * NextDouble();
            } while (num < minValue || num >= maxValue + 1.0);
            return (int)Math.Floor(num);
        }
    }
}
