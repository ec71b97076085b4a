/*
 * Reads the header lines and characteristic-curve points of a sorption chiller from an import
 * file, then completes them into a finished machine. A caller passes each header key and value to
 * KopfSetzen, which collects them in a shared Angaben object. Each PUNKT row goes to PunktLesen,
 * which turns it into a KenndatenSorptionModel. Abschliessen runs last, once all lines are read.
 * It checks the collected Angaben against the KaeltemaschineModel, derives missing values and
 * hands the result to KaeltemaschineSorptionCtrl.Vorbereiten. Parse problems come back as message
 * texts, not exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Liest die Kopfangaben und Kennlinienpunkte einer Sorptions-Kaeltemaschine aus einer Importdatei und
/// schliesst die gelesenen Angaben zur fertigen Maschine ab.
/// </summary>
public static class SorptionImportLeser
{
    /// <summary>Zeilenschluessel der Kennlinienpunkte.</summary>
    public const string SCHLUESSEL_PUNKT = "PUNKT";

    /// <summary>Zulaessige relative Abweichung bei der Pruefung von Waermeverhaeltnis und Waermebilanz.</summary>
    public const double BILANZ_TOLERANZ = 0.05;

    /// <summary>
    /// Setzt einen Kopf-Zeilenschluessel (Bauart/Antriebsmedium/Herkunft/…) in den Angaben.
    /// false = das Schluesselwort ist unbekannt. Ist ein Zahlenwert nicht lesbar, wird er leer gesetzt und
    /// gemeldet; ein unbekannter Bauart-, Medium- oder Herkunft-Schluessel gilt als Fehler mit Meldung.
    /// </summary>
    public static bool KopfSetzen(Angaben a, string schluessel, string wert, char trenn, out string fehler)
    {
        fehler = null;
        // Most keys write into the Sorption model; only the drive and heat-rejection amounts go
        // straight onto Angaben, because they are used only for the checks in Abschliessen.
        var s = a.Sorption;
        switch (schluessel)
        {
            case "BAUART":
            case "SORPTION_BAUART":
                // The value is normalised with the same key function as the key itself and is
                // stored only if the schema knows it. After an unknown value the method still
                // returns true and sets Belegt, with fehler carrying the message.
                var bs = KaeltemaschineCsvLeser.Schluessel(wert);
                if (SorptionskaelteSchema.BauartAus(bs) == null)
                { fehler = Text(MyResource.Resource.SOK_IMP_BAUART_UNBEKANNT, wert); break; }
                s.Sorption_Bauart = bs;
                break;

            case "ANTRIEBSMEDIUM":
                var mt = KaeltemaschineCsvLeser.Schluessel(wert);
                if (SorptionskaelteSchema.AntriebsmediumAus(mt) == null)
                { fehler = Text(MyResource.Resource.SOK_IMP_MEDIUM_UNBEKANNT, wert); break; }
                s.Antriebsmedium = mt;
                break;

            case "HERKUNFT":
            case "KENNLINIE_HERKUNFT":
                var ho = KaeltemaschineCsvLeser.Schluessel(wert);
                // Only the two curve origins named here are accepted; the check runs after
                // normalisation.
                if (ho != "DATENBLATT" && ho != "TABELLE")
                { fehler = Text(MyResource.Resource.SOK_IMP_HERKUNFT_UNBEKANNT, wert); break; }
                s.Kennlinie_Herkunft = ho;
                break;

            case "WAERMEVERHAELTNIS":
            case "NENN_WAERMEVERHAELTNIS":
            case "ZETA":
                // Positiv drops zero and negative values: the field becomes null and fehler is
                // set, so a later value derived in Abschliessen can fill it.
                s.Nenn_Waermeverhaeltnis = Positiv(wert, trenn, ref fehler);
                break;
            case "ANTRIEBSWAERME":
            case "NENN_ANTRIEBSWAERME":
                a.AntriebswaermeKw = Positiv(wert, trenn, ref fehler);
                break;
            case "RUECKKUEHLWAERME":
            case "NENN_RUECKKUEHLWAERME":
                a.RueckkuehlwaermeKw = Positiv(wert, trenn, ref fehler);
                break;
            case "NENN_ANTRIEB_C":
            case "ANTRIEB":
            case "ANTRIEB_C":
            case "HEIZWASSER":
            case "NENN_ANTRIEB":
                // Temperatures go through Zahl rather than Positiv, so zero and negative Celsius
                // values are valid.
                s.Nenn_Antrieb_C = Zahl(wert, trenn, ref fehler);
                break;
            case "ANTRIEB_SPREIZUNG":
            case "HEIZWASSER_SPREIZUNG":
            case "NENN_ANTRIEB_SPREIZUNG_K":
                s.Nenn_Antrieb_Spreizung_K = Positiv(wert, trenn, ref fehler);
                break;
            case "NENN_KUEHLWASSER_C":
            case "NENN_KUEHLWASSER":
            case "KUEHLWASSER":
            case "KUEHLWASSER_C":
                s.Nenn_Kuehlwasser_C = Zahl(wert, trenn, ref fehler);
                break;
            case "KUEHLWASSER_SPREIZUNG":
            case "NENN_KUEHLWASSER_SPREIZUNG_K":
                s.Nenn_Kuehlwasser_Spreizung_K = Positiv(wert, trenn, ref fehler);
                break;
            case "NENN_KALTWASSER":
            case "NENN_KALTWASSER_C":
            case "KALTWASSER":
            case "KALTWASSER_C":
                s.Nenn_Kaltwasser_C = Zahl(wert, trenn, ref fehler);
                break;
            case "KALTWASSER_SPREIZUNG":
            case "NENN_KALTWASSER_SPREIZUNG_K":
                s.Nenn_Kaltwasser_Spreizung_K = Positiv(wert, trenn, ref fehler);
                break;
            case "ANTRIEB_MIN":
            case "ANTRIEB_MIN_C":
                s.Antrieb_Min_C = Zahl(wert, trenn, ref fehler);
                break;
            case "ANTRIEB_MAX":
            case "ANTRIEB_MAX_C":
                s.Antrieb_Max_C = Zahl(wert, trenn, ref fehler);
                break;
            case "KUEHLWASSER_MIN":
            case "KUEHLWASSER_MIN_C":
                s.Kuehlwasser_Min_C = Zahl(wert, trenn, ref fehler);
                break;
            case "KUEHLWASSER_MAX":
            case "KUEHLWASSER_MAX_C":
                s.Kuehlwasser_Max_C = Zahl(wert, trenn, ref fehler);
                break;
            case "HILFSSTROM":
            case "HILFSSTROM_KW":
                // Zero is allowed here: NichtNegativ rejects only values below zero.
                s.Hilfsstrom_kW = NichtNegativ(wert, trenn, ref fehler);
                break;
            case "ANFAHRVERLUST_KWH":
            case "ANFAHRVERLUST":
                s.Anfahrverlust_kWh = NichtNegativ(wert, trenn, ref fehler);
                break;
            case "MINDESTLAUFZEIT":
            case "MINDESTLAUFZEIT_MIN":
                // The minutes are rounded to the nearest integer, for example 12.6 becomes 13;
                // Math.Round uses banker's rounding, so 12.5 becomes 12. An invalid or empty value
                // leaves the field null.
                s.Mindestlaufzeit_min = Positiv(wert, trenn, ref fehler) is double minuten ? (int)Math.Round(minuten) : null;
                break;

            default:
                return false;   // unbekannt — der Aufrufer entscheidet (ignorieren)
        }
        // Set only for recognised keys, including those whose value failed to parse.
        a.Belegt = true;
        return true;
    }

    /// <summary>
    /// Wertet die Datenzeile eines Punktes aus:
    ///   PUNKT ; antrieb_C ; kuehl_C ; kalt_C ; kaelte_kW ; antriebswaerme_kW
    /// </summary>
    public static KenndatenSorptionModel PunktLesen(string[] f, char trenn, out string fehler)
    {
        fehler = null;
        // f[0] holds the key, so a row whose first value is missing or not a number is not treated
        // as a point; it returns null with no message.
        if (f.Length < 2 || KaeltemaschineCsvLeser.Zahl(f[1], trenn) == null) return null;  // kein Punkt

        // Takes columns 1 to 5; a missing column becomes null, so a short row fails the next check
        // instead of throwing.
        var v = Enumerable.Range(1, 5).Select(i => i < f.Length ? KaeltemaschineCsvLeser.Zahl(f[i], trenn) : null)
                                      .ToArray();
        // Temperatures may have any sign, but cooling output (v[3]) and drive heat (v[4]) must be
        // above zero.
        if (v.Any(x => x == null) || v[3] <= 0 || v[4] <= 0)
        { fehler = MyResource.Resource.SOK_IMP_PUNKT_UNGUELTIG; return null; }

        return new KenndatenSorptionModel
        {
            Antrieb_C = v[0].Value,
            Kuehlwasser_C = v[1].Value,
            Kaltwasser_C = v[2].Value,
            Kaelteleistung_kW = v[3].Value,
            Antriebswaerme_kW = v[4].Value,
        };
    }

    /// <summary>
    /// Schliesst die gelesenen Angaben zur fertigen Sorptions-Kaeltemaschine ab: prueft Waermeverhaeltnis und
    /// Waermebilanz, bereitet die Kennlinie vor und sammelt Hinweise. null = in Ordnung, sonst die Fehlermeldung.
    /// </summary>
    public static string Abschliessen(KaeltemaschineModel m, Angaben a, double? kaltwasserC, List<string> hinweise)
    {
        var s = a.Sorption;
        // The first checks run in order and the first failure ends the method, so later steps can
        // rely on the absence of existing curve points and EER and on a set Bauart.
        if (m.Kennlinie.Count > 0)         return MyResource.Resource.SOK_IMP_KEIN_KENNFELD;

        if (m.Nenn_EER != null)           return MyResource.Resource.SOK_MSG_KOPF_EER;

        if (string.IsNullOrEmpty(m.Geraeteart)) m.Geraeteart = "ABSORPTION";

        if (string.IsNullOrEmpty(s.Sorption_Bauart)) return MyResource.Resource.SOK_MSG_BAUART_FEHLT;

        // A chilled-water temperature from the caller only fills a gap; a value from the file
        // wins.
        s.Nenn_Kaltwasser_C ??= kaltwasserC;

        if (a.AntriebswaermeKw != null && m.Nennkaelteleistung_kW is > 0)
        {
            // Derived ratio, cooling output over drive heat, for example 100 kW / 140 kW = 0.7143.
            var zetaTextAbzuweichung = m.Nennkaelteleistung_kW.Value / a.AntriebswaermeKw.Value;

            // With a stated ratio of 0.7 the allowed deviation is 0.05 × 0.7 = 0.035. The derived
            // 0.7143 differs by 0.0143 and passes, and the stated 0.7 is kept.
            if (s.Nenn_Waermeverhaeltnis != null
                && Math.Abs(s.Nenn_Waermeverhaeltnis.Value - zetaTextAbzuweichung) > BILANZ_TOLERANZ * s.Nenn_Waermeverhaeltnis.Value)
                return MyResource.Resource.SOK_IMP_ZETA_WIDERSPRUCH;

            // Only when no ratio was given is the derived one stored, rounded to four decimals.
            // The heat-balance check below uses it, so this block must run first.
            s.Nenn_Waermeverhaeltnis ??= Math.Round(zetaTextAbzuweichung, 4);
        }

        if (a.RueckkuehlwaermeKw != null && m.Nennkaelteleistung_kW is > 0 && s.Nenn_Waermeverhaeltnis is > 0)
        {
            // Heat to reject is the cooling output plus the drive heat (cooling / ratio) plus
            // auxiliary power. For example, 100 × (1 + 1/0.7) + 2 = 244.86 kW; a stated 250 kW is
            // 2.1% off and passes.
            var erwartet = m.Nennkaelteleistung_kW.Value
                         * (1 + 1 / s.Nenn_Waermeverhaeltnis.Value)
                         + (s.Hilfsstrom_kW ?? 0);

            // The deviation is relative to the expected value. The message shows the stated value,
            // the expected value and the tolerance as a percentage (5).
            if (Math.Abs(a.RueckkuehlwaermeKw.Value - erwartet) / erwartet > BILANZ_TOLERANZ)
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SOK_IMP_BILANZ,
                                     Zahltext(a.RueckkuehlwaermeKw.Value), Zahltext(erwartet), Zahltext(BILANZ_TOLERANZ * 100));
        }

        // The model must carry the Sorption data before Vorbereiten, which works only on m.
        m.Sorption = s;
        var fehler = KaeltemaschineSorptionCtrl.Vorbereiten(m);
        if (fehler != null) return fehler;

        // Stuetzstellen and, below, s.Bauart are read only after Vorbereiten has succeeded.
        if (s.Stuetzstellen.Count > 0)
        {
            hinweise.Add(m.Bezeichner + ": " + string.Format(CultureInfo.CurrentCulture,
                         MyResource.Resource.SOK_IMP_HINWEIS_ANPASSUNG, s.Stuetzstellen.Count,
                         Zahltext(s.Kennlinie_Guete ?? 0), s.Kennlinie_Herkunft));
            // For adsorption machines, a further hint is added when every point has the same
            // chilled-water temperature, rounded to 0.1.
            if (Sorptionskaeltemaschine.IstAdsorption(s.Bauart.Value)
                && s.Stuetzstellen.Select(p => Math.Round(p.Kaltwasser_C, 1)).Distinct().Count() == 1)
                hinweise.Add(m.Bezeichner + ": " + string.Format(CultureInfo.CurrentCulture,
                             MyResource.Resource.SOK_IMP_HINWEIS_KALTWASSER_FEST, Zahltext(s.Stuetzstellen[0].Kaltwasser_C)));
        }
        else
        {
            // Without points the machine relies on a typical curve; if Rueckfall returns null, the
            // hint shows "—".
            var pruefung = KaeltemaschineSorptionCtrl.Rueckfall(m);
            hinweise.Add(m.Bezeichner + ": " + string.Format(CultureInfo.CurrentCulture,
                         MyResource.Resource.SOK_IMP_HINWEIS_TYPKENNFELD, pruefung?.Bezeichner ?? "—"));
        }

        // An existing description is kept; only a missing one is filled with the curve origin.
        m.Beschreibung ??= string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SOK_IMP_BESCHREIBUNG,
                                         s.Kennlinie_Herkunft);
        return null;
    }

    // Meldungstext aus Vorlage und Wert
    private static string Text(string vorlage, string wert)
        => string.Format(CultureInfo.CurrentCulture, vorlage, wert);

    /// <summary>Zahlendarstellung fuer Meldungen und Hinweise: hoechstens zwei Nachkommastellen.</summary>
    private static string Zahltext(double x)
        => x.ToString("0.##", CultureInfo.CurrentCulture);

    /// <summary>Zahl lesen — ein leerer Wert ergibt null ohne Meldung, ein nicht lesbarer Wert null mit Meldung.</summary>
    private static double? Zahl(string wert, char trenn, ref string fehler)
    {
        var v = KaeltemaschineCsvLeser.Zahl(wert, trenn);
        // Whitespace-only input counts as empty, so it gives no message.
        if (v == null && !string.IsNullOrWhiteSpace(wert))
            fehler = Text(MyResource.Resource.SOK_IMP_ZAHL_UNGUELTIG, wert);
        return v;
    }

    /// <summary>
    /// A number above zero; zero or negative gives null with a message, and empty stays null
    /// without one.
    /// </summary>
    private static double? Positiv(string wert, char trenn, ref string fehler)
    {
        var v = Zahl(wert, trenn, ref fehler);
        if (v is <= 0)
        { fehler = Text(MyResource.Resource.SOK_IMP_ZAHL_UNGUELTIG, wert); return null; }   // ungueltig = leer
        return v;
    }

    /// <summary>
    /// Like Positiv, but zero is accepted.
    /// </summary>
    private static double? NichtNegativ(string wert, char trenn, ref string fehler)
    {
        var v = Zahl(wert, trenn, ref fehler);
        if (v is < 0)
        { fehler = Text(MyResource.Resource.SOK_IMP_ZAHL_UNGUELTIG, wert); return null; }
        return v;
    }

    /// <summary>Was aus der Datei uebernommen und beim Abschliessen ausgewertet wird.</summary>
    public sealed class Angaben
    {
        /// <summary>
        /// Each Angaben starts with its own model, so one instance must be used per imported
        /// machine.
        /// </summary>
        public KaeltemaschineSorptionModel Sorption { get; } =
            new() { Antriebsmedium = "HEIZWASSER" };      // Heizwasser ist das voreingestellte Antriebsmedium
        /// <summary>
        /// Filled by KopfSetzen and read only by the checks in Abschliessen; it is not copied into
        /// the machine model.
        /// </summary>
        public double? AntriebswaermeKw;
        public double? RueckkuehlwaermeKw;
        public bool Belegt;                                // mindestens eine Kopfzeile wurde erkannt
    }
}
