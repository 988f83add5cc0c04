// Stand-in of the platform's exchange trading functions, kept in memory. It is not the real trade
// server: orders are checked and held, and never sent to a market.
using System.Collections.Generic;
using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.Models;
using Alnonex.Framework.SelfDevelopment.Models;
using Alnonex.Framework.Utils.Utilities;

namespace Alnonex.Framework.SelfDevelopment.Models
{
    /// <summary>
    /// The outcome of one order of a basket call; ErrorNo 0 means it was taken.
    /// </summary>
    public class EntrustDetailResult
    {
        public int ErrorNo { get; set; }

        public string ErrorMessage { get; set; }

        public int BatchNo { get; set; }

        public int EntrustNo { get; set; }
    }

    /// <summary>
    /// The outcome of a basket call; HasError when the whole call was refused.
    /// </summary>
    public class EntrustMsg
    {
        public bool HasError { get; set; }

        public string ErrorMessage { get; set; }

        public List<EntrustDetailResult> EntrustDetailResultList { get; } = new List<EntrustDetailResult>();
    }
}

namespace Alnonex.Framework.SelfDevelopment.BaseFunction
{
    public class Trader
    {
        private static readonly SerialNumber BatchNumbers = new SerialNumber();
        private static readonly SerialNumber EntrustNumbers = new SerialNumber();

        /// <summary>
        /// Orders that are held and not yet finished, by entrust number.
        /// </summary>
        private static readonly Dictionary<int, MBasketEntrustEntity> LiveEntrusts = new Dictionary<int, MBasketEntrustEntity>();

        /// <summary>
        /// Takes the valid orders of the basket under one batch number. The extra parameter and the
        /// flag are not used by the stand-in.
        /// </summary>
        public static EntrustMsg OrderEntrust(List<MBasketEntrustEntity> entrustList, object extParam, bool isAsync)
        {
            var msg = new EntrustMsg();
            if (entrustList == null || entrustList.Count == 0 || !entrustList.TrueForAll(entrust => DataCenterCache.HasInvestUnit(entrust.InvestunitId)))
            {
                msg.HasError = true;
                msg.ErrorMessage = "委托为空或投资单元不存在";
                return msg;
            }
            int batchNo = BatchNumbers.Next();
            foreach (var entrust in entrustList)
            {
                var detail = new EntrustDetailResult();
                if (DataCenterCache.FindInstrument(entrust.MarketNo, entrust.StockCode) == null)
                {
                    detail.ErrorNo = -1;
                    detail.ErrorMessage = "证券不存在";
                }
                else if (entrust.EntrustAmount <= 0 || entrust.EntrustPrice <= 0)
                {
                    detail.ErrorNo = -2;
                    detail.ErrorMessage = "委托数量和价格必须大于零";
                }
                else
                {
                    detail.BatchNo = batchNo;
                    detail.EntrustNo = EntrustNumbers.Next();
                    LiveEntrusts[detail.EntrustNo] = entrust;
                }
                msg.EntrustDetailResultList.Add(detail);
            }
            return msg;
        }

        /// <summary>
        /// Cancels the orders, or none of them when one is not held or already finished.
        /// </summary>
        public static EntrustMsg OrderCancel(List<int> entrustNoList)
        {
            var msg = new EntrustMsg();
            foreach (int entrustNo in entrustNoList)
            {
                if (!LiveEntrusts.ContainsKey(entrustNo))
                {
                    msg.HasError = true;
                    msg.ErrorMessage = "委托不存在或已结束：" + entrustNo;
                    return msg;
                }
            }
            entrustNoList.ForEach(entrustNo => LiveEntrusts.Remove(entrustNo));
            return msg;
        }
    }

    /// <summary>
    /// Funds and invest units held.
    /// </summary>
    public class BaseInfo
    {
        public static List<MFundInfo> QueryFundInfo()
        {
            return new List<MFundInfo>(DataCenterCache.Funds);
        }

        /// <summary>
        /// The units of a fund; null for a fund not held.
        /// </summary>
        public static List<MInvestUnit> QueryUnitInfo(int fundId)
        {
            if (!DataCenterCache.Funds.Exists(fund => fund.FundId == fundId))
            {
                return null;
            }
            return DataCenterCache.InvestUnits.FindAll(unit => unit.FundId == fundId);
        }
    }
}
