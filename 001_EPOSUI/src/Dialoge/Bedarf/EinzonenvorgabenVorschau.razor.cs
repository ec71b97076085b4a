/*
 * Holds the text helpers behind the preview table. Herkunft builds the intro sentence from the
 * chosen default, Feldtext maps a field to its row label, and Wert formats a value with its unit.
 * Grund turns a lock reason into a sentence. All texts come from resources and, where numbers are
 * placed into them, from formatting with the current culture.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class EinzonenvorgabenVorschau
{
    // ── Anzeige ----------------------------------------------------------------------

    /// <summary>
    /// Der einleitende Herleitungssatz des Schritts (<see cref="GebaeudeArbeitsstand.Einzonenvorgabe"/>):
    /// Kennung und Katalogsätze der Vorgabe.
    /// </summary>
    public static string Herkunft(GebaeudeArbeitsstand arbeit)
    {
        // Without a chosen default there is nothing to explain, so the sentence is empty.
        var vorgabe = arbeit.Einzonenvorgabe;
        if (vorgabe is null) return "";
        // The current culture decides how the placeholders in the resource patterns are formatted.
        var k = System.Globalization.CultureInfo.CurrentCulture;
        // Frei is checked first and wins even when AusStandard is set. Only then does AusStandard
        // choose between the class form and the standard form.
        if (vorgabe.Frei)
            return string.Format(k, MyResource.Resource.GEBV_HERKUNFT_FREI, vorgabe.Kennung);
        if (!vorgabe.AusStandard)
            return string.Format(k, MyResource.Resource.GEBV_HERKUNFT_KLASSE, vorgabe.Kennung, vorgabe.Katalogsaetze);
        // In the standard form the Kennung is shown through Energiestandard.Text rather than as
        // the raw value.
        return string.Format(k, MyResource.Resource.GEBV_HERKUNFT_STANDARD,
            Energiestandard.Text(vorgabe.Kennung), vorgabe.Katalogsaetze);
    }

    /// <summary>Der Grund der Sperre als Satz, oder <see langword="null"/> bei
    /// <see cref="Einzonensperre.Keine"/>.</summary>
    public static string? Grund(Einzonensperre sperre) => sperre switch
    {
        Einzonensperre.Zonen => MyResource.Resource.GEBV_GRUND_ZONEN,
        Einzonensperre.OhneKlasse => MyResource.Resource.GEBV_GRUND_KLASSE,
        Einzonensperre.OhneWerte => MyResource.Resource.GEBV_GRUND_WERTE,
        _ => null,
    };

    /// <summary>Die Bezeichnung der gezeigten Datenzeile: Die Zeilentexte der Hülle, sonst
    /// die Beschriftungen von Fensterdurchlassgrad und Bauart.</summary>
    private string Feldtext(Einzonenfeld f) => f switch
    {
        Einzonenfeld.UFenster => Huelletexte.Zeile(Huellbauteil.Fenster),
        Einzonenfeld.UAussenwand => Huelletexte.Zeile(Huellbauteil.Aussenwand),
        Einzonenfeld.UDach => Huelletexte.Zeile(Huellbauteil.Dach),
        Einzonenfeld.UGrund => Huelletexte.Zeile(Huellbauteil.Grundflaeche),
        Einzonenfeld.USonstige => Huelletexte.Zeile(Huellbauteil.Sonstiges),
        Einzonenfeld.PsiFensterWand => Huelletexte.Zeile(Huellbauteil.PsiFensterWand),
        Einzonenfeld.PsiAussenwandKeller => Huelletexte.Zeile(Huellbauteil.PsiAussenwandKeller),
        Einzonenfeld.PsiWandDach => Huelletexte.Zeile(Huellbauteil.PsiWandDach),
        Einzonenfeld.Fensterdurchlassgrad => LabelFensterdurchlassgrad.TrimEnd(' ', ':'),
        _ => LabelBauart.TrimEnd(' ', ':'),
    };

    /// <summary>Der Wert der Datenzeile als Zahl mit Einheit (Fehlen → Gedankenstrich);
    /// die Bauart als Wort aus <see cref="Bauarten"/>.</summary>
    private string Wert(Einzonenfeld f, double? w)
    {
        // A missing old or new value becomes an em dash, and the pattern unwraps the nullable into
        // v.
        if (w is not { } v) return "—";
        // For Bauart, the stored double is rounded to the nearest int and matched against Kennung,
        // so 1.9999 finds entry 2. If there is no match, FirstOrDefault yields a default tuple
        // with a null Text, which also shows as a dash. Psi rows use three decimals and W/(mK),
        // the window transmittance has no unit, and the rest use W/(m²K).
        return f switch
        {
            Einzonenfeld.Bauart => Bauarten.FirstOrDefault(e => e.Kennung == (int)Math.Round(v)).Text ?? "—",
            Einzonenfeld.Fensterdurchlassgrad => GebaeudeArbeitsstand.Zahl(v),
            Einzonenfeld.PsiFensterWand or Einzonenfeld.PsiAussenwandKeller or Einzonenfeld.PsiWandDach => GebaeudeArbeitsstand.Zahl(v, 3) + " W/(mK)",
            _ => GebaeudeArbeitsstand.Zahl(v) + " W/(m²K)",
        };
    }
}
