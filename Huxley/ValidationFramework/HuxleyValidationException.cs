/*
 * Signals failed validation with a fixed message and carries the results that caused it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Core.Validation;

namespace VALNEVIK.Huxley.ValidationFramework
{
    public class HuxleyValidationException : Exception
    {
        public HuxleyValidationException(IEnumerable<IValidationResult> validationResults)
            : base("Validation failed")
        {
            // ToList copies the sequence once, so a lazy query is not run again on each read; a
            // null argument throws.
            ValidationResults = validationResults.ToList();
        }

        public IEnumerable<IValidationResult> ValidationResults { get; private set; }
    }
}
