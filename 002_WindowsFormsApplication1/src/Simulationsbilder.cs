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

    /// <summary>
    /// Die Wärmeanteile des Berichts. Sie stehen bei <see cref="Waermeanteile"/>, bis die Bildkette im
    /// Bau ist; danach gehören sie zu den übrigen Berichtsbildern (Berichtsbilder.cs).
    /// </summary>
    public static partial class Berichtsbilder
    {
        /// <summary>
        /// Die Wärmeanteile eines Ergebnisses in MWh. Jeder Erzeuger führt seine Deckung je Wärmekanal
        /// in Prozent des gesamten Wärmebedarfs; auf <paramref name="bedarf"/> bezogen ergibt ihre
        /// Summe seinen Anteil (wie im Energiefluss und in der Kanaldeckung der Kennzahlen).
        /// Wärmepumpe und Heizstab teilen sich die Deckung der Wärmepumpe nach ihrem Anteil an der
        /// gemeinsamen Wärme (der Heizstab wandelt seinen Strom ganz in Wärme), so wie der Energiefluss
        /// Heizkessel und Elektrokessel in ihrer gemeinsamen Deckung teilt. Dazu die genutzte
        /// Kopplungswärme der Kältemaschinen und der Wärmepumpenmodule und der Wärmerestbedarf als
        /// ungedeckter Rest. Ohne Ergebnis <c>null</c>.
        /// </summary>
        public static Waermeanteile Anteile(ErgebnisModel e, double bedarf, IReadOnlyList<string> kaskade)
        {
            if (e == null) return null;
            ErgebnisWaermepumpeModel wp = e.Waermepumpe;
            double wpDeckung = Deckung(wp?.Deckung_Kanal, bedarf);
            double wpWaerme = Positiv(wp?.Waermeproduktion_WP ?? 0);
            double stabWaerme = Positiv(wp?.Stromverbrauch_Heizstab ?? 0);
            double stabAnteil = wpWaerme + stabWaerme > 0 ? stabWaerme / (wpWaerme + stabWaerme) : 0;
            double kopplung = 0, kopplungWp = 0;
            foreach (ErgebnisKaeltemaschineModel km in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
                kopplung += Positiv(km?.Kopplung_Waerme_MWh ?? 0);
            foreach (ErgebnisWaermepumpeModulModel m in wp?.Module ?? new List<ErgebnisWaermepumpeModulModel>())
                kopplungWp += Positiv(m?.Kopplung_Waerme_MWh ?? 0);
            return new Waermeanteile
            {
                Waermepumpe = wpDeckung - wpDeckung * stabAnteil,
                Heizstab = wpDeckung * stabAnteil,
                Solarthermie = Deckung(e.Solarthermie?.Deckung_Kanal, bedarf),
                Heizkessel = Deckung(e.Heizkessel?.Deckung_Kanal, bedarf),
                Bhkw = Deckung(e.BHKW?.Deckung_Kanal, bedarf),
                Kopplung = kopplung,
                KopplungWaermepumpe = kopplungWp,
                Rest = Positiv(e.Energiebedarf?.Waermerestbedarf ?? 0),
                MitWaermepumpe = wp != null,
                MitHeizstab = wp != null && stabWaerme > 0,
                MitSolarthermie = e.Solarthermie != null,
                MitHeizkessel = e.Heizkessel != null,
                MitBhkw = e.BHKW != null,
                Kaskade = kaskade,
            };
        }

        /// <summary>Die Deckung der Wärmekanäle in MWh: Prozent des Gesamtbedarfs mal Bedarf.</summary>
        private static double Deckung(double[] deckungKanal, double bedarf)
        {
            if (deckungKanal == null) return 0;
            double prozent = 0;
            foreach (int kanal in Kanal.KANAELE_WAERME)
                if (kanal < deckungKanal.Length) prozent += Positiv(deckungKanal[kanal]);
            return prozent / 100.0 * Positiv(bedarf);
        }

        /// <summary>Nur endliche, positive Werte zählen; alles andere wird zu null.</summary>
        private static double Positiv(double wert) => double.IsFinite(wert) && wert > 0 ? wert : 0;
    }
}
