/*
 * Parses daily running-time windows from text into time ranges, and asks the interbank service for
 * the settlement date at a given settle speed.
 */
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.SelfDevelopment;
using Alnonex.QR.Kernel.Models.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class RunningTimeUtil
    {
        /// <summary>
        /// 格式：083000,113000|133000,150000
        /// </summary>
        /// <param name="runningTime"></param>
        /// <param name="timeRangeList"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParseRunningTime(string runningTime, List<TimeRange> timeRangeList, out string errorMsg)
        {
            // The caller's list is only appended to. When a later segment fails, ranges already
            // added from earlier segments stay in it.
            errorMsg = "";
            string[] strArray = runningTime.Split('|');
            if (strArray.Count() < 1)
            {
                errorMsg = string.Format("单只标的起始时间出错：{0}", runningTime);
                return false;
            }

            // Example: "083000,113000|133000,150000" adds 08:30–11:30 and 13:30–15:00. An empty
            // string yields one empty segment, which fails the check below.
            foreach (var str in strArray)
            {
                string[] timeStrArray = str.Split(',');
                // Only the field count and lengths are checked. Non-digit characters reach
                // Int32.Parse in GetTimeSpan and throw. Start is not checked to be before End.
                if (timeStrArray.Count() != 2 || timeStrArray[0].Count() != 6 || timeStrArray[1].Count() != 6)
                {
                    errorMsg = string.Format("单只标的起始时间出错：{0}", str);
                    return false;
                }

                TimeRange range = new TimeRange();
                range.Start = GetTimeSpan(timeStrArray[0]);
                range.End = GetTimeSpan(timeStrArray[1]);
                timeRangeList.Add(range);
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ErrorInfo GetSettleDate(EnumSettleSpeed settleSpeed, Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels.MKTBankSettleDate settleDate)
        {
            // Starts as a zero error with an empty message; the two supported branches replace it
            // with the service's result.
            var errorInfo = new ErrorInfo(0, "", default(ErrorPlace));
            if (settleSpeed == EnumSettleSpeed.SETTLE_T0)
            {               
                // T0 maps to a day offset of 0 and T1 to 1. The service fills the caller's
                // settleDate object.
                errorInfo = Alnonex.DataCenter.MKT.Service.InterBankService.GeInterbankSettleDate(0, settleDate);
            }
            else if (settleSpeed == EnumSettleSpeed.SETTLE_T1)
            {                
                errorInfo = Alnonex.DataCenter.MKT.Service.InterBankService.GeInterbankSettleDate(1, settleDate);
            }
            else
            {
                // Every other speed returns error -1 without calling the service, and settleDate
                // is left untouched.
                errorInfo.ErrorNo = -1;
                errorInfo.ErrorMessage = "不支持的交割速度";
                return errorInfo;
            }
            return errorInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TimeSpan GetTimeSpan(string timeStr)
        {
            // Reads fixed positions HHMMSS. The TimeSpan constructor does not cap the values at
            // clock ranges, so "250000" gives 25 hours.
            int hour = Int32.Parse(timeStr.Substring(0, 2));
            int minute = Int32.Parse(timeStr.Substring(2, 2));
            int second = Int32.Parse(timeStr.Substring(4, 2));
            return new TimeSpan(hour, minute, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime GetDateTime(DateTime curDate, string timeStr)
        {
            int hour = Int32.Parse(timeStr.Substring(0, 2));
            int minute = Int32.Parse(timeStr.Substring(2, 2));
            int second = Int32.Parse(timeStr.Substring(4, 2));
            return new DateTime(curDate.Year, curDate.Month, curDate.Day, hour, minute, second);
        }
    }
}
