using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace SUAP.Tests
{
    /* A browser's session against the started site: keeps its cookies and posts its forms back. */
    public class Site
    {
        public const string Root = "http://127.0.0.1:8090/";
        private readonly HttpClient client;
        public string Html { get; private set; }
        public string Url { get; private set; }

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        }

        public string Get(string page)
        {
            return Read(client.GetAsync(Root + page).Result);
        }

        /* Posts the last page's form with its hidden fields, the given fields and the button pressed. */
        public string Post(Dictionary<string, string> fields, string button = null)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (var f in fields)
                form[f.Key] = f.Value;
            if (button != null)
                form[button] = "x";
            return Read(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
        }

        private string Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
