/*
 * Checks the static helpers for rounding, price comparison, price type codes, readable order text,
 * instrument fields, running time, settle dates and task logging against fixed inputs. The
 * assembly attribute turns off parallel test runs for this assembly because the tests share static
 * state. That state includes DataCenterCache, TaskLogger.MinTaskLogLevel and the default
 * Messenger, which the logging test changes and then restores.
 */
using System;
using System.Collections.Generic;
using Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.MM.Common.Log;
using Alnonex.Framework.MM.Common.Utility;
using Alnonex.QR.Kernel.Models;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnonex.Framework.MM.Common.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void RoundsToTick()
        {
            // RoundUp moves to the next 0.01 tick (10.003 becomes 10.01) and keeps a value already
            // on a tick. RoundDown mirrors it (10.007 becomes 10.00). Results are compared to 9
            // decimals because 0.01 steps are not exact in double.
            Assert.Equal(10.01, MathUtil.RoundUp(10.003, 0.01), 9);
            Assert.Equal(10.01, MathUtil.RoundUp(10.01, 0.01), 9);
            Assert.Equal(10.00, MathUtil.RoundDown(10.007, 0.01), 9);
            Assert.Equal(10.01, MathUtil.RoundDown(10.01, 0.01), 9);
        }

        [Fact]
        public void ComparesPricesWithinEpsilon()
        {
            // In double, 0.1 + 0.2 is 0.30000000000000004, so these checks pass only because the
            // comparisons allow a small epsilon. A whole tick of 0.01 still counts as a
            // difference.
            Assert.True(MathUtil.IsEqual(0.1 + 0.2, 0.3));
            Assert.True(MathUtil.LessEqualThan(0.1 + 0.2, 0.3));
            Assert.True(MathUtil.BiggerEqualThan(0.3, 0.1 + 0.2));
            Assert.False(MathUtil.LessEqualThan(10.01, 10.0));
            Assert.False(MathUtil.BiggerEqualThan(10.0, 10.01));
            Assert.False(MathUtil.IsEqual(10.0, 10.01));
        }

        /// <summary>
        /// Codes 1 to 5 are buy levels only and 6 to 10 are sell levels only, with INVALID on the
        /// other side. Codes 12 and 15 apply to both sides. Code 16 and the non-numeric B1 are
        /// invalid on both.
        /// </summary>
        [Theory]
        [InlineData("1", EnumPriceType.BUY1, EnumPriceType.INVALID)]
        [InlineData("5", EnumPriceType.BUY5, EnumPriceType.INVALID)]
        [InlineData("6", EnumPriceType.INVALID, EnumPriceType.SELL1)]
        [InlineData("10", EnumPriceType.INVALID, EnumPriceType.SELL5)]
        [InlineData("12", EnumPriceType.MIDDLE, EnumPriceType.MIDDLE)]
        [InlineData("15", EnumPriceType.REF_PRICE, EnumPriceType.REF_PRICE)]
        [InlineData("16", EnumPriceType.INVALID, EnumPriceType.INVALID)]
        [InlineData("B1", EnumPriceType.INVALID, EnumPriceType.INVALID)]
        public void MapsPriceTypeCodes(string code, EnumPriceType buy, EnumPriceType sell)
        {
            Assert.Equal(buy, PriceTypeUtil.GetBuyPriceType(code));
            Assert.Equal(sell, PriceTypeUtil.GetSellPriceType(code));
        }

        [Fact]
        public void WritesAnOrderAsText()
        {
            // The text lists the unit, then direction and open/close labels, then code and market
            // joined by a dot, then price and amount. The second argument 'T' does not appear in
            // the text, and the unknown open/close code X is written as is.
            Assert.Equal("单元:5,买开,600000.1 价格:10.5,200", HumanReadableUtil.GetOrderReadableStr(5, "T", "600000", "1", "B", "O", 10.5, 200));
            Assert.Equal("单元:5,卖X,600000.1 价格:10.5,200", HumanReadableUtil.GetOrderReadableStr(5, "T", "600000", "1", "S", "X", 10.5, 200));
            Assert.Equal("备兑", HumanReadableUtil.GetHedgeFlagStr("CT"));
        }

        [Fact]
        public void ReadsTickSizeAndPriceDecimals()
        {
            // Tick size and price decimals are read back from the instrument entry added here,
            // looked up by code and market.
            DataCenterCache.Instruments.Add(new InstrumentFields { StockCode = "IB601", MarketNo = MarketNoClass.InterBank, MinPriceInterval = 0.005, EntrustPriceDecimalPlaces = 3 });
            Assert.Equal(0.005, InstrumentUtil.GetMinPriceinterval("IB601", MarketNoClass.InterBank));
            Assert.Equal(3, InstrumentUtil.GetDecimalPlaces("IB601", MarketNoClass.InterBank));
        }

        [Fact]
        public void ParsesRunningTime()
        {
            var ranges = new List<TimeRange>();
            string errorMsg;
            // Ranges are separated by '|' and start and end by ','. Each time is HHmmss, and the
            // parsed ranges are appended to the list that is passed in.
            Assert.True(RunningTimeUtil.ParseRunningTime("093000,113000|130000,150000", ranges, out errorMsg));
            Assert.Equal(2, ranges.Count);
            Assert.Equal(new TimeSpan(9, 30, 0), ranges[0].Start);
            Assert.Equal(new TimeSpan(15, 0, 0), ranges[1].End);

            // Each case fails with a non-empty message: empty text, a start without an end,
            // four-digit times, and a range with three times.
            foreach (var text in new[] { "", "093000", "0930,1130", "093000,113000,120000" })
            {
                Assert.False(RunningTimeUtil.ParseRunningTime(text, new List<TimeRange>(), out errorMsg));
                Assert.NotEqual("", errorMsg);
            }
        }

        [Fact]
        public void GetsTheSettleDate()
        {
            var settleDate = new MKTBankSettleDate();
            // T0 settles today. The settle date is held as a number in yyyyMMdd form and compared
            // through its text.
            Assert.False(RunningTimeUtil.GetSettleDate(EnumSettleSpeed.SETTLE_T0, settleDate).HasError());
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), settleDate.SettleDate.ToString());

            // T1 gives a weekday one to three days ahead, so a weekend in between is skipped.
            Assert.False(RunningTimeUtil.GetSettleDate(EnumSettleSpeed.SETTLE_T1, settleDate).HasError());
            var next = DateTime.ParseExact(settleDate.SettleDate.ToString(), "yyyyMMdd", null);
            Assert.InRange((next - DateTime.Today).Days, 1, 3);
            Assert.NotEqual(DayOfWeek.Saturday, next.DayOfWeek);
            Assert.NotEqual(DayOfWeek.Sunday, next.DayOfWeek);
            // SETTLE_NONE is refused with ErrorNo -1.
            Assert.Equal(-1, RunningTimeUtil.GetSettleDate(EnumSettleSpeed.SETTLE_NONE, settleDate).ErrorNo);
        }

        [Fact]
        public void LogsThroughTheMessengerAtOrAboveTheLevel()
        {
            var entries = new List<TaskLogData>();
            // Log entries are sent as TaskLogData through the default Messenger, so registering
            // here captures each one in order.
            Messenger.Default.Register<TaskLogData>(this, entries.Add);
            try
            {
                TaskLogger.Info(7, "started", LogPlace.LOG_FILE | LogPlace.LOG_WINDOW);
                var entry = Assert.Single(entries);
                Assert.Equal(7, entry.TaskId);
                Assert.Equal(TaskLogLevel.INFO, entry.Level);
                // The two places combine as flags and read back as the single value 5.
                Assert.Equal(5, entry.Place);
                Assert.Equal("started", entry.Data);

                // With the minimum level raised to WARN, the Info call sends nothing and the Warn
                // call still does.
                TaskLogger.MinTaskLogLevel = TaskLogLevel.WARN;
                TaskLogger.Info(7, "hidden");
                TaskLogger.Warn(7, "shown");
                Assert.Equal(2, entries.Count);
                Assert.Equal("shown", entries[1].Data);
            }
            finally
            {
                // Both the level and the registration are static, so they are restored here even
                // if an assertion fails, which keeps them from leaking into other tests.
                TaskLogger.MinTaskLogLevel = TaskLogLevel.TRACE;
                Messenger.Default.Unregister<TaskLogData>(this);
            }
        }
    }
}
