/*
 * Names the two rounding directions, up and down, numbered from 1.
 */
namespace Alnonex.Framework.MM.Common.DataModel
{
	public enum EnumRoundType
	{
		ROUND_UP			= 1,
		ROUND_DOWN			= 2
	};

}
