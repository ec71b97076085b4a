/*
 * Renders one storey of the building view as a Blazor render fragment: an optional schematic
 * notice, then either a no-outline hint or an SVG floor plan, then the legend and blocks for the
 * active mode. The cutout is computed once per storey and supplies the viewBox and the font size
 * used by hatching, labels and markers. Each room with outlines becomes one SVG group with data
 * attributes, click, key and hover callbacks, its polygons, optional edges and a label. The mode
 * flags decide the room fill, which edge drawing is used and which legend follows; leaving the
 * drawing area clears the hover state.
 */
namespace EPOS.UI.Bausteine;

using EPOS.UI.Dialoge.Bedarf;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    #region Geschoss: RenderTree

    /// <summary>Ein Geschoss: sein Grundriss mit den Räumen als Bild und darunter die Legende
    /// des gewählten Modus.</summary>
    private RenderFragment BaueGeschoss(GebaeudeAnsichtGeschoss g, GebaeudeAnsichtDaten daten) => __builder =>
    {
        // The sequence numbers are fixed per call site so Blazor's diffing can match elements
        // across renders; each must stay constant and unique within this fragment.
        __builder.OpenElement(106, "div");
        __builder.AddAttribute(107, "class", "epos-gebansicht-geschoss");
        __builder.AddAttribute(108, "data-geschoss", g.Kennung);
        if (g.Schematisch)
        {
            __builder.OpenElement(109, "p");
            __builder.AddAttribute(110, "class", "epos-gebansicht-schematisch");
            __builder.OpenElement(111, "span");
            __builder.AddAttribute(112, "class", "epos-gebansicht-marke");
            __builder.AddContent(113, Texte.Schematisch);
            __builder.CloseElement();
            __builder.AddMarkupContent(114, "\r\n                    ");
            __builder.OpenElement(115, "span");
            __builder.AddContent(116, Texte.SchematischHinweis);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // If no room has a single polygon, this hint replaces the whole drawing area, while the
        // mode legends below are still rendered.
        if (!g.Raeume.Any((GebaeudeAnsichtRaum r) => r.Polygone.Count > 0))
        {
            __builder.OpenElement(117, "p");
            __builder.AddAttribute(118, "class", "epos-leisezeile epos-gebansicht-ohneumriss");
            __builder.AddContent(119, Texte.KeineUmrisse);
            __builder.CloseElement();
        }
        else
        {
            GebaeudeAnsichtZeichnung.Ausschnitt a = GebaeudeAnsichtZeichnung.AusschnittVon(g);
            __builder.OpenElement(120, "div");
            __builder.AddAttribute(121, "class", "epos-gebansicht-grundrissbuehne");
            // Passing null for both arguments undoes the hover that onmouseenter sets on a room.
            __builder.AddAttribute(122, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                GrundrissSchwebe(null, null);
            }));
            __builder.OpenElement(123, "svg");
            __builder.AddAttribute(124, "class", Bildklasse);
            __builder.AddAttribute(125, "viewBox", a.ViewBox);
            __builder.AddAttribute(126, "role", "group");
            __builder.AddAttribute(127, "aria-label", Format(Texte.Bild, Geschossname(g)));
            __builder.AddAttribute(128, "data-farbmodus", Farbmodus);
            // Hatch patterns are emitted only in boundary mode, the same mode in which each room's
            // fill comes from Bodenstil.
            if (ImRandmodus)
                __builder.AddContent(129, Schraffuren(a.Schrift));
            foreach (GebaeudeAnsichtRaum r2 in g.Raeume)
            {
                // Rooms without outlines get no group at all, so they have no title, no label and
                // no click target.
                if (r2.Polygone.Count == 0)
                    continue;
                GebaeudeAnsichtRaum r = r2;
                String beschreibung = Beschreibung(daten, r);
                // The body room is looked up only in group mode; otherwise kr stays null, which
                // suppresses both edge variants below.
                GebaeudeAnsichtKoerperraum kr = ImGruppenmodus ? daten.Koerperraum(r.Kennung) : null;
                // Boundary mode fills from Bodenstil and component mode fills plain white; in any
                // other mode stil is null and the CSS class alone decides the look.
                String stil = ImRandmodus ? Bodenstil(kr) : (ImBauteilmodus ? "fill:#ffffff" : null);
                __builder.OpenElement(130, "g");
                __builder.AddAttribute(131, "class", Raumklasse(daten, r));
                __builder.AddAttribute(132, "data-raum", r.Kennung);
                __builder.AddAttribute(133, "data-zone", r.Zone);
                // Blazor leaves out attributes whose value is null, so data-boden appears only in
                // boundary mode when a floor group exists.
                __builder.AddAttribute(134, "data-boden", ImRandmodus ? kr?.Bodengruppe?.ToString() : null);
                // Only when OrdnetZu is true does the group become focusable with role button;
                // otherwise it is an image without a tabindex. The click and key callbacks are
                // attached in both cases.
                __builder.AddAttribute(135, "tabindex", OrdnetZu ? "0" : null);
                __builder.AddAttribute(136, "role", (OrdnetZu ? "button" : "img"));
                __builder.AddAttribute(137, "aria-label", beschreibung);
                __builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRaum(r)));
                __builder.AddAttribute(139, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => BeiRaumtaste(e, r)));
                __builder.AddAttribute(140, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    GrundrissSchwebe(r.Kennung, null);
                }));
                // When gaps are shown in the header, the native SVG title is left out, and
                // Auskunftfeld and Innenhinweis are added after the svg instead.
                if (!LueckenImKopf)
                {
                    __builder.OpenElement(141, "title");
                    __builder.AddContent(142, beschreibung);
                    __builder.CloseElement();
                }
                foreach (System.Collections.Generic.IReadOnlyList<GebaeudeAnsichtPunkt> p in r.Polygone)
                {
                    // Outlines with fewer than three points enclose no area and are skipped, but
                    // the room keeps its group and label.
                    if (p.Count >= 3)
                    {
                        __builder.OpenElement(143, "polygon");
                        __builder.AddAttribute(144, "points", GebaeudeAnsichtZeichnung.Punkte(p));
                        __builder.AddAttribute(145, "style", stil);
                        __builder.CloseElement();
                    }
                }
                // Build-up and completeness modes draw edges through Aufbaukanten, which also
                // receives the data; any other mode with a body room uses Kanten.
                if (kr != null && (ImAufbaumodus || ImVollstaendigkeitsmodus))
                {
                    __builder.AddContent(146, Aufbaukanten(r, kr, daten));
                }
                else if (kr != null)
                {
                    __builder.AddContent(147, Kanten(r, kr));
                }
                __builder.AddContent(148, Beschriftung(r, a.Schrift));
                __builder.CloseElement();
            }
            // The markers are added after all room groups, so they are drawn on top of the rooms.
            __builder.AddContent(149, Grundrissmarken(daten, g, a.Schrift));
            __builder.CloseElement();
            // These are added inside the stage div but outside the svg element, which was just
            // closed.
            if (LueckenImKopf)
            {
                __builder.AddContent(150, Auskunftfeld());
                __builder.AddContent(151, Innenhinweis);
            }
            __builder.CloseElement();
        }
        // Only the first matching mode flag applies, checked in the order boundary, usage,
        // build-up, completeness. The completeness legend is not wrapped in Legendenklappe, and
        // the zone legend appears only when no mode matches and gaps are not shown in the header.
        if (ImRandmodus)
        {
            __builder.AddContent(152, Legendenklappe(Randlegende(daten, false)));
            __builder.AddContent(153, Flaechenblock());
        }
        else if (ImNutzungsmodus)
        {
            __builder.AddContent(154, Legendenklappe(Nutzungslegende(daten)));
        }
        else if (ImAufbaumodus)
        {
            __builder.AddContent(155, Legendenklappe(Aufbaulegende(daten)));
            __builder.AddContent(156, Steckbriefblock());
            __builder.AddContent(157, Flaechenblock());
        }
        else if (ImVollstaendigkeitsmodus)
        {
            __builder.AddContent(158, Vollstaendigkeitslegende(daten));
            __builder.AddContent(159, Steckbriefblock());
            __builder.AddContent(160, Flaechenblock());
        }
        else if (!LueckenImKopf)
        {
            __builder.AddContent(161, Legendenklappe(Zonenlegende(daten, g)));
        }
        __builder.CloseElement();
    };

    #endregion
}
