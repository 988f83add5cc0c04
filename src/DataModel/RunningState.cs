namespace Alnonex.Framework.MM.Common.DataModel
{
	/// <summary>
	/// 模型运行状态枚举
	/// </summary>
	public enum RunningState
	{
		/// <summary>
		/// 运行中
		/// </summary>
		RUNNING = 0,

		/// <summary>
		/// 停止
		/// </summary>
		STOPPED = 1,

		/// <summary>
		/// 异常
		/// </summary>
		ERROR = 2
	}
}
