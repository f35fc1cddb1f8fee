/*
 * Records a failed rule's property name, its description as the message, and its severity, type
 * and code, all copied from the rule when the result is built.
 */
using VALNEVIK.Huxley.API.Core.Validation;

namespace VALNEVIK.Huxley.ValidationFramework
{
    public class ValidationResult : IValidationResult
    {
        /// <summary>
        /// rule must not be null. Of the copied values, only Code can be changed afterwards.
        /// </summary>
        public ValidationResult(BusinessRule rule)
        {
            PropertyName = rule.PropertyName;
            Message = rule.Description;
            Severity = rule.Severity;
            RuleType = rule.RuleType;
            Code = rule.Code;
        }

        public string PropertyName { get; private set; }

        public string Message { get; private set; }

        public Severity Severity { get; private set; }

        public RuleType RuleType { get; private set; }

        public ValidationCodes Code { get; set; }
    }
}
