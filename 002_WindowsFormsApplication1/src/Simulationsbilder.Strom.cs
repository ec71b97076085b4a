namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>
        /// Der Strombedarf aufgeschlüsselt: direkt mit PV gedeckt, übrige Deckung und
        /// verbleibender Bedarf.
        /// </summary>
        public static Zeichnung.Zeichenmodell PvBedarfBilanz(Simulationsbildsprache s, double strombedarf, double genutzt, double reststrombedarf) =>
            PvBedarfBilanz(s, PvBedarfsteile.Aus(strombedarf, genutzt, 0, reststrombedarf));
    }
}
