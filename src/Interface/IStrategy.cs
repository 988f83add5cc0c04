/*
 * Declares the strategy contract, where Init takes task data, string-keyed accounts and a status
 * listener, and Start and Stop control the run.
 */
using Alnonex.Framework.Models.Model;
using System.Collections.Generic;

namespace Alnonex.Framework.MM.Common.Interface
{
	/// <summary>
	/// 策略
	/// </summary>
	public interface IStrategy
	{
		bool Init(TaskDataModel data, Dictionary<string, AccountInfoModel> accountDict, IStrategyStatusListener listener);
		void Start();
		void Stop();
	}

	/// <summary>
	/// 策略状态监听
	/// </summary>
	public interface IStrategyStatusListener
	{
		/// <summary>
		/// 策略状态改变
		/// </summary>
		/// <param name="taskData">策略参数</param>
		void StrategyStatusChanged(TaskDataModel taskData, StrategyStatus status);
	}

	/// <summary>
	/// The values carry no explicit numbers, so they run from 0 to 3 in the order listed.
	/// </summary>
	public enum StrategyStatus
	{
		NOT_RUNNING_TIME,
		RUNNING,
		ERROR,
		FINISHED,
	}
}
