using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
///     Eine Liste von Bedingungen auf Projektmerkmale (etwa Baujahr, Fläche, Energieträger,
///     Wärmepumpe, PV, Ausrichtung). Alle Bedingungen werden mit „und“ verknüpft.
/// </summary>
/// <remarks>
///     Die Bedingungen werden durch Strichpunkt, „&amp;“, „&amp;&amp;“, „und“, „and“, Zeilenumbruch
///     oder ein Komma vor einem Merkmalnamen getrennt. Jede Bedingung ist entweder nur ein
///     Merkmalname, ein Merkmalname mit ja/nein oder ein Vergleich des Merkmals mit einem Wert.
/// </remarks>
public sealed class ProjektmerkmalFilter
{
    /// <summary>
    /// Separators between conditions. The comma only splits before a letter or underscore, so a
    /// decimal comma such as "Flaeche &gt; 120,5" stays inside its condition.
    /// </summary>
    private static readonly Regex TRENNER = new("\\s*(?:;|&&?|\\bund\\b|\\band\\b|\\n|,(?=\\s*[A-Za-z_]))\\s*", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    private ProjektmerkmalFilter(List<ProjektmerkmalBedingung> bedingungen)
    {
        Bedingungen = bedingungen;
    }

    public IReadOnlyList<ProjektmerkmalBedingung> Bedingungen { get; }

    /// <summary>Ob keine Bedingung vorhanden ist.</summary>
    public bool Leer => Bedingungen.Count == 0;

    /// <summary>Ob alle Bedingungen auf den Merkmalwerten des Projekts erfüllt sind.</summary>
    public bool Erfuellt(Projektmerkmalwerte werte)
    {
        // All over an empty list is true, so an empty filter matches every project.
        return Bedingungen.All(b => b.Erfuellt(werte.Wert(b.Merkmal)));
    }

    /// <summary>Die Bedingungen, mit „und“ verbunden.</summary>
    public override string ToString()
    {
        // The joining word comes from the resources, so the text follows the UI language and need
        // not read back through Lesen.
        return string.Join(" " + WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_UND + " ", Bedingungen.Select(b => b.ToString()));
    }

    /// <summary>
    ///     Liest die Bedingungen aus dem Text. Leere Teile werden übersprungen.
    ///     Ein Fehler (z.B. unbekanntes Merkmal, unlesbare Zahl) wird in fehler zurückgegeben; dann ist das Ergebnis null.
    /// </summary>
    public static ProjektmerkmalFilter Lesen(string text, out string fehler)
    {
        fehler = null;
        var liste = new List<ProjektmerkmalBedingung>();
        // Empty or whitespace-only text yields an empty filter with no error, not null.
        if (string.IsNullOrWhiteSpace(text)) return new ProjektmerkmalFilter(liste);

        // The text is trimmed before splitting so leading or trailing whitespace does not produce
        // an extra empty part; empty parts from doubled separators are skipped below.
        foreach (var teil in TRENNER.Split(text.Trim()))
        {
            var gelesen = teil.Trim();
            if (gelesen.Length == 0)continue;

            // BEDINGUNG is anchored at both ends, so any trailing text that fits no form makes the
            // whole part unreadable.
            var m = BEDINGUNG.Match(gelesen);
            if (!m.Success)
            {
                fehler = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_UNLESBAR,
                    gelesen, ProjektmerkmalKatalog.Namensliste());
                return null;
            }

            // The name is looked up in the catalog; an unknown name aborts the whole read with
            // null, not just this condition.
            var merkmal = ProjektmerkmalKatalog.Finde(m.Groups["m"].Value);
            if (merkmal == null)
            {
                fehler = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_UNBEKANNT, m.Groups["m"].Value, ProjektmerkmalKatalog.Namensliste());
                return null;
            }

            if (m.Groups["jn"].Success)
            {
                // Form „PV ja“ / „PV nein“
                liste.Add(new ProjektmerkmalBedingung(merkmal, IstJa(m.Groups["jn"].Value) ? ProjektmerkmalVergleich.Ja : ProjektmerkmalVergleich.Nein, 0));
                continue;
            }

            if (!m.Groups["op"].Success)
            {
                // Nur der Merkmalname: das Merkmal muss vorhanden sein
                liste.Add(new ProjektmerkmalBedingung(merkmal, ProjektmerkmalVergleich.Ja, 0));
                continue;
            }

            // Only the operator group decides the comparison; the value is parsed below and may
            // still fail.
            var vergleich = Vergleich(m.Groups["op"].Value);
            var werttext = m.Groups["w"].Value.Trim();
            double wert;
            // A value such as "ja" after an operator is not parsed as a number, so it is checked
            // before TryParse.
            if (IstWahrheitswort(werttext))
            {
                // Gleich/Ungleich mit ja/nein werden zu einer Ja-/Nein-Bedingung,
                // andere Vergleiche rechnen mit 1 bzw. 0.
                var ja = IstJa(werttext);
                if (vergleich == ProjektmerkmalVergleich.Gleich)
                {
                    liste.Add(new ProjektmerkmalBedingung(merkmal, ja ? ProjektmerkmalVergleich.Ja : ProjektmerkmalVergleich.Nein, 0));
                    continue;
                }

                if (vergleich == ProjektmerkmalVergleich.Ungleich)
                {
                    liste.Add(new ProjektmerkmalBedingung(merkmal, ja ? ProjektmerkmalVergleich.Nein : ProjektmerkmalVergleich.Ja, 0));
                    continue;
                }

                // For ordering comparisons ja counts as 1 and nein as 0, so "PV > nein" reads as
                // PV > 0.
                wert = ja ? 1 : 0;
            }
            else if (!double.TryParse(werttext.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wert))
            {
                fehler = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_UNLESBAR, gelesen, ProjektmerkmalKatalog.Namensliste());
                return null;
            }

            liste.Add(new ProjektmerkmalBedingung(merkmal, vergleich, wert));
        }

        return new ProjektmerkmalFilter(liste);
    }

    /// <summary>Die Liste aller Merkmale des Katalogs mit Typ, Einheit und Bedeutung, eine Zeile je Merkmal.</summary>
    public static string Merkmalliste()
    {
        var merkliste = new StringBuilder();
        foreach (var m in ProjektmerkmalKatalog.Alle)
        {
            merkliste.Append(m.Name).Append(" (").Append(Typtext(m));
            if (m.Einheit.Length > 0) merkliste.Append(", ").Append(m.Einheit);
            merkliste.Append("): ").Append(m.Bedeutung).Append('\n');
        }
        // TrimEnd drops the newline after the last entry.
        return merkliste.ToString().TrimEnd();
    }

    /// <summary>
    ///     Eine Bedingung: Merkmalname, optional gefolgt von einem Vergleichsoperator mit Wert
    ///     oder von ja/nein (auch yes/no, true/false, wahr/falsch).
    /// </summary>
    private static readonly Regex BEDINGUNG = new(
        "^(?<m>[A-Za-z_][A-Za-z0-9_]*)\\s*(?:(?<op>>=|<=|!=|<>|==|≠|≥|≤|=|>|<)\\s*(?<w>\\S.*?)|\\s+(?<jn>ja|nein|yes|no|true|false|wahr|falsch))?$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    private static string Typtext(Projektmerkmal m)
    {
        switch (m.Typ)
        {
            case ProjektmerkmalTyp.JaNein: return WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_TYP_JANEIN; case ProjektmerkmalTyp.Anzahl: return WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_TYP_ANZAHL;
            case ProjektmerkmalTyp.Kennung: return WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_TYP_KENNUNG;
            default: return WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_TYP_ZAHL;
        }
    }

    private static ProjektmerkmalVergleich Vergleich(string op)
    {
        switch (op)
        {
            case "==":
            case "=": return ProjektmerkmalVergleich.Gleich; case "!=":
            case "<>":
            case "≠": return ProjektmerkmalVergleich.Ungleich;
            case ">": return ProjektmerkmalVergleich.Groesser;
            case ">=":
            case "≥": return ProjektmerkmalVergleich.GroesserGleich;
            case "<": return ProjektmerkmalVergleich.Kleiner;
            // Every other operator lands here; BEDINGUNG only lets through "<=" and "≤" at this
            // point.
            default: return ProjektmerkmalVergleich.KleinerGleich; // „<=“, „≤“
        }
    }

    private static bool IstWahrheitswort(string w)
    {
        // Checked case-insensitively, so "JA" and "Ja" count the same as "ja".
        var kw = w.Trim().ToLowerInvariant();
        return kw == "ja" || kw == "nein" || kw == "yes" || kw == "no" || kw == "true" || kw == "false" || kw == "wahr" || kw == "falsch";
    }

    private static bool IstJa(string w)
    {
        var kw = w.Trim().ToLowerInvariant();
        return kw == "ja" || kw == "yes" || kw == "true" || kw == "wahr";
    }
}
