/*
 * Renders the 3D body section of the building view as hand-built Blazor render fragments.
 * Koerperbild is the main path: a locked view stops at a single status line; otherwise it takes
 * the shown bodies from GezeigteKoerper and adds a mode switch when the data has a file body,
 * origin counts and notes for file or export mode, and then an empty message, an unavailable
 * message or the canvas stage, ending with a collapsible per-room origin list. Werkzeugleiste and
 * the legend follow the picture only when LueckenImKopf is false, and Legendenmenue offers the
 * same toolbar and legend in a pop-up panel. Fields such as _werkzeug, _legendenmenueOffen,
 * _mehrfachwahl, _koerperFehlt and _kontextVerloren are read while rendering and changed by click
 * callbacks created with this as receiver, so each click rerenders the component.
 */
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Builds the whole body area for one data set; sequence numbers are fixed per call site, so
    /// the same number is reused on every loop pass, which is how Blazor matches repeated elements
    /// when it diffs.
    /// </summary>
    private RenderFragment Koerperbild(GebaeudeAnsichtDaten daten)
        => builder =>
        {
            // A locked body view renders only the lock reason and returns before the outer div
            // opens, so the CloseElement at the end is never reached on this path.
            if (KoerperGesperrt)
            {
                builder.OpenElement(0, "p");
                builder.AddAttribute(1, "class", "epos-leisezeile epos-gebansicht-koerpergesperrt");
                builder.AddAttribute(2, "role", "status");
                builder.AddContent(3, KoerperSperrgrund);
                builder.CloseElement();
                return;
            }

            // The shown bodies are computed once here and reused by every count, branch and the
            // room list below, so all parts of the fragment describe the same list.
            var koerper = GezeigteKoerper(daten);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-gebansicht-koerperansicht");
            builder.AddAttribute(6, "data-modus", KoerperModus);
            // The switch between the file body and the export model appears only when the data has
            // a file body; otherwise the mode buttons are not rendered at all.
            if (daten.HatDateikoerper)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "epos-gebansicht-modus");
                builder.AddAttribute(9, "role", "group");
                builder.AddAttribute(10, "aria-label", Texte.Modus);
                foreach (var (schluessel, beschriftung) in new[]
                {
                    (MODUS_DATEIKOERPER, Texte.Dateikoerper), (MODUS_EXPORTMODELL, Texte.Exportmodell)
                })
                {
                    // The click lambda captures wert, so each button calls BeiModus with its own
                    // key, and aria-pressed is true only on the button whose key matches
                    // KoerperModus exactly.
                    var wert = schluessel;
                    builder.OpenElement(11, "button");
                    builder.AddAttribute(12, "type", "button");
                    builder.AddAttribute(13, "class", "epos-diagramm-knopf epos-gebansicht-modusknopf");
                    builder.AddAttribute(14, "data-modus", wert);
                    builder.AddAttribute(15, "aria-pressed",
                        string.Equals(KoerperModus, wert, StringComparison.Ordinal) ? "true" : "false");
                    builder.AddAttribute(16, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiModus(wert)));
                    builder.AddContent(17, beschriftung);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            if (ImDateimodus)
            {
                // The too-large notice puts the raw triangle count and limit in data attributes in
                // invariant culture, while the visible text uses the current culture's N0
                // grouping; for example, 1234567 is shown as 1.234.567 under de-DE and as
                // 1,234,567 under en-US.
                if (daten.DateikoerperZuGross)
                {
                    builder.OpenElement(18, "p");
                    builder.AddAttribute(19, "class", "epos-leisezeile epos-gebansicht-zugross");
                    builder.AddAttribute(20, "role", "status");
                    builder.AddAttribute(21, "data-dreiecke",
                        daten.DateikoerperDreiecke.ToString(CultureInfo.InvariantCulture));
                    builder.AddAttribute(22, "data-grenze",
                        daten.Dreiecksgrenze.ToString(CultureInfo.InvariantCulture));
                    builder.AddContent(23, Format(Texte.ZuGross,
                        daten.DateikoerperDreiecke.ToString("N0", CultureInfo.CurrentCulture),
                        daten.Dreiecksgrenze.ToString("N0", CultureInfo.CurrentCulture)));
                    builder.CloseElement();
                }
                // Each count walks the list once and matches one origin; bodies of Grundriss
                // origin are not counted in file mode.
                var dateien = koerper.Count(k => k.Herkunft == Koerperherkunft.Datei);
                var ableitungen = koerper.Count(k => k.Herkunft == Koerperherkunft.Abgeleitet);
                var umrissraeume = koerper.Count(k => k.Herkunft == Koerperherkunft.Umriss);
                var schematische = koerper.Count(k => k.Herkunft == Koerperherkunft.Schematisch);
                builder.OpenElement(24, "p");
                builder.AddAttribute(25, "class", "epos-gebansicht-kennzeichen");
                builder.AddAttribute(26, "data-datei", dateien.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(27, "data-abgeleitet", ableitungen.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(28, "data-umriss", umrissraeume.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(29, "data-schematisch", schematische.ToString(CultureInfo.InvariantCulture));
                // The derived-only wording is used when there are derived bodies but no file
                // bodies; otherwise file and derived bodies are added together. For example, 3
                // file, 2 derived, 1 outline and 0 schematic bodies give Kennzeichen(5, 1, 0),
                // while 0 file and 2 derived give KennzeichenAbgeleitet(2, …).
                builder.AddContent(30, ableitungen > 0 && dateien == 0
                    ? Format(Texte.KennzeichenAbgeleitet, ableitungen, umrissraeume, schematische)
                    : Format(Texte.Kennzeichen, dateien + ableitungen, umrissraeume, schematische));
                builder.CloseElement();
                // The data-vermerke attribute keeps the raw note keys joined by commas, while the
                // visible text maps each key through Texte.Vermerk and joins them with ", ".
                var vermerke = Vermerke(koerper);
                if (vermerke.Count > 0)
                {
                    builder.OpenElement(31, "p");
                    builder.AddAttribute(32, "class", "epos-gebansicht-vereinfacht");
                    builder.AddAttribute(33, "data-vermerke", string.Join(",", vermerke));
                    builder.AddContent(34,
                        Format(Texte.Vereinfacht, string.Join(", ", vermerke.Select(Texte.Vermerk))));
                    builder.CloseElement();
                }
            }
            else if (koerper.Any(k => k.Herkunft == Koerperherkunft.Grundriss))
            {
                var grundrisse = Raumzahl(koerper, Koerperherkunft.Grundriss);
                var umrisse = Raumzahl(koerper, Koerperherkunft.Umriss);
                var schematischeRaeume = Raumzahl(koerper, Koerperherkunft.Schematisch);
                builder.OpenElement(35, "p");
                builder.AddAttribute(36, "class", "epos-gebansicht-kennzeichen");
                builder.AddAttribute(37, "data-grundriss", grundrisse.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(38, "data-umriss", umrisse.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(39, "data-schematisch", schematischeRaeume.ToString(CultureInfo.InvariantCulture));
                builder.AddContent(40, Format(Texte.KennzeichenExport, grundrisse, umrisse, schematischeRaeume));
                builder.CloseElement();
            }
            // Whether the schematic notice applies depends on the mode: in file mode, only bodies
            // of schematic origin count; otherwise, the data's own flag or any prism marked
            // schematic is enough.
            var sichtbar = ImDateimodus
                ? koerper.Any(k => k.Herkunft == Koerperherkunft.Schematisch)
                : daten.Schematisch || koerper.Any(k => k.Prisma.Schematisch);
            if (sichtbar)
            {
                // The notice goes above the picture whenever the stage will not be drawn (no
                // bodies or _koerperFehlt) or LueckenImKopf is false. On the stage path the
                // in-picture copy further down covers the other case, so the notice appears
                // exactly once.
                if (!LueckenImKopf || koerper.Count == 0 || _koerperFehlt)
                {
                    builder.OpenElement(41, "p");
                    builder.AddAttribute(42, "class", "epos-gebansicht-schematisch");
                    builder.OpenElement(43, "span");
                    builder.AddAttribute(44, "class", "epos-gebansicht-marke");
                    builder.AddContent(45, Texte.Schematisch);
                    builder.CloseElement();
                    // AddMarkupContent inserts a literal space so the badge and the text do not
                    // run together.
                    builder.AddMarkupContent(46, " ");
                    builder.OpenElement(47, "span");
                    builder.AddContent(48, Texte.KoerperSchematisch);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            // There are three exclusive outcomes: no bodies gives the "no outlines" line, a
            // missing body view gives the WebGL or context-lost message, and only the last branch
            // draws the canvas stage.
            if (koerper.Count == 0)
            {
                builder.OpenElement(49, "p");
                builder.AddAttribute(50, "class", "epos-leisezeile epos-gebansicht-ohneumriss");
                builder.AddContent(51, Texte.KeineUmrisse);
                builder.CloseElement();
            }
            else if (_koerperFehlt)
            {
                builder.OpenElement(52, "p");
                builder.AddAttribute(53, "class", "epos-leisezeile epos-gebansicht-ohnewebgl");
                builder.AddAttribute(54, "role", "status");
                // When the value is null Blazor leaves the attribute out, so data-kontextverlust
                // is present only after the context was lost, and only then is the redraw button
                // added.
                builder.AddAttribute(55, "data-kontextverlust", _kontextVerloren ? "ja" : null);
                builder.AddContent(56, _kontextVerloren
                    ? WindowsFormsApplication1.MyResource.Resource.GEBANS_KOERPER_KONTEXT_VERLOREN
                    : Texte.KoerperOhneWebgl);
                builder.CloseElement();
                if (_kontextVerloren)
                {
                    builder.OpenElement(57, "button");
                    builder.AddAttribute(58, "type", "button");
                    builder.AddAttribute(59, "class", "epos-knopf epos-gebansicht-neuzeichnen");
                    builder.AddAttribute(60, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, KoerperNeuZeichnen));
                    builder.AddContent(61, WindowsFormsApplication1.MyResource.Resource.GEBANS_KOERPER_NEU_ZEICHNEN);
                    builder.CloseElement();
                }
            }
            else
            {
                // The multi-select toggle is offered only in Bauteilmodus; its click flips
                // _mehrfachwahl, and aria-pressed mirrors the new value on the next render.
                if (ImBauteilmodus)
                {
                    builder.OpenElement(62, "div");
                    builder.AddAttribute(63, "class", "epos-gebansicht-fingerzeile");
                    builder.OpenElement(64, "button");
                    builder.AddAttribute(65, "type", "button");
                    builder.AddAttribute(66, "class", "epos-diagramm-knopf epos-gebansicht-mehrfach");
                    builder.AddAttribute(67, "aria-pressed", _mehrfachwahl ? "true" : "false");
                    builder.AddAttribute(68, "title",
                        WindowsFormsApplication1.MyResource.Resource.GEBANS_KOERPER_MEHRFACH_HINWEIS);
                    builder.AddAttribute(69, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => _mehrfachwahl = !_mehrfachwahl));
                    builder.AddContent(70, WindowsFormsApplication1.MyResource.Resource.GEBANS_KOERPER_MEHRFACH);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "epos-gebansicht-buehne");
                builder.OpenElement(73, "canvas");
                builder.AddAttribute(74, "class", "epos-gebansicht-canvas");
                builder.AddAttribute(75, "role", "img");
                builder.AddAttribute(76, "aria-label", Texte.KoerperBild);
                // tabindex and aria-keyshortcuts are left out (null) outside Bauteilmodus, so the
                // canvas only takes keyboard focus there, although the keydown handler is attached
                // in every mode.
                builder.AddAttribute(77, "tabindex", ImBauteilmodus ? "0" : null);
                builder.AddAttribute(78, "aria-keyshortcuts", ImBauteilmodus ? VIEWER_TASTEN : null);
                builder.AddAttribute(79, "onkeydown",
                    EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiViewertaste));
                // The captured canvas reference is stored in _canvas on each render and is only
                // filled in after the element exists in the DOM.
                builder.AddElementReferenceCapture(80, wert => _canvas = wert);
                builder.CloseElement();
                builder.AddContent(81, Koerpermarken(daten));
                builder.AddContent(82, Auskunftfeld());
                builder.AddContent(83, Innenhinweis);
                // This in-picture copy of the schematic notice covers the case the copy above the
                // picture skips, LueckenImKopf together with a drawn stage.
                if (LueckenImKopf && sichtbar)
                {
                    builder.OpenElement(84, "p");
                    builder.AddAttribute(85, "class", "epos-gebansicht-schematisch epos-gebansicht-schematisch--imbild");
                    builder.AddAttribute(86, "title", Texte.KoerperSchematisch);
                    builder.OpenElement(87, "span");
                    builder.AddAttribute(88, "class", "epos-gebansicht-marke");
                    builder.AddContent(89, Texte.Schematisch);
                    builder.CloseElement();
                    builder.AddMarkupContent(90, " ");
                    builder.OpenElement(91, "span");
                    builder.AddContent(92, Texte.KoerperSchematisch);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // The usage hint moves inside the stage when LueckenImKopf is true and sits below
                // it otherwise, so it is rendered once in either case.
                if (LueckenImKopf)
                {
                    builder.OpenElement(93, "p");
                    builder.AddAttribute(94, "class",
                        "epos-leisezeile epos-gebansicht-bedienung epos-gebansicht-bedienung--imbild");
                    builder.AddAttribute(95, "title", Texte.KoerperBedienung);
                    builder.AddContent(96, Texte.KoerperBedienung);
                    builder.CloseElement();
                }
                builder.CloseElement();
                if (!LueckenImKopf)
                {
                    builder.OpenElement(97, "p");
                    builder.AddAttribute(98, "class", "epos-leisezeile epos-gebansicht-bedienung");
                    builder.AddContent(99, Texte.KoerperBedienung);
                    builder.CloseElement();
                }
                // The hit line shows only in group mode when a hit is set; a null Gruppe gives a
                // null string, so data-gruppe is then left out.
                if (ImGruppenmodus)
                {
                    if (_treffer is { } treffer)
                    {
                        builder.OpenElement(100, "p");
                        builder.AddAttribute(101, "class", "epos-leisezeile epos-gebansicht-treffer");
                        builder.AddAttribute(102, "role", "status");
                        builder.AddAttribute(103, "data-raum", treffer.Raum);
                        builder.AddAttribute(104, "data-gruppe", treffer.Gruppe?.ToString());
                        builder.AddAttribute(105, "data-bauteil", treffer.Bauteil);
                        builder.AddContent(106, Treffertext(daten, treffer));
                        builder.CloseElement();
                    }
                }
                builder.AddContent(107, Steckbriefblock());
            }
            // Toolbar and legend follow the picture only when LueckenImKopf is false;
            // Legendenmenue renders the same two fragments inside its panel.
            if (!LueckenImKopf)
            {
                builder.AddContent(108, Werkzeugleiste());
                builder.AddContent(109, Legendenklappe(Koerperlegenden(daten, koerper)));
            }
            if (koerper.Count > 0)
            {
                // The room origin list needs at least one body and either file mode or at least
                // one body of Grundriss origin.
                if (ImDateimodus || koerper.Any(k => k.Herkunft == Koerperherkunft.Grundriss))
                {
                    builder.OpenElement(110, "details");
                    builder.AddAttribute(111, "class", "epos-gebansicht-raumherkunft");
                    builder.OpenElement(112, "summary");
                    builder.AddContent(113, Texte.Raeume);
                    builder.CloseElement();
                    builder.OpenElement(114, "ul");
                    builder.AddAttribute(115, "aria-label", Texte.Raeume);
                    foreach (var k in koerper)
                    {
                        // A body's own file notes take precedence; only when there are none does a
                        // Grundriss body fall back to its prism's floor-plan notes, translated
                        // through Texte.Grundrissvermerk instead of Texte.Vermerk, and otherwise
                        // no suffix is added.
                        var vermerke = k.Datei?.Vermerke is { Count: > 0 } v
                            ? $" — {Format(Texte.Vereinfacht, string.Join(", ", v.Select(Texte.Vermerk)))}"
                            : k.Herkunft == Koerperherkunft.Grundriss
                                && k.Prisma?.Angaben is { Grundrissvermerke.Count: > 0 } prisma
                            ? $" — {Format(Texte.Vereinfacht, string.Join(", ", prisma.Grundrissvermerke.Select(Texte.Grundrissvermerk)))}"
                            : "";
                        var beschriftung = Format(Texte.RaumHerkunft, k.Raum.Name, Texte.Herkunft(k.Herkunft)) + vermerke;
                        builder.OpenElement(116, "li");
                        builder.AddAttribute(117, "data-raum", k.Raum.Kennung);
                        builder.AddAttribute(118, "data-zone", k.Raum.Zone);
                        builder.AddAttribute(119, "data-herkunft", Herkunftsschluessel(k.Herkunft));
                        builder.AddAttribute(120, "title", beschriftung);
                        builder.OpenElement(121, "span");
                        // The colour swatch gets its zone class from Zonenklasse and aria-hidden,
                        // so screen readers read only the label text, which is also set as the
                        // title.
                        builder.AddAttribute(122, "class", "epos-gebansicht-farbfeld " + Zonenklasse(daten, k.Raum.Zone));
                        builder.AddAttribute(123, "aria-hidden", "true");
                        builder.CloseElement();
                        builder.AddMarkupContent(124, " ");
                        builder.OpenElement(125, "span");
                        builder.AddContent(126, beschriftung);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            // This closes the outer body-view div opened after the lock check; every branch above
            // must leave its own elements balanced for this to match.
            builder.CloseElement();
        };

    /// <summary>
    /// Builds the tool group; its data-werkzeug attribute and each button's aria-pressed reflect
    /// the current _werkzeug, compared ordinally.
    /// </summary>
    private RenderFragment Werkzeugleiste()
        => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-gebansicht-werkzeug");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", Texte.Werkzeug);
            builder.AddAttribute(4, "data-werkzeug", _werkzeug);
            // The assign and hide tools are offered only outside group and usage mode; clicking
            // one passes its key to BeiWerkzeug.
            if (!ImGruppenmodus && !ImNutzungsmodus)
            {
                foreach (var (schluessel, beschriftung) in new[]
                {
                    (WERKZEUG_ZUORDNEN, Texte.WerkzeugZuordnen), (WERKZEUG_AUSBLENDEN, Texte.WerkzeugAusblenden)
                })
                {
                    var wert = schluessel;
                    builder.OpenElement(5, "button");
                    builder.AddAttribute(6, "type", "button");
                    builder.AddAttribute(7, "class",
                        "epos-diagramm-knopf epos-gebansicht-modusknopf epos-gebansicht-werkzeugknopf");
                    builder.AddAttribute(8, "data-werkzeug", wert);
                    builder.AddAttribute(9, "aria-pressed",
                        string.Equals(_werkzeug, wert, StringComparison.Ordinal) ? "true" : "false");
                    builder.AddAttribute(10, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiWerkzeug(wert)));
                    builder.AddContent(11, beschriftung);
                    builder.CloseElement();
                }
            }
            // The show-all button is always rendered, and data-ausgeblendet tells the page whether
            // anything is hidden right now.
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "epos-diagramm-knopf epos-gebansicht-modusknopf epos-gebansicht-allezeigen");
            builder.AddAttribute(15, "data-ausgeblendet", EtwasAusgeblendet ? "true" : "false");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAlleZeigen));
            builder.AddContent(17, Texte.AlleZeigen);
            builder.CloseElement();
            builder.CloseElement();
        };

    public bool LegendenmenueOffen => _legendenmenueOffen;

    /// <summary>
    /// Outside group and usage mode, the menu label names the current tool: only an exact
    /// WERKZEUG_AUSBLENDEN gives the hide label, and any other value falls back to the assign
    /// label. In the other modes the plain legend label is used.
    /// </summary>
    internal string Legendenmenuetext
        => !ImGruppenmodus && !ImNutzungsmodus
            ? Format(WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDENMENUE,
                string.Equals(_werkzeug, WERKZEUG_AUSBLENDEN, StringComparison.Ordinal)
                    ? Texte.WerkzeugAusblenden
                    : Texte.WerkzeugZuordnen)
            : WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDE;

    /// <summary>
    /// Builds the pop-up legend menu: the toggle button flips _legendenmenueOffen, and
    /// data-esc-eigen is rendered empty only while the menu is open, being left out (null) when
    /// closed.
    /// </summary>
    private RenderFragment Legendenmenue(GebaeudeAnsichtDaten daten)
        => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-gebansicht-legendenmenue");
            builder.AddAttribute(2, "data-offen", _legendenmenueOffen ? "true" : "false");
            builder.AddAttribute(3, "data-esc-eigen", _legendenmenueOffen ? "" : null);
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "epos-knopf epos-gebansicht-legendenmenue-knopf");
            builder.AddAttribute(7, "aria-haspopup", "true");
            builder.AddAttribute(8, "aria-expanded", _legendenmenueOffen ? "true" : "false");
            builder.AddAttribute(9, "title", WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_LEGENDENMENUE_HINWEIS);
            builder.AddAttribute(10, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => _legendenmenueOffen = !_legendenmenueOffen));
            builder.AddContent(11, Legendenmenuetext);
            builder.AddMarkupContent(12, "<span aria-hidden=\"true\"> ▾</span>");
            builder.CloseElement();
            // While the menu is open, a click on this full backdrop closes it, without toggling.
            if (_legendenmenueOffen)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "epos-gebansicht-legendenmenue-flaeche");
                builder.AddAttribute(15, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => _legendenmenueOffen = false));
                builder.CloseElement();
            }
            // The panel is always rendered and only hidden, because Blazor writes a boolean
            // attribute only when it is true. The toolbar and legend therefore stay in the DOM
            // when the menu is closed, and the legend is built from a fresh GezeigteKoerper call.
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "epos-gebansicht-legendenmenue-tafel");
            builder.AddAttribute(18, "hidden", !_legendenmenueOffen);
            builder.AddContent(19, Werkzeugleiste());
            builder.AddContent(20, Koerperlegenden(daten, GezeigteKoerper(daten)));
            builder.CloseElement();
            builder.CloseElement();
        };

    /// <summary>
    /// Lists the zones in the order of daten.Zonen, keeping only zones that at least one body
    /// belongs to by ordinal key match.
    /// </summary>
    private RenderFragment Sichtlegende(GebaeudeAnsichtDaten daten,
                                        IReadOnlyList<GebaeudeAnsichtDateiraum> koerper)
        => builder =>
        {
            builder.OpenElement(0, "ul");
            builder.AddAttribute(1, "class",
                "epos-gebansicht-legende epos-gebansicht-legende--zielwahl epos-gebansicht-sichtlegende");
            builder.AddAttribute(2, "aria-label", Texte.Legende);
            foreach (var zone in daten.Zonen
                         .Where(z => koerper.Any(k => string.Equals(
                             k.Raum.Zone, z.Schluessel, StringComparison.Ordinal))))
            {
                builder.AddContent(3, Sichteintrag(zone.Schluessel, zone.Name, Zonenklasse(daten, zone.Schluessel)));
            }
            // Bodies whose zone key daten.Zone does not resolve are collected into one "not
            // assigned" entry with an empty key and a fixed class; for example, 5 bodies with 2
            // unknown zones add a single entry formatted with 2. The entry is left out when the
            // count is 0.
            var ausserhalb = koerper.Count(k => daten.Zone(k.Raum.Zone) is null);
            if (ausserhalb > 0)
            {
                builder.AddContent(4, Sichteintrag("", Format(Texte.NichtZugeordnet, ausserhalb), "epos-gebansicht-zone--ohne"));
            }
            builder.CloseElement();
        };
}
