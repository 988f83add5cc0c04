/*
 * Runs one market-making round on an interbank bond. It first registers a fund with two invest
 * units, the bond's tick and price decimals, the interbank account of group 0 and the signed-in
 * operator, and prints every TaskLogData message. It then gets a T+1 settle date, binds the
 * group's account to the quoting unit, moves bid and ask onto the tick and places a two-sided
 * quote. After subscribing both units to updates, it sends a sell from the quoting unit and a buy
 * from the other unit, then cancels the sell and the quote. OnEntrustUpdated keeps each order's
 * last reported state in OrderStates, and Main reads it back after each cancel.
 */
using System;
using System.Collections.Generic;
using Alnonex.DataCenter.MKT.InterBankModels;
using Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels;
using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.MM.Common.Log;
using Alnonex.Framework.MM.Common.Service;
using Alnonex.Framework.MM.Common.Utility;
using Alnonex.Framework.Models.Model;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Base;
using Alnonex.QR.Kernel.Models.Service;
using GalaSoft.MvvmLight.Messaging;

namespace Alnonex.Framework.MM.Common.Example
{
    /// <summary>
    /// Quotes a bond on the interbank market the way a market-making strategy plug-in does, with
    /// the platform stand-in of stubs/ as its host.
    /// </summary>
    public class Program
    {
        private const int TaskId = 1;
        /// <summary>
        /// The two units belong to fund 1, so the sell and the buy below come from different units
        /// of one fund.
        /// </summary>
        private const int QuoteUnitId = 11;
        private const int OtherUnitId = 12;
        private const string Bond = "220001";

        /// <summary>
        /// The last reported state of each order, by serial number.
        /// </summary>
        private static readonly Dictionary<int, string> OrderStates = new Dictionary<int, string>();

        public static void Main()
        {
            // The host's part: what the platform's servers hold, and the signed-in operator.
            DataCenterCache.Funds.Add(new MFundInfo { FundId = 1 });
            DataCenterCache.InvestUnits.Add(new MInvestUnit { InvestunitId = QuoteUnitId, FundId = 1 });
            DataCenterCache.InvestUnits.Add(new MInvestUnit { InvestunitId = OtherUnitId, FundId = 1 });
            DataCenterCache.Instruments.Add(new InstrumentFields { StockCode = Bond, MarketNo = MarketNoClass.InterBank, MinPriceInterval = 0.0001, EntrustPriceDecimalPlaces = 4 });
            DataCenterCache.InterbankAccounts[0] = new AccountInfoModel { StockholderCode = "B000123", StockholderName = "Interbank account" };
            DataCenterContext.CurrentOperatorInfo = new OperatorInfoModel { OperatorCode = "trader01" };
            // This object only identifies the recipient for Register and is used for nothing else.
            var logReceiver = new object();
            Messenger.Default.Register<TaskLogData>(logReceiver, entry => Console.WriteLine("log {0} {1} task {2}: {3}", entry.Time, entry.Level, entry.TaskId, entry.Data));

            // The plug-in's part.
            var settleDate = new MKTBankSettleDate();
            RunningTimeUtil.GetSettleDate(EnumSettleSpeed.SETTLE_T1, settleDate);
            TaskLogger.Info(TaskId, "T+1 settle date " + settleDate.SettleDate);

            AccountInfoModel account;
            Check(QRAccountUtil.GetInterbankAccountInfo(0, out account));
            // Only the looked-up account is bound to the quoting unit and operator here;
            // otherAccount copies the operator and invest type but has no stockholder code.
            account.InvestUnitId = QuoteUnitId;
            account.OwnerOperatorCode = QRAccountUtil.GetCurrentOperator();
            var otherAccount = new AccountInfoModel { InvestUnitId = OtherUnitId, OwnerOperatorCode = account.OwnerOperatorCode, InvestType = account.InvestType };
            TaskLogger.Info(TaskId, "account " + account.StockholderCode + " of unit " + account.InvestUnitId);

            double tick = InstrumentUtil.GetMinPriceinterval(Bond, MarketNoClass.InterBank);
            string priceFormat = "F" + InstrumentUtil.GetDecimalPlaces(Bond, MarketNoClass.InterBank);
            // The bid uses RoundDown and the ask RoundUp, each with the bond's tick.
            double bid = MathUtil.RoundDown(99.87654, tick);
            double ask = MathUtil.RoundUp(100.12345, tick);
            InterbankMMEntrustOrder quote;
            var api = new InterbankTradeApi();
            Check(api.CreateMMOrder(account, Bond, bid, 5000000, ask, 5000000, EnumSettleSpeed.SETTLE_T1, settleDate.SettleDate, ClearType.NetClear, 1, out quote));
            Console.WriteLine("quote {0} / {1}: serial number {2}", bid.ToString(priceFormat), ask.ToString(priceFormat), quote.EntrustNo);

            InterbankTradeApi.SubscribeOrderUpdate(QuoteUnitId, OnEntrustUpdated, OnDealUpdated);
            InterbankTradeApi.SubscribeOrderUpdate(OtherUnitId, OnEntrustUpdated, OnDealUpdated);
            InterbankEntrustOrder sell;
            InterbankEntrustOrder buy;
            Check(api.CreateAnonymousOrder(account, Bond, DictionaryConst.CBT_SELL, 100.05, 3000000, EnumSettleSpeed.SETTLE_T1, settleDate.SettleDate, ClearType.NetClear, 2, out sell));
            // The buy at 100.06 is at or above the sell at 100.05, so the two prices cross; at
            // most 1,000,000 of the 3,000,000 sell can fill.
            Check(api.CreateAnonymousOrder(otherAccount, Bond, DictionaryConst.CBT_BUY, 100.06, 1000000, EnumSettleSpeed.SETTLE_T1, settleDate.SettleDate, ClearType.NetClear, 3, out buy));

            var cancel = api.CancelOrder(QuoteUnitId, Bond, sell.EntrustNo);
            // The indexer throws KeyNotFoundException if no update for this serial number has
            // reached OnEntrustUpdated. The state is copied into the order before IsFinishOrder
            // judges it.
            sell.EntrustState = OrderStates[sell.EntrustNo];
            Console.WriteLine("cancel sell {0}: error {1}, state {2}, finished {3}", sell.EntrustNo, cancel.ErrorNo, sell.EntrustState, api.IsFinishOrder(sell));
            cancel = api.CancelOrder(QuoteUnitId, Bond, quote.EntrustNo);
            quote.EntrustState = OrderStates[quote.EntrustNo];
            Console.WriteLine("cancel quote {0}: error {1}, state {2}, finished {3}", quote.EntrustNo, cancel.ErrorNo, quote.EntrustState, api.IsFinishOrder(quote));
            TaskLogger.Info(TaskId, "done");
        }

        private static void OnEntrustUpdated(object sender, GenericEventArgs<List<MKTInterBankEntrustData>> e)
        {
            foreach (var order in e.Value)
            {
                // Entries with the same serial number overwrite each other, so the last one in a
                // list wins.
                OrderStates[order.EntrustSerialNo] = order.EntrustState;
                Console.WriteLine("entrust update: unit {0} serial {1} direction {2} {3} at {4}, filled {5}, state {6}",
                    order.InvestunitId, order.EntrustSerialNo, order.EntrustDirection, order.FaceBalance, order.NetPrice, order.DealFaceBalance, order.EntrustState);
            }
        }

        /// <summary>
        /// Fills are only printed; order state comes only from entrust updates.
        /// </summary>
        private static void OnDealUpdated(object sender, GenericEventArgs<List<MKTInterBankDealData>> e)
        {
            foreach (var deal in e.Value)
            {
                Console.WriteLine("deal update: unit {0} serial {1} direction {2} {3} at {4}",
                    deal.InvestunitId, deal.EntrustSerialNo, deal.EntrustDirection, deal.DealFaceBalance, deal.DealNetPrice);
            }
        }

        /// <summary>
        /// Stops the example at the first refused call.
        /// </summary>
        private static void Check(ErrorInfo error)
        {
            if (error.HasError())
            {
                TaskLogger.Error(TaskId, error.ErrorMessage);
                // Exiting here means the out values of a refused call are never read.
                Environment.Exit(1);
            }
        }
    }
}
