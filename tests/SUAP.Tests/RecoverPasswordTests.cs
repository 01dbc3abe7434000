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

        [Theory]
        [InlineData("Username")]
        [InlineData("Email")]
        public void NewPasswordIsMailedAndReplacesTheOldOne(string type)
        {
            string name = Site.NewName(), email = name + "@example.org";
            new Site().Register(name, "secret1", email, "1");
            Assert.Equal("", Recover(type, type == "Email" ? email : name));

            string mail = Directory.GetFiles("../../../../../.run/mail/new").Select(File.ReadAllText).Single(m => m.Contains("\nTo: " + email));
            Assert.Contains("Username: " + name + " ", mail);
            string password = Regex.Match(mail, "Password: (\\w{6}) ").Groups[1].Value;
            var site = new Site();
            site.Login(name, password);
            Assert.EndsWith("/Attivita.aspx", site.Url);
            site = new Site();
            site.Login(name, "secret1");
            Assert.Equal("Nome utente o password non valida!", site.Error);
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
