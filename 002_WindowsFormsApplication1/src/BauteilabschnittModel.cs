/*
 * Numbered section with optional area share, text and source key, which can copy itself.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Untersuchungsabschnitt
    /// </summary>
    public class BauteilabschnittModel
    {
        public int ID;
        public int Nummer;
        public double? Flaechenanteil;
        public string? Text;
        public string? Quellkennung;

        /// <summary>
        /// A shallow copy is enough here, since every field is a value type or an immutable string.
        /// </summary>
        public BauteilabschnittModel Kopie()
        {
            return (BauteilabschnittModel)this.MemberwiseClone();
        }
    }
}
