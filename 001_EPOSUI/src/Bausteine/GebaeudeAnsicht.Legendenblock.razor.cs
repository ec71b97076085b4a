/*
 * Builds the legend block shown under the building drawing as a render fragment, and starts an
 * area job through a bound callback. The block shows at most one mode legend, and the first active
 * mode wins in the order edge, usage, construction, completeness. Otherwise it shows either the
 * visibility legend or a list of zones that have room areas. The component-group list always comes
 * last in the outer div. FlaecheStarten uses the shared flag _flaecheLaeuft so that only one job
 * runs at a time, then refreshes the area profile from the last stored hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    /// <summary>Der Legendenblock unter der Zeichnung: je nach Modus die Rand-, Nutzungs-, Aufbau-,
    /// Vollständigkeits- oder Sichtlegende, sonst die Liste der Zonen mit Raumflächen, danach
    /// die Bauteilgruppen.</summary>
    private RenderFragment Legendenblock(GebaeudeAnsichtDaten daten, IReadOnlyList<GebaeudeAnsichtDateiraum> koerper) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebansicht-legendenblock");
        // Only the first true mode is rendered. If both ImRandmodus and ImNutzungsmodus are set,
        // only the edge legend appears.
        if (ImRandmodus)
        {
            // The second argument is true only in file mode with at least one component body.
            builder.AddContent(2, Randlegende(daten, ImDateimodus && daten.Bauteilkoerper.Count > 0));
        }
        else if (ImNutzungsmodus)
        {
            builder.AddContent(3, Nutzungslegende(daten));
        }
        else if (ImAufbaumodus)
        {
            builder.AddContent(4, Aufbaulegende(daten));
        }
        else if (ImVollstaendigkeitsmodus)
        {
            builder.AddContent(5, Vollstaendigkeitslegende(daten));
        }
        else if (!LueckenImKopf)
        {
            // When LueckenImKopf is set and no mode applies, this branch is skipped and only the
            // component-group list follows.
            if (ImAusblendwerkzeug)
            {
                builder.AddContent(6, Sichtlegende(daten, koerper));
            }
            else
            {
                builder.OpenElement(7, "ul");
                builder.AddAttribute(8, "class", Legendenliste);
                builder.AddAttribute(9, "aria-label", ZielBedienung ? Texte.ZielLegende : Texte.Legende);
                if (ZielBedienung)
                    builder.AddContent(10, Zielknoepfe(daten));

                // In target mode the zone list is empty, so the list holds only the target buttons
                // and the no-zone entry.
                IReadOnlyList<GebaeudeAnsichtZone> zonen = ZielBedienung ? Array.Empty<GebaeudeAnsichtZone>() : daten.Zonen;
                // Nur Zonen, zu denen mindestens eine Raumfläche gehört.
                foreach (var zone in zonen.Where(z => koerper.Any(k => string.Equals(k.Raum.Zone, z.Schluessel, StringComparison.Ordinal))))
                {
                    // The zone filter above scans every body for each zone, so the cost grows with
                    // zones times bodies.
                    builder.OpenElement(11, "li");
                    builder.AddAttribute(12, "class", Legendenklasse(zone));
                    builder.AddAttribute(13, "data-zone", zone.Schluessel);

                    builder.OpenElement(14, "span");
                    builder.AddAttribute(15, "class", "epos-gebansicht-farbfeld " + Zonenklasse(daten, zone.Schluessel));
                    builder.AddAttribute(16, "aria-hidden", "true");
                    builder.CloseElement();
                    builder.AddMarkupContent(17, "\r\n");

                    builder.OpenElement(18, "span");
                    builder.AddAttribute(19, "class", "epos-gebansicht-zonenname");
                    builder.AddContent(20, zone.Name);
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\r\n");

                    builder.OpenElement(22, "span");
                    builder.AddAttribute(23, "class", "epos-gebansicht-herkunft");
                    // Schematisch takes precedence over AusDateikoerper. A zone with neither gets
                    // the room-boundary text.
                    builder.AddContent(24, zone.Schematisch ? Texte.Schematisch : zone.AusDateikoerper ? Texte.HerkunftGrundriss : Texte.Raumgrenzen);
                    builder.CloseElement();

                    // Eine Raumfläche der Zone mit von Hand vorgegebener Höhe.
                    if (koerper.Any(k => k.Prisma is { HoeheVorgabe: true } && string.Equals(k.Raum.Zone, zone.Schluessel, StringComparison.Ordinal)))
                    {
                        builder.OpenElement(25, "span");
                        builder.AddAttribute(26, "class", "epos-gebansicht-marke epos-gebansicht-marke--hoehe");
                        builder.AddContent(27, Texte.HoeheVorgabe);
                        builder.CloseElement();
                    }
                    if (!zone.Beheizt)
                    {
                        builder.OpenElement(28, "span");
                        builder.AddAttribute(29, "class", "epos-gebansicht-marke");
                        builder.AddContent(30, Texte.Unbeheizt);
                        builder.CloseElement();
                    }
                    if (zone.VonHand)
                    {
                        builder.OpenElement(31, "span");
                        builder.AddAttribute(32, "class", "epos-gebansicht-marke epos-gebansicht-marke--hand");
                        builder.AddContent(33, Texte.VonHand);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                // Counts bodies whose zone key finds no zone. For three bodies with one unknown
                // key, the count is 1. This runs in target mode too.
                builder.AddContent(34, Ohnezoneneintrag(koerper.Count(k => daten.Zone(k.Raum.Zone) is null)));
                builder.CloseElement();
            }
        }
        // Rendered after every branch, including the mode legends.
        builder.AddContent(35, Bauteilgruppenliste(daten));
        builder.CloseElement();
    };

    private async Task FlaecheStarten(FlaechensteckbriefAuftrag auftrag)
    {
        // Returns at once while a run is pending or when no handler is bound, so a second click
        // during the await does nothing.
        if (_flaecheLaeuft || FlaecheAusfuehren.HasDelegate is false) return;
        _flaecheLaeuft = true;
        try
        {
            await FlaecheAusfuehren.InvokeAsync(auftrag);
        }
        finally
        {
            // The flag is cleared even when the callback throws. In that case the profile refresh
            // below is skipped.
            _flaecheLaeuft = false;
        }
        // If the search returns null, the current profile is kept but no longer offers undo.
        if (_flaechentreffer is { } fund && FlaecheSuchen is { } suchen)
            _flaechensteckbrief = suchen(fund.Item1, fund.Item2) ?? (_flaechensteckbrief with { KannZuruecknehmen = false });
    }
}
