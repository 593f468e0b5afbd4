/*
 * AddCookies parses a combined Set-Cookie header into the dictionary, keyed by cookie name, so a
 * later cookie with the same name replaces the earlier one. GetActiveCookieString prunes expired
 * entries and joins the rest into a Cookie header value. Both methods lock the dictionary, so
 * calls from different threads don't interleave.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using VelsaTix.Models;

namespace VelsaTix.Data
{
    // Keeps the service's session cookies (from Set-Cookie) and hands back the unexpired ones.
    public class SessionManager
    {
        private readonly Dictionary<string, CiCookie> cookies = new Dictionary<string, CiCookie>();

        // Several Set-Cookie headers arrive joined by commas; a comma starts a new cookie only
        // when "name=" follows it (the comma inside "expires=Wed, 21 Oct ..." does not).
        private static readonly Regex cookieSeparator = new Regex(@",(?=\s*[^;,=\s]+=)");

        public void AddCookies(string setCookieHeader)
        {
            if (string.IsNullOrEmpty(setCookieHeader))
                return;

            lock (cookies)
            {
                foreach (var text in cookieSeparator.Split(setCookieHeader))
                {
                    var parts = text.Split(';');
                    var nameValue = parts[0].Split(new[] { '=' }, 2);
                    // Skips pieces with no '=' or an empty name, such as a fragment left after a
                    // stray comma.
                    if (nameValue.Length != 2 || nameValue[0].Trim().Length == 0)
                        continue;

                    var cookie = new CiCookie { Name = nameValue[0].Trim(), Value = nameValue[1].Trim() };
                    foreach (var attribute in parts.Skip(1))
                    {
                        var pair = attribute.Split(new[] { '=' }, 2);
                        var name = pair[0].Trim().ToLowerInvariant();
                        var value = pair.Length == 2 ? pair[1].Trim() : "";
                        DateTime expires;
                        // An expires date that doesn't parse is ignored, so the cookie has no
                        // expiry and is kept until it is replaced.
                        if (name == "expires" && DateTime.TryParse(value, CultureInfo.InvariantCulture,
                            DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out expires))
                            cookie.Expires = expires;
                        else if (name == "path")
                            cookie.Path = value;
                    }

                    // A cookie that arrives already expired removes any stored cookie of that name
                    // instead of being stored.
                    if (IsExpired(cookie))
                        cookies.Remove(cookie.Name);
                    else
                        cookies[cookie.Name] = cookie;
                }
            }
        }

        public string GetActiveCookieString()
        {
            lock (cookies)
            {
                // ToList copies the expired entries first, because removing from the dictionary
                // while enumerating its Values would throw.
                foreach (var expired in cookies.Values.Where(IsExpired).ToList())
                    cookies.Remove(expired.Name);
                return string.Join("; ", cookies.Values.Select(c => c.Name + "=" + c.Value));
            }
        }

        private static bool IsExpired(CiCookie cookie)
        {
            return cookie.Expires.HasValue && cookie.Expires.Value <= DateTime.UtcNow;
        }
    }
}
