/*
 * Attaches and detaches caller handlers for quote updates on one instrument, found by code and
 * market. Both methods look up the instrument's quote object on each call and hold no state of
 * their own. They return false when the lookup yields no object.
 */
using Alnonex.Framework.SelfDevelopment;
using Alnonex.QR.Kernel.API.Market;
using Alnonex.QR.Kernel.Models;
using Alnonex.QR.Kernel.Models.Base;
using Alnonex.QR.Kernel.Models.MarketData;
using System;
using System.Runtime.CompilerServices;

namespace Alnonex.Framework.MM.Common.Service
{
    public class HQDataApi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SubscribeMarketData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5QuoteData>> handler)
        {
            var info = HQManager.GetHQInfo(stockCode, marketNo);
            if (info != null)
            {
                // Removing before adding leaves the handler attached once, even if Subscribe is
                // called again for the same instrument.
                info.HQDataUpdated -= handler;
                info.HQDataUpdated += handler;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UnSubscribeMarketData(string stockCode, string marketNo, EventHandler<GenericEventArgs<H5QuoteData>> handler)
        {
            var info = HQManager.GetHQInfo(stockCode, marketNo);
            if (info != null)
            {
                // Returns true whenever the instrument exists, even if this handler was never
                // attached.
                info.HQDataUpdated -= handler;
                return true;
            }
            return false;
        }
    }
}
