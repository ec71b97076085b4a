using System.Collections.Generic;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>Die Angaben im Kopf eines Stammblatts, aus dem Profil und der gewählten Zeile: die
/// Unterzeile aus höchstens zwei nicht elastischen Textspalten und der Herkunft, dazu die
/// <see cref="Kennzahlen"/> aus den übrigen Spalten.</summary>
public static class Stammblattkopf
{
    public static string Unterzeile(Katalogfilterprofil profil, Katalogfilterzeile zeile, string herkunft)
    {
        var teile = new List<string>();
        if (profil is not null && zeile is not null)
            foreach (var sp in profil.Spalten)
            {
                // The cap counts only column texts; the origin is added after the loop, so the
                // subline holds at most three parts.
                if (teile.Count >= 2) break;
                if (sp.Art != Katalogspaltenart.Text || Spaltenraenge.IstElastisch(sp)) continue;
                var s = zeile.Text(sp.Schluessel);
                // Empty cells and the "–" placeholder are skipped so the separator never joins
                // blanks.
                if (s.Length > 0 && s != "–") teile.Add(s);
            }
        if (!string.IsNullOrEmpty(herkunft)) teile.Add(herkunft);

        return string.Join(" · ", teile);
    }

    /// <summary>Die Kennzahlen aus den Spalten, die keine Textspalten sind — je als Wert (mit
    /// Einheit) und Titel.</summary>
    public static IReadOnlyList<Stammblattkennzahl> Kennzahlen(
        Katalogfilterprofil profil, Katalogfilterzeile zeile, int hoechstens = 3)
    {
        var werte = new List<Stammblattkennzahl>();
        if (profil is null || zeile is null) return werte;

        foreach (var sp in profil.Spalten)
        {
            if (werte.Count >= hoechstens) break;
            if (sp.Art == Katalogspaltenart.Text) continue;
            var wert = zeile.Text(sp.Schluessel);
            // The unit goes only on a real value, never on the "–" placeholder.
            if (sp.Einheit.Length > 0 && wert.Length > 0 && wert != "–")
                wert += " " + sp.Einheit;
            // An empty cell still yields a figure, shown as "–".
            werte.Add(new(wert.Length > 0 ? wert : "–", sp.Kopftext));
        }
        return werte;
    }
}
