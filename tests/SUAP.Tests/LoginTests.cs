/*
 * Drives the site's login through Site. A registered user reaches the menu pages and is asked to
 * log in again after signing out. Empty or unknown credentials show their messages in the master
 * page's error label, and an auth cookie that can't be read leaves the request on the login form.
 */
using System.Net.Http;
using Xunit;

namespace SUAP.Tests
{
    public class LoginTests
    {
        [Fact]
        public void UserInTheStoreLogsInAndReachesTheMenuPages()
        {
            string name = Site.NewName();
            // Registration runs on its own Site, so the client below starts without its cookies
            // and has to log in by itself.
            new Site().Register(name, "secret1", name + "@example.org", "1");
            var site = new Site();
            site.Login(name, "secret1");
            Assert.EndsWith("/Attivita.aspx", site.Url);
            foreach (string page in new[] { "Carica.aspx", "Visualizza.aspx" })
            {
                site.Get(page);
                Assert.EndsWith("/" + page, site.Url);
                // The sign-out item must be in each menu page's markup.
                Assert.Contains("liSignOutG", site.Html);
            }
        }

        [Theory]
        [InlineData("", "secret1", "Immettere il nome utente!")]
        [InlineData("someone", "", "Immettere la password!")]
        [InlineData("nobody-here", "wrong1", "Nome utente o password non valida!")]
        public void LoginErrorsShowInTheMasterErrorDiv(string user, string password, string message)
        {
            var site = new Site();
            site.Login(user, password);
            Assert.Equal(message, site.Error);
        }

        [Fact]
        public void UndecryptableAuthCookieLeavesTheRequestAnonymous()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, Site.Root + "Login.aspx");
            // The cookies are written by hand, with the handler's cookie handling off, so these
            // unreadable values reach the server exactly as given.
            request.Headers.Add("Cookie", ".MONOAUTH=AAAA; .ASPXAUTH=AAAA");
            var response = new HttpClient(new HttpClientHandler { UseCookies = false }).SendAsync(request).Result;
            Assert.True(response.IsSuccessStatusCode);
            // The login form comes back with a success status, not an error page.
            Assert.Contains("txtUserName", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MenuPageAsksForLoginAndLoginReturnsThere()
        {
            string name = Site.NewName();
            new Site().Register(name, "secret1", name + "@example.org", "1");
            var site = new Site();
            site.Get("Carica.aspx");
            // An anonymous request is sent to the login page with the asked page in ReturnUrl, and
            // posting the form there must lead back to it.
            Assert.Contains("/Login.aspx?ReturnUrl=", site.Url);
            site.Post("btnLogin", "txtUserName", name, "txtPassword", "secret1");
            Assert.EndsWith("/Carica.aspx", site.Url);
            site.Get("Signout.aspx");
            // After sign-out the same client is anonymous again, so the next menu page redirects
            // to login.
            site.Get("Attivita.aspx");
            Assert.Contains("/Login.aspx?ReturnUrl=", site.Url);
        }
    }
}
