/*
 * Carries one log record from TaskLogger to the recipients of its message: task id, text
 * timestamp, level, display place and text. LogPlace values are single bits, so a place can name
 * more than one target.
 */
namespace Alnonex.Framework.MM.Common.Log
{
    public class LogPlace
    {
        public const int LOG_FILE = 1;
        /// <summary>
        /// 1 &lt;&lt; 2 is 4, a bit separate from LOG_FILE's 1, so a place of 5 sets both bits.
        /// </summary>
        public const int LOG_WINDOW = 1 << 2;
    };

    public class TaskLogData
    {
        //任务号
        private int taskId;

        public int TaskId
        {
            get { return taskId; }
            set { taskId = value; }
        }
        //时间戳
        private string time;

        public string Time
        {
            get { return time; }
            set { time = value; }
        }
        //日志级别
        private TaskLogLevel level;

        public TaskLogLevel Level
        {
            get { return level; }
            set { level = value; }
        }
        //展现位置
        private int place;

        public int Place
        {
            get { return place; }
            set { place = value; }
        }
        //日志信息
        private string data;

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public TaskLogData()
        {
            // A record made without an explicit place goes to the file only, which matches
            // TaskLogger's default argument.
            this.place = LogPlace.LOG_FILE;
        }
    }
}
