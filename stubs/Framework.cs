// Stand-in of the platform framework's models and in-memory data, so that the library builds and
// runs without the platform and its servers. It is not the real platform: the host (a test or the
// example) fills the collections of DataCenterCache and sets the signed-in operator itself.
using System.Collections.Generic;
using System.Threading;
using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.Models.Model;
using Alnonex.QR.Kernel.Models;

namespace Alnonex.Framework.Models.Model
{
    /// <summary>
    /// One strategy task.
    /// </summary>
    public class TaskDataModel
    {
        public int TaskId { get; set; }

        public string StrategyName { get; set; }

        public char ExecType { get; set; }

        public char ExecState { get; set; }
    }

    /// <summary>
    /// One strategy.
    /// </summary>
    public class StrategyInfoModel
    {
    }

    /// <summary>
    /// A securities account of an invest unit.
    /// </summary>
    public class AccountInfoModel
    {
        public int InvestUnitId { get; set; }

        public string OwnerOperatorCode { get; set; }

        public string OwnerOperatorName { get; set; }

        public char InvestType { get; set; }

        public string StockholderCode { get; set; }

        public string StockholderName { get; set; }

        public string MarketNo { get; set; }

        public char BusinClass { get; set; }
    }

    /// <summary>
    /// A signed-in operator.
    /// </summary>
    public class OperatorInfoModel
    {
        public string OperatorCode { get; set; }
    }
}

namespace Alnonex.Framework.Models
{
    /// <summary>
    /// One exchange order of a basket.
    /// </summary>
    public class MBasketEntrustEntity
    {
        public int InvestunitId { get; set; }

        public int InstanceId { get; set; }

        public string ExtRemark { get; set; }

        public int ExtsystemId { get; set; }

        public string StockCode { get; set; }

        public string MarketNo { get; set; }

        public string EntrustDirection { get; set; }

        public string FuturesDirection { get; set; }

        public string CloseDirection { get; set; }

        public string PriceType { get; set; }

        public double EntrustPrice { get; set; }

        public double EntrustAmount { get; set; }

        public string FutuInvestType { get; set; }
    }
}

namespace Alnonex.Framework.BaseModels.Models
{
    public class MFundInfo
    {
        public int FundId { get; set; }
    }

    public class MInvestUnit
    {
        public int InvestunitId { get; set; }

        public int FundId { get; set; }
    }
}

namespace Alnonex.Framework.DataCenter
{
    public class DataCenterContext
    {
        /// <summary>
        /// The signed-in operator; sign-in itself is not part of the stand-in.
        /// </summary>
        public static OperatorInfoModel CurrentOperatorInfo { get; set; }
    }
}

namespace Alnonex.Framework.DataCenter.DataCenter
{
    /// <summary>
    /// What the platform's servers hold, kept in memory. Nothing is built in.
    /// </summary>
    public static class DataCenterCache
    {
        public static readonly List<MFundInfo> Funds = new List<MFundInfo>();

        public static readonly List<MInvestUnit> InvestUnits = new List<MInvestUnit>();

        /// <summary>
        /// Securities accounts, looked up by stockholder code, market and business class.
        /// </summary>
        public static readonly List<AccountInfoModel> Accounts = new List<AccountInfoModel>();

        /// <summary>
        /// Interbank accounts by business group id.
        /// </summary>
        public static readonly Dictionary<int, AccountInfoModel> InterbankAccounts = new Dictionary<int, AccountInfoModel>();

        public static readonly List<InstrumentFields> Instruments = new List<InstrumentFields>();

        public static readonly List<TaskDataModel> Tasks = new List<TaskDataModel>();

        internal static bool HasInvestUnit(int investUnitId)
        {
            return InvestUnits.Exists(unit => unit.InvestunitId == investUnitId);
        }

        internal static InstrumentFields FindInstrument(string marketNo, string stockCode)
        {
            return Instruments.Find(instrument => instrument.MarketNo == marketNo && instrument.StockCode == stockCode);
        }

        /// <summary>
        /// The object kept for a held instrument, made on first use; null for one not held.
        /// </summary>
        internal static T GetInstrumentObject<T>(Dictionary<string, T> objects, string marketNo, string stockCode) where T : class, new()
        {
            if (FindInstrument(marketNo, stockCode) == null)
            {
                return null;
            }
            T value;
            string key = marketNo + "." + stockCode;
            if (!objects.TryGetValue(key, out value))
            {
                value = new T();
                objects[key] = value;
            }
            return value;
        }
    }
}

namespace Alnonex.Framework.Utils.Utilities
{
    /// <summary>
    /// Hands out increasing numbers from 1.
    /// </summary>
    public class SerialNumber
    {
        private int last;

        public int Next()
        {
            return Interlocked.Increment(ref last);
        }
    }
}

namespace Alnonex.PluginsFrame.Core.Common
{
    /// <summary>
    /// Instrument reference data; 0 for an instrument not held.
    /// </summary>
    public class BaseInfo
    {
        public static double GetMinPriceinterval(string marketNo, string stockCode)
        {
            var instrument = DataCenterCache.FindInstrument(marketNo, stockCode);
            return instrument == null ? 0 : instrument.MinPriceInterval;
        }

        public static int GetEntrustPriceDecimalPlaces(string marketNo, string stockCode)
        {
            var instrument = DataCenterCache.FindInstrument(marketNo, stockCode);
            return instrument == null ? 0 : instrument.EntrustPriceDecimalPlaces;
        }
    }
}
