/*
 * Plain data classes with public fields and no behaviour: an error code with its text, a market
 * data bundle, a task state message and a time range.
 */
using System;
using Alnonex.QR.Kernel.Tools;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Service.FilterConditions;
using Alnonex.QR.Kernel.Models.Service;
using Alnonex.Framework.Models.Model;
using Alnonex.Framework.Models;
using Alnonex.DataCenter.MKT.Service;

namespace Alnonex.Framework.MM.Common.DataModel
{
    public class ErrorMsg
    {
        public int ErrorNo;
        public String ErrorInfo;
    }

    public class MarketData
    {
        /// <summary>证券信息</summary>
        public InstrumentFields Instrument;
        /// <summary>行情数据</summary>
        public H5QuoteData QuoteData;
        /// <summary>扫值步长</summary>
        public Double MinGap;
    }

    public class TaskRunningMessage
    {
        public int TaskId;
        public RunningState TaskState; 
        public String Message;
    }

    /// <summary>
    /// Nothing here checks that Start comes before End, so any code that reads the range must
    /// handle that case itself.
    /// </summary>
    public class TimeRange
    {
        public TimeSpan Start;
        public TimeSpan End;
    }
}
