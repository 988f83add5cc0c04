// Stand-in of the trading platform's kernel models and tools, so that the library builds and
// runs without the platform. It is not the real platform.
using System;
using System.Linq;
using Alnonex.Framework.Models.Model;

namespace Alnonex.QR.Kernel.Models.Service
{
    /// <summary>
    /// Where an error was raised.
    /// </summary>
    public enum ErrorPlace
    {
        Server
    }

    /// <summary>
    /// Result of a platform call; ErrorNo 0 means success.
    /// </summary>
    public class ErrorInfo
    {
        public ErrorInfo(int errorNo, string message, ErrorPlace place)
        {
            ErrorNo = errorNo;
            ErrorMessage = message;
            Place = place;
        }

        public int ErrorNo { get; set; }

        public string ErrorMessage { get; set; }

        public ErrorPlace Place { get; set; }

        public bool HasError()
        {
            return ErrorNo != 0;
        }
    }

    /// <summary>
    /// Result of a platform call that also returns data.
    /// </summary>
    public class ErrorInfo<T> : ErrorInfo
    {
        public ErrorInfo(int errorNo, string message, T data)
            : base(errorNo, message, ErrorPlace.Server)
        {
            Data = data;
        }

        public T Data { get; set; }
    }
}

namespace Alnonex.QR.Kernel.Models.Service.FilterConditions
{
    /// <summary>
    /// Task query filter. An empty text or a ' ' char leaves that condition out.
    /// </summary>
    public class TaskFilterCondition
    {
        /// <summary>
        /// Comma-separated task ids.
        /// </summary>
        public string TaskIdList;
        public string StrategyName;
        public char ExecType;
        public char ExecState;

        public bool IsMatch(TaskDataModel task)
        {
            return (string.IsNullOrWhiteSpace(TaskIdList) || TaskIdList.Split(',').Any(id => id.Trim() == task.TaskId.ToString()))
                && (string.IsNullOrEmpty(StrategyName) || StrategyName == task.StrategyName)
                && (ExecType == ' ' || ExecType == task.ExecType)
                && (ExecState == ' ' || ExecState == task.ExecState);
        }
    }
}

namespace Alnonex.QR.Kernel.Models.Base
{
    /// <summary>
    /// Event arguments that carry one value.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

namespace Alnonex.QR.Kernel.Models
{
    /// <summary>
    /// Entrust states of the kernel.
    /// </summary>
    public enum EntrustState_Enum
    {
        ESS_UNREPORT
    }

    /// <summary>
    /// One instrument: a stock or a bond of a market.
    /// </summary>
    public class InstrumentFields
    {
        public string StockCode { get; set; }

        public string MarketNo { get; set; }

        /// <summary>
        /// Tick size.
        /// </summary>
        public double MinPriceInterval { get; set; }

        public int EntrustPriceDecimalPlaces { get; set; }
    }

    /// <summary>
    /// One exchange quote of an instrument.
    /// </summary>
    public class H5QuoteData
    {
        public double LastPrice { get; set; }

        public double BidPrice { get; set; }

        public double AskPrice { get; set; }
    }
}

namespace Alnonex.QR.Kernel.Tools
{
    public class DateTools
    {
        /// <summary>
        /// Moves a date on by whole weekdays, passing over Saturdays and Sundays.
        /// </summary>
        public static DateTime AddWeekdays(DateTime date, int days)
        {
            while (days > 0)
            {
                date = date.AddDays(1);
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                {
                    days--;
                }
            }
            return date;
        }
    }
}
