/*
 * Checks that HQDataApi and InterbankDataApi attach caller handlers to the quote events of the
 * objects that HQManager and H5Manager return. Quotes are driven by calling the Publish methods on
 * those objects directly, and the handlers collect them into lists. The tests confirm delivery,
 * that a repeated subscription delivers only once, that unsubscribing stops delivery, and that an
 * instrument never added to DataCenterCache.Instruments (600599, IB599) cannot be subscribed.
 */
using System;
using System.Collections.Generic;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.MM.Common.Service;
using Alnonex.QR.Kernel.API.H5;
using Alnonex.QR.Kernel.API.Market;
using Alnonex.QR.Kernel.Core.Models.H5;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Base;
using Xunit;

namespace Alnonex.Framework.MM.Common.Tests
{
    public class MarketDataTests
    {
        [Fact]
        public void FollowsExchangeQuotes()
        {
            DataCenterCache.Instruments.Add(new InstrumentFields { StockCode = "600501", MarketNo = MarketNoClass.SH });
            var api = new HQDataApi();
            var quotes = new List<H5QuoteData>();
            EventHandler<GenericEventArgs<H5QuoteData>> handler = (sender, e) => quotes.Add(e.Value);

            Assert.True(api.SubscribeMarketData("600501", MarketNoClass.SH, handler));
            // The same handler is subscribed twice and both calls succeed, yet the single quote
            // below arrives once, so the repeat does not attach the handler a second time.
            Assert.True(api.SubscribeMarketData("600501", MarketNoClass.SH, handler));
            var quote = new H5QuoteData { LastPrice = 10.2 };
            // The test publishes on the object HQManager returns, so the handler only fires if
            // this is the same HQInfo the API subscribed to.
            HQManager.GetHQInfo("600501", MarketNoClass.SH).Publish(quote);
            // Assert.Same requires the handler to receive the very quote object that was
            // published.
            Assert.Same(quote, Assert.Single(quotes));

            // After one unsubscribe, a second publish adds nothing, so the double subscribe left
            // only one attachment to remove.
            Assert.True(api.UnSubscribeMarketData("600501", MarketNoClass.SH, handler));
            HQManager.GetHQInfo("600501", MarketNoClass.SH).Publish(quote);
            Assert.Single(quotes);
            Assert.False(api.SubscribeMarketData("600599", MarketNoClass.SH, handler));
        }

        [Fact]
        public void FollowsInterbankAnonymousAndMarketMakerQuotes()
        {
            DataCenterCache.Instruments.Add(new InstrumentFields { StockCode = "IB502", MarketNo = MarketNoClass.InterBank });
            var api = new InterbankDataApi();
            var anonymous = new List<H5CBTAnonymousQuoteData>();
            var marketMaker = new List<H5CBTMarketMakerQuoteData>();
            EventHandler<GenericEventArgs<H5CBTAnonymousQuoteData>> onAnonymous = (sender, e) => anonymous.Add(e.Value);
            EventHandler<GenericEventArgs<H5CBTMarketMakerQuoteData>> onMarketMaker = (sender, e) => marketMaker.Add(e.Value);

            Assert.True(api.SubscribeAnonymousData("IB502", MarketNoClass.InterBank, onAnonymous));
            // As with exchange quotes, the repeated anonymous subscription still leads to a single
            // delivery below.
            Assert.True(api.SubscribeAnonymousData("IB502", MarketNoClass.InterBank, onAnonymous));
            Assert.True(api.SubscribeMMData("IB502", MarketNoClass.InterBank, onMarketMaker));
            // GetH5CBTInfo does not use its quote source argument, so this is the bond's object
            // that the API subscribed to.
            var info = H5Manager.GetH5CBTInfo("IB502", MarketNoClass.InterBank, "");
            info.PublishAnonymous(new H5CBTAnonymousQuoteData { BidNetPrice = 99.9, AskNetPrice = 100.1 });
            info.PublishMarketMaker(new H5CBTMarketMakerQuoteData { BidNetPrice = 99.8, AskNetPrice = 100.2 });
            // Anonymous and market maker quotes travel on separate events. Each list holds only
            // its own quote, recognised by a price unique to it: bid 99.9 and ask 100.2.
            Assert.Equal(99.9, Assert.Single(anonymous).BidNetPrice);
            Assert.Equal(100.2, Assert.Single(marketMaker).AskNetPrice);

            // Each kind of quote is unsubscribed on its own. The default quotes published
            // afterwards leave both lists at one entry.
            Assert.True(api.UnSubscribeAnonymousData("IB502", MarketNoClass.InterBank, onAnonymous));
            Assert.True(api.UnSubscribeMMData("IB502", MarketNoClass.InterBank, onMarketMaker));
            info.PublishAnonymous(new H5CBTAnonymousQuoteData());
            info.PublishMarketMaker(new H5CBTMarketMakerQuoteData());
            Assert.Single(anonymous);
            Assert.Single(marketMaker);
            Assert.False(api.SubscribeAnonymousData("IB599", MarketNoClass.InterBank, onAnonymous));
            Assert.False(api.SubscribeMMData("IB599", MarketNoClass.InterBank, onMarketMaker));
        }
    }
}
