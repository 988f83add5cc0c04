/*
 * Three order holders track one order each: a basket order, an interbank order and an interbank
 * market-making order. Each holder keeps the order entity alongside a batch number, an entrust
 * number, a state string and the dealt and withdrawn amounts. Every constructor sets the state to
 * the name of the unreported enum member, the amounts to 0 and both numbers to -1. The entity
 * field is public and is not set by any constructor, so it stays null until a caller assigns it.
 */
using System;
using Alnonex.Framework.Models;
using Alnonex.QR.Kernel.Models;
using Alnonex.Framework.Models.Model;
using Alnonex.DataCenter.MKT.InterBankModels;
using Alnonex.DataCenter.MKT.Models.InterBankModels.ServiceModels;

namespace Alnonex.Framework.MM.Common.DataModel
{
    /// <summary>
    /// Holds a basket order entity together with its tracked state and amounts.
    /// </summary>
    public class EntrustOrder
    {
        public MBasketEntrustEntity order;

        private int _BatchNo;
        private int _EntrustNo;
        private String _EntrustState;
        private double _TotalDealAmount;
        private double _WithdrawAmount;

        public int BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }

        public int EntrustNo
        {
            get { return _EntrustNo; }
            set { _EntrustNo = value; }
        }

        public String EntrustState
        {
            get { return _EntrustState; }
            set { _EntrustState = value; }
        }

        public double TotalDealAmount
        {
            get { return _TotalDealAmount; }
            set { _TotalDealAmount = value; }
        }

        public double WithdrawAmount
        {
            get { return _WithdrawAmount; }
            set { _WithdrawAmount = value; }
        }

        public EntrustOrder()
        {
            // The state is kept as the enum member's name from ToString(), not as the enum value.
            // Any code comparing states must use that same string form, for example
            // EntrustState_Enum.ESS_UNREPORT.ToString().
            EntrustState = EntrustState_Enum.ESS_UNREPORT.ToString();
            TotalDealAmount = 0;
            WithdrawAmount = 0;
            // Both the batch number and the entrust number start at -1 and keep that value until a
            // caller sets real numbers.
            BatchNo = -1;
            EntrustNo = -1;
        }
    }

    /// <summary>
    /// Has the same shape and defaults as EntrustOrder, but wraps an interbank order entity instead
    /// of a basket one.
    /// </summary>
    public class InterbankEntrustOrder
    {
        public MKTInterBankEntrustEntity order;

        private int _BatchNo;
        private int _EntrustNo;
        private String _EntrustState;
        private double _TotalDealAmount;
        private double _WithdrawAmount;

        public int BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }

        public int EntrustNo
        {
            get { return _EntrustNo; }
            set { _EntrustNo = value; }
        }

        public String EntrustState
        {
            get { return _EntrustState; }
            set { _EntrustState = value; }
        }

        public double TotalDealAmount
        {
            get { return _TotalDealAmount; }
            set { _TotalDealAmount = value; }
        }

        public double WithdrawAmount
        {
            get { return _WithdrawAmount; }
            set { _WithdrawAmount = value; }
        }

        public InterbankEntrustOrder()
        {
            EntrustState = EntrustState_Enum.ESS_UNREPORT.ToString();
            TotalDealAmount = 0;
            WithdrawAmount = 0;
            BatchNo = -1;
            EntrustNo = -1;
        }
    }

    /// <summary>
    /// Wraps a market-making order, so the dealt and withdrawn amounts are tracked separately for
    /// the buy side and the sell side.
    /// </summary>
    public class InterbankMMEntrustOrder
    {
        public MKTInterBankMMEntrustEntity mmOrder;

        private int _BatchNo;
        private int _EntrustNo;
        private String _EntrustState;
        private double _BuyTotalDealAmount;
        private double _BuyWithdrawAmount;
        private double _SellTotalDealAmount;
        private double _SellWithdrawAmount;

        public int BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }

        public int EntrustNo
        {
            get { return _EntrustNo; }
            set { _EntrustNo = value; }
        }

        public String EntrustState
        {
            get { return _EntrustState; }
            set { _EntrustState = value; }
        }

        public double BuyTotalDealAmount
        {
            get { return _BuyTotalDealAmount; }
            set { _BuyTotalDealAmount = value; }
        }

        public double BuyWithdrawAmount
        {
            get { return _BuyWithdrawAmount; }
            set { _BuyWithdrawAmount = value; }
        }

        public double SellTotalDealAmount
        {
            get { return _SellTotalDealAmount; }
            set { _SellTotalDealAmount = value; }
        }

        public double SellWithdrawAmount
        {
            get { return _SellWithdrawAmount; }
            set { _SellWithdrawAmount = value; }
        }

        public InterbankMMEntrustOrder()
        {
            // As in the other holders, the state starts as the unreported enum name. All four
            // amounts start at 0, and both numbers start at -1.
            EntrustState = EntrustState_Enum.ESS_UNREPORT.ToString();
            BuyTotalDealAmount = 0;
            SellTotalDealAmount = 0;
            BuyWithdrawAmount = 0;
            SellWithdrawAmount = 0;
            BatchNo = -1;
            EntrustNo = -1;
        }
    }
}
