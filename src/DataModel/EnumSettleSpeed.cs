/*
 * Lists settlement speeds T0 and T1 as 0 and 1, with 10 for none.
 */
namespace Alnonex.Framework.MM.Common.DataModel
{
	public enum EnumSettleSpeed
	{
		SETTLE_T0			= 0,
		SETTLE_T1			= 1,
		SETTLE_NONE			= 10
	};
}
