/*
 * Drives the Visualizza page as a user signed in by registration. It adds records through the
 * page's form, edits and deletes them with postbacks to the RadGrid, exports the grid as CSV, and
 * checks that a failed save adds no row. Each test first empties the table, so the grid's row
 * indexes and the suggested ID are known.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SUAP.Models;
using Xunit;

namespace SUAP.Tests
{
    public class VisualizzaTests
    {
        const string Grid = "ctl00$ContentPlaceHolderRight$RadGrid_Visualizza";

        static Site SignedIn()
        {
            VisualizzaRepositoryTests.Clear();
            var site = new Site();
            site.Register(Site.NewName(), "secret1", "vis@example.org", "1");
            site.Get("Visualizza.aspx");
            return site;
        }

        static string Add(Site site, string visId, string denominazione, string apertura)
        {
            return site.Post("buttonInsert", "TextBoxId", visId, "TextBoxDenominazione", denominazione, "TextBoxIndirizzo", "Via Roma 1",
                "TextBoxLatitude", "45.1", "TextBoxLongitude", "9.2", "TextBoxGiorni", "lun-ven", "TextBoxApertura", apertura,
                "TextBoxTelefono", "0123", "TextBoxContatti", "info", "RadioButtonsStato", "Si");
        }

        static string IdBox(Site site)
        {
            // The ID box comes prefilled with the next free VisId.
            return Regex.Match(site.Html, "<input type=\"text\" value=\"(\\d+)\" name=\"[^\"]*TextBoxId\"").Groups[1].Value;
        }

        [Fact]
        public void RecordsAreAddedEditedDeletedAndExported()
        {
            var site = SignedIn();
            Assert.Equal("1", IdBox(site));
            Add(site, "1", "Comune Alfa", "8-12");
            Add(site, "2", "Comune Beta", "9-13");
            site.Get("Visualizza.aspx");
            Assert.Contains("Comune Alfa", site.Html);
            Assert.Contains("Comune Beta", site.Html);
            Assert.Equal("3", IdBox(site));

            // A postback naming the grid as event target with Edit$0 opens the first row for
            // editing.
            site.Post(null, "__EVENTTARGET", Grid, "__EVENTARGUMENT", "Edit$0");
            // The edit field's name is found by its current value 8-12, with name before or after
            // value in the tag; the first group that matched holds it.
            string apertura = Regex.Match(site.Html, "<input[^>]*name=\"([^\"]+)\"[^>]*value=\"8-12\"|<input[^>]*value=\"8-12\"[^>]*name=\"([^\"]+)\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
            site.Post(null, "__EVENTTARGET", Grid, "__EVENTARGUMENT", "Update$0", apertura, "14-18");
            Assert.Contains("<td>14-18</td>", site.Html);
            Assert.DoesNotContain("8-12", site.Html);

            // Delete$1 removes the second row, Comune Beta.
            site.Post(null, "__EVENTTARGET", Grid, "__EVENTARGUMENT", "Delete$1");
            Assert.DoesNotContain("Comune Beta", site.Html);
            Assert.Contains("Comune Alfa", site.Html);

            // An image button is clicked by posting its .x and .y coordinates; the answer is the
            // CSV text, not a page.
            string csv = site.Post(null, site.Name("ImageButton2") + ".x", "1", site.Name("ImageButton2") + ".y", "1");
            Assert.StartsWith("\"Id\",\"VisId\",\"VisDenominazione\"", csv);
            Assert.Contains("\"Comune Alfa\",\"Via Roma 1\",\"45.1\",\"9.2\",\"lun-ven\",\"14-18\"", csv);
            Assert.DoesNotContain("Comune Beta", csv);
        }

        [Fact]
        public void FailedSaveShowsItsMessageAndAddsNothing()
        {
            var site = SignedIn();
            // The 129-character denominazione must make the save fail, with a message in the error
            // label and no row in the table.
            Add(site, "1", new string('x', 129), "8-12");
            Assert.NotEqual("", site.Error);
            using (var ctx = new SUAPContext())
                Assert.Equal(0, ctx.Visualizzas.Count());
        }
    }
}
