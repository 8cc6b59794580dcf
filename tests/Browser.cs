using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace Phoenix.Tests
{
    /// <summary>
    /// Drives the site as a browser does: signed in to nginx as an NT id, keeps cookies, sends the
    /// page it comes from as the referrer, and posts a page's form back with its hidden fields.
    /// </summary>
    public class Browser
    {
        public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("PHOENIX_URL") ?? "http://127.0.0.1:8080/");
        private readonly HttpClient client;
        public Uri Url { get; set; }
        public string Html { get; private set; } = "";
        /// <summary>The content headers of the last answer (type, disposition of a download).</summary>
        public HttpContentHeaders ContentHeaders { get; private set; }

        public Browser(string ntid, string password = "phoenix")
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = Site };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(ntid + ":" + password)));
        }

        private Browser(HttpClient client) { this.client = client; }

        /// <summary>Another window of this browser (same sign-in and cookies, so the same session), as a pop-up's frame is.</summary>
        public Browser Window() => new Browser(client) { Url = Url };

        /// <summary>Opens sam.aspx and follows it to login.aspx as its script does; returns the start page.</summary>
        public string SignIn()
        {
            Get("sam.aspx");
            if (Html.Contains("login.aspx')")) Get("login.aspx");
            return Html;
        }

        /// <summary>Opens a page as a link of the current page does.</summary>
        public string Get(string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, new Uri(Url ?? Site, path));
            return Send(request);
        }

        /// <summary>Opens a page from the start page's menu, with its MenuTitle.</summary>
        public string Open(string page, string menuTitle)
        {
            Url = new Uri(Site, "sam.aspx");
            return Get(page + "?MenuTitle=" + Uri.EscapeDataString(menuTitle));
        }

        /// <summary>Clicks a submit button (its name) of the current page's form.</summary>
        public string Click(string button, IDictionary<string, string> fields = null)
        {
            var form = Form(fields);
            form[button] = Inputs(Html).TryGetValue("__submit:" + button, out var v) ? v : button;
            return Post(form);
        }

        /// <summary>Posts the form back as __doPostBack(target, argument) does.</summary>
        public string PostBack(string target, string argument = "", IDictionary<string, string> fields = null)
        {
            var form = Form(fields);
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            return Post(form);
        }

        /// <summary>Goes back to a page read before (the host of a frame the test opened since), to post it back.</summary>
        public void Return(Uri url, string html)
        {
            Url = url;
            Html = html;
        }

        /// <summary>The current value of a form field (input, selected option, text area), or null.</summary>
        public string Value(string name)
        {
            Inputs(Html).TryGetValue(name, out var v);
            return v;
        }

        private Dictionary<string, string> Form(IDictionary<string, string> fields)
        {
            var form = Inputs(Html);
            foreach (var k in form.Keys.Where(k => k.StartsWith("__submit:")).ToList()) form.Remove(k);
            if (fields != null) foreach (var f in fields) { if (f.Value == null) form.Remove(f.Key); else form[f.Key] = f.Value; }
            return form;
        }

        private string Post(Dictionary<string, string> form)
        {
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) };
            return Send(request);
        }

        private string Send(HttpRequestMessage request)
        {
            var referrer = Url;
            if (referrer != null) request.Headers.Referrer = referrer;
            var response = client.Send(request);
            // A redirect is followed with the same sign-in and referrer, as a browser does.
            for (int i = 0; i < 10 && (int)response.StatusCode >= 301 && (int)response.StatusCode <= 303; i++)
            {
                request = new HttpRequestMessage(HttpMethod.Get, new Uri(request.RequestUri, response.Headers.Location));
                if (referrer != null) request.Headers.Referrer = referrer;
                response.Dispose();
                response = client.Send(request);
            }
            Url = request.RequestUri;
            Html = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            ContentHeaders = response.Content.Headers;
            response.Dispose();
            if (response.StatusCode != HttpStatusCode.OK)
                throw new HttpRequestException((int)response.StatusCode + " " + Url + "\n" + Html);
            return Html;
        }

        // The rest of a tag, where attribute values may hold '>'.
        private const string Tag = "(?:[^>\"']|\"[^\"]*\"|'[^']*')*>";

        /// <summary>The fields a browser would send with the page's form (buttons as __submit:name).</summary>
        public static Dictionary<string, string> Inputs(string html)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input\\b" + Tag, RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
                if (name == null) continue;
                string value = Attr(m.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "");
                bool isChecked = Regex.IsMatch(m.Value, "\\schecked\\b", RegexOptions.IgnoreCase);
                if (type == "submit" || type == "image" || type == "button") fields["__submit:" + name] = value;
                else if ((type != "checkbox" && type != "radio") || isChecked) fields[name] = value;
            }
            foreach (Match m in Regex.Matches(html, "<select\\b(" + Tag.TrimEnd('>') + ")>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var name = Attr(m.Groups[1].Value, "name");
                if (name == null) continue;
                var options = Regex.Matches(m.Groups[2].Value, "<option\\b" + Tag, RegexOptions.IgnoreCase).Cast<Match>().ToList();
                var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, "\\sselected\\b", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
                if (chosen != null) fields[name] = Attr(chosen.Value, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var name = Attr(m.Groups[1].Value, "name");
                if (name != null) fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            }
            return fields;
        }

        private static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success && m.Groups[1].Value.StartsWith("\"") ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }

        /// <summary>The name of the input whose name starts with this prefix and whose value is this
        /// (a check box or radio item of a list), wherever other rows put it in the list.</summary>
        public string NameOf(string prefix, string value)
        {
            return Regex.Matches(Html, "<input\\b" + Tag, RegexOptions.IgnoreCase).Cast<Match>()
                .Where(m => (Attr(m.Value, "name") ?? "").StartsWith(prefix) && Attr(m.Value, "value") == value)
                .Select(m => Attr(m.Value, "name")).First();
        }

        /// <summary>The text of the element with this id (tags stripped), or null.</summary>
        public string Text(string id)
        {
            var m = Regex.Match(Html, "<(\\w+)[^>]*\\bid=\"" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", "")).Trim() : null;
        }
    }
}
