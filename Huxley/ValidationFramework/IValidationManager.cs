/*
 * Declares adding rules, reading them back, and validating a whole object or a single property,
 * each returning validation results.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core.Validation;

namespace VALNEVIK.Huxley.ValidationFramework
{
    public interface IValidationManager
    {
        IEnumerable<BusinessRule> Rules { get; }

        void AddBusinessRule(BusinessRule rule);

        IEnumerable<IValidationResult> ValidateObject(object target);

        IEnumerable<IValidationResult> ValidateProperty(object target, string propertyName);
    }
}
