/*
 * Defines single-character codes for business classes and a display name for each. The codes run
 * from '0' to '6' and then jump to 'a' for interbank trading. Each *_Name string pairs with the
 * code that has the same suffix, so adding a class means adding both constants.
 */
using Alnonex.Framework.MM.Common.DataModel;

namespace Alnonex.Framework.MM.Common.DataModel
{
    public class BusinessClass
    {
        public const char BusinClass_General = '0';
        public const char BusinClass_Option = '1';
        public const char BusinClass_GuZhuan = '2';
        public const char BusinClass_ETF = '3';
        public const char BusinClass_Future = '4';
        public const char BusinClass_SHLondon = '5';
        public const char BusinClass_CBT_MM = '6';

        /// <summary>
        /// This code is a letter rather than the next digit, so '7' to '9' are left unassigned.
        /// </summary>
        public const char BusinClass_Interbank_Trade = 'a';

        public const string BusinClass_General_Name = "通用";
        public const string BusinClass_Option_Name = "期权做市";
        public const string BusinClass_GuZhuan_Name = "股转做市";
        public const string BusinClass_ETF_Name = "ETF做市";
        public const string BusinClass_Future_Name = "期货做市";
        public const string BusinClass_SHLondon_Name = "沪伦通做市";
        public const string BusinClass_CBT_MM_Name = "债券做市";
        public const string BusinClass_Interbank_Trade_Name = "银行间交易";
    }
}
