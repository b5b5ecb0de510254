#region Namespaces

using System.Text.RegularExpressions;

#endregion

namespace Garbebex.Shared.Common.Validation
{
    //----------------------------------------------------------------------------
    /// <summary>
    /// This class provides functionalities to validate certain fields such as the e-mail-address and URL.
    /// </summary>
    //----------------------------------------------------------------------------
    public static class FieldValidator
    {
        //----------------------------------------------------------------------------
        /// <summary>
        /// Validates the email address.
        /// </summary>
        /// <param name="emailaddress">The emailaddress.</param>
        /// <returns>
        /// True if the e-mail-address is in a valid format, otherwise false.
        /// </returns>
        //----------------------------------------------------------------------------
        public static bool ValidateEmailAddress(string emailaddress)
        {
            if (string.IsNullOrEmpty(emailaddress))
            {
                throw new Base.ParameterNotSuppliedException("emailaddress");
            }
            
            Match m = Regex.Match(emailaddress, @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                            @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                            @".)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$");
      
            return (m.Success);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Validates the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>
        ///   <c>true</c> if [is valid URL] [the specified URL]; otherwise, <c>false</c>.
        /// </returns>
        //----------------------------------------------------------------------------
        public static bool ValidateUrl(string url)
        {
            string baseMatcher = @"^(https?://)"
            + @"([0-9a-z_!~*'()-]+\.)*[0-9a-z][0-9a-z-]*" // the host
            + @"(:[0-9]{1,5})?(/\S*)?$";                    // an optional port and path
            return Regex.IsMatch(url, baseMatcher, RegexOptions.IgnoreCase);
        }
    }
}
