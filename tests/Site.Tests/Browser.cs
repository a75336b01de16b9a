using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Site.Tests
{
    /// <summary>Drives WebForms pages as a browser does: keeps cookies and the form's fields.</summary>
    public sealed class Browser
    {
        readonly HttpClient client;
        public CookieContainer Cookies { get; } = new CookieContainer();
        public string Html { get; private set; } = "";
        public Uri Url { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public string CharSet { get; private set; }

        public Browser()
        {
            // Redirects are followed, and Send takes Url from the final request, so Url is always
            // the page last shown.
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true });
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/156.0 Safari/537.36");
        }

        /// <summary>
        /// Only the first Get needs an absolute address. Later ones resolve against the current
        /// page, and an empty url reloads it.
        /// </summary>
        public Task<string> Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, Url == null ? new Uri(url) : new Uri(Url, url)));

        /// <summary>Posts the page's form as a click on the named submit button.</summary>
        public Task<string> Click(string button, params (string name, string value)[] fields)
        {
            var form = Fields();
            foreach (var (n, v) in fields) form[n] = v;
            var m = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>", RegexOptions.IgnoreCase);
            // ASP.NET raises a button's click only when the button's name is in the post. The
            // value comes from the page's tag, or is empty if the page has no such input.
            form[button] = m.Success ? Attr(m.Value, "value") ?? "" : "";
            return Post(form);
        }

        /// <summary>Posts the page's form as __doPostBack(target, argument) does.</summary>
        public Task<string> PostBack(string target, string argument = "", params (string name, string value)[] fields)
        {
            var form = Fields();
            foreach (var (n, v) in fields) form[n] = v;
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            return Post(form);
        }

        /// <summary>The fields the form would send: inputs, ticked boxes, selected options, text areas.</summary>
        public Dictionary<string, string> Fields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
                // Buttons are sent only when clicked (Click adds that one), and file inputs cannot
                // go in a url-encoded form.
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "file") continue;
                // Unticked boxes and radios send nothing, as in a browser.
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\schecked", RegexOptions.IgnoreCase)) continue;
                // A ticked box without a value attribute sends "on", as browsers do.
                form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(Html, "<select[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                // The name comes from the opening tag alone, so an option's attributes cannot
                // supply it.
                string name = Attr(m.Value.Substring(0, m.Value.IndexOf('>') + 1), "name");
                var options = Regex.Matches(m.Groups[1].Value, "<option[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
                // With no option marked selected, the first option is sent, as a browser sends it.
                var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\sselected", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
                if (name != null && chosen != null) form[name] = WebUtility.HtmlDecode(Attr(chosen.Value, "value") ?? "");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Value.Substring(0, m.Value.IndexOf('>') + 1), "name");
                if (name != null) form[name] = WebUtility.HtmlDecode(m.Groups[1].Value);
            }
            return form;
        }

        Task<string> Post(Dictionary<string, string> form)
        {
            var f = Regex.Match(Html, "<form[^>]*>", RegexOptions.IgnoreCase);
            // A form without an action posts back to the current page.
            string action = f.Success ? WebUtility.HtmlDecode(Attr(f.Value, "action") ?? "") : "";
            var req = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) };
            return Send(req);
        }

        async Task<string> Send(HttpRequestMessage req)
        {
            if (Url != null) req.Headers.Referrer = Url;
            using var resp = await client.SendAsync(req);
            Status = resp.StatusCode;
            Url = resp.RequestMessage.RequestUri;
            CharSet = resp.Content.Headers.ContentType?.CharSet;
            // Every Send replaces Html, so Fields, Click and PostBack always read the latest page.
            Html = await resp.Content.ReadAsStringAsync();
            return Html;
        }

        /// <summary>Calls an [AjaxMethod] of a hospital page as its AjaxPro script does: the arguments as JSON.</summary>
        public async Task<string> Ajax(string type, string method, string json)
        {
            // Ajax leaves Html, Url and Status as they were, so the page's form can still be
            // posted afterwards.
            var req = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, "/ajaxpro/" + type + ",Web.ashx")) { Content = new StringContent(json) };
            req.Headers.Add("X-AjaxPro-Method", method);
            using var resp = await client.SendAsync(req);
            return await resp.Content.ReadAsStringAsync();
        }

        static string Attr(string tag, string name)
        {
            // Only quoted values are read; an unquoted attribute gives null. The leading \s keeps
            // "name" from matching inside "data-name".
            var m = Regex.Match(tag, @"\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }
    }
}
