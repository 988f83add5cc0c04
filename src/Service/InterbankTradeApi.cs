/*
 * Wraps the interbank service for two-sided market-making quotes, single anonymous orders, cancels
 * and order-update subscriptions. Each create method copies account and quote data into a service
 * entity and hands it back through the out order before sending. On failure the out order becomes
 * null and the service's error is returned. On success the service's serial number becomes both
 * BatchNo and EntrustNo. The subscribe methods attach handlers to the unit's business-data object,
 * which raises entrust and deal updates.
 */
using System;
using System.Collections.Generic;
using Alnonex.DataCenter.MKT.Service;
using Alnonex.QR.Kernel.Models.Base;
using Alnonex.QR.Kernel.Models.Service;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.Models.Model;
using Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels;
using Alnonex.Framework.SelfDevelopment.BaseFunction;
using Alnonex.DataCenter.MKT.DataCenter;
using Alnonex.DataCenter.MKT.InterBankModels;

namespace Alnonex.Framework.MM.Common.Service
{
    public class InterbankTradeApi
    {
        /// <summary>
        /// Builds one entity carrying both legs: the buy leg in FaceBalance and NetPrice with
        /// direction 3, and the sell leg in SaleFaceBalance and SaleNetPrice with direction 4. It
        /// returns error 0 with an empty message on success.
        /// </summary>
        public ErrorInfo CreateMMOrder(AccountInfoModel accountInfo, string StockCode, double buyPrice, double buySize, double sellPrice, double sellSize, EnumSettleSpeed settleSpeed, int settleDate, string clearType, int ExtsystemId, out InterbankMMEntrustOrder entrustOrder)
        {
            MKTInterBankMMEntrustEntity entity = new MKTInterBankMMEntrustEntity();
            entity.InvestunitId = accountInfo.InvestUnitId;
            entity.OwnerOperatorCode = accountInfo.OwnerOperatorCode;
            entity.OwnerOperatorName = accountInfo.OwnerOperatorName;
            entity.ReportCode = StockCode;
            // The caller's ExtsystemId is sent as decimal text; for example, 42 becomes "42".
            entity.AlgoOrdid = ExtsystemId.ToString();
            // Converts "3" to 3, because this entity takes an int direction, unlike the string
            // direction of the anonymous order.
            entity.EntrustDirection = Convert.ToInt32(DictionaryConst.CBT_BUY);
            entity.FaceBalance = buySize;
            entity.NetPrice = buyPrice;
            entity.EntrustDirection2 = Convert.ToInt32(DictionaryConst.CBT_SELL);
            entity.SaleFaceBalance = sellSize;
            entity.SaleNetPrice = sellPrice;
            entity.InterbankEntrustOpType = DictionaryConst.GeneralOperator;
            entity.InterbankQuoteType = DictionaryConst.GeneralOperator;
            entity.InvestType = accountInfo.InvestType.ToString();
            entity.MarketIndicator = MarketNoClass.InterBank;
            entity.ValidTime = 200000;
            // Only SETTLE_T0 maps to speed 0; every other settle speed maps to 1. Both legs always
            // get the same speed, clear type and settle date.
            if (settleSpeed == EnumSettleSpeed.SETTLE_T0)
            {
                entity.ClearSpeed = 0;
                entity.SecondlegClearSpeed = 0;
            }
            else
            {
                entity.ClearSpeed = 1;
                entity.SecondlegClearSpeed = 1;
            }
            entity.ClearType = clearType;
            entity.SettleType = DictionaryConst.GeneralOperator;
            entity.SettleDate = settleDate;
            entity.SecondlegClearType = clearType;
            entity.SecondlegSettleType = DictionaryConst.GeneralOperator;
            entity.SecondlegSettleDate = settleDate;

            // The out order is created and linked to the entity before the send, so on success the
            // caller holds the exact fields that were submitted.
            entrustOrder = new InterbankMMEntrustOrder();
            entrustOrder.mmOrder = entity;

            ErrorInfo<MKTInterBankMMEntrustResult> result = InterBankService.MKTInterBankMMEntrust(entity);
            // A null result and an error result both clear the out order. A null result has no
            // service error number, so it is reported as -1 with an empty message.
            if (result == null || result.HasError())
            {
                entrustOrder = null;
                if (result == null)
                    return new ErrorInfo(-1, "", ErrorPlace.Server);
                return new ErrorInfo(result.ErrorNo, result.ErrorMessage, ErrorPlace.Server);
            }
            // The single serial number fills both fields; it is the value a caller later passes to
            // CancelOrder as EntrustNo.
            entrustOrder.BatchNo = result.Data.EntrustSerialNo;
            entrustOrder.EntrustNo = result.Data.EntrustSerialNo;

            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        /// <summary>
        /// Sends a one-sided order and passes the caller's direction string through unchanged.
        /// Success and failure are handled the same way as in CreateMMOrder.
        /// </summary>
        public ErrorInfo CreateAnonymousOrder(AccountInfoModel accountInfo, string StockCode, string direction, double price, double size, EnumSettleSpeed settleSpeed, int settleDate, string clearType, int ExtsystemId, out InterbankEntrustOrder entrustOrder)
        {
            MKTInterBankEntrustEntity entity = new MKTInterBankEntrustEntity();
            entity.InvestunitId = accountInfo.InvestUnitId;
            entity.OwnerOperatorCode = accountInfo.OwnerOperatorCode;
            entity.OwnerOperatorName = accountInfo.OwnerOperatorName;
            entity.ReportCode = StockCode;
            entity.AlgoOrdId = ExtsystemId.ToString();
            entity.EntrustDirection = direction;
            entity.EntrustPriceType = DictionaryConst.GeneralOperator;
            entity.InterbankEntrustOpType = DictionaryConst.GeneralOperator;
            entity.InterbankQuoteType = DictionaryConst.GeneralOperator;
            entity.MarketIndicator = MarketNoClass.InterBank;
            entity.NetPrice = price;
            entity.FaceBalance = size;
            // Unlike CreateMMOrder, a speed other than T0 or T1 does not force 1; it leaves
            // ClearSpeed at the entity's default.
            if (settleSpeed == EnumSettleSpeed.SETTLE_T0)
            {
                entity.ClearSpeed = 0;
            }
            else if (settleSpeed == EnumSettleSpeed.SETTLE_T1)
            {
                entity.ClearSpeed = 1;
            }
            entity.SettleDate = settleDate;
            entity.SettleType = DictionaryConst.GeneralOperator;
            entity.InvestType = accountInfo.InvestType.ToString();
            entity.ClearType = clearType;
            // The ExtsystemId is written both to AlgoOrdId and to the remark.
            entity.VcRemark = ExtsystemId.ToString();

            entrustOrder = new InterbankEntrustOrder();
            entrustOrder.order = entity;

            ErrorInfo<MKTInterBankEntrustResult> result = InterBankService.MKTInterBankEntrust(entity);
            if (result == null || result.HasError())
            {
                entrustOrder = null;
                if (result == null)
                    return new ErrorInfo(-1, "", ErrorPlace.Server);
                return new ErrorInfo(result.ErrorNo, result.ErrorMessage, ErrorPlace.Server);
            }
            entrustOrder.BatchNo = result.Data.EntrustSerialNo;
            entrustOrder.EntrustNo = result.Data.EntrustSerialNo;

            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        /// <summary>
        /// Treats the cancelled, filled, invalid and partially cancelled states as finished.
        /// Submitted, partially filled, pending and cancelling states are not finished.
        /// </summary>
        public bool IsFinishOrder(InterbankEntrustOrder order)
        {
            // The state is compared as a string against the codes "9", "7", "5" and "8"; any other
            // value, including a null state, counts as unfinished.
            if (order.EntrustState == DictionaryConst.OrderCancelled ||
                order.EntrustState == DictionaryConst.OrderFilled ||
                order.EntrustState == DictionaryConst.OrderInvalid ||
                order.EntrustState == DictionaryConst.OrderPartialCancelled)
                return true;

            return false;
        }

        /// <summary>
        /// Applies the same finished-state test to market-making orders, so this overload must
        /// change together with the other one and with TradeApi.IsFinishOrder.
        /// </summary>
        public bool IsFinishOrder(InterbankMMEntrustOrder order)
        {
            if (order.EntrustState == DictionaryConst.OrderCancelled ||
                order.EntrustState == DictionaryConst.OrderFilled ||
                order.EntrustState == DictionaryConst.OrderInvalid ||
                order.EntrustState == DictionaryConst.OrderPartialCancelled)
                return true;

            return false;
        }

        /// <summary>
        /// Wraps a single cancel in a list for the batch withdraw call. It returns the service's
        /// ErrorInfo unchanged and does not first check whether the order is already finished.
        /// </summary>
        public ErrorInfo CancelOrder(int InvestunitId, string stockCode, int EntrustNo)
        {
            MKTInterBankWithdrawEntity entity = new MKTInterBankWithdrawEntity();
            entity.InvestunitId = InvestunitId;
            entity.ReportCode = stockCode;
            entity.EntrustSerialNo = EntrustNo;
            return InterBankService.MKTInterBankWithdraw(new List<MKTInterBankWithdrawEntity> { entity });
        }

        /// <summary>
        /// Returns false and attaches nothing when no business data is found for the unit.
        /// Unsubscribe looks up the data with the same true argument.
        /// </summary>
        public static bool SubscribeOrderUpdate(int investUnitId, EventHandler<QR.Kernel.Models.Base.GenericEventArgs<List<MKTInterBankEntrustData>>> entrustHandler, EventHandler<QR.Kernel.Models.Base.GenericEventArgs<List<MKTInterBankDealData>>> dealHandler)
        {
            var interbankData = MKTInterbankDataManager.SingleInstance.GetInterbankBusinessData(investUnitId, true);
            if (interbankData != null)
            {
                if (entrustHandler != null)
                {
                    // Removing a handler before adding it means a repeated subscribe leaves the
                    // handler attached once, so each update reaches it only once.
                    interbankData.MKTInterbankEntrustUpdated -= entrustHandler;
                    interbankData.MKTInterbankEntrustUpdated += entrustHandler;
                }
                if (dealHandler != null)
                {
                    interbankData.MKTInterbankDealUpdated -= dealHandler;
                    interbankData.MKTInterbankDealUpdated += dealHandler;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports nothing when the unit's data is missing. Removing a handler that was never
        /// attached has no effect, so calling this twice is harmless.
        /// </summary>
        public static void UnsubscribeOrderUpdate(int investUnitId, EventHandler<QR.Kernel.Models.Base.GenericEventArgs<List<MKTInterBankEntrustData>>> entrustHandler, EventHandler<QR.Kernel.Models.Base.GenericEventArgs<List<MKTInterBankDealData>>> dealHandler)
        {
            var interbankData = MKTInterbankDataManager.SingleInstance.GetInterbankBusinessData(investUnitId, true);
            if (interbankData != null)
            {
                if (entrustHandler != null)
                {
                    interbankData.MKTInterbankEntrustUpdated -= entrustHandler;
                }
                if (dealHandler != null)
                {
                    interbankData.MKTInterbankDealUpdated -= dealHandler;
                }
            }
        }

    }
}
