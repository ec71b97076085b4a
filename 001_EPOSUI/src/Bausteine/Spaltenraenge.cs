using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Spaltenränge der Katalogliste bei knappem Platz: welche Spalte sich dehnt (der
/// Bezeichner), welche in der Breite begrenzt ist, und ab welcher Breitenstufe eine Spalte mit
/// Rang ausgeblendet wird. Die Stufe N steht für die Klasse <c>epos-spalte-ab-N</c>: unterhalb
/// von N Breitenschritten der Liste entfällt die Spalte; Stufe 0 blendet nie aus.
/// </summary>
public static class Spaltenraenge
{
    /// <summary>Der Schlüssel der Bezeichnerspalte, die sich in der Breite dehnt.</summary>
    public const string BEZEICHNER = "BEZEICHNER";

    /// <summary>So viele Zeichen fasst ein Breitenschritt der Liste.</summary>
    public const int ZEICHEN_JE_STUFE = 24;

    /// <summary>Die höchste Stufe, für die es eine Klasse gibt.</summary>
    public const int HOECHSTE_STUFE = 8;

    /// <summary>So viele Zeichen zählt eine Spalte höchstens; längere Texte werden gekürzt.</summary>
    public const int HOECHSTE_LAENGE = 40;

    /// <summary>Der Zuschlag je Spalte für Abstand und Rand, in Zeichen.</summary>
    private const int ZUSCHLAG = 2;

    /// <summary>Die Bezeichnerspalte dehnt sich und bleibt immer stehen.</summary>
    public static bool IstElastisch(Katalogspalte spalte)
        => spalte is not null && spalte.Schluessel == BEZEICHNER;

    /// <summary>Die übrigen Textspalten sind in der Breite begrenzt; der volle Text steht im Kurztext.</summary>
    public static bool IstBegrenzt(Katalogspalte spalte)
        => spalte is not null && spalte.Art == Katalogspaltenart.Text && !IstElastisch(spalte);

    /// <summary>Ob eine der angezeigten Spalten einen Rang trägt, nach dem sie ausgeblendet werden kann.</summary>
    public static bool HatRaenge(IReadOnlyList<Katalogspalte> angezeigt)
        => angezeigt is not null && angezeigt.Any(Blendbar);

    /// <summary>
    /// Die Länge je Spalte in Zeichen: der längste Text der Zeilen oder des Spaltenkopfs, höchstens
    /// <see cref="HOECHSTE_LAENGE"/>.
    /// </summary>
    public static IReadOnlyDictionary<string, int> Laengen(Katalogfilterprofil profil, IReadOnlyList<Katalogfilterzeile> zeilen)
    {
        var laengen = new Dictionary<string, int>();
        if (profil is null) return laengen;
        foreach (var spalte in profil.Spalten)
        {
            int laenge = (spalte.Kopftext ?? "").Length;
            foreach (var zeile in zeilen ?? Array.Empty<Katalogfilterzeile>())
            {
                if (zeile is null) continue;
                laenge = Math.Max(laenge, zeile.Text(spalte.Schluessel).Length);
                if (laenge >= HOECHSTE_LAENGE) break;
            }
            laengen[spalte.Schluessel] = Math.Min(laenge, HOECHSTE_LAENGE);
        }
        return laengen;
    }

    /// <summary>
    /// Die Stufe je angezeigter Spalte. Ohne Rang, mit Rang <see cref="Katalogspaltenrang.Immer"/>
    /// oder <see cref="Katalogspaltenrang.Primaer"/>, die Bezeichnerspalte und festgehaltene
    /// Spalten bleiben stehen (Stufe 0), mit <paramref name="ersteFest"/> auch die erste Spalte.
    /// Die übrigen werden in der Folge Sekundär, Tertiär, bei Platz (je in Anzeigefolge) auf die
    /// stehenden Spalten gelegt; ihre Stufe ist die Zahl der Breitenschritte, die die Liste bis
    /// einschließlich dieser Spalte braucht. So fällt bei schmaler werdender Liste zuerst „bei
    /// Platz“, zuletzt „sekundär“.
    /// </summary>
    public static IReadOnlyDictionary<string, int> Stufen(
        IReadOnlyList<Katalogspalte> angezeigt,
        IReadOnlyDictionary<string, int> laengen,
        Func<Katalogspalte, bool> festgehalten,
        bool ersteFest)
    {
        var stufen = new Dictionary<string, int>();
        if (angezeigt is null || angezeigt.Count == 0) return stufen;

        int breite = 0;
        var blendbar = new List<(Katalogspalte Spalte, int Stelle)>();
        for (int i = 0; i < angezeigt.Count; i++)
        {
            var spalte = angezeigt[i];
            bool steht = !Blendbar(spalte) || IstElastisch(spalte)
                         || (festgehalten?.Invoke(spalte) ?? false) || (ersteFest && i == 0);
            if (steht)
            {
                stufen[spalte.Schluessel] = 0;
                breite += Breite(spalte, laengen);
            }
            else
            {
                blendbar.Add((spalte, i));
            }
        }

        foreach (var (spalte, _) in blendbar.OrderBy(b => Folge(b.Spalte.Rang)).ThenBy(b => b.Stelle))
        {
            breite += Breite(spalte, laengen);
            int stufe = (breite + ZEICHEN_JE_STUFE - 1) / ZEICHEN_JE_STUFE;
            stufen[spalte.Schluessel] = Math.Clamp(stufe, 1, HOECHSTE_STUFE);
        }
        return stufen;
    }

    /// <summary>Ob der Rang die Spalte bei knappem Platz ausblenden lässt.</summary>
    private static bool Blendbar(Katalogspalte spalte)
        => spalte is not null && spalte.Rang is Katalogspaltenrang.Sekundaer or Katalogspaltenrang.Tertiaer or Katalogspaltenrang.BeiPlatz;

    /// <summary>Die Folge, in der ausblendbare Spalten dazukommen: zuerst die, die zuletzt entfallen.</summary>
    private static int Folge(Katalogspaltenrang rang) => rang switch
    {
        Katalogspaltenrang.Sekundaer => 0,
        Katalogspaltenrang.Tertiaer => 1,
        _ => 2,
    };

    private static int Breite(Katalogspalte spalte, IReadOnlyDictionary<string, int> laengen)
    {
        int laenge = laengen is not null && laengen.TryGetValue(spalte.Schluessel, out var l) ? l : (spalte.Kopftext ?? "").Length;
        return Math.Min(laenge, HOECHSTE_LAENGE) + ZUSCHLAG;
    }
}
