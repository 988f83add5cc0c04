/*
 * Snaps prices to a tick size and compares doubles with a fixed tolerance of 1e-9 instead of exact
 * equality.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class MathUtil
    {
        private const double Multiplier = 100000000;
        private const double epsilon = 1.0E-9;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundUp(double price, double minTick)
        {
            // Scaling by 1e8 and flooring trims digits past the eighth decimal before dividing by
            // the scaled tick. Example: 10.003 with tick 0.01 gives ceiling(1000.3) = 1001, so
            // 10.01.
            return Math.Ceiling(Math.Floor(price * Multiplier) / (minTick * Multiplier)) * minTick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundDown(double price, double minTick)
        {
            // Mirror of RoundUp: 10.007 with tick 0.01 gives floor(1000.7) = 1000, so 10.00.
            return Math.Floor(Math.Ceiling(price * Multiplier) / (minTick * Multiplier)) * minTick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LessEqualThan(double first, double second)
        {
            // True when first is below second or above it by less than 1e-9.
            return first - second < epsilon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool BiggerEqualThan(double first, double second)
        {
            return first - second > -epsilon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEqual(double first, double second)
        {
            return Math.Abs(first - second) < epsilon;
        }
    }
}
