/*
 * Enumerates which quote a price is taken from: five buy levels, five sell levels, then last,
 * middle and reference prices.
 */
namespace Alnonex.Framework.MM.Common.DataModel
{
	/// <summary>
	/// 报价选择
	/// </summary>
	public enum EnumPriceType
	{
		BUY1		= 1,
		BUY2		= 2,
		BUY3		= 3,
		BUY4		= 4,
		BUY5		= 5,
		SELL1		= 6,
		SELL2		= 7,
		SELL3		= 8,
		SELL4		= 9,
		SELL5		= 10,
		LAST		= 11,
		MIDDLE		= 12,
		UNDERLYING_MIDDLE = 13,
		QUOTE_DATA = 14,
		REF_PRICE = 15,
		INVALID = 999
	};
}
