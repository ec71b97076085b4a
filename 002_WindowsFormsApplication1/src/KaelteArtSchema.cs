using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kälteart einer Bedarfszeile (Spalte <c>Kaelte_Art</c>): Raumkälte oder Prozesskälte, in
    /// den Zuordnungen der Kälteprofile (<c>Z_Projekt_Kaeltebedarf</c>) und der Lastgänge
    /// (<c>Z_ProjektWaermebedarf</c>).
    /// </summary>
    public static class KaelteArtSchema
    {
        public const string SPALTE = "Kaelte_Art";
        public const string PROZESS = "PROZESS";
        public const string TAB_PROFIL = "Z_Projekt_Kaeltebedarf";
        public const string TAB_LASTGANG = "Z_ProjektWaermebedarf";

        /// <summary>Ist die Kälteart Prozesskälte? Groß-/Kleinschreibung und Rand zählen nicht; leer ist Raumkälte.</summary>
        public static bool IstProzess(string art) =>
            string.Equals((art ?? "").Trim(), PROZESS, StringComparison.OrdinalIgnoreCase);

        /// <summary>Führen die Zuordnungen der Kälteprofile die Kälteart?</summary>
        public static bool ProfilLesbar() => DataRepository.SpalteVorhanden(TAB_PROFIL, SPALTE);

        /// <summary>Führen die Zuordnungen der Lastgänge die Kälteart?</summary>
        public static bool LastgangLesbar() => DataRepository.SpalteVorhanden(TAB_LASTGANG, SPALTE);
    }
}
