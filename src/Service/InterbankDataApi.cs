/*
 * Attaches and detaches handlers on one instrument's interbank quote object for two separate
 * streams: anonymous quotes and market-maker quotes. Each method looks the object up again by code
 * and market, always passing an empty third argument, and keeps nothing between calls. A
 * subscription on one stream does not affect the other. Every method returns false only when the
 * lookup gives no object.
 */
using Alnonex.Framework.SelfDevelopment;
using Alnonex.QR.Kernel.API.H5;
using Alnonex.QR.Kernel.Core.Models.H5;
using Alnonex.QR.Kernel.Models.Base;
using System;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Service
{
    public class InterbankDataApi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SubscribeAnonymousData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5CBTAnonymousQuoteData>> handler)
        {
            var info = H5Manager.GetH5CBTInfo(stockCode, marketNo, "");
            if (info != null)
            {
                // Removing first keeps repeated subscribe calls from attaching the same handler
                // twice, so each update reaches it once.
                info.AnonymousDataUpdateEvent -= handler;
                info.AnonymousDataUpdateEvent += handler;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UnSubscribeAnonymousData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5CBTAnonymousQuoteData>> handler)
        {
            var info = H5Manager.GetH5CBTInfo(stockCode, marketNo, "");
            if (info != null)
            {
                // True means the instrument was found, not that this handler had been attached.
                info.AnonymousDataUpdateEvent -= handler;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SubscribeMMData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5CBTMarketMakerQuoteData>> handler)
        {
            var info = H5Manager.GetH5CBTInfo(stockCode, marketNo, "");
            if (info != null)
            {
                // Same remove-then-add step as the anonymous stream, applied to the market-maker
                // event.
                info.MarketMakerDataUpdateEvent -= handler;
                info.MarketMakerDataUpdateEvent += handler;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UnSubscribeMMData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5CBTMarketMakerQuoteData>> handler)
        {
            var info = H5Manager.GetH5CBTInfo(stockCode, marketNo, "");
            if (info != null)
            {
                // Detaches only from the market-maker event; an anonymous-quote subscription for
                // the same handler stays in place.
                info.MarketMakerDataUpdateEvent -= handler;
                return true;
            }
            return false;
        }
    }
}
