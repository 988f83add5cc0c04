using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter;
using Alnonex.Framework.Models;
using Alnonex.Framework.Models.Model;
using Alnonex.Framework.SelfDevelopment;
using Alnonex.Framework.SelfDevelopment.BaseFunction;
using Alnonex.QR.Kernel.API.Market;
using Alnonex.QR.Kernel.Models.MarketData;
using Alnonex.QR.Kernel.Models.Service;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alnonex.DataCenter.MKT.Service;

namespace Alnonex.Framework.MM.Common.Utility
{
    public class QRAccountUtil
    {
        #region 单元信息获取

        /// <summary>
        /// 当前产品列表
        /// </summary>
        private static List<MFundInfo> FundIdList;

        /// <summary>
        /// 产品列表,未经过权限控制的。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MFundInfo> GetFundIdList()
        {
            // The fund list is fetched once and cached for the life of the process, so funds added
            // later are not seen until restart. The null check is not locked, so two threads
            // arriving together may both query.
            if (FundIdList == null)
            {
                // If the query returns null, the cache stays empty and the next call queries
                // again.
                FundIdList = BaseInfo.QueryFundInfo();
            }
            return FundIdList;
        }

        /// <summary>
        /// 根据产品Id，获取产品对象信息
        /// </summary>
        /// <param name="fundId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MFundInfo GetFundById(int fundId)
        {
            // Returns null when the fund list could not be had or no fund has that id.
            return GetFundIdList()?.Find(obj => obj.FundId == fundId);
        }

        /// <summary>
        /// 根据产品代码和单元代码，获取产品信息
        /// </summary>
        /// <param name="fundId"></param>
        /// <param name="investUnitId"></param>
        /// <returns>投资单元信息对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MInvestUnit GetInvestUnitById(int fundId, int investUnitId)
        {
            // Unit lists are not cached: every call queries again.
            var list = GetInvestUnitList(fundId);
            if (list == null)
            {
                return null;
            }
            // Returns null both when the fund has no unit list and when the unit id is not in it.
            return list.Find(obj => obj.InvestunitId == investUnitId);
        }

        /// <summary>
        /// 产品下的投资单元信息，返回的是所有的。
        /// </summary>
        /// <param name="fundId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MInvestUnit> GetInvestUnitList(int fundId)
        {
            return BaseInfo.QueryUnitInfo(fundId);
        }

        /// <summary>
        /// 验证产品账户权限
        /// </summary>
        /// <param name="fundId"></param>
        /// <param name="investUnitId"></param>
        /// <returns>true 成功/false 失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool VerifyFundInvestUnit(int fundId, int investUnitId)
        {
            // This only checks that the unit exists under the fund. It applies no operator
            // permission filter, since the unit list is unfiltered.
            var list = GetInvestUnitList(fundId);
            if (list == null)
            {
                return false;
            }
            var reInvestUnit = list.Find(obj => obj.InvestunitId == investUnitId);
            if (reInvestUnit == null)
            {
                return false;
            }
            return true;
        }
        #endregion Fund InvestUnit Info

        #region  操作人信息获取

        /// <summary>
        /// 获取当前操作人
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentOperator()
        {
            // This assumes the operator info is already loaded. If it is null, this throws rather
            // than returning null.
            return DataCenterContext.CurrentOperatorInfo.OperatorCode;
        }

        #endregion 当前操作人

        #region 证券帐号根据股东代码查询

        /// <summary>
        /// 根据股东代码查询证券账户信息
        /// </summary>
        /// <param name="stockCode"></param>
        /// <param name="marketNo"></param>
        /// <param name="busiClass"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ErrorInfo GetAccountInfoByStockCode(string stockCode, string marketNo, Char busiClass, out AccountInfoModel accountInfo)
        {           
            // The service fills the account through a ref parameter. On failure the caller may get
            // null and should check the returned error first.
            accountInfo = null;
            return MmDataService.GetAccountInfoByStockCode(stockCode, marketNo, busiClass, ref accountInfo);
        }

        /// <summary>
        /// 债券回报使用,获取银行间账户信息,只返回股东代码和名称
        /// </summary>
        /// <param name="groupId">0:标准回购1:质押式回购2:买断式回购3:债券借贷4:远期交易5:拆借交易6:中央对手回购7:中央对手买断式回购8:中央对手债券借贷9:中央对手远期交易A:特殊机构国库现金管理业务</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ErrorInfo GetInterbankAccountInfo(int groupId, out AccountInfoModel accountInfo)
        {
            // The model is created before the call because the service fills the instance it is
            // given.
            accountInfo = new AccountInfoModel();
            var errorInfo = InterBankService.GeInterbankAccountInfo(groupId, accountInfo);
            // InvestType is forced to '1' after the query, whatever the service returned and even
            // when it reports an error.
            accountInfo.InvestType = '1';
            return errorInfo;
        }

        #endregion
    }
}
