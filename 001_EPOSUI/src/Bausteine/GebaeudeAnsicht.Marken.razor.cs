/*
 * Renders the legend and marker parts of the building view as hand-built render fragments, and
 * pushes one display flag to a loaded script module. Zonenmarken turns Zonenmarkenliste into a
 * list of pills, and a "more" button flips _legendeOffen to show or limit them. Clicks on pill
 * buttons go through BeiZonenmarke to the target, zone-view or no-zone handlers. Zonenlegende and
 * Koerperlegenden list zones and bodies, and Legendenklappe can fold such content into a
 * disclosure. Markenflaechen picks the open gap surfaces, Markenort resolves where each one sits,
 * and Koerpermarken and Grundrissmarken draw a "!" marker for them as hidden buttons or as SVG
 * circles per room.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Builds the pill list plus an optional expand button. LEGENDE_SICHTBAR is read as stages:
        /// its first value is the threshold for showing the button, and bis is the first later
        /// stage that holds all marks. For example, if the stages were 6, 12 and 24 and there were
        /// 10 marks, mehr would be true and bis would be "12". If no later stage is large enough,
        /// bis stays null.
        /// </summary>
        private RenderFragment Zonenmarken(GebaeudeAnsichtDaten daten)
        {
            return (__builder) =>
            {
                var marken = Zonenmarkenliste(daten);
                var zahl = marken.Count;
                var mehr = zahl > LEGENDE_SICHTBAR[0];
                var bis = LEGENDE_SICHTBAR.Skip(1)
                    .Where(s => zahl <= s)
                    .Select(s => s.ToString(CultureInfo.InvariantCulture))
                    .FirstOrDefault();
                // Sequence numbers tie each builder call to a fixed source position so the diff
                // can match frames between renders, so they must stay unique and unchanged for
                // each call site.
                __builder.OpenElement(859, "div");
                __builder.AddAttribute(860, "class", "pellabex-gebansicht-zonenmarken");
                __builder.AddAttribute(861, "data-offen", _legendeOffen ? "true" : "false");
                __builder.OpenElement(862, "ul");
                __builder.AddAttribute(863, "class", "pellabex-gebansicht-pillen pellabex-gebansicht-pillen--raster");
                __builder.AddAttribute(864, "aria-label", ZielBedienung ? Texte.ZielLegende : WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDE);
                __builder.AddAttribute(865, "data-farbmodus", Farbmodus);
                __builder.AddAttribute(866, "data-zahl", zahl.ToString(CultureInfo.InvariantCulture));
                foreach (var m in marken)
                {
                    // The class is built from the mark's kind and pressed state. Any kind other
                    // than "fest" gets the button look, a pressed "ziel" gets the target
                    // highlight, and an unpressed "sicht" gets the switched-off look.
                    var klasse = "pellabex-gebansicht-pille pellabex-gebansicht-zonenmarke"
                        + (m.Art == "fest" ? "" : " pellabex-gebansicht-zonenmarke--knopf")
                        + ((m.Art == "ziel" && m.Gedrueckt) ? " pellabex-gebansicht-legendeneintrag--ziel" : "")
                        + ((m.Art == "sicht" && !m.Gedrueckt) ? " pellabex-gebansicht-legendeneintrag--aus" : "");
                    __builder.OpenElement(867, "li");
                    __builder.AddAttribute(868, "class", klasse);
                    __builder.AddAttribute(869, "data-pille", m.Schluessel);
                    __builder.AddAttribute(870, "data-zone", m.Zone);
                    __builder.AddAttribute(871, "data-ziel", m.Ziel);
                    // Fixed marks carry the tooltip on the list item. Button marks put it on the
                    // button instead, and a null value makes Blazor omit the attribute.
                    __builder.AddAttribute(872, "title", m.Art == "fest" ? m.Titel : null);
                    // The key lets the diff match items by Schluessel rather than by position.
                    // Blazor throws when two siblings share a key, so Schluessel must be unique
                    // among the marks.
                    __builder.SetKey(m.Schluessel);
                    if (m.Art == "fest")
                        __builder.AddContent(873, Markeninhalt(m));
                    else
                    {
                        // "sicht" and "ohne" get their own extra button class, while "ziel" keeps
                        // only the shared ones.
                        var knopfKlasse = "pellabex-gebansicht-zielknopf pellabex-gebansicht-markenknopf"
                            + (m.Art == "sicht" ? " pellabex-gebansicht-sichtknopf" : m.Art == "ohne" ? " pellabex-gebansicht-ohneknopf" : "");
                        __builder.OpenElement(874, "button");
                        __builder.AddAttribute(875, "type", "button");
                        __builder.AddAttribute(876, "class", knopfKlasse);
                        __builder.AddAttribute(877, "aria-pressed", m.Gedrueckt ? "true" : "false");
                        __builder.AddAttribute(878, "title", m.Titel);
                        __builder.AddAttribute(879, "aria-label", m.Art == "sicht" ? m.Titel : null);
                        // When the view is inactive the button still receives clicks. It is only
                        // flagged as disabled, and BeiZonenmarke then ignores the click.
                        __builder.AddAttribute(880, "aria-disabled", Aktiv ? null : "true");
                        // The lambda captures this iteration's m, so each button reports its own
                        // mark. Creating the callback with this as receiver re-renders the
                        // component after the handler runs.
                        __builder.AddAttribute(881, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                            () => BeiZonenmarke(m)));
                        __builder.AddContent(882, Markeninhalt(m));
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                // The expand button exists only when the count exceeds the first stage, for
                // example 7 or more marks with a first stage of 6.
                if (mehr)
                {
                    __builder.OpenElement(883, "button");
                    __builder.AddAttribute(884, "type", "button");
                    __builder.AddAttribute(885, "class", "pellabex-knopf pellabex-gebansicht-legende-mehr");
                    __builder.AddAttribute(886, "aria-expanded", _legendeOffen ? "true" : "false");
                    // The next stage is only exposed while the list is collapsed.
                    __builder.AddAttribute(887, "data-bis", _legendeOffen ? null : bis);
                    __builder.AddAttribute(888, "title", WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDE_WEITERE_HINWEIS);
                    __builder.AddAttribute(889, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                        () => _legendeOffen = !_legendeOffen));
                    if (_legendeOffen)
                    {
                        __builder.AddContent(890, WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDE_WENIGER);
                        __builder.AddMarkupContent(891, "<span aria-hidden=\"true\"> ▴</span>");
                    }
                    else
                    {
                        // Collapsed, one span per stage holds the "more" text, or an empty string
                        // where the count does not exceed that stage. With 10 marks and stages 6
                        // and 12, the first span gets the text formatted with 4 and the second
                        // stays empty.
                        foreach (var stufe in LEGENDE_SICHTBAR)
                        {
                            __builder.OpenElement(892, "span");
                            __builder.AddAttribute(893, "class", "pellabex-gebansicht-mehr-zahl");
                            __builder.AddAttribute(894, "data-sichtbar", stufe.ToString(CultureInfo.InvariantCulture));
                            __builder.AddContent(895, zahl > stufe
                                ? Format(WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDE_WEITERE, zahl - stufe)
                                : "");
                            __builder.CloseElement();
                        }
                        __builder.AddMarkupContent(896, "<span aria-hidden=\"true\"> ▾</span>");
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Static content for a pill: a colour swatch whose class comes from the mark, then the
        /// name, then an optional short label.
        /// </summary>
        private static RenderFragment Markeninhalt(Zonenmarke m)
        {
            return (__builder) =>
            {
                __builder.OpenElement(897, "span");
                __builder.AddAttribute(898, "class", "pellabex-gebansicht-pillenfarbe " + m.Klasse);
                __builder.AddAttribute(899, "aria-hidden", "true");
                __builder.CloseElement();
                __builder.AddMarkupContent(900, "\r\n        ");
                __builder.OpenElement(901, "span");
                __builder.AddAttribute(902, "class", "pellabex-gebansicht-markenname");
                __builder.AddContent(903, m.Name);
                __builder.CloseElement();
                // The short label appears only when Kurz is non-empty, and KurzOhne switches it to
                // the "ohne" variant class.
                if (!string.IsNullOrEmpty(m.Kurz))
                {
                    __builder.OpenElement(904, "span");
                    __builder.AddAttribute(905, "class", m.KurzOhne ? "pellabex-gebansicht-kurzmarke pellabex-gebansicht-kurzmarke--ohne" : "pellabex-gebansicht-kurzmarke");
                    __builder.AddAttribute(906, "title", m.KurzTitel);
                    __builder.AddContent(907, m.Kurz);
                    __builder.CloseElement();
                }
            };
        }

        /// <summary>Ziel, Zone oder Ohne-zone: ein Klick auf einen Knopf wählt das Ziel bzw. zeigt nur diese Zone.</summary>
        private Task BeiZonenmarke(Zonenmarke m)
        {
            // Clicks are dropped while inactive, which backs up the aria-disabled flag set in
            // Zonenmarken.
            if (!Aktiv)
                return Task.CompletedTask;
            // A "ziel" mark acts only when Ziel resolves it to a target, and its task is returned
            // so the caller awaits it. A "sicht" mark needs a zone. "ohne" always acts, and every
            // other kind, including "fest", does nothing.
            switch (m.Art)
            {
                case "ziel" when Ziel(m.Ziel) is { } ziel:
                    return BeiZielknopf(ziel);
                case "sicht" when m.Zone is not null:
                    BeiZonensicht(m.Zone);
                    break;
                case "ohne":
                    BeiOhneZone();
                    break;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Without the gap header the content is emitted unchanged. With the header it is wrapped
        /// in a details element whose summary is the show-text, so it starts folded.
        /// </summary>
        private RenderFragment Legendenklappe(RenderFragment inhalt)
        {
            return (__builder) =>
            {
                if (!LueckenImKopf)
                {
                    __builder.AddContent(908, inhalt);
                    return;
                }
                __builder.OpenElement(909, "details");
                __builder.AddAttribute(910, "class", "pellabex-gebansicht-legendenklappe");
                __builder.OpenElement(911, "summary");
                __builder.AddContent(912, WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_EINBLENDEN);
                __builder.CloseElement();
                __builder.AddMarkupContent(913, "\r\n            ");
                __builder.AddContent(914, inhalt);
                __builder.CloseElement();
            };
        }

        /// <summary>Name und Farbmarke jeder Zone.</summary>
        private RenderFragment Zonenlegende(GebaeudeAnsichtDaten daten, GebaeudeAnsichtGeschoss g)
        {
            return (__builder) =>
            {
                __builder.OpenElement(915, "ul");
                __builder.AddAttribute(916, "class", Legendenliste);
                __builder.AddAttribute(917, "aria-label", ZielBedienung ? Texte.ZielLegende : Texte.Legende);
                // In target mode the target buttons replace the zone rows entirely, because the
                // zone sequence below becomes empty.
                if (ZielBedienung)
                    __builder.AddContent(918, Zielknoepfe(daten));
                IEnumerable<GebaeudeAnsichtZone> zonen = ZielBedienung ? Array.Empty<GebaeudeAnsichtZone>() : ZonenIm(daten, g);
                foreach (var z in zonen)
                {
                    __builder.OpenElement(919, "li");
                    __builder.AddAttribute(920, "class", Legendenklasse(z));
                    __builder.AddAttribute(921, "data-zone", z.Schluessel);
                    __builder.OpenElement(922, "span");
                    __builder.AddAttribute(923, "class", "pellabex-gebansicht-farbfeld " + Zonenklasse(daten, z.Schluessel));
                    __builder.AddAttribute(924, "aria-hidden", "true");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(925, "\r\n                        ");
                    __builder.OpenElement(926, "span");
                    __builder.AddAttribute(927, "class", "pellabex-gebansicht-zonenname");
                    __builder.AddContent(928, z.Name);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(929, "\r\n                        ");
                    __builder.OpenElement(930, "span");
                    __builder.AddAttribute(931, "class", "pellabex-gebansicht-herkunft");
                    // The origin label picks, in this order, schematic, then from the file body,
                    // then room boundaries.
                    __builder.AddContent(932, z.Schematisch ? Texte.Schematisch : z.AusDateikoerper ? Texte.HerkunftGrundriss : Texte.Raumgrenzen);
                    __builder.CloseElement();
                    if (!z.Beheizt)
                    {
                        __builder.OpenElement(933, "span");
                        __builder.AddAttribute(934, "class", "pellabex-gebansicht-marke");
                        __builder.AddContent(935, Texte.Unbeheizt);
                        __builder.CloseElement();
                    }
                    if (z.VonHand)
                    {
                        __builder.OpenElement(936, "span");
                        __builder.AddAttribute(937, "class", "pellabex-gebansicht-marke pellabex-gebansicht-marke--hand");
                        __builder.AddContent(938, Texte.VonHand);
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                // The no-zone entry gets the number of this floor's rooms whose zone key does not
                // resolve in daten. It is added in target mode as well.
                __builder.AddContent(939, Ohnezoneneintrag(g.Raeume.Count(r => daten.Zone(r.Zone) is null)));
                // The schematic row appears only if at least one schematic room actually has
                // polygons to draw.
                if (g.Raeume.Any(r => r.Schematisch && r.Polygone.Count > 0))
                {
                    __builder.OpenElement(940, "li");
                    __builder.AddAttribute(941, "class", "pellabex-gebansicht-legendeneintrag pellabex-gebansicht-legendeneintrag--schematisch");
                    __builder.AddMarkupContent(942, "<span class=\"pellabex-gebansicht-farbfeld pellabex-gebansicht-farbfeld--schematisch\" aria-hidden=\"true\"></span>\r\n                        ");
                    __builder.OpenElement(943, "span");
                    __builder.AddAttribute(944, "class", "pellabex-gebansicht-zonenname");
                    __builder.AddContent(945, Texte.Schematisch);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            };
        }

        /// <summary>Die Farbmarke und die Nennung der Bauteile derselben Farbe.</summary>
        private RenderFragment Koerperlegenden(GebaeudeAnsichtDaten daten, IReadOnlyList<GebaeudeAnsichtDateiraum> koerper)
        {
            return (__builder) =>
            {
                // Each body yields two siblings: a div with swatch, name and origin, then a list
                // item with the sentence about its components.
                foreach (var k in koerper)
                {
                    __builder.OpenElement(946, "div");
                    __builder.AddAttribute(959, "class", "pellabex-gebansicht-legendeneintrag pellabex-gebansicht-legendeneintrag--koerper");
                    __builder.OpenElement(947, "span");
                    __builder.AddAttribute(948, "class", "pellabex-gebansicht-farbfeld");
                    // Grey bodies use a fixed translucent grey, and all others get their colour
                    // from GebaeudeAnsichtZeichnung.Farbe.
                    __builder.AddAttribute(949, "style", "background:" + (k.Grau ? "rgba(120,120,120,.20)" : GebaeudeAnsichtZeichnung.Farbe(k.Farbe)));
                    __builder.AddAttribute(950, "aria-hidden", "true");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(951, "\r\n                        ");
                    __builder.OpenElement(952, "span");
                    __builder.AddAttribute(953, "class", "pellabex-gebansicht-zonenname");
                    __builder.AddContent(954, k.Bezeichnung);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(955, "\r\n                        ");
                    __builder.OpenElement(956, "span");
                    __builder.AddAttribute(957, "class", "pellabex-gebansicht-herkunft");
                    // Last throws on an empty sequence, so Titel must yield at least one entry for
                    // each body. The "Gebaeudehuelle" entry of that last item is shown.
                    __builder.AddContent(958, Titel(daten, k).Last()["Gebaeudehuelle"]);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.OpenElement(960, "li");
                    __builder.AddAttribute(962, "class", "pellabex-gebansicht-legendeneintrag pellabex-gebansicht-legendeneintrag--koerper");
                    // Only namings of the same body kind are used, compared ignoring case. The
                    // first formatter maps indices back to those namings by Nr and drops indices
                    // with no match. The second formatter's text, when non-empty, is inserted into
                    // KoerperOhne, and otherwise KoerperAllein is shown.
                    __builder.AddContent(961, Nebensatz(
                        daten.Koerpernennungen.Where(n => string.Equals(n.Koerperart, k.Koerperart, StringComparison.OrdinalIgnoreCase)).ToList(),
                        k.Dreiecksbauteile.ToList(),
                        (IReadOnlyList<int> idx) => TypText(daten, idx.Select(i => daten.Koerpernennungen.FirstOrDefault(n => n.Nr == i && string.Equals(n.Koerperart, k.Koerperart, StringComparison.OrdinalIgnoreCase))).Where(n => n is not null).ToList(), i => i.Bezeichnung, i => i.Nr, " Einsprung"),
                        (IReadOnlyList<GebaeudeAnsichtKoerpernennung> a) => TypText(daten, a, n => n.DreiecksbauteilTitel, n => $"Bauteil {n.Dreiecksbauteilnummer}", " ohne Fläche") is { Length: > 0 } b
                            ? Format(Texte.KoerperOhne, b)
                            : Texte.KoerperAllein));
                    __builder.CloseElement();
                }
            };
        }

        #region Zielmarken im Modell

        /// <summary>
        /// Draws one clickable "!" badge per room of the floor that has open surfaces or has no
        /// resolvable zone.
        /// </summary>
        private RenderFragment Grundrissmarken(GebaeudeAnsichtDaten daten, GebaeudeAnsichtGeschoss g, double schrift)
        {
            return (__builder) =>
            {
                var marken = Markenflaechen();
                // Badge radius follows the font size with a lower bound. Schrift 0.5 gives 0.45,
                // while schrift 0.02 would give 0.018 and is raised to 0.05.
                var r = Math.Max(schrift * 0.9, 0.05);
                foreach (var raum in g.Raeume)
                {
                    var mitte = GebaeudeAnsichtZeichnung.Mitte(raum);
                    // Rooms without a computable centre get no badge.
                    if (mitte is null)
                        continue;
                    // Markenort is evaluated for every surface on every room, so the work grows
                    // with rooms times marks.
                    var eigene = marken.Where(f => string.Equals(Markenort(daten, f).Raum, raum.Kennung, StringComparison.Ordinal)).ToList();
                    var ohneZone = daten.Zone(raum.Zone) is null;
                    // A room with a zone and no open surfaces is skipped. A room without a zone
                    // gets a badge even with no surfaces.
                    if (eigene.Count == 0 && !ohneZone)
                        continue;
                    // "teilweise" requires a zone and no surface of kind "fehlt". A zone-less
                    // room, or any room with a missing surface, counts as "fehlt".
                    var art = !ohneZone && !eigene.Any(f => f.Art == "fehlt") ? "teilweise" : "fehlt";
                    var titel = Grundrissmarkentitel(daten, ohneZone, eigene);
                    var (x, y) = mitte.Value;
                    __builder.OpenElement(1017, "g");
                    __builder.AddAttribute(1018, "class", "pellabex-gebansicht-grundrissmarke");
                    __builder.AddAttribute(1019, "data-art", art);
                    __builder.AddAttribute(1020, "data-raum", raum.Kennung);
                    __builder.AddAttribute(1021, "role", "button");
                    __builder.AddAttribute(1022, "tabindex", "0");
                    __builder.AddAttribute(1023, "aria-label", titel);
                    __builder.AddAttribute(1024, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                        () => GrundrissmarkeGeklickt(raum, eigene)));
                    // Stopping propagation keeps the badge click from also reaching click handlers
                    // on the surrounding drawing.
                    Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder, 1025, "onclick", true);
                    __builder.AddAttribute(1026, "onmouseenter", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                        () => GrundrissmarkeSchwebe(titel)));
                    // The SVG title tooltip is only added when the gap header is off. Hover always
                    // reports the title through GrundrissmarkeSchwebe.
                    if (!LueckenImKopf)
                    {
                        __builder.OpenElement(1027, "title");
                        __builder.AddContent(1028, titel);
                        __builder.CloseElement();
                    }
                    // The circle sits 1.6 radii up and right of the room centre. With centre (10,
                    // 5) and r 0.5 that gives cx 10.8 and cy 4.2, and the text baseline becomes
                    // 4.425 with font size 0.65.
                    __builder.OpenElement(1029, "circle");
                    __builder.AddAttribute(1030, "cx", GebaeudeAnsichtZeichnung.Zahl(x + r * 1.6));
                    __builder.AddAttribute(1031, "cy", GebaeudeAnsichtZeichnung.Zahl(y - r * 1.6));
                    __builder.AddAttribute(1032, "r", GebaeudeAnsichtZeichnung.Zahl(r));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(1033, "\r\n                ");
                    __builder.OpenElement(1034, "text");
                    __builder.AddAttribute(1035, "x", GebaeudeAnsichtZeichnung.Zahl(x + r * 1.6));
                    __builder.AddAttribute(1036, "y", GebaeudeAnsichtZeichnung.Zahl(y - r * 1.6 + r * 0.45));
                    __builder.AddAttribute(1037, "font-size", GebaeudeAnsichtZeichnung.Zahl(r * 1.3));
                    __builder.AddContent(1038, "!");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            };
        }

        #endregion

        #region Bedarfsmarken im Modell (SIA 380 Raumgrenzen, 336 Gebäudehülle)

        /// <summary>Schaltet die durchscheinende Darstellung im Skriptmodul um, sobald sie vom zuletzt gezeigten Stand abweicht.</summary>
        private async Task DurchscheinendSetzen()
        {
            // Nothing is sent before the module is loaded, or when the wanted state equals the
            // last one sent.
            if (_modul is null || _durchscheinendGezeigt == _durchscheinend)
                return;
            // The shown state is recorded before awaiting, so a second call made while the first
            // is pending sees no change and sends nothing. The boolean result is not used.
            _durchscheinendGezeigt = _durchscheinend;
            await _modul.InvokeAsync<bool>("durchscheinend", _durchscheinend);
        }

        public string Auskunftstext => _auskunft;

        /// <summary>
        /// The hint is used only when it is non-empty, and otherwise the text for an unclassified
        /// edge is shown.
        /// </summary>
        private string Altbestandgrund(GebaeudeAnsichtDaten daten)
            => daten.Altbestandhinweis.Length > 0 ? daten.Altbestandhinweis : Texte.RandOhneKlassifikation;

        /// <summary>Die Steuerleiste über dem Bild: die Herkunftszeile, die Lückenleiste und die Bildkarte.</summary>
        private RenderFragment Viewerkopf(GebaeudeAnsichtDaten daten)
        {
            return (__builder) =>
            {
                // The gap bar needs the header mode, must not be suppressed, and needs at least
                // one completeness surface.
                var lueckenleiste = LueckenImKopf && !OhneLueckenleiste && Vollstaendigkeitsflaechen.Count > 0;
                // When there is no source line, no gap bar and no image card, no wrapper div is
                // emitted at all.
                if (Quellzeile is null && !lueckenleiste && Bildkarte is null)
                    return;
                __builder.OpenElement(982, "div");
                __builder.AddAttribute(983, "class", "pellabex-gebansicht-viewerkopf");
                if (Quellzeile is not null)
                {
                    __builder.OpenElement(984, "div");
                    __builder.AddAttribute(985, "class", "pellabex-gebansicht-quellzeile");
                    __builder.AddContent(986, Quellzeile);
                    __builder.CloseElement();
                }
                if (lueckenleiste)
                {
                    // The bar gets its entries, its filter state and callbacks into this
                    // component. OhneNaechste is always true here.
                    __builder.OpenComponent<Lueckenleiste>(987);
                    __builder.AddComponentParameter(988, "Eintraege", Lueckeneintraege());
                    __builder.AddComponentParameter(989, "Vollstaendigtext", Texte.VollstFertig);
                    __builder.AddComponentParameter(990, "NaechsteLuecke", EventCallback.Factory.Create(this, NaechsteLueckeWaehlen));
                    __builder.AddComponentParameter(991, "Erledigte", ErledigteEintraege());
                    __builder.AddComponentParameter(992, "AktionGewaehlt", EventCallback.Factory.Create<Luecke>(this, LueckeDerSorteWaehlen));
                    __builder.AddComponentParameter(993, "NurFehlende", _nurFehlende);
                    __builder.AddComponentParameter(994, "NurFehlendeChanged", EventCallback.Factory.Create<bool>(this, BeiNurFehlende));
                    __builder.AddComponentParameter(995, "Gruppen", LueckenGruppen);
                    __builder.AddComponentParameter(996, "OhneBauteilZahl", OhneBauteilZahl);
                    __builder.AddComponentParameter(997, "AlleFehlenden", AlleFehlenden);
                    __builder.AddComponentParameter(998, "OhneNaechste", true);
                    __builder.CloseComponent();
                }
                __builder.AddContent(999, Bildkarte);
                __builder.CloseElement();
            };
        }

        /// <summary>Die fehlenden und teilweise erfassten Flächen, höchstens so viele wie die Markengrenze erlaubt.</summary>
        public IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> Markenflaechen()
            => Lueckenflaechen.Where(f => f.Art is "fehlt" or "teilweise").Take(MARKEN_GRENZE).ToList();

        /// <summary>Wo eine Marke sitzt: Raum und Dreieck der Fläche, sonst der Körperraum, der ihr Bauteil trägt.</summary>
        internal static (string Raum, int? Dreieck, string Bauteil) Markenort(GebaeudeAnsichtDaten daten, GebaeudeVollstaendigkeitsflaeche f)
        {
            // A surface that names both a room and a triangle is placed directly, and the
            // component is then reported as null even if the surface has one.
            if (f.Raum is not null && f.Dreieck is int dreieck)
                return (f.Raum, dreieck, null);
            var bauteil = f.Bauteil;
            // Without a room-and-triangle pair or a component, the surface has no location.
            if (bauteil is null)
                return (null, null, null);
            // The first body room whose component list contains the component, by ordinal match,
            // wins, and the list index becomes the triangle. For example, with list A, B, C and
            // component B the result is that room's key, 1 and B.
            foreach (var koerperraum in daten.Koerperraeume)
            {
                var bauteile = koerperraum.Dreiecksbauteile;
                if (bauteile is null)
                    continue;
                for (var i = 0; i < bauteile.Count; i++)
                {
                    if (string.Equals(bauteile[i], bauteil, StringComparison.Ordinal))
                        return (koerperraum.Kennung, i, bauteil);
                }
            }
            // A component found in no body room keeps only its name, with room and triangle null.
            return (null, null, bauteil);
        }

        /// <summary>
        /// The checks are tried in order: missing properties first, then unheated, then a component
        /// without construction, and finally no component.
        /// </summary>
        private string Lueckentext(GebaeudeVollstaendigkeitsflaeche f)
            => f.OhneEigenschaften ? Texte.VollstOhneWerte
                : f.Unbeheizt ? Texte.VollstOhneBauteilUnbeheizt
                : f.Bauteil is not null ? Texte.VollstOhneAufbau
                : Texte.VollstOhneBauteil;
        private RenderFragment Koerpermarken(GebaeudeAnsichtDaten daten)
        {
            return (__builder) =>
            {
                __builder.OpenElement(1000, "div");
                __builder.AddAttribute(1001, "class", "pellabex-gebansicht-marken");
                // The container's element reference is stored in _markenfeld on each render.
                __builder.AddElementReferenceCapture(1002, __value => _markenfeld = __value);
                // Markenflaechen is computed again here, so these buttons match the floor-plan
                // badges for the same surfaces.
                foreach (var f in Markenflaechen())
                {
                    var (raum, dreieck, bauteil) = Markenort(daten, f);
                    var titel = Format(Texte.MarkeTitel, Lueckentext(f));
                    __builder.OpenElement(1003, "button");
                    __builder.AddAttribute(1004, "type", "button");
                    __builder.AddAttribute(1005, "class", "pellabex-gebansicht-lueckenmarke");
                    __builder.AddAttribute(1006, "data-art", f.Art);
                    __builder.AddAttribute(1007, "data-schluessel", f.Schluessel);
                    __builder.AddAttribute(1008, "data-raum", raum);
                    // Null values omit the attribute, so surfaces without a triangle get no
                    // data-dreieck.
                    __builder.AddAttribute(1009, "data-dreieck", dreieck?.ToString(CultureInfo.InvariantCulture));
                    __builder.AddAttribute(1010, "data-bauteil", bauteil);
                    // Only the button whose key equals _aktuelleLuecke, compared ordinally, is
                    // marked as selected.
                    __builder.AddAttribute(1011, "data-gewaehlt", string.Equals(_aktuelleLuecke, f.Schluessel, StringComparison.Ordinal) ? "true" : null);
                    // A name with no value adds the boolean hidden attribute, so every marker
                    // button is rendered hidden.
                    __builder.AddAttribute(1012, "hidden");
                    __builder.AddAttribute(1013, "title", titel);
                    __builder.AddAttribute(1014, "aria-label", titel);
                    __builder.AddAttribute(1015, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                        () => LueckeWaehlen(f)));
                    __builder.AddContent(1016, "!");
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            };
        }

        #endregion
    }
}
