/*
 * Checks the task lookups of TaskStrategyDao and the fund, unit, operator and account lookups of
 * QRAccountUtil. Each test first adds entries to the static DataCenterCache and then asserts what
 * the lookups return. Nothing clears the cache between tests, so each test uses its own ids (101
 * and 102, 201 and 2011, 2021) to keep entries from other tests from matching.
 */
using System.Collections.Generic;
using Alnonex.Framework.BaseModels.Models;
using Alnonex.Framework.DataCenter;
using Alnonex.Framework.DataCenter.DataCenter;
using Alnonex.Framework.MM.Common.Dao;
using Alnonex.Framework.MM.Common.DataModel;
using Alnonex.Framework.MM.Common.Utility;
using Alnonex.Framework.Models.Model;
using Xunit;

namespace Alnonex.Framework.MM.Common.Tests
{
    public class AccountAndTaskTests
    {
        [Fact]
        public void ListsTasksAndLooksUpOne()
        {
            DataCenterCache.Tasks.Add(new TaskDataModel { TaskId = 101, ExecType = StrategyExecType.ExecType_Timer, ExecState = TaskExecState.Running });
            DataCenterCache.Tasks.Add(new TaskDataModel { TaskId = 102, ExecType = StrategyExecType.ExecType_MarketData, ExecState = TaskExecState.Stopped });
            var dao = new TaskStrategyDao();

            List<TaskDataModel> tasks;
            // Results come back as an error object rather than an exception. Only the presence of
            // both seeded tasks is required, not an exact count, because the cache is shared and
            // may hold more.
            Assert.False(dao.GetTaskList(out tasks).HasError());
            Assert.Contains(tasks, task => task.TaskId == 101);
            Assert.Contains(tasks, task => task.TaskId == 102);

            TaskDataModel found;
            Assert.False(dao.GetTask(102, out found).HasError());
            Assert.Equal(102, found.TaskId);
            // A missing task id is not an error: the call succeeds and sets the out value to null,
            // so callers must check the value as well as HasError.
            Assert.False(dao.GetTask(10, out found).HasError());
            Assert.Null(found);
        }

        [Fact]
        public void LooksUpFundsUnitsAndOperator()
        {
            DataCenterCache.Funds.Add(new MFundInfo { FundId = 201 });
            DataCenterCache.InvestUnits.Add(new MInvestUnit { InvestunitId = 2011, FundId = 201 });
            DataCenterContext.CurrentOperatorInfo = new OperatorInfoModel { OperatorCode = "op201" };

            // Fund 201 owns unit 2011, so both lookups find them and the pair verifies. The
            // operator code comes from DataCenterContext.CurrentOperatorInfo, set just above.
            Assert.Equal(201, QRAccountUtil.GetFundById(201).FundId);
            Assert.Equal(2011, QRAccountUtil.GetInvestUnitById(201, 2011).InvestunitId);
            Assert.True(QRAccountUtil.VerifyFundInvestUnit(201, 2011));
            Assert.Equal("op201", QRAccountUtil.GetCurrentOperator());

            // A fund not held has no unit list; a held fund may lack the unit.
            Assert.Null(QRAccountUtil.GetInvestUnitById(299, 2011));
            Assert.Null(QRAccountUtil.GetInvestUnitById(201, 2099));
            // Verification fails in the same two cases where the lookup returns null: fund 299,
            // which is not held, and unit 2099, which is missing under held fund 201.
            Assert.False(QRAccountUtil.VerifyFundInvestUnit(299, 2011));
            Assert.False(QRAccountUtil.VerifyFundInvestUnit(201, 2099));
        }

        [Fact]
        public void LooksUpAccounts()
        {
            DataCenterCache.Accounts.Add(new AccountInfoModel { InvestUnitId = 2021, StockholderCode = "A202", MarketNo = MarketNoClass.SH, BusinClass = BusinessClass.BusinClass_ETF });
            // The interbank account is stored under key 2 of its own table, the key that
            // GetInterbankAccountInfo is called with below.
            DataCenterCache.InterbankAccounts[2] = new AccountInfoModel { StockholderCode = "IB202", StockholderName = "interbank 202" };

            AccountInfoModel account;
            Assert.False(QRAccountUtil.GetAccountInfoByStockCode("A202", MarketNoClass.SH, BusinessClass.BusinClass_ETF, out account).HasError());
            Assert.Equal(2021, account.InvestUnitId);
            // The same code and market with BusinClass_General instead of the seeded ETF class do
            // not match. The call reports an error and sets the out value to null.
            Assert.True(QRAccountUtil.GetAccountInfoByStockCode("A202", MarketNoClass.SH, BusinessClass.BusinClass_General, out account).HasError());
            Assert.Null(account);

            Assert.False(QRAccountUtil.GetInterbankAccountInfo(2, out account).HasError());
            Assert.Equal("IB202", account.StockholderCode);
            // The seeded interbank account leaves InvestType unset, yet the returned account
            // carries '1'.
            Assert.Equal('1', account.InvestType);
            // Unlike a missing task id, an unused interbank key 9 is reported as an error.
            Assert.True(QRAccountUtil.GetInterbankAccountInfo(9, out account).HasError());
        }
    }
}
