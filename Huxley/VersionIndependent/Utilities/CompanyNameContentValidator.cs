using System.Linq;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities
{
    public static class CompanyNameContentValidator
    {
        private const string BannedCharacters = "<>\"/\\|?*:";

        /// <summary>
        /// False when the name holds a control character or a character banned from file names;
        /// null and empty names are valid.
        /// </summary>
        public static bool IsValid(string companyName)
        {
            return companyName == null || !companyName.Any(c => char.IsControl(c) || BannedCharacters.IndexOf(c) >= 0);
        }
    }
}
