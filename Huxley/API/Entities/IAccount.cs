/*
 * A read-only view of an account: its type codes, chart level, identifier, name and header flag.
 */
namespace VALNEVIK.Huxley.API.Entities
{
    public interface IAccount
    {
        short AcctType { get; }

        short SubAcctType { get; }

        short ChartLevel { get; }

        string Identifier { get; }

        string AccountName { get; }

        bool IsHeader { get; }
    }
}
