// Stand-in of the platform's market-making data service and interbank trade server, kept in
// memory. It is not the real server: orders are checked, held and matched here, one-sided orders
// against each other, and never sent to a market.
using System;
using System.Collections.Generic;
using System.Linq;
using Alnonex.DataCenter.MKT.DataCenter;
using Alnonex.DataCenter.MKT.InterBankModels;
using Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.Models.Model;
using Alnonex.Framework.Utils.Utilities;
using Alnonex.QR.Kernel.Models.Base;
using Alnonex.QR.Kernel.Models.Service;
using Alnonex.QR.Kernel.Models.Service.FilterConditions;
using Alnonex.QR.Kernel.Tools;

namespace Alnonex.DataCenter.MKT.InterBankModels
{
    /// <summary>
    /// One interbank order as reported to its unit; a two-sided quote is reported as two of these,
    /// one a leg, under the same serial number.
    /// </summary>
    public class MKTInterBankEntrustData
    {
        public int InvestunitId { get; set; }

        public int EntrustSerialNo { get; set; }

        public string ReportCode { get; set; }

        public string EntrustDirection { get; set; }

        public double NetPrice { get; set; }

        public double FaceBalance { get; set; }

        public double DealFaceBalance { get; set; }

        public string EntrustState { get; set; }

        internal MKTInterBankEntrustData Snapshot()
        {
            return (MKTInterBankEntrustData)MemberwiseClone();
        }
    }

    /// <summary>
    /// One fill of an interbank order.
    /// </summary>
    public class MKTInterBankDealData
    {
        public int InvestunitId { get; set; }

        public int EntrustSerialNo { get; set; }

        public string ReportCode { get; set; }

        public string EntrustDirection { get; set; }

        public double DealNetPrice { get; set; }

        public double DealFaceBalance { get; set; }
    }
}

namespace Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels
{
    /// <summary>
    /// A two-sided quote: the first leg and the second (sale) leg.
    /// </summary>
    public class MKTInterBankMMEntrustEntity
    {
        public int InvestunitId { get; set; }

        public string OwnerOperatorCode { get; set; }

        public string OwnerOperatorName { get; set; }

        public string ReportCode { get; set; }

        public string AlgoOrdid { get; set; }

        public int EntrustDirection { get; set; }

        public double FaceBalance { get; set; }

        public double NetPrice { get; set; }

        public int EntrustDirection2 { get; set; }

        public double SaleFaceBalance { get; set; }

        public double SaleNetPrice { get; set; }

        public string InterbankEntrustOpType { get; set; }

        public string InterbankQuoteType { get; set; }

        public string InvestType { get; set; }

        public string MarketIndicator { get; set; }

        public int ValidTime { get; set; }

        public int ClearSpeed { get; set; }

        public int SecondlegClearSpeed { get; set; }

        public string ClearType { get; set; }

        public string SettleType { get; set; }

        public int SettleDate { get; set; }

        public string SecondlegClearType { get; set; }

        public string SecondlegSettleType { get; set; }

        public int SecondlegSettleDate { get; set; }
    }

    /// <summary>
    /// A one-sided (anonymous) order.
    /// </summary>
    public class MKTInterBankEntrustEntity
    {
        public int InvestunitId { get; set; }

        public string OwnerOperatorCode { get; set; }

        public string OwnerOperatorName { get; set; }

        public string ReportCode { get; set; }

        public string AlgoOrdId { get; set; }

        public string EntrustDirection { get; set; }

        public string EntrustPriceType { get; set; }

        public string InterbankEntrustOpType { get; set; }

        public string InterbankQuoteType { get; set; }

        public string MarketIndicator { get; set; }

        public double NetPrice { get; set; }

        public double FaceBalance { get; set; }

        public int ClearSpeed { get; set; }

        public int SettleDate { get; set; }

        public string SettleType { get; set; }

        public string InvestType { get; set; }

        public string ClearType { get; set; }

        public string VcRemark { get; set; }
    }

    public class MKTInterBankWithdrawEntity
    {
        public int InvestunitId { get; set; }

        public string ReportCode { get; set; }

        public int EntrustSerialNo { get; set; }
    }

    public class MKTInterBankMMEntrustResult
    {
        public int EntrustSerialNo { get; set; }
    }

    public class MKTInterBankEntrustResult
    {
        public int EntrustSerialNo { get; set; }
    }

    public class MKTBankSettleDate
    {
        /// <summary>
        /// yyyyMMdd.
        /// </summary>
        public int SettleDate { get; set; }
    }
}

namespace Alnonex.DataCenter.MKT.Service
{
    public class MmDataService
    {
        /// <summary>
        /// The held tasks that the filter takes; an empty text or a ' ' char leaves that condition
        /// out.
        /// </summary>
        public static ErrorInfo GetTaskList(string taskIdList, string strategyName, char execType, char execState, out List<TaskDataModel> taskList)
        {
            var filter = new TaskFilterCondition { TaskIdList = taskIdList, StrategyName = strategyName, ExecType = execType, ExecState = execState };
            taskList = DataCenterCache.Tasks.FindAll(filter.IsMatch);
            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        public static ErrorInfo GetAccountInfoByStockCode(string stockholderCode, string marketNo, char businClass, ref AccountInfoModel accountInfo)
        {
            accountInfo = DataCenterCache.Accounts.Find(account => account.StockholderCode == stockholderCode && account.MarketNo == marketNo && account.BusinClass == businClass);
            if (accountInfo == null)
            {
                return new ErrorInfo(-1, "证券账户不存在", ErrorPlace.Server);
            }
            return new ErrorInfo(0, "", ErrorPlace.Server);
        }
    }

    public class InterBankService
    {
        // Codes of the platform's dictionary: priced buy and sell, and the entrust states.
        private const string CbtBuy = "3";
        private const string CbtSell = "4";
        private const string OrderSubmitted = "4";
        private const string OrderPartialFilled = "6";
        private const string OrderFilled = "7";
        private const string OrderPartialCancelled = "8";
        private const string OrderCancelled = "9";

        private static readonly SerialNumber SerialNumbers = new SerialNumber();

        /// <summary>
        /// The legs of the two-sided quotes held.
        /// </summary>
        private static readonly List<MKTInterBankEntrustData> QuoteLegs = new List<MKTInterBankEntrustData>();

        /// <summary>
        /// The one-sided orders held, in the order they came.
        /// </summary>
        private static readonly List<MKTInterBankEntrustData> AnonymousOrders = new List<MKTInterBankEntrustData>();

        /// <summary>
        /// Fills in the stockholder code and name of the group's interbank account.
        /// </summary>
        public static ErrorInfo GeInterbankAccountInfo(int groupId, AccountInfoModel accountInfo)
        {
            AccountInfoModel held;
            if (!DataCenterCache.InterbankAccounts.TryGetValue(groupId, out held))
            {
                return new ErrorInfo(-1, "银行间账户不存在", ErrorPlace.Server);
            }
            accountInfo.StockholderCode = held.StockholderCode;
            accountInfo.StockholderName = held.StockholderName;
            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        /// <summary>
        /// Writes today moved on by that many weekdays.
        /// </summary>
        public static ErrorInfo GeInterbankSettleDate(int days, MKTBankSettleDate settleDate)
        {
            settleDate.SettleDate = Convert.ToInt32(DateTools.AddWeekdays(DateTime.Today, days).ToString("yyyyMMdd"));
            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        public static ErrorInfo<MKTInterBankMMEntrustResult> MKTInterBankMMEntrust(MKTInterBankMMEntrustEntity entity)
        {
            string refusal = Check(entity.InvestunitId, entity.MarketIndicator, entity.ReportCode, entity.FaceBalance, entity.NetPrice)
                ?? Check(entity.InvestunitId, entity.MarketIndicator, entity.ReportCode, entity.SaleFaceBalance, entity.SaleNetPrice);
            if (refusal != null)
            {
                return new ErrorInfo<MKTInterBankMMEntrustResult>(-1, refusal, null);
            }
            int serialNo = SerialNumbers.Next();
            var legs = new List<MKTInterBankEntrustData>
            {
                NewOrder(entity.InvestunitId, serialNo, entity.ReportCode, entity.EntrustDirection.ToString(), entity.NetPrice, entity.FaceBalance),
                NewOrder(entity.InvestunitId, serialNo, entity.ReportCode, entity.EntrustDirection2.ToString(), entity.SaleNetPrice, entity.SaleFaceBalance)
            };
            QuoteLegs.AddRange(legs);
            RaiseEntrustUpdated(legs);
            return new ErrorInfo<MKTInterBankMMEntrustResult>(0, "", new MKTInterBankMMEntrustResult { EntrustSerialNo = serialNo });
        }

        public static ErrorInfo<MKTInterBankEntrustResult> MKTInterBankEntrust(MKTInterBankEntrustEntity entity)
        {
            string refusal = Check(entity.InvestunitId, entity.MarketIndicator, entity.ReportCode, entity.FaceBalance, entity.NetPrice);
            if (refusal != null)
            {
                return new ErrorInfo<MKTInterBankEntrustResult>(-1, refusal, null);
            }
            var order = NewOrder(entity.InvestunitId, SerialNumbers.Next(), entity.ReportCode, entity.EntrustDirection, entity.NetPrice, entity.FaceBalance);
            AnonymousOrders.Add(order);
            RaiseEntrustUpdated(new List<MKTInterBankEntrustData> { order });
            Match(order);
            return new ErrorInfo<MKTInterBankEntrustResult>(0, "", new MKTInterBankEntrustResult { EntrustSerialNo = order.EntrustSerialNo });
        }

        /// <summary>
        /// Cancels each named order of its unit, both legs of a quote; stops at the first that the
        /// unit does not hold or that is finished.
        /// </summary>
        public static ErrorInfo MKTInterBankWithdraw(List<MKTInterBankWithdrawEntity> withdrawList)
        {
            foreach (var withdraw in withdrawList)
            {
                var orders = QuoteLegs.Concat(AnonymousOrders)
                    .Where(order => order.InvestunitId == withdraw.InvestunitId && order.EntrustSerialNo == withdraw.EntrustSerialNo && IsLive(order))
                    .ToList();
                if (orders.Count == 0)
                {
                    return new ErrorInfo(-1, "委托不存在或已结束：" + withdraw.EntrustSerialNo, ErrorPlace.Server);
                }
                foreach (var order in orders)
                {
                    order.EntrustState = order.DealFaceBalance > 0 ? OrderPartialCancelled : OrderCancelled;
                }
                RaiseEntrustUpdated(orders);
            }
            return new ErrorInfo(0, "", ErrorPlace.Server);
        }

        private static string Check(int investUnitId, string marketNo, string reportCode, double faceBalance, double netPrice)
        {
            if (!DataCenterCache.HasInvestUnit(investUnitId))
            {
                return "投资单元不存在";
            }
            if (DataCenterCache.FindInstrument(marketNo, reportCode) == null)
            {
                return "债券不存在";
            }
            if (faceBalance <= 0 || netPrice <= 0)
            {
                return "券面金额和净价必须大于零";
            }
            return null;
        }

        private static MKTInterBankEntrustData NewOrder(int investUnitId, int serialNo, string reportCode, string direction, double netPrice, double faceBalance)
        {
            return new MKTInterBankEntrustData
            {
                InvestunitId = investUnitId,
                EntrustSerialNo = serialNo,
                ReportCode = reportCode,
                EntrustDirection = direction,
                NetPrice = netPrice,
                FaceBalance = faceBalance,
                EntrustState = OrderSubmitted
            };
        }

        private static bool IsLive(MKTInterBankEntrustData order)
        {
            return order.EntrustState == OrderSubmitted || order.EntrustState == OrderPartialFilled;
        }

        /// <summary>
        /// Fills a new one-sided order against the held ones of the other direction on the same
        /// bond whose price it crosses, first come first filled, at the held order's price.
        /// </summary>
        private static void Match(MKTInterBankEntrustData order)
        {
            string otherDirection = order.EntrustDirection == CbtBuy ? CbtSell : order.EntrustDirection == CbtSell ? CbtBuy : null;
            foreach (var held in AnonymousOrders)
            {
                double left = order.FaceBalance - order.DealFaceBalance;
                if (left <= 0)
                {
                    break;
                }
                bool crosses = order.EntrustDirection == CbtBuy ? order.NetPrice >= held.NetPrice : order.NetPrice <= held.NetPrice;
                if (held.EntrustDirection != otherDirection || held.ReportCode != order.ReportCode || !IsLive(held) || !crosses)
                {
                    continue;
                }
                double amount = Math.Min(left, held.FaceBalance - held.DealFaceBalance);
                Fill(held, amount, held.NetPrice);
                Fill(order, amount, held.NetPrice);
            }
        }

        private static void Fill(MKTInterBankEntrustData order, double amount, double netPrice)
        {
            order.DealFaceBalance += amount;
            order.EntrustState = order.DealFaceBalance < order.FaceBalance ? OrderPartialFilled : OrderFilled;
            var deal = new MKTInterBankDealData
            {
                InvestunitId = order.InvestunitId,
                EntrustSerialNo = order.EntrustSerialNo,
                ReportCode = order.ReportCode,
                EntrustDirection = order.EntrustDirection,
                DealNetPrice = netPrice,
                DealFaceBalance = amount
            };
            MKTInterbankDataManager.SingleInstance.GetInterbankBusinessData(order.InvestunitId, true).OnDealUpdated(new List<MKTInterBankDealData> { deal });
            RaiseEntrustUpdated(new List<MKTInterBankEntrustData> { order });
        }

        /// <summary>
        /// Reports a copy of the orders, all of one unit, to that unit's subscribers.
        /// </summary>
        private static void RaiseEntrustUpdated(List<MKTInterBankEntrustData> orders)
        {
            MKTInterbankDataManager.SingleInstance.GetInterbankBusinessData(orders[0].InvestunitId, true)
                .OnEntrustUpdated(orders.Select(order => order.Snapshot()).ToList());
        }
    }
}

namespace Alnonex.DataCenter.MKT.DataCenter
{
    public class MKTInterbankDataManager
    {
        private readonly Dictionary<int, MKTInterbankBusinessData> businessData = new Dictionary<int, MKTInterbankBusinessData>();

        public static MKTInterbankDataManager SingleInstance { get; } = new MKTInterbankDataManager();

        /// <summary>
        /// The business data of a held unit, made on first use when createIfMissing; null for a
        /// unit not held.
        /// </summary>
        public MKTInterbankBusinessData GetInterbankBusinessData(int investUnitId, bool createIfMissing)
        {
            MKTInterbankBusinessData data;
            if (!businessData.TryGetValue(investUnitId, out data) && createIfMissing && DataCenterCache.HasInvestUnit(investUnitId))
            {
                data = new MKTInterbankBusinessData();
                businessData[investUnitId] = data;
            }
            return data;
        }
    }

    /// <summary>
    /// One invest unit's interbank orders and deals as they change.
    /// </summary>
    public class MKTInterbankBusinessData
    {
        public event EventHandler<GenericEventArgs<List<MKTInterBankEntrustData>>> MKTInterbankEntrustUpdated;

        public event EventHandler<GenericEventArgs<List<MKTInterBankDealData>>> MKTInterbankDealUpdated;

        internal void OnEntrustUpdated(List<MKTInterBankEntrustData> orders)
        {
            MKTInterbankEntrustUpdated?.Invoke(this, new GenericEventArgs<List<MKTInterBankEntrustData>>(orders));
        }

        internal void OnDealUpdated(List<MKTInterBankDealData> deals)
        {
            MKTInterbankDealUpdated?.Invoke(this, new GenericEventArgs<List<MKTInterBankDealData>>(deals));
        }
    }
}
