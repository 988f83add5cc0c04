/*
 * Places, cancels and checks exchange orders through the SelfDevelopment Trader functions.
 * CreateOrder builds the entity with GetEntrustOrder and sends it as a one-item basket. It then
 * reads BatchNo and EntrustNo from the single detail result. The raw EntrustMsg is always
 * returned, and the out order is null when the call or its detail reports an error.
 */
using System.Collections.Generic;
using Alnonex.Framework.Models.Model;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.QR.Kernel.Models.Service;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.SelfDevelopment.Models;
using Alnonex.Framework.SelfDevelopment.BaseFunction;
using Alnonex.Framework.Models;


namespace Alnonex.Framework.MM.Common.Service
{
    public class TradeApi
    {
        /// <summary>
        /// 委托下单
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="price"></param>
        /// <param name="size"></param>
        /// <param name="ExtsystemId"></param>
        /// <param name="entrustOrder"></param>
        /// <returns></returns>
        public EntrustMsg CreateOrder(int InvestunitId, string HedgeFlag, string StockCode, string ExchangeNo, string direction, string openCloseFlag, double price, double size, int ExtsystemId, out EntrustOrder entrustOrder)
        {
            entrustOrder = GetEntrustOrder(InvestunitId, HedgeFlag, StockCode, ExchangeNo, direction, openCloseFlag, price, size, ExtsystemId);

            EntrustMsg result = SelfDevelopment.BaseFunction.Trader.OrderEntrust(new List<MBasketEntrustEntity> { entrustOrder.order }, null, false);
            // If there is no overall error but the detail count is not one, the out order is
            // returned as built, with BatchNo and EntrustNo left unset.
            if (!result.HasError)
            {
                if (result.EntrustDetailResultList.Count == 1)
                {
                    var detail = result.EntrustDetailResultList[0];
                    // A detail ErrorNo other than 0 clears the out order, even though the overall
                    // call reported no error.
                    if (detail.ErrorNo == 0)
                    {
                        entrustOrder.BatchNo = detail.BatchNo;
                        entrustOrder.EntrustNo = detail.EntrustNo;
                    }
                    else
                    {
                        entrustOrder = null;
                    }
                }
            }
            else
            {
                entrustOrder = null;
            }
            return result;
        }

        /// <summary>
        /// Cancels by entrust number alone, sent as a one-item list.
        /// </summary>
        public EntrustMsg CancelOrder(int EntrustNo)
        {
            return SelfDevelopment.BaseFunction.Trader.OrderCancel(new List<int> { EntrustNo });
        }

        /// <summary>
        /// Uses the same finished states as the interbank checks: cancelled, filled, invalid and
        /// partially cancelled.
        /// </summary>
        public bool IsFinishOrder(EntrustOrder order)
        {
            if (order.EntrustState == DictionaryConst.OrderCancelled ||
                order.EntrustState == DictionaryConst.OrderFilled ||
                order.EntrustState == DictionaryConst.OrderInvalid ||
                order.EntrustState == DictionaryConst.OrderPartialCancelled)
                return true;

            return false;
        }

        /// <summary>
        /// Builds the basket entity with instance 0, remark "MM" and a limit price type; no order
        /// is sent here.
        /// </summary>
        private EntrustOrder GetEntrustOrder(int InvestunitId, string HedgeFlag, string StockCode, string ExchangeNo, string direction, string openCloseFlag, double price, double size, int ExtsystemId)
        {
            MBasketEntrustEntity entity = new MBasketEntrustEntity();

            entity.InvestunitId = InvestunitId;//客户单元ID
            entity.InstanceId = 0;                 //程序实例号
            entity.ExtRemark = "MM";

            entity.ExtsystemId = ExtsystemId;

            //委托属性
            entity.StockCode = StockCode;          //证券代码
            entity.MarketNo = ExchangeNo;        //交易市场
            entity.EntrustDirection = direction;      //委托方向 
            // Maps openCloseFlag by its code. "1" or "2" passes through as FuturesDirection with
            // CloseDirection "0". "0" gives FuturesDirection "2" and CloseDirection "1". Any other
            // value passes through and leaves CloseDirection unset.
            if (openCloseFlag == DictionaryConst.BUY || openCloseFlag == DictionaryConst.SELL)
            {
                entity.FuturesDirection = openCloseFlag;
                entity.CloseDirection = DictionaryConst.LimitOrder;
            }
            else if (openCloseFlag == DictionaryConst.LimitOrder)
            {
                entity.FuturesDirection = DictionaryConst.SELL;
                entity.CloseDirection = DictionaryConst.BUY;
            }
            else if (openCloseFlag == DictionaryConst.OrderPending)
            {
                entity.FuturesDirection = DictionaryConst.SELL;
                entity.CloseDirection = DictionaryConst.SELL;
            }
            else
            {
                entity.FuturesDirection = openCloseFlag;
            }
            entity.PriceType = DictionaryConst.LimitOrder;       //报价方式 
            entity.EntrustPrice = price;         //委托价格           
            entity.EntrustAmount = size;        //委托数量

            entity.FutuInvestType = HedgeFlag;     //投资类型

            EntrustOrder entrust = new EntrustOrder();
            entrust.order = entity;
            return entrust;
        }

    }
}
