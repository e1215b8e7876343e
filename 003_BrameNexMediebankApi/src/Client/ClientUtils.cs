using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// Turns parameters into the strings that go into paths, queries, forms and headers.
    /// </summary>
    public static class ClientUtils
    {
        /// <summary>
        /// Query values for one parameter: with the "multi" format each item of a collection is
        /// its own value; otherwise the whole value is one string.
        /// </summary>
        public static Multimap<string, string> ParameterToMultiMap(string collectionFormat, string name, object value)
        {
            var parameters = new Multimap<string, string>();
            if (value is ICollection collection && collectionFormat == "multi")
            {
                foreach (var item in collection)
                    parameters.Add(name, ParameterToString(item));
            }
            else
            {
                parameters.Add(name, ParameterToString(value));
            }
            return parameters;
        }

        /// <summary>
        /// A value as the API reads it: dates in ISO 8601, booleans in lower case, collections
        /// joined by commas, numbers in the invariant culture, models such as EditMedia as JSON.
        /// </summary>
        public static string ParameterToString(object obj)
        {
            switch (obj)
            {
                case DateTime dateTime: return dateTime.ToString("o", CultureInfo.InvariantCulture);
                case DateTimeOffset dateTimeOffset: return dateTimeOffset.ToString("o", CultureInfo.InvariantCulture);
                case bool boolean: return boolean ? "true" : "false";
                case string text: return text;
                case ICollection collection: return string.Join(",", collection.Cast<object>().Select(ParameterToString));
                case IConvertible convertible: return convertible.ToString(CultureInfo.InvariantCulture);
                default: return obj == null ? null : JsonConvert.SerializeObject(obj);
            }
        }

        /// <summary>
        /// The JSON content type when offered, else the first; null when none is offered.
        /// </summary>
        public static string SelectHeaderContentType(string[] contentTypes)
        {
            if (contentTypes == null || contentTypes.Length == 0) return null;
            return contentTypes.FirstOrDefault(IsJsonMime) ?? contentTypes[0];
        }

        /// <summary>
        /// application/json when offered, else all offered types joined; null when none is offered.
        /// </summary>
        public static string SelectHeaderAccept(string[] accepts)
        {
            if (accepts == null || accepts.Length == 0) return null;
            if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase)) return "application/json";
            return string.Join(",", accepts);
        }

        private static bool IsJsonMime(string mime)
        {
            return mime != null && (mime.Equals("application/json", StringComparison.OrdinalIgnoreCase) || mime.EndsWith("+json", StringComparison.OrdinalIgnoreCase));
        }
    }
}
