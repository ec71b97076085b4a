/*
 * Builds the markup of the demand tab: a row of key-figure tiles, then an energy balance card
 * whose value area lists heat, electricity and, when cooling data exist, cooling. Every figure is
 * read from Daten at render time, and the partial class's helpers (Kacheln, Bilanzbilder,
 * Wertzeile, Kanalzeile, Da, KanalzeilenDa) turn those figures into tiles, images and rows. Each
 * value row is a RenderFragment that is inserted into a surrounding dl element, so each section is
 * a heading followed by one or more definition lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Reiter „Bedarf an Wärme und Strom“: Kennzahlkacheln, darunter die Energiebilanzkarte
/// mit den Wertetabellen für Wärme, Strom und – falls vorhanden – Kälte sowie den Bildern
/// der Bilanz und der Monatswerte.
/// </summary>
public partial class BedarfReiter : Ergebnisblattwirt
{
    /// <summary>
    /// Unit label for every annual energy row. The kW and h/a units are passed as literals at their
    /// call sites.
    /// </summary>
    private const string MWH = "MWh/a";

    /// <summary>
    /// Defaults to an empty instance, so a render before the parent supplies data reads zeros and
    /// empty lists instead of failing on null.
    /// </summary>
    [Parameter] public BedarfDaten Daten { get; set; } = new();

    /// <summary>Liefert das Zeichenmodell zu einem Bildauftrag.</summary>
    [Parameter] public System.Func<Bildauftrag, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? Modell { get; set; }

    /// <summary>
    /// Die Parameter der eingebetteten Detailseiten je Bedarfsart.
    /// Das Argument der Funktion ist wahr für die Wärme, unwahr für den Strom.
    /// </summary>
    [Parameter] public System.Func<bool, IReadOnlyDictionary<string, object?>?>? DetailsGaben { get; set; }

    /// <summary>CSV-Ausgabe der Monatswerte für Wärme und Strom.</summary>
    [Parameter] public EventCallback Csv { get; set; }

    /// <summary>CSV-Ausgabe der Monatswerte der Kälte.</summary>
    [Parameter] public EventCallback CsvKaelte { get; set; }

    /// <summary>Zeigt im Strombild zusätzlich die Reihe der Ladung.</summary>
    [Parameter] public bool MitLadung { get; set; }

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer can match elements between
    /// renders. Rows emitted in a loop (31, 67, 68) share one number and are therefore matched by
    /// their order.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
        __builder.OpenComponent<Kennzahlkachelzeile>(2);
        __builder.AddComponentParameter(3, "Kacheln", Kacheln);
        __builder.AddComponentParameter(4, "Bezeichnung", Resource.SIMERG_TAB_BEDARF);
        __builder.CloseComponent();
        __builder.AddMarkupContent(5, "\r\n\r\n    ");
        __builder.OpenComponent<Energiebilanzkarte>(6);
        __builder.AddComponentParameter(7, "Titel", Resource.SIMERG_GRP_ENERGIEBILANZ);
        // Both totals are formatted with N2 in the current culture and placed into the resource
        // format string. For example, 1234.5 becomes "1,234.50" under en-US.
        __builder.AddComponentParameter(8, "Summe", string.Format(Resource.SIMERG_SUMME_WAERME_STROM, Daten.WaermebedarfGesamtMwh.ToString("N2", CultureInfo.CurrentCulture), Daten.StrombedarfGesamtMwh.ToString("N2", CultureInfo.CurrentCulture)));
        __builder.AddComponentParameter(9, "Merkschluessel", "Simulation.Bedarf.Energiebilanz");
        __builder.AddComponentParameter(10, "Bilder", Bilanzbilder);
        // The value area is handed over as a fragment, so its body runs only when the card renders
        // it and reads Daten at that moment.
        __builder.AddAttribute(11, "Werte", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(12, "section");
            __builder2.AddAttribute(13, "class", "epos-simerg-block");
            __builder2.OpenElement(14, "h3");
            __builder2.AddAttribute(15, "class", "epos-energiebilanz-blocktitel");
            __builder2.AddContent(16, Resource.SIMERG_GRP_WAERME);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(17, "\r\n                ");
            __builder2.OpenElement(18, "dl");
            __builder2.AddAttribute(19, "class", "epos-simerg-werte");
            // The net heat row and the closing total row below show the same
            // WaermebedarfGesamtMwh. Only the last row passes betont true, which adds the
            // closing-row classes.
            __builder2.AddContent(20, Wertzeile(Resource.SIMERG_LBL_WAERMEBEDARF_NETZ, Daten.WaermebedarfGesamtMwh, MWH, false));
            __builder2.AddMarkupContent(21, "\r\n                    ");
            // Uses the explicit-format overload because it is the only one that can attach a
            // tooltip.
            __builder2.AddContent(22, Wertzeile(Resource.SIMERG_LBL_MAX_WAERMELAST, Daten.WaermelastMaxKw, "kW", "N2", false, Resource.SIMERG_TIP_MAX_WAERMELAST));
            __builder2.AddMarkupContent(23, "\r\n                    ");
            __builder2.AddContent(24, Wertzeile(Resource.SIMERG_LBL_GESAMT_WAERMEBEDARF, Daten.WaermebedarfGesamtMwh, MWH, true));
            __builder2.CloseElement();
            // Skips the per-channel heading and list entirely when no channel is flagged present,
            // so no empty list is emitted.
            if (KanalzeilenDa)
            {
                __builder2.OpenElement(25, "h3");
                __builder2.AddAttribute(26, "class", "epos-untergruppe");
                __builder2.AddContent(27, Resource.SIM_LABEL_BEDARF_JE_KANAL);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(28, "\r\n                    ");
                __builder2.OpenElement(29, "dl");
                __builder2.AddAttribute(30, "class", "epos-simerg-werte");
                // Iterates over KanalMwh, but Da(k) also requires a true flag in KanalDa. Channels
                // without a flag, or beyond the end of KanalDa, are skipped.
                for (int k = 0; k < Daten.KanalMwh.Count; k++)
                {
                    if (Da(k))
                    {
                        // The label carries the channel's origin in parentheses when one is known.
                        // The tooltip is null when no note exists, and a null title is not written
                        // out.
                        __builder2.AddContent(31, Wertzeile(Kanalzeile(k), Daten.KanalMwh[k], MWH, "N2", false, Kanalhinweis(k)));
                    }
                }
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.AddMarkupContent(32, "\r\n\r\n            ");
            __builder2.OpenElement(33, "section");
            __builder2.AddAttribute(34, "class", "epos-simerg-block");
            __builder2.OpenElement(35, "h3");
            __builder2.AddAttribute(36, "class", "epos-energiebilanz-blocktitel");
            __builder2.AddContent(37, Resource.SIMERG_GRP_STROM);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(38, "\r\n                ");
            __builder2.OpenElement(39, "dl");
            __builder2.AddAttribute(40, "class", "epos-simerg-werte");
            __builder2.AddContent(41, Wertzeile(Resource.SIMERG_LBL_STROMBEDARF, Daten.StrombedarfGesamtMwh, MWH, false));
            __builder2.AddMarkupContent(42, "\r\n                    ");
            __builder2.AddContent(43, Wertzeile(Resource.SIMERG_LBL_MAX_STROMBEDARF, Daten.StrombedarfMaxKw, "kW", false));
            __builder2.AddMarkupContent(44, "\r\n                    ");
            // The closing row reads GesamtstrombedarfMwh, a different field from
            // StrombedarfGesamtMwh in the first electricity row.
            __builder2.AddContent(45, Wertzeile(Resource.SIMERG_LBL_GESAMT_STROMBEDARF, Daten.GesamtstrombedarfMwh, MWH, true));
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Binds the cooling data once. The whole cooling section, including the notes and the
            // humidity limit text, depends on this being non-null.
            if (Daten.Kaelte is { } kaelt)
            {
                __builder2.OpenElement(46, "section");
                __builder2.AddAttribute(47, "class", "epos-simerg-block epos-simerg-kaelte");
                __builder2.OpenElement(48, "h3");
                __builder2.AddAttribute(49, "class", "epos-energiebilanz-blocktitel");
                __builder2.AddContent(50, Resource.SIMERG_GRP_KAELTE);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(51, "\r\n                    ");
                __builder2.OpenElement(52, "dl");
                __builder2.AddAttribute(53, "class", "epos-simerg-werte");
                __builder2.AddContent(54, Wertzeile(Resource.SIMERG_LBL_KAELTEBEDARF, kaelt.KaeltebedarfMwh, MWH, false));
                __builder2.AddMarkupContent(55, "\r\n                        ");
                __builder2.AddContent(56, Wertzeile(Resource.SIMERG_LBL_MAX_KAELTELAST, kaelt.KaeltelastMaxKw, "kW", false));
                __builder2.AddMarkupContent(57, "\r\n                        ");
                // Hour counts use N0, so 1234.4 shows as "1,234".
                __builder2.AddContent(58, Wertzeile(Resource.SIMERG_LBL_STUNDEN_KUEHLBEDARF, kaelt.StundenMitKuehlbedarf, "h/a", "N0", false, null));
                // Full-load hours are optional; the row is left out when the value is null.
                if (kaelt.VollbenutzungsstundenH is { } vollK)
                {
                    __builder2.AddContent(59, Wertzeile(Resource.SIMERG_LBL_VOLLBENUTZUNG_KAELTE, vollK, "h/a", "N0", false, null));
                }
                __builder2.AddContent(60, Wertzeile(Resource.SIMERG_LBL_GESAMT_KAELTEBEDARF, kaelt.KaeltebedarfMwh, MWH, true));
                __builder2.CloseElement();
                // The per-origin heading and list appear only when at least one origin entry
                // exists.
                if (kaelt.Herkunft.Count > 0)
                {
                    __builder2.OpenElement(61, "h3");
                    __builder2.AddAttribute(62, "class", "epos-untergruppe");
                    __builder2.AddContent(63, Resource.SIMERG_LBL_KAELTE_JE_HERKUNFT);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(64, "\r\n                        ");
                    __builder2.OpenElement(65, "dl");
                    __builder2.AddAttribute(66, "class", "epos-simerg-werte");
                    foreach (var h in kaelt.Herkunft)
                    {
                        // Every origin entry is listed here with N2 and no filter. The cooling
                        // chart series, by contrast, are filtered.
                        __builder2.AddContent(67, Wertzeile(h.Text, h.Mwh, MWH, false));
                    }
                    __builder2.CloseElement();
                }
                // Each note becomes its own paragraph; the humidity limit paragraph always follows
                // the notes.
                foreach (var hinweis in kaelt.Hinweise)
                {
                    __builder2.OpenElement(68, "p");
                    __builder2.AddAttribute(69, "class", "epos-simerg-hinweis");
                    __builder2.AddContent(70, hinweis);
                    __builder2.CloseElement();
                }
                __builder2.OpenElement(71, "p");
                __builder2.AddAttribute(72, "class", "epos-simerg-hinweis epos-simerg-grenze");
                __builder2.AddContent(73, kaelt.GrenzeFeuchte);
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}
