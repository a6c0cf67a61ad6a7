using System;
using System.Globalization;
using CommonLibrary.Classes;

namespace CommonLibrary.Helpers
{
    /// <summary>
    /// Addresses on the vendor's web server, in the language of the user interface.
    /// </summary>
    public static class UrlWithCulture
    {
        public enum UrlType
        {
            OnlineRegistration
        }

        /// <summary>
        /// OnlineRegistration takes the e-mail, the online code and the product code, for example
        /// http://host/en/home/onlineregistration?email=a%40b.c&amp;code=12345678&amp;product=p.
        /// </summary>
        public static string GetUrl(UrlType type, params string[] values)
        {
            string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string[] escaped = Array.ConvertAll(values, Uri.EscapeDataString);
            switch (type)
            {
                case UrlType.OnlineRegistration:
                    return string.Format("http://{0}/{1}/home/onlineregistration?email={2}&code={3}&product={4}", Constants.Address, culture, escaped[0], escaped[1], escaped[2]);
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}
