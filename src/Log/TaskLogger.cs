/*
 * Provides static per-level helpers that each forward to one private Log method. Log drops a
 * record whose level is above MinTaskLogLevel. Otherwise it stamps the record with local time and
 * broadcasts it as a TaskLogData through the MvvmLight default messenger, so the logger stores
 * nothing itself. Callers can choose the display place; the default is the file only.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using Alnonex.Framework.DataCenter.DataCenter;

namespace Alnonex.Framework.MM.Common.Log
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class TaskLogger
    {
        /// <summary>
        /// This threshold is shared by every caller. Log sends a record only when its level is less
        /// than or equal to this value, so a lower enum value counts as more severe.
        /// </summary>
        public static TaskLogLevel MinTaskLogLevel = TaskLogLevel.TRACE;

        public static void Risk(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.RISK, log, place);
        }

        public static void Fatal(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.FATAL, log, place);
        }

        public static void Error(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.ERROR, log, place);
        }

        public static void Warn(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.WARN, log, place);
        }

        public static void Info(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.INFO, log, place);
        }
        public static void Debug(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.DEBUG, log, place);
        }

        public static void Trace(int taskId, string log, int place = LogPlace.LOG_FILE)
        {
            Log(taskId, TaskLogLevel.TRACE, log, place);
        }

        private static void Log(int taskId, TaskLogLevel level, string log, int place)
        {
            if (level <= MinTaskLogLevel)
            {
                TaskLogData taskLogData = new TaskLogData { TaskId = taskId, Level = level, Place = place, Data = log };
                // The yyyyMMdd HH:mm:ss format has one-second resolution, so records written
                // within the same second get the same stamp.
                taskLogData.Time = DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
                // The record goes only to recipients registered for TaskLogData on the default
                // messenger; if none is registered, the record is lost.
                Messenger.Default.Send(taskLogData);
            }
        }
    }
}
