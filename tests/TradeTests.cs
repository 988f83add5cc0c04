/*
 * Checks how TradeApi and InterbankTradeApi place, cancel and judge orders. Hold adds an invest
 * unit and an instrument to the static DataCenterCache and returns a minimal account for that
 * unit. Each test uses its own unit and code so that entries from other tests cannot interfere.
 * Exchange orders are expected to return batch and entrust numbers and to be cancellable once.
 * Interbank orders also raise order and deal updates for the subscribers of their invest unit.
 */
using System;
using System.Collections.Generic;
using Alnonex.DataCenter.MKT.InterBankModels;
using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.MM.Common.Service;
using Alnonex.Framework.Models.Model;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Base;
using Xunit;

namespace Alnonex.Framework.MM.Common.Tests
{
    public class TradeTests
    {
        /// <summary>
        /// The returned account has only InvestUnitId and InvestType '1' set, and the interbank
        /// calls below receive only this.
        /// </summary>
        private static AccountInfoModel Hold(int investUnitId, string marketNo, string stockCode)
        {
            DataCenterCache.InvestUnits.Add(new MInvestUnit { InvestunitId = investUnitId });
            DataCenterCache.Instruments.Add(new InstrumentFields { StockCode = stockCode, MarketNo = marketNo });
            return new AccountInfoModel { InvestUnitId = investUnitId, InvestType = '1' };
        }

        [Fact]
        public void PlacesCancelsAndJudgesAnExchangeOrder()
        {
            Hold(301, MarketNoClass.SH, "600301");
            var api = new TradeApi();
            EntrustOrder order;

            // A buy of 100 at 10.5 on a held unit and instrument succeeds and returns an order
            // with positive batch and entrust numbers.
            Assert.False(api.CreateOrder(301, "a", "600301", MarketNoClass.SH, DictionaryConst.BUY, DictionaryConst.BUY, 10.5, 100, 7, out order).HasError);
            Assert.True(order.BatchNo > 0 && order.EntrustNo > 0);
            Assert.False(api.IsFinishOrder(order));
            // The first cancel succeeds. The second reports an error because the order is no
            // longer open, so an order can be cancelled only once.
            Assert.False(api.CancelOrder(order.EntrustNo).HasError);
            Assert.True(api.CancelOrder(order.EntrustNo).HasError);
        }

        [Fact]
        public void RefusedExchangeOrdersLeaveNoOrder()
        {
            Hold(302, MarketNoClass.SH, "600302");
            var api = new TradeApi();
            EntrustOrder order;

            // An unknown instrument (600399) does not fail the whole call. HasError stays false,
            // the single detail carries a nonzero ErrorNo and no order is returned, so callers
            // must check the details too.
            var result = api.CreateOrder(302, "a", "600399", MarketNoClass.SH, DictionaryConst.BUY, DictionaryConst.BUY, 10.5, 100, 7, out order);
            Assert.False(result.HasError);
            Assert.NotEqual(0, Assert.Single(result.EntrustDetailResultList).ErrorNo);
            Assert.Null(order);
            // An unknown unit (399) fails the whole call instead and again leaves no order.
            Assert.True(api.CreateOrder(399, "a", "600302", MarketNoClass.SH, DictionaryConst.BUY, DictionaryConst.BUY, 10.5, 100, 7, out order).HasError);
            Assert.Null(order);
        }

        /// <summary>
        /// Each case passes a value as the open/close flag of a CFFEX order and expects two
        /// results. SELL gives a SELL futures direction with a LimitOrder close direction.
        /// LimitOrder gives SELL and BUY. An unknown X passes through unchanged with no close
        /// direction.
        /// </summary>
        [Theory]
        [InlineData(DictionaryConst.SELL, DictionaryConst.SELL, DictionaryConst.LimitOrder)]
        [InlineData(DictionaryConst.LimitOrder, DictionaryConst.SELL, DictionaryConst.BUY)]
        [InlineData("X", "X", null)]
        public void MapsTheOpenCloseFlag(string openCloseFlag, string futuresDirection, string closeDirection)
        {
            Hold(303, MarketNoClass.CFFEX, "IF303");
            EntrustOrder order;
            // The result is not checked, but the mapping is read from order.order, so the call
            // must still return an order for these inputs.
            new TradeApi().CreateOrder(303, "a", "IF303", MarketNoClass.CFFEX, DictionaryConst.BUY, openCloseFlag, 4000, 1, 7, out order);
            Assert.Equal(futuresDirection, order.order.FuturesDirection);
            Assert.Equal(closeDirection, order.order.CloseDirection);
        }

        /// <summary>
        /// Exchange orders, interbank anonymous orders and interbank market maker orders must
        /// classify each listed state the same way. Cancelled, filled, invalid and partly cancelled
        /// count as finished. Submitted, partly filled and cancelling are still open.
        /// </summary>
        [Theory]
        [InlineData(DictionaryConst.OrderCancelled, true)]
        [InlineData(DictionaryConst.OrderFilled, true)]
        [InlineData(DictionaryConst.OrderInvalid, true)]
        [InlineData(DictionaryConst.OrderSubmitted, false)]
        [InlineData(DictionaryConst.OrderPartialCancelled, true)]
        [InlineData(DictionaryConst.OrderPartialFilled, false)]
        [InlineData(DictionaryConst.OrderCancelling, false)]
        public void JudgesFinishedStatesAlike(string state, bool finished)
        {
            Assert.Equal(finished, new TradeApi().IsFinishOrder(new EntrustOrder { EntrustState = state }));
            Assert.Equal(finished, new InterbankTradeApi().IsFinishOrder(new InterbankEntrustOrder { EntrustState = state }));
            Assert.Equal(finished, new InterbankTradeApi().IsFinishOrder(new InterbankMMEntrustOrder { EntrustState = state }));
        }

        [Fact]
        public void SendsCancelsAndRefusesInterbankOrders()
        {
            var account = Hold(401, MarketNoClass.InterBank, "IB401");
            var api = new InterbankTradeApi();
            InterbankMMEntrustOrder quote;
            InterbankEntrustOrder order;

            // A two-sided quote (bid 99.5, ask 100.5, 1000 each) at SETTLE_T1 succeeds. Its single
            // number serves as both the entrust and the batch number, and its second leg clear
            // speed reads back as 1.
            Assert.False(api.CreateMMOrder(account, "IB401", 99.5, 1000, 100.5, 1000, EnumSettleSpeed.SETTLE_T1, 20261214, ClearType.FullClear, 1, out quote).HasError());
            Assert.True(quote.EntrustNo > 0);
            Assert.Equal(quote.EntrustNo, quote.BatchNo);
            Assert.Equal(1, quote.mmOrder.SecondlegClearSpeed);
            // Cancelling needs the unit and bond code as well as the entrust number. As with
            // exchange orders, a second cancel fails.
            Assert.False(api.CancelOrder(401, "IB401", quote.EntrustNo).HasError());
            Assert.True(api.CancelOrder(401, "IB401", quote.EntrustNo).HasError());

            // An ask price of 0 refuses the whole call and leaves the quote null.
            Assert.True(api.CreateMMOrder(account, "IB401", 99.5, 1000, 0, 1000, EnumSettleSpeed.SETTLE_T0, 20261214, ClearType.FullClear, 1, out quote).HasError());
            Assert.Null(quote);
            // An anonymous order on IB499, which no test holds, is refused in the same way.
            Assert.True(api.CreateAnonymousOrder(account, "IB499", DictionaryConst.CBT_BUY, 99.5, 1000, EnumSettleSpeed.SETTLE_T0, 20261214, ClearType.NetClear, 1, out order).HasError());
            Assert.Null(order);
        }

        [Fact]
        public void FollowsOrderAndDealUpdates()
        {
            var seller = Hold(402, MarketNoClass.InterBank, "IB402");
            // Both units hold bond IB402, so the sell of unit 402 and the buy of unit 403 trade on
            // the same instrument.
            var buyer = Hold(403, MarketNoClass.InterBank, "IB402");
            var api = new InterbankTradeApi();
            var entrusts = new List<MKTInterBankEntrustData>();
            var deals = new List<MKTInterBankDealData>();
            EventHandler<GenericEventArgs<List<MKTInterBankEntrustData>>> onEntrust = (sender, e) => entrusts.AddRange(e.Value);
            EventHandler<GenericEventArgs<List<MKTInterBankDealData>>> onDeal = (sender, e) => deals.AddRange(e.Value);
            // Subscriptions are per invest unit. The repeat for unit 402 succeeds, while unit 499,
            // which was never held, is refused.
            Assert.True(InterbankTradeApi.SubscribeOrderUpdate(402, onEntrust, onDeal));
            Assert.True(InterbankTradeApi.SubscribeOrderUpdate(402, onEntrust, onDeal));
            Assert.True(InterbankTradeApi.SubscribeOrderUpdate(403, onEntrust, onDeal));
            Assert.False(InterbankTradeApi.SubscribeOrderUpdate(499, onEntrust, onDeal));

            InterbankEntrustOrder sell, buy;
            Assert.False(api.CreateAnonymousOrder(seller, "IB402", DictionaryConst.CBT_SELL, 100.1, 3000, EnumSettleSpeed.SETTLE_T1, 20261214, ClearType.NetClear, 1, out sell).HasError());
            // The sell alone yields exactly one entrust update, in submitted state, despite the
            // repeated subscription for unit 402.
            Assert.Equal(DictionaryConst.OrderSubmitted, Assert.Single(entrusts).EntrustState);
            // After this buy, priced at 100.2 against the resting sell at 100.1, the test expects
            // deals for both sides.
            Assert.False(api.CreateAnonymousOrder(buyer, "IB402", DictionaryConst.CBT_BUY, 100.2, 1000, EnumSettleSpeed.SETTLE_T1, 20261214, ClearType.NetClear, 2, out buy).HasError());

            // There is one deal record per side, two in all: one for unit 402 and one for unit
            // 403, with none doubled by the repeated subscription.
            Assert.Equal(2, deals.Count);
            Assert.Contains(deals, deal => deal.InvestunitId == 402);
            Assert.Contains(deals, deal => deal.InvestunitId == 403);

            // A single unsubscribe for unit 402 is enough. A further sell by that unit adds no
            // entrust update, even though the handler was subscribed twice.
            InterbankTradeApi.UnsubscribeOrderUpdate(402, onEntrust, onDeal);
            int count = entrusts.Count;
            api.CreateAnonymousOrder(seller, "IB402", DictionaryConst.CBT_SELL, 100.1, 1000, EnumSettleSpeed.SETTLE_T1, 20261214, ClearType.NetClear, 3, out sell);
            Assert.Equal(count, entrusts.Count);
        }
    }
}
