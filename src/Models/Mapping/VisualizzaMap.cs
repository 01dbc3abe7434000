/*
 * Entity Framework fluent mapping of Visualizza to the Visualizza table: Id is the primary key,
 * the eight text fields are required with at most 128 characters, and every property maps to a
 * column of the same name.
 */
using System.Data.Entity.ModelConfiguration;

namespace SUAP.Models.Mapping
{
    public class VisualizzaMap : EntityTypeConfiguration<Visualizza>
    {
        public VisualizzaMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.VisDenominazione)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisIndirizzo)
                .IsRequired()
                .HasMaxLength(128);

            // Latitude and longitude are stored as required text, not as numbers, so any string up
            // to 128 characters is accepted.
            this.Property(t => t.VisLatitude)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisLongitude)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisGiorni)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisApertura)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisTelefono)
                .IsRequired()
                .HasMaxLength(128);

            this.Property(t => t.VisContatti)
                .IsRequired()
                .HasMaxLength(128);

            // Table & Column Mappings
            this.ToTable("Visualizza");
            this.Property(t => t.Id).HasColumnName("Id");
            // VisId gets no key or constraint here; Id is the key, so this mapping does not keep
            // VisId values unique.
            this.Property(t => t.VisId).HasColumnName("VisId");
            this.Property(t => t.VisDenominazione).HasColumnName("VisDenominazione");
            this.Property(t => t.VisIndirizzo).HasColumnName("VisIndirizzo");
            this.Property(t => t.VisLatitude).HasColumnName("VisLatitude");
            this.Property(t => t.VisLongitude).HasColumnName("VisLongitude");
            this.Property(t => t.VisGiorni).HasColumnName("VisGiorni");
            this.Property(t => t.VisApertura).HasColumnName("VisApertura");
            this.Property(t => t.VisTelefono).HasColumnName("VisTelefono");
            this.Property(t => t.VisContatti).HasColumnName("VisContatti");
            // VisStato gets only a column name; as a non-nullable bool it is required by
            // convention.
            this.Property(t => t.VisStato).HasColumnName("VisStato");
        }
    }
}
