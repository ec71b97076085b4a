using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bildsprache des Berichts: Text- und Zahlensprache sind getrennt und je
    /// Aufruf mitzugeben; der Bericht setzt beide nach dem Berichtsschalter
    /// (DE/EN).
    /// </summary>
    public sealed class Simulationsbildsprache
    {
        /// <summary>Sprache der Texte aus den Ressourcen.</summary>
        public CultureInfo Texte { get; init; }
        /// <summary>Zahlensprache der Bildbeschriftung.</summary>
        public CultureInfo Zahlen { get; init; }

        /// <summary>
        /// Text and number language are set from the same switch, but they are kept separate so
        /// each can be passed per call.
        /// </summary>
        public static Simulationsbildsprache Bericht(bool englisch) =>
            new Simulationsbildsprache
            {
                Texte = CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE"),
                Zahlen = CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE"),
                Monate = englisch ? Simulationsbilder.MONATE_EN : Simulationsbilder.MONATE_DE,
            };

        /// <summary>
        /// A missing resource shows the key itself instead of null.
        /// </summary>
        internal string T(string schluessel) =>
            MyResource.Resource.ResourceManager.GetString(schluessel, Texte) ?? schluessel;

        /// <summary>Die Einordnungszeile "Summe = 100 %" in der Zahlensprache.</summary>
        internal string Hundert(double summe) =>
            string.Format(Zahlen ?? CultureInfo.CurrentCulture, T("SIMERG_BILD_HUNDERT"),
                summe.ToString("N2", Zahlen ?? CultureInfo.CurrentCulture));

        /// <summary>Monatsbezeichner.</summary>
        public IReadOnlyList<string> Monate { get; init; } = Simulationsbilder.MONATE_DE;

        /// <summary>
        /// Default instance with no cultures set: texts follow the resource manager's current UI
        /// culture, numbers the current culture, and months are German.
        /// </summary>
        public static Simulationsbildsprache Anzeige { get; } = new Simulationsbildsprache();
    }

    /// <summary>
    /// Waermeanteile eines Bildes.
    /// </summary>
    public sealed class Waermeanteile
    {
        public double Waermepumpe, Solarthermie, Heizstab, Heizkessel, Bhkw,
            Kopplung, Rest, KopplungWaermepumpe;
        public bool MitWaermepumpe, MitSolarthermie, MitHeizstab, MitHeizkessel, MitBhkw;
        public IReadOnlyList<string> Kaskade;
    }
}
