// Stand-in of the platform's market-data feeds for exchange quotes and interbank bond quotes. It
// is not the real feed: a quote reaches the subscribers when the host calls a Publish method.
using System;
using System.Collections.Generic;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.QR.Kernel.Core.Models.H5;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Base;
using Alnonex.QR.Kernel.Models.MarketData;

namespace Alnonex.QR.Kernel.Models.MarketData
{
    /// <summary>
    /// The exchange quotes of one instrument.
    /// </summary>
    public class HQInfo
    {
        public event EventHandler<GenericEventArgs<H5QuoteData>> HQDataUpdated;

        /// <summary>
        /// Sends a new quote to the subscribers.
        /// </summary>
        public void Publish(H5QuoteData quote)
        {
            HQDataUpdated?.Invoke(this, new GenericEventArgs<H5QuoteData>(quote));
        }
    }
}

namespace Alnonex.QR.Kernel.API.Market
{
    public class HQManager
    {
        private static readonly Dictionary<string, HQInfo> HQInfos = new Dictionary<string, HQInfo>();

        /// <summary>
        /// The quotes of a held instrument, always the same object for it; null for one not held.
        /// </summary>
        public static HQInfo GetHQInfo(string stockCode, string marketNo)
        {
            return DataCenterCache.GetInstrumentObject(HQInfos, marketNo, stockCode);
        }
    }
}

namespace Alnonex.QR.Kernel.Core.Models.H5
{
    /// <summary>
    /// Best anonymous bid and offer of a bond.
    /// </summary>
    public class H5CBTAnonymousQuoteData
    {
        public double BidNetPrice { get; set; }

        public double AskNetPrice { get; set; }
    }

    /// <summary>
    /// A market maker's two-sided quote of a bond.
    /// </summary>
    public class H5CBTMarketMakerQuoteData
    {
        public double BidNetPrice { get; set; }

        public double AskNetPrice { get; set; }
    }

    /// <summary>
    /// The interbank quotes of one bond.
    /// </summary>
    public class H5CBTInfo
    {
        public event EventHandler<GenericEventArgs<H5CBTAnonymousQuoteData>> AnonymousDataUpdateEvent;

        public event EventHandler<GenericEventArgs<H5CBTMarketMakerQuoteData>> MarketMakerDataUpdateEvent;

        public void PublishAnonymous(H5CBTAnonymousQuoteData quote)
        {
            AnonymousDataUpdateEvent?.Invoke(this, new GenericEventArgs<H5CBTAnonymousQuoteData>(quote));
        }

        public void PublishMarketMaker(H5CBTMarketMakerQuoteData quote)
        {
            MarketMakerDataUpdateEvent?.Invoke(this, new GenericEventArgs<H5CBTMarketMakerQuoteData>(quote));
        }
    }
}

namespace Alnonex.QR.Kernel.API.H5
{
    public class H5Manager
    {
        private static readonly Dictionary<string, H5CBTInfo> CBTInfos = new Dictionary<string, H5CBTInfo>();

        /// <summary>
        /// The quotes of a held bond, always the same object for it; null for one not held. The
        /// stand-in keeps one object a bond, whatever the quote source.
        /// </summary>
        public static H5CBTInfo GetH5CBTInfo(string stockCode, string marketNo, string quoteSource)
        {
            return DataCenterCache.GetInstrumentObject(CBTInfos, marketNo, stockCode);
        }
    }
}
