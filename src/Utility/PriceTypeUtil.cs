/*
 * Converts a numeric price-type code held as text into a price type. Buy and sell use separate
 * tables. Codes 1–5 are buy levels 1–5, codes 6–10 are sell levels 1–5, and codes 11–15 mean the
 * same in both.
 */
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.Utils.Utilities;
using System;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class PriceTypeUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EnumPriceType GetBuyPriceType(string value)
        {
            // INVALID is the result for text that does not parse as an integer, including null,
            // and for any code outside this function's table.
            EnumPriceType priceType = EnumPriceType.INVALID;
            int index;
            // TryParse accepts surrounding whitespace and a sign, so " 3" is read as 3.
            if (Int32.TryParse(value, out index))
            {
                // Sell codes 6–10 are not listed here, so "7" yields INVALID from this function
                // but SELL2 from GetSellPriceType.
                if (1 == index)
                {
                    priceType = EnumPriceType.BUY1;
                }
                else if (2 == index)
                {
                    priceType = EnumPriceType.BUY2;
                }
                else if (3 == index)
                {
                    priceType = EnumPriceType.BUY3;
                }
                else if (4 == index)
                {
                    priceType = EnumPriceType.BUY4;
                }
                else if (5 == index)
                {
                    priceType = EnumPriceType.BUY5;
                }
                else if (11 == index)
                {
                    // Codes 11–15 give the same types as in GetSellPriceType; both tables must be
                    // changed together to keep them in step.
                    priceType = EnumPriceType.LAST;
                }
                else if (12 == index)
                {
                    priceType = EnumPriceType.MIDDLE;
                }
                else if (13 == index)
                {
                    priceType = EnumPriceType.UNDERLYING_MIDDLE;
                }
                else if (14 == index)
                {
                    priceType = EnumPriceType.QUOTE_DATA;
                }
                else if (15 == index)
                {
                    priceType = EnumPriceType.REF_PRICE;
                }
            }
            return priceType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EnumPriceType GetSellPriceType(string value)
        {
            // Starts as INVALID; buy codes 1–5 and unparsable text leave it that way.
            EnumPriceType priceType = EnumPriceType.INVALID;
            int index;
            if (Int32.TryParse(value, out index))
            {
                // Sell level n uses code n + 5, so 6 is level 1 and 10 is level 5.
                if (6 == index)
                {
                    priceType = EnumPriceType.SELL1;
                }
                else if (7 == index)
                {
                    priceType = EnumPriceType.SELL2;
                }
                else if (8 == index)
                {
                    priceType = EnumPriceType.SELL3;
                }
                else if (9 == index)
                {
                    priceType = EnumPriceType.SELL4;
                }
                else if (10 == index)
                {
                    priceType = EnumPriceType.SELL5;
                }
                else if (11 == index)
                {
                    priceType = EnumPriceType.LAST;
                }
                else if (12 == index)
                {
                    priceType = EnumPriceType.MIDDLE;
                }
                else if (13 == index)
                {
                    priceType = EnumPriceType.UNDERLYING_MIDDLE;
                }
                else if (14 == index)
                {
                    priceType = EnumPriceType.QUOTE_DATA;
                }
                else if (15 == index)
                {
                    priceType = EnumPriceType.REF_PRICE;
                }
            }

            return priceType;
        }
    }
}
