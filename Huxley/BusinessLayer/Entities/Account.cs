/*
 * A settable account record implementing IAccount and returned by GetAccountFromDataRow. Its
 * fields start at their type defaults.
 */
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.BusinessLayer.Entities
{
    public class Account : IAccount
    {
        public short AcctType { get; set; }

        public short SubAcctType { get; set; }

        public short ChartLevel { get; set; }

        public string Identifier { get; set; }

        public string AccountName { get; set; }

        public bool IsHeader { get; set; }
    }
}
