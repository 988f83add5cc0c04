using System;

namespace Alnonex.Framework.MM.Common.DataModel
{
    /// <summary>
    /// Strategy trigger kinds; each char code is paired with a display name that must stay in step
    /// with it.
    /// </summary>
    public class StrategyExecType
    {
        /// <summary>
        /// Chars rather than an enum so the code can be compared directly with single-character
        /// fields such as the ' ' filters in task queries.
        /// </summary>
        public const char ExecType_Timer = '0';
        public const char ExecType_MarketData = '1';

        public const String ExecType_Timer_Name = "定时执行";
        public const String ExecType_MarketData_Name = "行情主推";
    }

    /// <summary>
    /// Two-state run flag; any char other than these two is not a defined state.
    /// </summary>
    public class TaskExecState
    {
        public const char Stopped = '0';
        public const char Running = '1';
    }

    /// <summary>
    /// 期货开平标志
    /// </summary>
    public class FutureOCFlag
    {
        /// <summary> 开 </summary>
        public const String OPEN = "1";
        /// <summary> 平 </summary>
        public const String CLOSE = "2";
        /// <summary> 平今 </summary>
        public const String CLOSE_TODAY = "3";
        /// <summary> 平昨 </summary>
        public const String CLOSE_YESTERDAY = "4";
        /// <summary> 大单高频自动分配 </summary>
        public const String AUTO = "5";
    }

    /// <summary>
    /// 回转标识
    /// </summary>
    public class SettleSpeedString
    {
        /// <summary> T+0回转 </summary>
        public const String SETTLE_T0 = "0";
        /// <summary> T+1回转 </summary>
        public const String SETTLE_T1 = "1";
    }

    /// <summary>
    /// 证券清算方式
    /// </summary>
    public class ClearType
    {
        /// <summary>  全价清算 </summary>
        public const String FullClear = "1";
        /// <summary>  净价清算 </summary>
        public const String NetClear = "2";
    }
}
