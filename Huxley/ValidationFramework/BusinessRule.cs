/*
 * Defines a validation rule: a handler plus the property it checks and the message, severity, type
 * and code reported when it fails. All values are fixed at construction and have private setters.
 */
using VALNEVIK.Huxley.API.Core.Validation;

namespace VALNEVIK.Huxley.ValidationFramework
{
    /// <summary>
    /// Returns false when the rule is broken.
    /// </summary>
    public delegate bool RuleHandler(object target, BusinessRuleArgs e);

    public class BusinessRule
    {
        /// <summary>
        /// ruleType defaults to Error and code to None, so a caller may give only the first four
        /// arguments.
        /// </summary>
        public BusinessRule(
            RuleHandler handler,
            Severity severity,
            string propertyName,
            string description,
            RuleType ruleType = RuleType.Error,
            ValidationCodes code = ValidationCodes.None)
        {
            Handler = handler;
            Severity = severity;
            PropertyName = propertyName;
            Description = description;
            RuleType = ruleType;
            Code = code;
        }

        public RuleHandler Handler { get; private set; }

        public Severity Severity { get; private set; }

        /// <summary>
        /// ValidationManager.ValidateProperty picks rules by exact, case-sensitive equality with
        /// this name.
        /// </summary>
        public string PropertyName { get; private set; }

        public string Description { get; private set; }

        public RuleType RuleType { get; private set; }

        public ValidationCodes Code { get; private set; }
    }
}
