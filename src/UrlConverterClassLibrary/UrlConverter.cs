/*
 * Replaces every occurrence of the $productname$ placeholder in a URL with a fixed product name
 * and returns the result.
 */
using System;
using System.Web;

namespace UrlConverterClassLibrary {
    public class UrlConverter {

    /// <summary>
    /// Convert URLs.
    /// </summary>
    /// <param name="strUrl">URL</param>
    /// <returns>Converted URL</returns>
    /// <remarks>$productname$を実際の製品名に変換します。</remarks>
    public static string Convert(string strUrl) {
      // Null input throws here.
      if(strUrl.IndexOf("$productname$") >= 0) {
        strUrl = strUrl.Replace("$productname$", "arrangepad");
      }
      return strUrl;
    }
    }
}
