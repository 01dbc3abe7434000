/*
 * Entity for one row of the Visualizza table; VisualizzaMap makes Id the key and limits the text
 * properties to required values of at most 128 characters.
 */
namespace SUAP.Models
{
    public class Visualizza
    {
        public int Id { get; set; }
        public int VisId { get; set; }
        public string VisDenominazione { get; set; }
        public string VisIndirizzo { get; set; }
        public string VisLatitude { get; set; }
        public string VisLongitude { get; set; }
        public string VisGiorni { get; set; }
        public string VisApertura { get; set; }
        public string VisTelefono { get; set; }
        public string VisContatti { get; set; }
        public bool VisStato { get; set; }
    }
}
