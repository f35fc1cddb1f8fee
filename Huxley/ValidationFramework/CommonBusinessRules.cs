using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.ValidationFramework
{
    /// <summary>
    /// Each rule reads the property its BusinessRule names, and its limit for that property from the
    /// policy. A rule whose limit the policy lacks passes, and so does a null or empty string, except
    /// for StringRequired.
    /// </summary>
    public static class CommonBusinessRules
    {
        public static bool StringRequired(object target, BusinessRuleArgs e)
        {
            return !string.IsNullOrEmpty(GetValue(target, e) as string);
        }

        public static bool StringMaxLength(object target, BusinessRuleArgs e)
        {
            var value = GetValue(target, e) as string;
            var limit = GetLimit(e, "MaxLength");
            return string.IsNullOrEmpty(value) || limit == null || value.Length <= int.Parse(limit, CultureInfo.InvariantCulture);
        }

        public static bool RegularExpressionMatch(object target, BusinessRuleArgs e)
        {
            var value = GetValue(target, e) as string;
            var pattern = GetLimit(e, "Pattern");
            return string.IsNullOrEmpty(value) || pattern == null || Regex.IsMatch(value, pattern);
        }

        public static bool IntegerMinValue(object target, BusinessRuleArgs e)
        {
            return Compare(target, e, "MinValue") >= 0;
        }

        public static bool IntegerMaxValue(object target, BusinessRuleArgs e)
        {
            return Compare(target, e, "MaxValue") <= 0;
        }

        public static bool ShortMinValue(object target, BusinessRuleArgs e)
        {
            return Compare(target, e, "MinValue") >= 0;
        }

        public static bool ShortMaxValue(object target, BusinessRuleArgs e)
        {
            return Compare(target, e, "MaxValue") <= 0;
        }

        private static object GetValue(object target, BusinessRuleArgs e)
        {
            return target.GetType().GetProperty(e.Rule.PropertyName).GetValue(target, null);
        }

        private static string GetLimit(BusinessRuleArgs e, string settingName)
        {
            return e.Policy.GetSetting(e.Rule.PropertyName, settingName);
        }

        /// <summary>
        /// The sign of the value less its limit; 0 when the policy has no such limit.
        /// </summary>
        private static int Compare(object target, BusinessRuleArgs e, string settingName)
        {
            var limit = GetLimit(e, settingName);
            return limit == null
                ? 0
                : Convert.ToInt64(GetValue(target, e), CultureInfo.InvariantCulture).CompareTo(long.Parse(limit, CultureInfo.InvariantCulture));
        }
    }
}
