/*
 * Checks that each menu page marks its own item active and no other item, for a user left signed
 * in by registration.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SUAP.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData("Attivita.aspx", "liAttivita")]
        [InlineData("Carica.aspx", "liCarica")]
        public void PageMarksOnlyItsOwnMenuItemActive(string page, string item)
        {
            var site = new Site();
            site.Register(Site.NewName(), "secret1", "menu@example.org", "1");
            string html = site.Get(page);
            foreach (string li in new[] { "liAttivita", "liCarica", "liVisualizza", "liSignOutG" })
                Assert.Equal(li == item, Regex.IsMatch(html, "id=\"[^\"]*_" + li + "\" class=\"active\""));
        }
    }
}
