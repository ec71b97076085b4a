/*
 * Holds a fixed catalogue of known parameter keys, each with an expected unit text and inclusive
 * lower and upper limits, and looks keys up in it. An entry matches a key either exactly or, when
 * flagged as a prefix, any strictly longer key that starts with it. It also checks a value against
 * its limits, rejecting NaN and infinities, and compares a unit case-insensitively, accepting an
 * empty unit. The catalogue is sorted ordinally by key once, when the type is initialised. Lookup
 * trims the key, prefers an exact entry and otherwise takes the longest matching prefix; the
 * known-check and the range text both build on that lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Erlaubter Zeicheninhalt je Parameter: Schlüssel, erwartete Einheit und
/// Anwendungsgrenzen. Ein Eintrag mit Vorsatz passt auf jede längere Kennung,
/// die mit dem Schlüssel beginnt.
/// </summary>
internal sealed record TwwParameterschluessel(
    string Schluessel, string? Einheit, double Min, double Max, bool Vorsatz = false)
{
    /// <summary>Passt dieser Eintrag zum gegebenen Schlüssel?</summary>
    internal bool Passt(string? schluessel)
    {
        // A null key matches no entry, exact or prefix, so callers get false rather than an
        // exception.
        if (schluessel is null)
            return false;
        // A prefix entry needs a strictly longer key: "Speicherauslegung.Nenninhalt.Liste."
        // matches "Speicherauslegung.Nenninhalt.Liste.1" but not itself.
        // "Zapfprofil.Stochastik.Quantil.P" has no trailing dot, so it also matches
        // "Zapfprofil.Stochastik.Quantil.P95". Both branches compare ordinally, so letter case
        // must agree.
        return Vorsatz
            ? schluessel.Length > Schluessel.Length && schluessel.StartsWith(Schluessel, StringComparison.Ordinal)
            : string.Equals(schluessel, Schluessel, StringComparison.Ordinal);
    }

    /// <summary>Liegt der Wert innerhalb der Anwendungsgrenzen?</summary>
    internal bool ImBereich(double wert) =>
        !double.IsNaN(wert) && !double.IsInfinity(wert) && wert >= Min && wert <= Max;

    /// <summary>Stimmt die angegebene Einheit mit der erwarteten überein?
    /// Schlüssel ohne Einheit (etwa Zählgrößen) und leere Angaben bleiben unbeanstandet.</summary>
    internal bool EinheitPasst(string? einheit)
    {
        // Entries created with a null unit, such as the "DIN4708.Profil.Block." and
        // "Konstruktor.Regel." prefixes, accept any unit text, including one that differs.
        if (Einheit is null)
            return true;
        // A null unit and a unit made only of whitespace both become the empty string here, so
        // both are accepted by the next line.
        string e = (einheit ?? "").Trim();
        // Comparison ignores case, so "L" passes for "l". The text must otherwise agree exactly,
        // so "°C" needs the degree sign and "W/(m²·K)" needs the same superscript and middle dot.
        return e.Length == 0 || string.Equals(e, Einheit, StringComparison.OrdinalIgnoreCase);
    }
}

/// <summary>
/// Die bekannten Parameterschlüssel mit ihren Einheiten und Anwendungsgrenzen,
/// nach Schlüssel geordnet.
/// </summary>
internal static class TwwParameterkatalog
{
    /// <summary>
    /// Marks dimensionless entries. Because it is a non-null unit, a supplied unit for such a key
    /// must be empty or literally "-", unlike entries whose unit is null.
    /// </summary>
    private const string OHNE = "-";
    /// <summary>
    /// Unit text shared by all temperature entries; these use limits of 0 to 100, 0 to 30 for cold
    /// water, or 0 to 150 for charging temperatures.
    /// </summary>
    private const string GRAD = "°C";

    /// <summary>
    /// The order of the source list does not matter, because the list is re-sorted ordinally by key
    /// and wrapped read-only. Min and Max are inclusive, so "Zirkulation.Lage" accepts exactly the
    /// range 1 to 2, and "Kaltwasser.Bilanz.MonatMaximum" accepts 1 to 12. Some keys are prefixes
    /// of others without being prefix entries: "A100.Verzoegerung" only matches itself, while
    /// longer keys such as "A100.Verzoegerung.Verteilung" need their own entries.
    /// </summary>
    internal static readonly IReadOnlyList<TwwParameterschluessel> ALLE = (new List<TwwParameterschluessel>
    {
        // Regelung und Bilanz
        new("A100.Kaltwasser.Auslegung", GRAD, 0, 30),
        new("W551.Mindesttemperatur", GRAD, 0, 100),
        new("Speicherauslegung.Speichertemperatur_Vorgabe", GRAD, 0, 100),
        new("A100.Ladungsfaktor", OHNE, 0, 10),
        new("A100.Sensorhoehe", OHNE, 0, 1),
        new("A100.Mischwassertemperatur", GRAD, 0, 100),
        new("A100.Verzoegerung", "min", 0, 1440),
        new("A100.Uebertrager.U.Stahl", "W/(m²·K)", 0, 100000),
        new("A100.Uebertrager.U.Edelstahl", "W/(m²·K)", 0, 100000),
        new("A100.Uebertrager.Uebertemperatur", "K", 0, 100),

        // Ladungsfaktor je Speicherbauform und Ladesystem
        new("A100.Ladungsfaktor.Gemischt.Vertikal", OHNE, 0, 1),
        new("A100.Ladungsfaktor.Gemischt.Horizontal.Klein", OHNE, 0, 1),
        new("A100.Ladungsfaktor.Gemischt.Horizontal.Gross", OHNE, 0, 1),
        new("A100.Ladungsfaktor.Gemischt.Horizontal.Volumengrenze", "l", 0, 1000000),
        new("A100.Ladungsfaktor.Speicherladesystem", OHNE, 0, 1),

        // Verzögerungen je Erzeugerart, der Verteilung und der Wärmestromgrößen
        new("A100.Verzoegerung.Erzeuger.WandgeraetAlu", "min", 0, 1440),
        new("A100.Verzoegerung.Erzeuger.Waermepumpe", "min", 0, 1440),
        new("A100.Verzoegerung.Erzeuger.StandkesselKwk", "min", 0, 1440),
        new("A100.Verzoegerung.Erzeuger.Pelletkessel", "min", 0, 1440),
        new("A100.Verzoegerung.Erzeuger.Holzkessel", "min", 0, 1440),
        new("A100.Verzoegerung.Verteilung", "min", 0, 1440),
        new("A100.Verzoegerung.f_HG_theta.Kessel", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_theta.Waermepumpe", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_theta.Kwk", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_Q.Pelletkessel.Min", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_Q.Pelletkessel.Max", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_Q.Hackschnitzelkessel.Min", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_Q.Hackschnitzelkessel.Max", OHNE, 0, 10),
        new("A100.Verzoegerung.f_HG_Q.UebrigeKessel", OHNE, 0, 10),

        // Ladetemperaturen, Übertragerflächen je Ladesystem und Zeitkonstante
        new("A100.Uebertrager.Ladetemperatur.Kessel", GRAD, 0, 150),
        new("A100.Uebertrager.Ladetemperatur.Bhkw", GRAD, 0, 150),
        new("A100.Uebertrager.Ladetemperatur.Waermepumpe", GRAD, 0, 150),
        new("A100.Uebertragerflaeche.Kessel.Steigung", "m²/l", 0, 10),
        new("A100.Uebertragerflaeche.Kessel.Achsabschnitt", "m²", -100, 100),
        new("A100.Uebertragerflaeche.Waermepumpe.Steigung", "m²/l", 0, 10),
        new("A100.Uebertragerflaeche.Waermepumpe.Achsabschnitt", "m²", -100, 100),
        new("A100.Zeitkonstante.Koeffizient", "min·W/kJ", 0, 1000),

        // Vereinfachende Summenlinien
        new("A100.Vereinfachung.Anwendungsgrenze", "WE", 1, 100000),
        new("A100.Vereinfachung.Sensorhoehe", OHNE, 0, 1),
        new("A100.Vereinfachung.Speichertemperatur", GRAD, 0, 100),
        new("Summenlinie.Wertepaare", OHNE, 2, 100000),
        new("Summenlinie.Einfach.Sensorhoehe", OHNE, 0, 1),
        new("Summenlinie.Einfach.Verzoegerung", "min", 0, 1440),

        // Zapfprofil
        new("Zapfprofil.Ecodesign.PersonenJeHaushalt", "P", 0.1, 100),
        new("Zapfprofil.Ecodesign.Grenze_Haushalte", OHNE, 1, 100000),
        new("DIN4708.a1", "1/h", 0, 100),
        new("DIN4708.a2", "1/h", 0, 100),
        new("DIN4708.z", "h", 0, 24),
        new("DIN4708.p_b", "P", 0, 100),
        new("DIN4708.w_b", "Wh", 0, 10000000),
        new("DIN4708.W_b", "Wh", 0, 10000000),
        new("DIN4708.Kappung", OHNE, 0, 100),
        new("DIN4708.Profil.Bloecke", OHNE, 0, 1000),
        new("DIN4708.Profil.Block.", null, 0, 1000000, true),

        // Speicherauslegung: Faktoren, Ladefenster, Verfahrenskennwerte, Nenninhalte
        new("Speicherauslegung.Nutzanteil", OHNE, 0, 1),
        new("Speicherauslegung.Zuschlag", OHNE, 0, 10),
        new("Speicherauslegung.Ladefenster.Laenge", "h", 0, 24),
        new("Speicherauslegung.Ladefenster.Beginn", "h", 0, 24),
        new("Speicherauslegung.GLF_Gueltigkeitsgrenze", OHNE, 0, 100000),
        new("Speicherauslegung.Klassisch.LiterJePersonTag", "l/(P·d)", 0, 1000),
        new("Speicherauslegung.Klassisch.Spreizung", "K", 0, 100),
        new("Speicherauslegung.Klassisch.Warnfaktor", OHNE, 0, 100),
        new("Speicherauslegung.Nenninhalt.Raster", "l", 1, 1000000),
        new("Speicherauslegung.Nenninhalt.Liste.", "l", 0, 1000000, true),

        // Großanlagen
        new("W551.Grossanlage.Speichervolumen", "l", 0, 1000000),
        new("W551.Grossanlage.Leitungsinhalt", "l", 0, 1000000),
        new("W551.Leitungsinhalt.JeMeter", "l/m", 0, 1000),
        new("Konstruktor.Regel.", null, 0, 1000000, true),

        // Kaltwasser
        new("Kaltwasser.Bilanz.Mittel", GRAD, 0, 30),
        new("Kaltwasser.Bilanz.Amplitude", "K", 0, 30),
        new("Kaltwasser.Bilanz.MonatMaximum", OHNE, 1, 12),

        // Wohnen
        new("DIN18599.Wohnen.a", "kWh/(m²·a)", 0, 1000),
        new("DIN18599.Wohnen.b", "kWh/(m⁴·a)", -1000, 1000),
        new("DIN18599.Wohnen.c", "kWh/(m²·a)", 0, 1000),
        new("Wohnen.FlaecheJeWe", "m²", 0, 10000),

        // Zirkulation
        new("Zirkulation.Anteil", OHNE, 0, 1),
        new("Zirkulation.Laufzeit", "h", 0, 24),
        new("Zirkulation.Lage", OHNE, 1, 2),
        new("Zirkulation.Kennwert.Lage1", "kWh/(m²·a)", 0, 1000),
        new("Zirkulation.Kennwert.Lage2", "kWh/(m²·a)", 0, 1000),
        new("Zirkulation.VerlustJeMeter", "W/m", 0, 1000),

        // Schwellen und Anzeige des Zapfprofils
        new("Zapfprofil.Messwert.Rueckfrageschwelle", OHNE, 0, 100),
        new("Zapfprofil.Formvektor.Warnschwelle", OHNE, 0, 100),
        new("Zapfprofil.Zirkulation.Hinweisverhaeltnis", OHNE, 0, 100),
        new("Zapfprofil.Anzeigetemperatur", GRAD, 0, 100),
        new("Zapfprofil.Stundenschwelle", "kW", 0, 1000000),

        // Validierung des Zapfprofils
        new("Zapfprofil.Validierung.Band.Unten", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Band.Oben", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Band.MindestEinheiten", OHNE, 1, 10000),
        new("Zapfprofil.Validierung.Streuung.Unten", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Streuung.Oben", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Formschwelle", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Lueckenanteil", OHNE, 0, 1),
        new("Zapfprofil.Validierung.Kalibrierung.MindestTage", "d", 1, 3650),

        // Stochastisches Verhalten
        new("Zapfprofil.Stochastik.Urlaubsversatz", "d", 0, 183),
        new("Zapfprofil.Stochastik.Auslegung.Vielfaches", OHNE, 1, 1000),
        new("Zapfprofil.Stochastik.Konsistenzschwelle", OHNE, 0, 100),
        new("Zapfprofil.Stochastik.Quantil.P", OHNE, -10, 10, true)
    }).OrderBy(p => p.Schluessel, StringComparer.Ordinal).ToList().AsReadOnly();

    /// <summary>Passender Eintrag zum Schlüssel, sonst <c>null</c>.</summary>
    internal static TwwParameterschluessel? Finden(string? schluessel)
    {
        // Null, empty and whitespace-only keys return null at once, so Bekannt reports them as
        // unknown.
        if (string.IsNullOrWhiteSpace(schluessel))
            return null;
        // Surrounding whitespace is ignored, so " DIN4708.z " finds "DIN4708.z". The
        // null-forgiving operator only reflects the check above.
        string s = schluessel!.Trim();
        // Exact entries are searched first and always win over prefix entries, whatever the sorted
        // position of either.
        TwwParameterschluessel? genau = ALLE.FirstOrDefault(p => !p.Vorsatz && p.Passt(s));
        // An exact hit ends the lookup, so prefix entries are never consulted for that key.
        if (genau != null)
            return genau;
        // Among the prefix entries that match, the longest one is chosen. If two matching prefixes
        // have the same length, the stable sort keeps their ordinal key order and the first is
        // taken. If nothing matches, the result is null.
        return ALLE.Where(p => p.Vorsatz && p.Passt(s)).OrderByDescending(p => p.Schluessel.Length).FirstOrDefault();
    }

    /// <summary>
    /// A key counts as known when it has an exact or a prefix match after trimming. For example,
    /// "DIN4708.Profil.Block.7" is known, while "DIN4708.Profil.Block." on its own is not.
    /// </summary>
    internal static bool Bekannt(string? schluessel) => Finden(schluessel) != null;

    /// <summary>«min … max» in kulturunabhängiger Zahlendarstellung.</summary>
    internal static string Bereichstext(TwwParameterschluessel? p) =>
        p == null ? "" : p.Min.ToString("0.###", CultureInfo.InvariantCulture) + " … " + p.Max.ToString("0.###", CultureInfo.InvariantCulture);
}
