/*
 * Entity Framework context exposing Visualizza rows through Visualizzas and applying VisualizzaMap
 * when the model is built.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using SUAP.Models.Mapping;

namespace SUAP.Models
{
    public class SUAPContext : DbContext
    {
        static SUAPContext()
        {
            // A null initializer stops Entity Framework from creating or checking the database, so
            // the existing schema must already match the model.
            Database.SetInitializer<SUAPContext>(null);
        }

        public SUAPContext()
            : base("Name=SUAP")
        {
        }

        public DbSet<Visualizza> Visualizzas { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new VisualizzaMap());
        }
    }
}
