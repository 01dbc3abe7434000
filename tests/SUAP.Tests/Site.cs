using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System;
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

        /* Posts the last page's form back with its hidden fields, as a click on the button named by its ID;
           the other fields are given as pairs of ID and value. */
        public string Post(string button, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            for (int i = 0; i < fields.Length; i += 2)
                form[Name(fields[i])] = fields[i + 1];
            if (button != null)
                form[Name(button)] = "x";
            return Read(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
        }

        /* The form name of the field with this ID, or the name itself where no field has that ID. */
        public string Name(string id)
        {
            Match m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }

        public static string NewName()
        {
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public void Register(string user, string password, string email, string phone)
        {
            Get("Register.aspx");
            Post("StepNextButtonButton", "UserName", user, "Password", password, "ConfirmPassword", password, "Email", email, "txbContactPhone", phone);
        }

        public string Login(string user, string password)
        {
            Get("Login.aspx");
            return Post("btnLogin", "txtUserName", user, "txtPassword", password);
        }

        public string Error
        {
            get { return Regex.Match(Html, "id=\"ctl00_lblError\">([^<]*)<").Groups[1].Value; }
        }

        private string Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
