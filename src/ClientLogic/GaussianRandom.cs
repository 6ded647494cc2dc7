/*
 * Draws how many of a number of shots hit: the binomial count of hits, taken from its normal
 * approximation (mean n*rate, variance n*rate*(1-rate)) and clamped to the bounds. Without a
 * System.Random of its own it draws from UnityEngine.Random.
 */
using System;

namespace ClientLogic
{
    public class GaussianRandom
    {
        private System.Random random;

        public GaussianRandom(System.Random random = null)
        {
            this.random = random;
        }

        public int getNumberInNormalDistribution(int min, int totalAttackCount, float rate)
        {
            int count = totalAttackCount - min;
            double p = Math.Min(1.0, Math.Max(0.0, rate));
            double mean = count * p;
            double deviation = Math.Sqrt(count * p * (1 - p));
            // Box-Muller transform of two uniform values into a standard normal value.
            double u1 = Math.Max(1e-12, 1.0 - NextValue());
            double u2 = NextValue();
            double normal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
            int hits = min + (int)Math.Round(mean + deviation * normal);
            return Math.Min(totalAttackCount, Math.Max(min, hits));
        }

        private double NextValue()
        {
            return random != null ? random.NextDouble() : UnityEngine.Random.value;
        }
    }
}
