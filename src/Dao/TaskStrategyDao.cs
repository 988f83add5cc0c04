/*
 * Reads task records through MmDataService.GetTaskList and passes on its ErrorInfo unchanged.
 * GetTaskList asks for every task by giving an empty id filter, and GetTask filters by the id
 * written as text and keeps the first row.
 */
using System.Collections.Generic;
using Alnonex.DataCenter.MKT.Service;
using Alnonex.Framework.Models.Model;
using Alnonex.QR.Kernel.Models.Service;

namespace Alnonex.Framework.MM.Common.Dao
{
    /// <summary>
    /// 策略管理数据操作类
    /// </summary>
    public class TaskStrategyDao
    {
        private Dictionary<int, StrategyInfoModel> StrategyInfoDict;

        /// <summary>
        /// 策略管理数据操作类构造函数
        /// </summary>
        public TaskStrategyDao()
        { 
            StrategyInfoDict = new Dictionary<int,StrategyInfoModel>();
        }

        /// <summary>
        /// 获取策略列表
        /// </summary>
        /// <param name="taskList">任务列表</param>
        public ErrorInfo GetTaskList(out List<TaskDataModel> taskList)
        {
            return MmDataService.GetTaskList("", "", ' ', ' ', out taskList);
        }

        public ErrorInfo GetTask(int taskId, out TaskDataModel task)
        {
            List<TaskDataModel> taskTmpList;
            ErrorInfo error = MmDataService.GetTaskList(taskId.ToString(), "", ' ', ' ', out taskTmpList);
            // HasError() is checked first, so the list is only read when the service reported no
            // error. An empty result with no error still returns that error object, so callers
            // must test task for null as well as the error.
            if (error.HasError() || taskTmpList.Count == 0)
            {
                task = null;
                return error;
            }
            // If more than one row matches, only the first is used.
            task = taskTmpList[0];
            return error;
        }
    }
}
