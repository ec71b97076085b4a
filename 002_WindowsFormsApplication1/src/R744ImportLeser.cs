/*
 * Reads R744 cycle settings from the header key/value pairs of a chiller CSV import and attaches
 * them to a chiller model. KopfSetzen is called once per header key. It maps several alias
 * spellings onto one field of the R744 model held in an Angaben object, and records a localized
 * error when a value cannot be read. After the header, Abschliessen fills in defaults, derives
 * missing nominal values from the first curve point, prepares the cycle through
 * KaeltemaschineR744Ctrl.Vorbereiten and collects notes for the user. JaNein and Zahl share one
 * rule: a blank value means "not given", while an unreadable non-blank value sets the error.
 */
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Kreisprozess-Angaben einer CSV-Zeile für eine R744-Kältemaschine (KaeM-Import).
/// </summary>
public static class R744ImportLeser
{
    /// <summary>
    /// Carries the R744 model being filled across repeated KopfSetzen calls until Abschliessen
    /// takes it over.
    /// </summary>
    public sealed class Angaben
    {
        public KaeltemaschineR744Model R744 { get; } = new KaeltemaschineR744Model();
        /// <summary>Mindestens eine R744-Angabe vorhanden.</summary>
        public bool Belegt;
    }

    /// <summary>
    /// Kopf-Schlüssel aus der CSV-Zeile übernehmen. Gibt <c>false</c>, wenn der
    /// Schlüssel nicht zur R744-Erweiterung gehört, und setzt bei ungültigem Wert
    /// <c>fehler</c> (lokalisiert).
    /// </summary>
    public static bool KopfSetzen(Angaben a, string schluessel, string wert,
                                  char trenn, out string? fehler)
    {
        // The error is reset first, so after the call it describes only this key's value.
        fehler = null;
        KaeltemaschineR744Model m = a.R744;
        switch (schluessel)
        {
            case "KREISPROZESS_WEG":
            case "KREISPROZESS":
                // The value is normalised by Schluessel and only "R744" is accepted. A blank value
                // leaves the field unchanged without error, while any other value, such as "R290",
                // sets the error.
                string weg = KaeltemaschineCsvLeser.Schluessel(wert);
                if (weg == "R744")
                    m.Kreisprozess_Weg = "R744";
                else if (weg.Length > 0)
                    fehler = Text(schluessel);
                break;
            case "GASKUEHLER_APPROACH":
            case "GASKUEHLER_APPROACH_K":
            case "APPROACH":
            case "APPROACH_K":
                // Aliases write the same field, so a later alias overwrites an earlier one. A
                // blank value yields null from Zahl and clears any value set before.
                m.Gaskuehler_Approach_K = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "VERFLUESSIGER_GRAEDIGKEIT":
            case "VERFLUESSIGER_GRAEDIGKEIT_K":
                m.Verfluessiger_Graedigkeit_K = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "VERFLUESSIGUNG_MIN":
            case "VERFLUESSIGUNG_MIN_C":
                m.Verfluessigung_Min_C = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "UNTERKUEHLUNG":
            case "UNTERKUEHLUNG_K":
                m.Unterkuehlung_K = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "UMSCHALTGRENZE_C":
            case "UMSCHALT":
            case "UMSCHALT_C":
            case "UMSCHALTGRENZE":
                m.Umschalt_C = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "VERDAMPFER_GRAEDIGKEIT":
            case "VERDAMPFER_GRAEDIGKEIT_K":
                m.Verdampfer_Graedigkeit_K = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "UEBERHITZUNG":
            case "UEBERHITZUNG_K":
                m.Ueberhitzung_K = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "HOCHDRUCK_MAX":
            case "HOCHDRUCK_MAX_BAR":
                m.Hochdruck_Max_bar = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "ETAIS_A":
                m.EtaIs_a = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "ETAIS_B":
                m.EtaIs_b = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "LAMBDAV_A":
                m.LambdaV_a = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "LAMBDAV_B":
                m.LambdaV_b = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "VARIANTENFAKTOR":
                m.Variantenfaktor = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "SYSTEMVARIANTE":
                string var = KaeltemaschineCsvLeser.Schluessel(wert);
                // An empty normalised value is stored as null rather than as an empty string.
                m.Systemvariante = var.Length == 0 ? null : var;
                break;
            case "EJEKTOR_WIRKUNGSGRAD":
            case "ETA_EJ":
                m.EjektorWirkungsgrad = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "MITTELDRUCK_BAR":
            case "MITTELDRUCK":
                m.MitteldruckBar = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "MITTELDRUCK_MAX_BAR":
            case "MITTELDRUCK_MAX":
                m.MitteldruckMaxBar = Zahl(wert, trenn, schluessel, ref fehler);
                break;
            case "EJEKTOR_NUR_TRANSKRITISCH":
                m.EjektorNurTranskritisch = JaNein(wert, schluessel, ref fehler);
                break;
            // Unknown keys leave Belegt untouched and return false, so the caller can treat the
            // key as not belonging to R744.
            default:
                return false;
        }
        // Reached for every recognised key, even when the value was blank or produced an error.
        a.Belegt = true;
        return true;
    }

    /// <summary>
    /// Nach dem Nenn-Kopf: Model um die R744-Angaben vervollständigen,
    /// fehlende Nennwerte vom ersten Stützpunkt ableiten und den Kreisprozess
    /// einrichten (<see cref="KaeltemaschineR744Ctrl.Vorbereiten"/>).
    /// </summary>
    public static string? Abschliessen(KaeltemaschineModel m, Angaben a, List<string> hinweise)
    {
        KaeltemaschineR744Model r = a.R744;
        // The route is forced to R744 regardless of what the header said.
        r.Kreisprozess_Weg = "R744";
        if (string.IsNullOrWhiteSpace(m.Kaeltemittel))
        {
            m.Kaeltemittel = "R744";
            hinweise.Add(m.Bezeichner + ": " + MyResource.Resource.R744_IMP_HINWEIS_KAELTEMITTEL);
        }
        if (m.Kennlinie.Count > 0)
        {
            // Only the first curve point is used. The ??= assignments fill in nominal values only
            // where none were given.
            KaeltemaschineKenndatenModel k25 = m.Kennlinie[0];
            m.Nennkaelteleistung_kW ??= k25.Kaelteleistung_kW;
            m.Nenn_EER ??= k25.EER;
        }
        // The R744 settings are attached before Vorbereiten, which receives the whole model.
        m.R744 = r;
        string? problem = KaeltemaschineR744Ctrl.Vorbereiten(m);
        // On a problem, Abschliessen returns early: notes added so far stay in hinweise and
        // Beschreibung is not set.
        if (problem is not null)
            return problem;
        if (m.Kennlinie.Count > 0)
            hinweise.Add(m.Bezeichner + ": " + string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.R744_IMP_HINWEIS_ANPASSUNG, m.Kennlinie.Count,
                r.Kennlinie_Guete.GetValueOrDefault().ToString("0.##", CultureInfo.CurrentCulture)));
        else
            hinweise.Add(m.Bezeichner + ": " + MyResource.Resource.R744_IMP_HINWEIS_VORGABEN);
        // A description is generated only when the import did not supply one.
        m.Beschreibung ??= string.Format(CultureInfo.CurrentCulture,
            MyResource.Resource.R744_IMP_BESCHREIBUNG, r.Anpassung_Herkunft);
        return null;
    }

    private static string Text(string schluessel)
        => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_IMP_ANGABE_UNGUELTIG,
                         schluessel);

    /// <summary>
    /// Ja/Nein aus der CSV lesen; leerer Wert = nicht angegeben. Unbekannter
    /// Wert setzt <c>fehler</c>.
    /// </summary>
    internal static bool? JaNein(string wert, string schluessel, ref string? fehler)
    {
        // Null is treated like an empty value, and input is trimmed and upper-cased, so " ja "
        // reads as true.
        switch ((wert ?? "").Trim().ToUpperInvariant())
        {
            case "":
                return null;
            case "JA": case "WAHR": case "TRUE": case "YES": case "1":
                return true;
            case "NO": case "NEIN": case "FALSCH": case "FALSE": case "0":
                return false;
            // An unknown word returns null just like a blank value, so the caller can tell the two
            // cases apart only through fehler.
            default:
                fehler = Text(schluessel);
                return null;
        }
    }

    private static double? Zahl(string wert, char trenn, string schluessel, ref string? fehler)
    {
        double? z = KaeltemaschineCsvLeser.Zahl(wert, trenn);
        // A blank value returns null silently, while a non-blank value such as "abc" that does not
        // parse returns null and sets the error.
        if (z is null && !string.IsNullOrWhiteSpace(wert))
            fehler = Text(schluessel);
        return z;
    }
}
