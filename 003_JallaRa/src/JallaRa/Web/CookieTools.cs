/*
 * Stores a set of named values in one HTTP cookie per name and reads them back, encoding each
 * value on write and decoding it on read. Removal sends the cookie again with an expiry in the
 * past, either for one name or for every incoming cookie whose name contains a given text.
 */
using System;
using System.Collections.Specialized;
using System.Web;

namespace JallaRa.Web
{
    public class CookieTools
    {
        public static void Set(HttpContext context, string name, NameValueCollection values)
        {
            bool found = true;
            HttpCookie cookie = context.Request.Cookies[name];

            if (cookie == null)
            {
                cookie = new HttpCookie(name);
                found = false;
            }

            // The incoming cookie is reused when present, and its existing subkeys are cleared so
            // only the given values remain. No expiry is set, so the browser keeps it as a session
            // cookie.
            cookie.Values.Clear();
            foreach (string key in values.Keys)
            {
                // Values are percent-encoded so characters such as & and = do not break the subkey
                // format. Get undoes this with UrlDecode.
                cookie.Values.Add(key, HttpUtility.UrlEncodeUnicode(values[key]));
            }

            // Set replaces an existing response cookie of that name, while Add appends a new one.
            if (found)
                context.Response.Cookies.Set(cookie);
            else
                context.Response.Cookies.Add(cookie);
        }

        public static NameValueCollection Get(HttpContext context, string name)
        {
            HttpCookie cookie = context.Request.Cookies.Get(name);
            NameValueCollection result = new NameValueCollection();

            if (cookie != null)
                foreach (string key in cookie.Values)
                {
                    result.Add(key, HttpUtility.UrlDecode(cookie.Values[key]));
                }

            return result;
        }

        public static void Remove(HttpContext context, string name)
        {
            HttpCookie cookie = context.Request.Cookies.Get(name);

            if (cookie != null)
            {
                // An expiry one day in the past makes the browser delete the cookie when it reads
                // the response.
                cookie.Expires = DateTime.Now.AddDays(-1);
                context.Response.Cookies.Set(cookie);
            }
        }

        public static void RemoveAllByApplication(HttpContext context, string application)
        {
            // The loop runs from the end and sees only cookies sent with the request. A name
            // matches when it contains the application text anywhere.
            for (int i = context.Request.Cookies.Count - 1; i >= 0; i--)
            {
                if (context.Request.Cookies.Get(i).Name.Contains(application))
                {
                    Remove(context, context.Request.Cookies.Get(i).Name);
                }
            }
        }
    }
}
