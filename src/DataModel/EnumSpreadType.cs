namespace Alnonex.Framework.MM.Common.DataModel
{
	/// <summary>
	/// 价差类型
	/// </summary>
	public enum EnumSpreadType
	{
		/// <summary>
		/// 差值
		/// </summary>
		SPREAD		 = 1,

		/// <summary>
		/// 比值
		/// </summary>
		SPREAD_RATIO = 2
	};

}
