using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sprache und Zahlenkultur der Berichte. Berichte folgen der Oberflächensprache des
    /// Programms: Englisch, wenn sie englisch ist, sonst Deutsch.
    /// </summary>
    internal static class BerichtTexte
    {
        /// <summary>Werden die Berichte englisch geschrieben?</summary>
        internal static bool Englisch => string.Equals(
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "en", StringComparison.OrdinalIgnoreCase);

        /// <summary>Die Kultur der Berichte (Texte und Zahlen).</summary>
        internal static CultureInfo Kultur => KulturFuer(Englisch);

        /// <summary>Die Kultur eines englischen (en-US) oder deutschen (de-DE) Berichts.</summary>
        internal static CultureInfo KulturFuer(bool englisch)
            => CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE");
    }
}
