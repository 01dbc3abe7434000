/*
 * Tests VisualizzaRepository's next free VisId over the Visualizzas table through SUAPContext. The
 * assembly attribute turns off xUnit's parallel runs, so test classes run one at a time.
 */
using System.Linq;
using SUAP.DAL;
using SUAP.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SUAP.Tests
{
    public class VisualizzaRepositoryTests
    {
        internal static void Clear()
        {
            using (var ctx = new SUAPContext())
            {
                ctx.Visualizzas.RemoveRange(ctx.Visualizzas.ToList());
                ctx.SaveChanges();
            }
        }

        [Fact]
        public void NextUniqueVisIdIsOneOnAnEmptyTableThenTheFirstFree()
        {
            Clear();
            var repo = new VisualizzaRepository();
            Assert.Equal(1, repo.GetNextUniqueVisId());
            using (var ctx = new SUAPContext())
            {
                foreach (int visId in new[] { 1, 2, 4 })
                    ctx.Visualizzas.Add(new Models.Visualizza { VisId = visId, VisDenominazione = "d", VisIndirizzo = "i", VisLatitude = "1", VisLongitude = "2", VisGiorni = "g", VisApertura = "a", VisTelefono = "t", VisContatti = "c" });
                ctx.SaveChanges();
            }
            // With VisIds 1, 2 and 4 stored, the lowest unused value, 3, is expected, not one past
            // the highest.
            Assert.Equal(3, repo.GetNextUniqueVisId());
        }
    }
}
