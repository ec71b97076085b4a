using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Der vorgeschlagene KWKG-Zuschlag einer Anlage mit seiner Herleitung.</summary>
public sealed class KwkgSatzVorschlag
{
    /// <summary>Zuschlag für eingespeisten KWK-Strom, ct/kWh; 0 ohne Satz.</summary>
    public double SatzEinspeisungCt { get; set; }
    /// <summary>Zuschlag für selbst verbrauchten KWK-Strom, ct/kWh; 0 ohne Satz.</summary>
    public double SatzEigenCt { get; set; }
    public string HerleitungEinspeisung { get; set; } = "";
    public string HerleitungEigen { get; set; } = "";
}

/// <summary>Das vorgeschlagene Kontingent an Vollbenutzungsstunden mit seiner Herleitung.</summary>
public sealed class KwkgKontingentVorschlag
{
    public double KontingentH { get; set; }
    /// <summary>Fehlt eine Angabe oder ein Katalogwert, so dass kein Kontingent folgt?</summary>
    public bool Unvollstaendig { get; set; }
    public string Herleitung { get; set; } = "";
}

/// <summary>
/// Der KWKG-Zuschlag nach Leistungsanteilen: je Leistungsstufe i = 1, 2, … ein Satz aus dem
/// Gesetzeskatalog des Jahres; der Satz der Anlage ist der nach den Anteilen der Stufen an der
/// elektrischen Leistung gewichtete Mittelwert. Über der Ausschreibungsgrenze
/// (<c>KWKG_AUSSCHREIBUNG_GRENZE_KW</c>) bestimmt die Ausschreibung den Zuschlag, hier keiner.
/// Katalogschlüssel: <c>KWKG_STUFE_i_GRENZE_KW</c> (obere Grenze; fehlt sie, reicht die Stufe bis
/// zur Anlagenleistung), <c>KWKG_EINSP_STUFE_i_CT</c> und für den selbst verbrauchten Strom je
/// Tatbestand <c>KWKG_EIGEN_{Eigenfall}_STUFE_i_CT</c>.
/// </summary>
public static class KwkgSatzRechner
{
    internal const int MAX_STUFEN = 10;

    public static KwkgSatzVorschlag Vorschlag(double pelKW, int jahr, string? anlagenart, string? eigenfall,
        Func<string, int, GesetzParameter>? katalog, CultureInfo kultur)
    {
        CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
        var v = new KwkgSatzVorschlag();
        if (!(pelKW > 0d))
        {
            v.HerleitungEinspeisung = v.HerleitungEigen =
                BhwTexte.T("WIRT_KWKG_HERLEITUNG_OHNE_LEISTUNG", "ohne elektrische Leistung kein Zuschlag");
            return v;
        }
        double? Wert(string schluessel) => Katalogwert(katalog, schluessel, jahr);
        double grenze = Wert("KWKG_AUSSCHREIBUNG_GRENZE_KW") ?? 500d;
        if (pelKW > grenze)
        {
            v.HerleitungEinspeisung = v.HerleitungEigen = string.Format(k,
                BhwTexte.T("WIRT_KWKG_HERLEITUNG_N1_ZU_GROSS", "über {0:N0} kW bestimmt die Ausschreibung den Zuschlag"), grenze);
            return v;
        }
        (v.SatzEinspeisungCt, v.HerleitungEinspeisung) = Gewichtet(pelKW, "KWKG_EINSP_STUFE_", Wert, k);
        string fall = (eigenfall ?? "").Trim();
        if (fall.Length == 0)
            v.HerleitungEigen = BhwTexte.T("WIRT_KWKG_HERLEITUNG_KEIN_EIGENFALL", "ohne Tatbestand des Eigenverbrauchs kein Zuschlag");
        else if (string.Equals(fall, "KEINER", StringComparison.Ordinal))
            v.HerleitungEigen = BhwTexte.T("WIRT_KWKG_TATBESTAND_ANLAGE_KEINER", "kein Tatbestand: selbst verbrauchter Strom ohne Zuschlag");
        else
            (v.SatzEigenCt, v.HerleitungEigen) = Gewichtet(pelKW, "KWKG_EIGEN_" + fall + "_STUFE_", Wert, k);
        return v;
    }

    /// <summary>Der leistungsgewichtete Satz über die Stufen; eine Stufe ohne Satz zählt 0 und wird genannt.</summary>
    private static (double Satz, string Herleitung) Gewichtet(double pelKW, string praefix, Func<string, double?> wert, CultureInfo k)
    {
        var teile = new List<string>();
        double unten = 0d, summe = 0d;
        bool fehlt = false;
        for (int i = 1; i <= MAX_STUFEN && unten < pelKW; i++)
        {
            double? satz = wert(praefix + i + "_CT");
            double? grenze = wert("KWKG_STUFE_" + i + "_GRENZE_KW");
            // A stage without a rate and without a limit ends the table.
            if (satz == null && grenze == null) break;
            double oben = grenze.HasValue && grenze.Value > unten ? Math.Min(grenze.Value, pelKW) : pelKW;
            if (satz == null) fehlt = true;
            summe += (oben - unten) * (satz ?? 0d);
            // {0} lower limit, {1} upper limit (kW), {2} rate ct/kWh
            teile.Add(string.Format(k, BhwTexte.T("WIRT_KWKG_HERLEITUNG_ZEILE", "{0:N0}–{1:N0} kW: {2:N2} ct/kWh"), unten, oben, satz ?? 0d));
            unten = oben;
            if (grenze == null) break;
        }
        // Output above the last stage limit gets no rate.
        if (unten < pelKW || teile.Count == 0) fehlt = true;
        double mittel = summe / pelKW;
        teile.Add(string.Format(k, BhwTexte.T("WIRT_KWKG_HERLEITUNG_TRANCHEN", "gewichtet {0:N2} ct/kWh bei {1:N0} kW"), mittel, pelKW));
        if (fehlt) teile.Add(BhwTexte.T("WIRT_KWKG_HERLEITUNG_SATZ_FEHLT", "Satz fehlt im Gesetzeskatalog"));
        return (mittel, string.Join(" · ", teile));
    }

    /// <summary>Der Katalogwert im Jahr; ein scheiterndes Nachschlagen gilt als fehlender Wert.</summary>
    internal static double? Katalogwert(Func<string, int, GesetzParameter>? katalog, string schluessel, int jahr)
    {
        try { return katalog?.Invoke(schluessel, jahr)?.Wert; }
        catch { return null; }
    }
}

/// <summary>
/// Das Kontingent förderfähiger Vollbenutzungsstunden nach der Anlagenart: für neue Anlagen der
/// Katalogwert <c>KWKG_VBH_NEU</c>; für modernisierte und nachgerüstete die höchste Stufe
/// i = 1, 2, …, deren Mindestanteil der Kosten an einer Neuanlage
/// (<c>KWKG_VBH_{Art}_STUFE_i_AB_PROZENT</c>) der Kostenanteil erreicht, mit ihren Stunden
/// (<c>KWKG_VBH_{Art}_STUFE_i_H</c>).
/// </summary>
public static class KwkgKontingentRechner
{
    public static KwkgKontingentVorschlag Ableiten(string? anlagenart, double kostenanteil, int jahr,
        Func<string, int, GesetzParameter>? katalog, CultureInfo kultur)
    {
        CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
        string art = (anlagenart ?? "").Trim();
        var v = new KwkgKontingentVorschlag();
        double? Wert(string schluessel) => KwkgSatzRechner.Katalogwert(katalog, schluessel, jahr);
        string fehlt = BhwTexte.T("WIRT_KWKG_HERLEITUNG_SATZ_FEHLT", "Satz fehlt im Gesetzeskatalog");
        if (art.Length == 0)
        {
            v.Unvollstaendig = true;
            v.Herleitung = BhwTexte.T("WIRT_KWKG_KONTINGENT_OHNE_ART", "ohne Anlagenart kein Kontingent");
            return v;
        }
        if (string.Equals(art, "NEU", StringComparison.Ordinal))
        {
            double? h = Wert("KWKG_VBH_NEU");
            if (h == null) { v.Unvollstaendig = true; v.Herleitung = fehlt; return v; }
            v.KontingentH = h.Value;
            v.Herleitung = string.Format(k, BhwTexte.T("WIRT_KWKG_KONTINGENT_NEU", "neue Anlage: {0:N0} h"), h.Value);
            return v;
        }
        if (!(kostenanteil > 0d))
        {
            v.Unvollstaendig = true;
            v.Herleitung = BhwTexte.T("WIRT_KWKG_KONTINGENT_ANTEIL_FEHLT", "ohne Kostenanteil kein Kontingent");
            return v;
        }
        double? stunden = null, ab = null;
        for (int i = 1; i <= KwkgSatzRechner.MAX_STUFEN; i++)
        {
            double? schwelle = Wert("KWKG_VBH_" + art + "_STUFE_" + i + "_AB_PROZENT");
            double? h = Wert("KWKG_VBH_" + art + "_STUFE_" + i + "_H");
            if (schwelle == null || h == null) break;
            // The highest reached stage wins, whatever order the catalogue lists them in.
            if (kostenanteil >= schwelle.Value && (ab == null || schwelle.Value > ab.Value))
            {
                ab = schwelle;
                stunden = h;
            }
        }
        if (stunden == null && Wert("KWKG_VBH_" + art + "_STUFE_1_H") == null)
        {
            v.Unvollstaendig = true;
            v.Herleitung = fehlt;
            return v;
        }
        if (stunden == null)
        {
            // Below the lowest stage the plant gets no hours; that is a result, not a gap.
            v.Herleitung = string.Format(k, BhwTexte.T("WIRT_KWKG_KONTINGENT_ZU_KLEIN", "Kostenanteil {0:N1} % reicht für keine Stufe"), kostenanteil);
            return v;
        }
        v.KontingentH = stunden.Value;
        v.Herleitung = string.Format(k, BhwTexte.T("WIRT_KWKG_KONTINGENT_STUFE", "Kostenanteil {0:N1} % ab {1:N0} %: {2:N0} h"),
            kostenanteil, ab!.Value, stunden.Value);
        return v;
    }
}

/// <summary>Die Anzeige eines Satzes und ob der angesetzte Satz vom Vorschlag abweicht.</summary>
public static class KwkgSatzHerkunft
{
    /// <summary>Der Satz in ct/kWh mit vier Nachkommastellen, wie die Eingabefelder ihn führen.</summary>
    public static string Satz(double ct, CultureInfo kultur) => ct.ToString("N4", kultur ?? CultureInfo.CurrentCulture);

    /// <summary>Weicht der Satz auf vier Nachkommastellen vom Vorschlag ab?</summary>
    public static bool Abweichend(double satzCt, double vorschlagCt) =>
        Math.Round(satzCt, 4) != Math.Round(vorschlagCt, 4);

    /// <summary>Der Vermerk zu einem eigenen, vom Vorschlag abweichenden Satz; sonst leer (auch ohne eigenen Satz).</summary>
    public static string Vermerk(double angesetztCt, double vorschlagCt, CultureInfo kultur) =>
        angesetztCt > 0d && Abweichend(angesetztCt, vorschlagCt)
            ? string.Format(kultur ?? CultureInfo.CurrentCulture,
                BhwTexte.T("WIRT_KWKG_SATZ_QUELLE_ANLAGE", "angesetzt {0} ct/kWh (eigener Satz)"), Satz(angesetztCt, kultur!))
            : "";
}

/// <summary>Der KWKG-Jahresbetrag einer Anlage aus Strommengen, Sätzen und vergüteten Stunden.</summary>
public static class KwkgJahresbetrag
{
    /// <summary>
    /// Der Jahresdeckel der vergüteten Vollbenutzungsstunden aus dem Katalog
    /// (<c>KWKG_VBH_JAHRESDECKEL</c>, je Jahr gestaffelt); ohne Katalogwert deckelt nichts
    /// unter einem vollen Jahr (8760 h).
    /// </summary>
    public static double StaffelDeckel(Func<string, int, GesetzParameter>? katalog, int jahr)
    {
        double? wert = KwkgSatzRechner.Katalogwert(katalog, "KWKG_VBH_JAHRESDECKEL", jahr);
        return wert is double w && w > 0d ? w : 8760d;
    }

    /// <summary>Der Satz für selbst verbrauchten Strom wirkt nur mit einem Tatbestand (nicht leer, nicht KEINER).</summary>
    public static double SatzEigenWirksam(double? satzCt, string? eigenfall) =>
        string.IsNullOrWhiteSpace(eigenfall) || string.Equals(eigenfall, "KEINER", StringComparison.Ordinal)
            ? 0d : Math.Max(0d, satzCt ?? 0d);

    /// <summary>Der Abschlag für Stunden negativer Preise als Anteil 0…1 aus Prozent.</summary>
    public static double Abschlag(double prozent) => Math.Clamp(prozent, 0d, 100d) / 100d;

    /// <summary>
    /// Die vergüteten Stunden im Jahr: die Laufstunden ohne den Abschlag, begrenzt durch den
    /// Jahresdeckel und das Kontingent.
    /// </summary>
    public static double VerguetetH(double vbhElektrisch, double deckel, double kontingent, double abschlag)
    {
        double h = Math.Max(0d, vbhElektrisch) * (1d - Math.Clamp(abschlag, 0d, 1d));
        return Math.Max(0d, Math.Min(h, Math.Min(deckel, kontingent)));
    }

    /// <summary>Der volle Jahresbetrag in €: MWh × 1000 kWh × ct/kWh ÷ 100.</summary>
    public static double Voll(double eigenMWh, double satzEigenCt, double einspeisungMWh, double satzEinspCt) =>
        (eigenMWh * satzEigenCt + einspeisungMWh * satzEinspCt) * 10d;
}

/// <summary>Die Stromkennzahl für den KWK-Strom bei Abwärmeabfuhr (Fall 2).</summary>
public static class KwkStromRechner
{
    /// <summary>Die bestimmte Stromkennzahl und woher sie kommt.</summary>
    public sealed class Kennzahl
    {
        public bool Bestimmbar => Wert.HasValue;
        public double? Wert { get; init; }
        /// <summary>GEPFLEGT (eigener Wert), BERECHNET (aus den Leistungen) oder leer.</summary>
        public string Herkunft { get; init; } = "";
        /// <summary>Der Vorschlag aus den Leistungen, wenn es einen gibt.</summary>
        public double? VorschlagWert { get; init; }
        public string Herleitung { get; init; } = "";
    }

    /// <summary>Der Vorschlag P_el / P_th; ohne beide Leistungen über 0 keiner.</summary>
    public static double? Vorschlag(double pelKW, double? pthKW) =>
        pelKW > 0d && pthKW is double pth && pth > 0d ? pelKW / pth : null;

    /// <summary>Ein eigener Wert über 0 gilt vor dem Vorschlag.</summary>
    public static Kennzahl Stromkennzahl(double? gepflegt, double? pelKW, double? pthKW, CultureInfo kultur)
    {
        CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
        double? vorschlag = Vorschlag(pelKW ?? 0d, pthKW);
        if (gepflegt is double g && g > 0d)
            return new Kennzahl
            {
                Wert = g, Herkunft = "GEPFLEGT", VorschlagWert = vorschlag,
                Herleitung = string.Format(k, BhwTexte.T("WIRT_KWKG_SIGMA_GEPFLEGT", "Stromkennzahl {0:N3} gepflegt"), g),
            };
        if (vorschlag is double v)
            return new Kennzahl
            {
                Wert = v, Herkunft = "BERECHNET", VorschlagWert = v,
                Herleitung = string.Format(k, BhwTexte.T("WIRT_KWKG_SIGMA_BERECHNET", "Stromkennzahl {0:N3} aus {1:N1} kW / {2:N1} kW"),
                    v, pelKW ?? 0d, pthKW ?? 0d),
            };
        return new Kennzahl { Herleitung = BhwTexte.T("WIRT_KWKG_SIGMA_FEHLT", "ohne thermische Leistung keine Stromkennzahl") };
    }
}

/// <summary>Die Herkunft eines Katalogwerts der Steuer- und Förderrechnung.</summary>
public static class SteuerGutschriftRechner
{
    /// <summary>Wert und Einheit, das Jahr, ab dem er gilt, und seine Quelle.</summary>
    public static string Herkunft(GesetzParameter p, CultureInfo kultur)
    {
        CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
        string wert = p.Wert.HasValue ? p.Wert.Value.ToString("N0", k) : "—";
        string text = string.Format(k, "{0} {1} ({2} ab {3})", wert, p.Einheit ?? "", p.Schluessel ?? "", p.JahrVon).Replace("  ", " ");
        return string.IsNullOrWhiteSpace(p.Quelle) ? text : text + " · " + p.Quelle;
    }
}
