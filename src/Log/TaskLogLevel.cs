/*
 * Orders task log levels from RISK at ordinal 0 down to TRACE at 6.
 */
namespace Alnonex.Framework.MM.Common.Log
{
	/// <summary>
	/// 用于区分不同报价引擎的日志输出等级
	/// </summary>
	public enum TaskLogLevel
	{
		RISK,
		FATAL,
		ERROR,
		WARN,
		INFO,
		DEBUG,
		TRACE,
	}

}
