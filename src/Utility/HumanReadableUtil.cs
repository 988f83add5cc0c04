/*
 * Turns order fields into short Chinese labels for display. The order-string builder combines the
 * direction and open/close helpers with the unit, instrument and price. The helpers return codes
 * they do not recognise unchanged, except direction, which has only two outcomes.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class HumanReadableUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOrderReadableStr(int InvestunitId, string HedgeFlag, string StockCode, string ExchangeNo, string direction, string openCloseFlag, double price, double size)
        {
            // Example: unit 3, "B", "O", "600000", "SH", price 10.5, size 100 gives
            // "单元:3,买开,600000.SH 价格:10.5,100". Price and size are formatted by StringBuilder with
            // the current culture.
            StringBuilder str = new StringBuilder();
            str.Append("单元:");
            str.Append(InvestunitId);
            str.Append(",");
            str.Append(GetDirectionStr(direction));
            str.Append(GetOpenCloseFlagStr(openCloseFlag));
            str.Append(",");
            str.Append(StockCode + "." + ExchangeNo);
            str.Append(" 价格:");
            str.Append(price);
            str.Append(",");
            str.Append(size);
            return str.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOpenCloseFlagStr(string openCloseFlag)
        {
            // "O" maps to open and "C" to close; any other value, including null or empty, is
            // returned as given.
            if (openCloseFlag == "O")
            {
                return "开";
            }
            else if (openCloseFlag == "C")
            {
                return "平";
            }
            else
            {
                return openCloseFlag;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDirectionStr(string direction)
        {
            // Only "B" and "CB" count as buy; every other value, including null or an unknown
            // code, is shown as sell.
            if (direction == "B" || direction == "CB")
            {
                return "买";
            }
            else
            {
                return "卖";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHedgeFlagStr(string HedgeFlag)
        {
            // Maps "T", "CT" and "H" to their labels; anything else passes through unchanged.
            if (HedgeFlag == "T")
            {
                return "投机";
            }
            else if (HedgeFlag == "CT")
            {
                return "备兑";
            }
            else if (HedgeFlag == "H")
            {
                return "套保";
            }
            else
            {
                return HedgeFlag;
            }
        }
    }
}
