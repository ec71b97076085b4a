using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Das grafische Jahres-Kalendarium: zwölf Monatsreihen zu je 31 Feldern,
/// wobei Tage, die es im Monat nicht gibt, als leere Felder erscheinen. Die
/// Farbe eines Tages bezeichnet seine Art aus der Legende; die Legende zeigt
/// zu jeder Art, wie oft sie im Jahr vorkommt. Fehlen die Tage, wird nichts
/// gezeichnet. Die Bezeichnung je Art stammt aus <see cref="Legende"/>, die
/// Monatsnamen aus <see cref="Monatsnamen"/>.
/// </summary>
public class Jahresraster : ComponentBase
{
    /// <summary>Die Tage des Jahres je Monat, als gewöhnliches Jahr.</summary>
    private static readonly int[] TAGE_JE_MONAT =
        { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    /// <summary>
    /// Art je Tag im Jahresverlauf, vom 1. Januar an. Tage jenseits der
    /// Liste gelten als Art 0; ist die Liste leer oder fehlt sie, wird das
    /// Raster nicht gezeichnet.
    /// </summary>
    [Parameter] public IReadOnlyList<int>? Tage { get; set; }

    /// <summary>
    /// Die Bezeichnung des dargestellten Zeitraums; sie dient als
    /// Bedienungshilfe-Beschriftung des Jahresrasters.
    /// </summary>
    [Parameter] public string Bezeichnung { get; set; } = "";

    /// <summary>
    /// Die Arten mit ihren Bezeichnungen, in der Reihenfolge, in der die
    /// Legende sie zeigt.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Art, string Bezeichnung)> Legende { get; set; }
        = Array.Empty<(int, string)>();

    /// <summary>
    /// Die Monatsnamen Januar bis Dezember; fehlt ein Name oder ist er leer,
    /// steht an seiner Stelle die Monatszahl.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Monatsnamen { get; set; }
        = Array.Empty<string>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var tage = Tage;
        // A missing or empty list renders nothing at all, not even the legend or the surrounding
        // div.
        if (tage is null || tage.Count == 0) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-jahresraster");

        builder.OpenElement(2, "ul");
        builder.AddAttribute(3, "class", "epos-kalb-legende");
        foreach (var (art, bezeichnung) in Legende)
        {
            builder.OpenElement(4, "li");
            builder.AddAttribute(5, "data-art", art);
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "epos-kalb-muster epos-kalb-art-" + art.ToString());
            builder.AddAttribute(8, "aria-hidden", "true");
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n                    ");
            // The count covers every entry in the list, including entries past day 365 that the
            // grid never shows. Days missing from the list are drawn as art 0 but are not counted
            // here.
            builder.AddContent(10, bezeichnung + " · "
                + Anzahl(tage, art).ToString(CultureInfo.CurrentCulture));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(11, "\r\n        ");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "epos-kalb-rolle");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "epos-kalb-jahr");
        builder.AddAttribute(16, "role", "group");
        builder.AddAttribute(17, "aria-label", Bezeichnung);
        // Sequence numbers inside the loops repeat on every pass. Blazor expects this: they mark
        // positions in the source, not individual elements.
        for (var monat = 1; monat <= 12; monat++)
        {
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-kalb-monat");
            builder.AddContent(20, Monatsname(monat));
            builder.CloseElement();

            for (var tag = 1; tag <= 31; tag++)
            {
                // February always has 28 cells, so a 29 February is never drawn. Cells past a
                // month's length are placeholders, so every row keeps 31 columns.
                if (tag > TAGE_JE_MONAT[monat - 1])
                {
                    builder.AddMarkupContent(21,
                        "<span class=\"epos-kalb-tagleer\" aria-hidden=\"true\"></span>");
                    continue;
                }

                // The day index follows a common year. For example, 1 March is 1 + 31 + 28 = 60
                // and is read from tage[59].
                var jahrestag = Jahrestag(monat, tag);
                // A day beyond the end of the list counts as art 0 and still gets the class
                // epos-kalb-art-0.
                var art = jahrestag <= tage.Count ? tage[jahrestag - 1] : 0;
                builder.OpenElement(22, "span");
                builder.AddAttribute(23, "class", "epos-jahresraster-tag epos-kalb-art-" + art.ToString());
                builder.AddAttribute(24, "data-tag", jahrestag);
                builder.AddAttribute(25, "title", Tagtitel(monat, tag, art));
                builder.AddContent(26, tag);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Der Monatsname Januar bis Dezember; fehlt, die Zahl.</summary>
    private string Monatsname(int monat)
    {
        // A month with no name in the list, or with an empty name, falls back to its number, for
        // example "3".
        var name =
            monat - 1 < Monatsnamen.Count ? Monatsnamen[monat - 1] : "";
        return !string.IsNullOrEmpty(name) ? name : monat.ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Die Lage des Tages im Jahr, vom 1. Januar an gezählt, nach den Tagen
    /// je Monat eines gewöhnlichen Jahres.
    /// </summary>
    private static int Jahrestag(int monat, int tag)
    {
        var n = tag;
        for (var i = 1; i < monat; i++) n += TAGE_JE_MONAT[i - 1];
        return n;
    }

    /// <summary>Wie oft die Art im Jahr vorkommt.</summary>
    private static int Anzahl(IReadOnlyList<int> tage, int art)
    {
        var n = 0;
        for (var i = 0; i < tage.Count; i++) if (tage[i] == art) n++;
        return n;
    }

    private string Tagtitel(int monat, int tag, int art)
    {
        // The date has no year and ignores culture. 5 March gives "05.03.".
        var datum = tag.ToString("00", CultureInfo.InvariantCulture)
                  + "." + monat.ToString("00", CultureInfo.InvariantCulture) + ".";
        // The first legend entry with a matching art wins. With no match, the title holds only the
        // date.
        foreach (var a in Legende)
            if (a.Art == art) return datum + " · " + a.Bezeichnung;
        return datum;
    }
}
