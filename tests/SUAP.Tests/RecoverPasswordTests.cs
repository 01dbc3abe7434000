/*
 * Tests password recovery through RecoverPassword.aspx, by user name or by email. A request mails
 * a confirmation link, and opening it once mails a new password that replaces the old one. A mail
 * that can't be sent keeps the old password, and bad input shows its message. Mails are read as
 * files from .run/mail/new.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SUAP.Tests
{
    public class RecoverPasswordTests
    {
        static string Recover(string type, string input)
        {
            var site = new Site();
            site.Get("RecoverPassword.aspx");
            site.Post("ButtonInvia", "DropDownListType", type, "TextBoxInput", input);
            return site.Error;
        }

        static string Mail(string email, string text)
        {
            // SingleOrDefault throws when two mails match and gives null when none does, so each
            // test uses a fresh address.
            return Directory.GetFiles("../../../../../.run/mail/new").Select(File.ReadAllText).SingleOrDefault(m => m.Contains("\nTo: " + email) && m.Contains(text));
        }

        static string LoginPage(string user, string password)
        {
            var site = new Site();
            site.Login(user, password);
            // The page reached after login, relative to Root: Attivita.aspx on success, Login.aspx
            // when refused.
            return site.Url.Substring(Site.Root.Length);
        }

        [Theory]
        [InlineData("Username")]
        [InlineData("Email")]
        public void ConfirmedLinkMailsANewPasswordThatReplacesTheOldOne(string type)
        {
            string name = Site.NewName(), email = name + "@example.org";
            new Site().Register(name, "secret1", email, "1");
            Assert.Equal("", Recover(type, type == "Email" ? email : name));
            // The old password keeps working until the link is opened.
            Assert.Equal("Attivita.aspx", LoginPage(name, "secret1"));

            string link = Regex.Match(Mail(email, "?token="), Regex.Escape(Site.Root) + "(\\S+)").Groups[1].Value;
            var site = new Site();
            site.Get(link);
            Assert.Equal("", site.Error);
            // A second opening of the same link must fail.
            site.Get(link);
            Assert.Equal("Errore! Link di conferma non valido o scaduto.", site.Error);

            string mail = Mail(email, "Password: ");
            Assert.Contains("Username: " + name + " ", mail);
            // The new password is taken as the six word characters after "Password: ".
            Assert.Equal("Attivita.aspx", LoginPage(name, Regex.Match(mail, "Password: (\\w{6}) ").Groups[1].Value));
            Assert.StartsWith("Login.aspx", LoginPage(name, "secret1"));
        }

        [Theory]
        [InlineData("Username")]
        [InlineData("Email")]
        public void FailedMailShowsItsErrorAndKeepsThePassword(string type)
        {
            // The doubled @ gives an address the mail can't be sent to.
            string name = Site.NewName(), email = name + "@@example.org";
            new Site().Register(name, "secret1", email, "1");
            Assert.StartsWith("Errore durante la fase di invio email", Recover(type, type == "Email" ? email : name));
            Assert.Equal("Attivita.aspx", LoginPage(name, "secret1"));
        }

        [Theory]
        [InlineData("Email", "", "La preghiamo di compilare tutti i campi.")]
        [InlineData("Email", "nobody@example.org", "Errore! Email non trovata.")]
        [InlineData("Username", "nobody-here", "Errore! Username non trovato.")]
        public void RecoveryErrorsShowInTheMasterErrorDiv(string type, string input, string message)
        {
            Assert.Equal(message, Recover(type, input));
        }
    }
}
