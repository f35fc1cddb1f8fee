/*
 * One validation finding for a property: its message, severity, rule type and ValidationCodes
 * value.
 */
namespace VALNEVIK.Huxley.API.Core.Validation
{
    public interface IValidationResult
    {
        string PropertyName { get; }

        string Message { get; }

        Severity Severity { get; }

        RuleType RuleType { get; }

        ValidationCodes Code { get; }
    }
}
