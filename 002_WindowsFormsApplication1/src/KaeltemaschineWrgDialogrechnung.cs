using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Zeile der Vergleichstabelle über die Lufteintrittstemperatur.</summary>
    public sealed record R744WrgVorschauzeile(
        double LufteintrittC, double HochdruckBar, double Eer,
        double WaermeJeKwhKaelte, R744WrgKennzeichen Kennzeichen);

    /// <summary>
    /// Vorschau der R744-Vergleichstabelle: drei Lufteintritte bei festem Betriebspunkt,
    /// je Zeile Hochdruck, EER und Wärme je kWh Kälte.
    /// </summary>
    public sealed record R744WrgVorschau(
        IReadOnlyList<R744WrgVorschauzeile> Zeilen,
        double KaltwasserC, double RuecklaufC, double VorlaufC,
        double Grenzleistungszahl, double HochdruckMaxBar, string Meldung)
    {
        /// <summary>
        /// A null message becomes an empty string, so Meldung is never null; all numeric fields are
        /// NaN.
        /// </summary>
        public static R744WrgVorschau Ohne(string meldung) =>
            new(Array.Empty<R744WrgVorschauzeile>(), double.NaN, double.NaN, double.NaN,
                double.NaN, double.NaN, meldung ?? "");
    }

    /// <summary>
    /// Die reine Rechnung der R744-WRG-Vorschau (Dialog Kälteversorgung) – über die Lufteintrittstemperatur,
    /// nicht in den Einzelstunden.
    /// </summary>
    public static class KaeltemaschineWrgDialogrechnung
    {
        /// <summary>Feste Betriebspunkte der Vergleichstabelle – 10/20/30 °C Lufteintritt.</summary>
        public static readonly IReadOnlyList<double> LUFTEINTRITTE_C = new double[] { 10, 20, 30 };

        /// <summary>'Unbegrenzt' für die Senke in der Vorschau: die Senke nimmt die ganze Wärme auf.</summary>
        private const double SENKE_UNBEGRENZT_KW = 1_000_000;

        /// <summary>
        /// R744-Vorschau. Nicht verfügbar → Vorschau ohne Zeilen mit Meldung. Fehlende Werte für
        /// Grenzleistungszahl und Pinch ergeben 3, fehlende Hochdruck- und Leistungsgrenzen die Festwerte.
        /// </summary>
        public static R744WrgVorschau Vorschau(KaeltemaschineModel m, double? kuehlVorlaufC, double? ruecklaufC,
            double? vorlaufC, double? grenzleistungszahl, double? hochdruckMaxBar, double? pinchK,
            double? wrgLeistungMaxKw)
        {
            // Without a model or a selected cycle the preview stays empty with an empty message,
            // so the dialog has no reason text to show.
            if (m == null || !KaeltemaschineR744Ctrl.KreisprozessGewaehlt(m))
                return R744WrgVorschau.Ohne("");
            // A non-null result is the reason the device cannot run and is shown as the message.
            string geraet = R744Lauf.Pruefen(m);
            if (geraet != null)
                return R744WrgVorschau.Ohne(geraet);

            R744Geraet g = R744Lauf.Geraet(m);
            // Ohne gültige Senke (Vorlauf über dem Rücklauf) gibt es keine Vorschau.
            if (!ruecklaufC.HasValue || !vorlaufC.HasValue
                || double.IsNaN(ruecklaufC.Value) || double.IsNaN(vorlaufC.Value) || vorlaufC.Value <= ruecklaufC.Value)
                return R744WrgVorschau.Ohne(MyResource.Resource.KMK_WRG_VORSCHAU_OHNE_SENKE);

            // A missing limit coefficient or pinch falls back to 3, as documented above; the
            // user's value is passed through without range checks.
            double b = grenzleistungszahl ?? 3.0;
            // Unlike the displayed limit, this may stay null when the fixed value is null, so the
            // calculation receives no pressure cap from here.
            double? hochdruck = hochdruckMaxBar ?? KaelteFestwerte.KOPPLUNG_WRG_HOCHDRUCK_MAX_BAR;
            // The displayed limit never exceeds the device limit; if neither a user value nor the
            // fixed value exists, the device limit itself is shown.
            double begrenzt = Math.Min(g.HochdruckMaxBar, hochdruckMaxBar ?? KaelteFestwerte.KOPPLUNG_WRG_HOCHDRUCK_MAX_BAR.GetValueOrDefault(g.HochdruckMaxBar));
            double pi = pinchK ?? 3.0;
            double? leistungMax = wrgLeistungMaxKw ?? KaelteFestwerte.KOPPLUNG_WRG_LEISTUNG_MAX_KW;
            double kaltwasserC = Kaltwasser(m, g, kuehlVorlaufC);

            // The cycle is built without a characteristic map, so the preview uses only the device
            // data.
            R744Waermerueckgewinnung rueck = new(KreisprozessR744.OhneKennfeld(g, null));
            if (rueck.NichtVerfuegbar != null)
                // Die Prüfung des Kreisprozesses geht der allgemeinen Meldung vor.
                return R744WrgVorschau.Ohne(rueck.Kreisprozess.Pruefung ?? rueck.NichtVerfuegbar);

            var zeilen = new List<R744WrgVorschauzeile>();
            foreach (double lufteintrittC in LUFTEINTRITTE_C)
            {
                R744WrgStunde stunde = rueck.Stunde(new R744WrgEingang
                {
                    KaeltebedarfKw = g.NennkaelteleistungKw,
                    WaermebedarfKw = SENKE_UNBEGRENZT_KW,
                    LufteintrittC = lufteintrittC,
                    KaltwasserC = kaltwasserC,
                    RuecklaufC = ruecklaufC.Value,
                    VorlaufC = vorlaufC.Value,
                    Grenzleistungszahl = b,
                    HochdruckMaxBar = hochdruck,
                    PinchK = pi,
                    WrgLeistungMaxKw = leistungMax,
                });
                // Heat per unit of cooling, e.g. 150 kW heat at 100 kW cooling gives 1.5; zero or
                // negative cooling yields 0 instead of a division by zero or a negative ratio.
                double w = stunde.KaelteKw > 0 ? stunde.WaermeKw / stunde.KaelteKw : 0;
                zeilen.Add(new R744WrgVorschauzeile(lufteintrittC, stunde.HochdruckBar, stunde.Eer, w, stunde.Kennzeichen));
            }
            // The returned limit coefficient and pressure are the resolved values, not the raw
            // inputs, so the dialog shows what was actually used.
            return new R744WrgVorschau(zeilen, kaltwasserC, ruecklaufC.Value, vorlaufC.Value, b, begrenzt, "");
        }

        /// <summary>
        /// Kaltwasser für die R744-Vorschau: ein gesetzter Wert gilt, sonst der Kühl-Vorlauf des Modells,
        /// sonst der niedrigste Kaltwasserwert der Kennlinie, sonst der Nennwert des Geräts
        /// (mindestens der Kaltwasser-Vorlauf Min des Modells).
        /// </summary>
        internal static double Kaltwasser(KaeltemaschineModel m, R744Geraet g, double? kuehlVorlaufC)
        {
            if (kuehlVorlaufC.HasValue)
                return kuehlVorlaufC.Value;
            if (m.Kuehl_Vorlauf.HasValue)
                return m.Kuehl_Vorlauf.Value;
            // NaN entries are dropped; a missing or all-NaN characteristic curve falls through to
            // the device nominal value.
            List<double> vorlaeufe = m.Kennlinie?.Select(k => k.Kaltwassertemperatur)
                .Where(t => !double.IsNaN(t)).ToList();
            if (vorlaeufe != null && vorlaeufe.Count > 0)
                return vorlaeufe.Min();
            // The model minimum only raises the nominal value, e.g. nominal 6 °C with minimum 8 °C
            // gives 8 °C.
            return m.Kaltwasser_Vorlauf_Min.HasValue
                ? Math.Max(g.NennKaltwasserC, m.Kaltwasser_Vorlauf_Min.Value)
                : g.NennKaltwasserC;
        }

        /// <summary>Hochdruckgrenze des Geräts in bar: ein gesetzter Anwenderwert, sonst 120 bar.</summary>
        public static double GeraetegrenzeBar(double? r744HochdruckMaxBar) =>
            r744HochdruckMaxBar ?? 120.0;
    }

    /// <summary>
    /// Eingabewerte für den WRG-Vorschlagwähler.
    /// </summary>
    public sealed record WrgVorschlagEingang
    {
        public WrgErsatzerzeugerArt Art { get; init; }
        public string Bezeichner { get; init; } = "";
        /// <summary>Jahresarbeitszahl des Ersatzerzeugers.</summary>
        public double? Jahresarbeitszahl { get; init; }
        public double? StrompreisEurKwh { get; init; }
        /// <summary>Preis des Ersatzerzeugers in EUR/kWh.</summary>
        public double? PreisEurKwh { get; init; }
        /// <summary>Träger des Ersatzerzeugers.</summary>
        public string Traegername { get; init; } = "";
        public double? Nutzungsgrad { get; init; }
        public bool MitTraeger { get; init; } = true;
        public bool TraegerAusBrennstoff { get; init; }
    }

    /// <summary>Einzelvorschlag der Grenzleistungszahl.</summary>
    public sealed record WrgGrenzleistungszahlVorschlag(
        double? Wert, string Herleitung, WrgErsatzerzeugerArt Art)
    {
        /// <summary>
        /// Wert is always null here; the reason goes into Herleitung.
        /// </summary>
        public static WrgGrenzleistungszahlVorschlag Ohne(string grund, WrgErsatzerzeugerArt art = WrgErsatzerzeugerArt.Keiner) =>
            new(null, grund ?? "", art);
    }

}
