namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Der PV-Ertrag aufgeschlüsselt: genutzt, Überschuss und Abregelung.</summary>
        public static Zeichnung.Zeichenmodell PvErtragBilanz(Simulationsbildsprache s, double stromproduktion, double genutzt, double abregelung) =>
            PvErtragBilanz(s, PvErtragsteile.Aus(stromproduktion, genutzt, abregelung, 0));
    }
}
