/*
 * Fetches an instrument's price tick size and price decimal places from the shared base-info
 * service, taking code then market.
 */
using Alnonex.PluginsFrame.Core.Common;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class InstrumentUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetMinPriceinterval(string stockCode, string marketNo)
        {
            // The base-info call takes market first, so the arguments are swapped here.
            return BaseInfo.GetMinPriceinterval(marketNo, stockCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDecimalPlaces(string stockCode, string marketNo)
        {
            return BaseInfo.GetEntrustPriceDecimalPlaces(marketNo, stockCode);
        }
    }
}
