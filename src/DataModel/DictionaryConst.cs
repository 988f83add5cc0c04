/*
 * Holds shared dictionary codes for building and tracking orders: trade directions, trade types,
 * order states, price type, security categories and market numbers, plus operator and plugin path
 * values. Most codes are strings compared by equality. The same text, such as "1", "2" or "a",
 * appears in several groups with different meanings, so a value has meaning only within its own
 * group.
 */
namespace Alnonex.Framework.MM.Common.DataModel
{
    public class DictionaryConst
    {
        //定价买卖方向
        public const string CBT_BUY = "3"; //定价买入
        /// <summary>
        /// InterbankTradeApi.CreateMMOrder parses CBT_BUY and CBT_SELL with Convert.ToInt32, so
        /// both must stay numeric strings.
        /// </summary>
        public const string CBT_SELL = "4"; //定价卖出

        //买卖方向
        public const string BUY = "1"; //买入
        public const string SELL = "2"; //卖出

        //证券交易状态
        public const string Tradeble = "1"; //可交易

        //交易类型
        public const string Speculate = "a";//投机
        public const string Arbitrage = "b";//套利
        public const string Hedge = "c";//避险

        //委托状态
        public const string OrderNoSubmit = "1";//未报
        public const string OrderPending = "2";//待报
        public const string OrderSubmitting = "3";//正报
        public const string OrderSubmitted = "4";//已报
        /// <summary>
        /// Cancelling is the only order state coded by a letter rather than a digit.
        /// </summary>
        public const string OrderCancelling = "a";//待撤
        /// <summary>
        /// The trade APIs treat cancelled, filled, invalid and partially cancelled as the finished
        /// states.
        /// </summary>
        public const string OrderCancelled = "9";//已撤
        public const string OrderPartialCancelled = "8";//部撤
        public const string OrderPartialFilled = "6";//部成
        public const string OrderFilled = "7";//已成
        public const string OrderInvalid = "5";//废单

        //报价方式
        public const string LimitOrder = "0";//限价

        //证券类别
        public const int STOCK_TYPE_STOCK = 1; //A股
        public const int STOCK_TYPE_FUTURE_INDEX = 23; //股指期货
        public const int STOCK_TYPE_FUTURE_COMMODITY = 50; //商品期货
        public const int STOCK_TYPE_CDR = 27; //CDR

        /// <summary>
        /// The trade APIs send this placeholder for interbank fields they do not set explicitly,
        /// such as quote, operation and settle types.
        /// </summary>
        public const string GeneralOperator = "--";
        public const string UserStrategyDirectory = "Plugins\\UserStrategy\\";
        public const string SysStrategyDirectory = "Plugins\\SysStrategy\\";
        public const int InterbankMultiplier = 10000;
    }

    /// <summary>
    /// Market numbers sent with orders; interbank orders always set MarketIndicator to InterBank
    /// "5".
    /// </summary>
    public class MarketNoClass
    {
        public const string SH = "1";
        public const string SZ = "2";
        public const string SHFE = "3";
        public const string CZCE = "4";
        public const string InterBank = "5";
        public const string OTC = "6";
        public const string CFFEX = "7";
        public const string DCE = "9";
    }
}
