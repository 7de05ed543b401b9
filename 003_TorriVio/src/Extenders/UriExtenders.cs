using System;
using System.Collections.Generic;

namespace TorriVio.Extenders
{
    /// <summary>
    /// Helpers for reading the commands the web view sends as URIs.
    /// </summary>
    static class UriExtenders
    {
        /// <summary>
        /// Maps each query name to its value. Values are left encoded; a name without "=" maps to
        /// an empty value, and a repeated name keeps its last value.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this Uri uri)
        {
            var parameters = new Dictionary<string, string>();
            foreach (var pair in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = pair.IndexOf('=');
                if (separator < 0)
                    parameters[pair] = String.Empty;
                else
                    parameters[pair.Substring(0, separator)] = pair.Substring(separator + 1);
            }
            return parameters;
        }
    }
}
