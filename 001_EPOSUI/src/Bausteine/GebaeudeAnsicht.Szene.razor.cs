/*
 * Builds the building view's zone legend entries, its component-group checkboxes and the anonymous
 * scene objects that describe what gets drawn. There are two scene modes: prisms from the export
 * model (Szene) and surfaces and components from a prepared body field (SzeneDatei). Both modes
 * apply the same filters: zones whose key is in the hidden set, an optional chosen storey, and
 * per-group visibility flags. Visibility lists are padded to fixed lengths, with missing entries
 * counting as shown. Colour slots come from Farbstelle, which folds a zone index, or in usage mode
 * a usage index, into the palette. The render fragments read the component fields _zonenAus and
 * _bauteilgruppeSichtbar and route clicks to BeiZonensicht and BeiBauteilgruppe.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using EPOS.UI.Dialoge.Bedarf;
using static EPOS.UI.Dialoge.Bedarf.GebaeudeAnsichtBauteilartgruppen;

namespace EPOS.UI.Bausteine;

/// <summary>
/// WEG-UI-185: Die Dreidimensionale Ansicht des Ermittelten Gebäudes als berechneter
/// Eingabe-Baustein.
/// </summary>
public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Ein Legendeneintrag, der die Zone per Knopf ein- oder ausblendet.
    /// </summary>
    private RenderFragment Sichteintrag(string schluessel, string name, string farbklasse)
    {
        return __builder =>
        {
            // A zone counts as shown unless its key is in _zonenAus. This one flag drives the
            // "--aus" class, aria-pressed and which action the button offers.
            var eingeblendet = !_zonenAus.Contains(schluessel);
            // The label names what a click would do: a visible zone gets the Ausblenden text and a
            // hidden one the Einblenden text, each formatted with the zone name.
            var ziel = Format(eingeblendet ? Texte.Ausblenden : Texte.Einblenden, name);
            __builder.OpenElement(0, "li");
            __builder.AddAttribute(1, "class", "epos-gebansicht-legendeneintrag epos-gebansicht-legendeneintrag--zielwahl"
                + (eingeblendet ? "" : " epos-gebansicht-legendeneintrag--aus"));
            __builder.AddAttribute(2, "data-zone", schluessel);
            // Keying the item with "sicht:" plus the zone key lets Blazor match the same entry
            // across renders when zones are added, removed or reordered. Without the key, Blazor
            // could reuse a neighbouring element and carry over its button state.
            __builder.SetKey("sicht:" + schluessel);
            __builder.OpenElement(3, "button");
            __builder.AddAttribute(4, "type", "button");
            __builder.AddAttribute(5, "class", "epos-gebansicht-zielknopf epos-gebansicht-sichtknopf");
            __builder.AddAttribute(6, "aria-pressed", eingeblendet ? "true" : "false");
            __builder.AddAttribute(7, "title", ziel);
            __builder.AddAttribute(8, "aria-label", ziel);
            // The lambda captures schluessel, so each button toggles only its own zone through
            // BeiZonensicht.
            __builder.AddAttribute(9, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiZonensicht(schluessel)));
            __builder.OpenElement(10, "span");
            __builder.AddAttribute(11, "class", "epos-gebansicht-farbfeld " + farbklasse);
            __builder.AddAttribute(12, "aria-hidden", "true");
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\r\n                ");
            __builder.OpenElement(14, "span");
            __builder.AddAttribute(15, "class", "epos-gebansicht-zonenname");
            __builder.AddContent(16, name);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        };
    }

    /// <summary>WEG-UI-228: checkbare Ansichtsfilter nach Bauteilgruppe.</summary>
    private RenderFragment Bauteilgruppenliste(GebaeudeAnsichtDaten daten)
    {
        return __builder =>
        {
            var zahlen = daten.Bauteilgruppenzahlen();
            // With no counted groups the fragment emits nothing at all, not even an empty fieldset
            // with its legend.
            if (zahlen.Count == 0)
            {
                return;
            }
            __builder.OpenElement(0, "fieldset");
            __builder.AddAttribute(1, "class", "epos-gebansicht-bauteilgruppen");
            __builder.OpenElement(2, "legend");
            __builder.AddContent(3, Texte.Bauteilgruppen);
            __builder.CloseElement();
            foreach (var (gruppe, zahl) in zahlen)
            {
                // The enum value doubles as the index into _bauteilgruppeSichtbar, so that array
                // needs an entry for every group value Bauteilgruppenzahlen can return.
                var schluessel = (int)gruppe;
                __builder.OpenElement(4, "label");
                __builder.AddAttribute(5, "class", "epos-gebansicht-bauteilgruppe");
                __builder.AddAttribute(6, "data-gruppe", Schluessel(gruppe));
                // The invariant culture keeps the data-zahl attribute independent of the user's
                // current culture settings.
                __builder.AddAttribute(7, "data-zahl", zahl.ToString(System.Globalization.CultureInfo.InvariantCulture));
                __builder.OpenElement(8, "input");
                __builder.AddAttribute(9, "type", "checkbox");
                __builder.AddAttribute(10, "checked", _bauteilgruppeSichtbar[schluessel]);
                __builder.AddAttribute(11, "onchange",
                    EventCallback.Factory.Create<ChangeEventArgs>(this, () => BeiBauteilgruppe(gruppe)));
                __builder.CloseElement();
                __builder.AddMarkupContent(12, "\r\n                    ");
                __builder.OpenElement(13, "span");
                // The visible text pairs the group's display name with its count, formatted
                // through the BauteilgruppeZahl template.
                __builder.AddContent(14, Format(Texte.BauteilgruppeZahl, Texte.Bauteilartgruppenname(gruppe), zahl));
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        };
    }

    /// <summary>
    /// Die vorhandenen Vermerke in der Reihe, die die Zeilen der Aufstellung bieten.
    /// Vermerke außerhalb der Aufstellung folgen hinten.
    /// </summary>
    private static IReadOnlyList<string> Vermerke(IReadOnlyList<GebaeudeAnsichtDateiraum> koerper) =>
        [.. koerper.Where(k => k.Datei is not null)
            .SelectMany(k => k.Datei!.Vermerke)
            .Distinct(StringComparer.Ordinal)
            .OrderBy(Reihe)
            .ThenBy(v => v, StringComparer.Ordinal)];

    /// <summary>
    /// Wie viele Räume eine Herkunft in diesem Gebäude vertreten (WEG-UI-193 §8).
    /// </summary>
    private static int Raumzahl(IReadOnlyList<GebaeudeAnsichtDateiraum> koerper,
        Koerperherkunft herkunft) =>
        koerper.Where(k => k.Herkunft == herkunft)
            .Select(k => k.Raum.Kennung).Distinct(StringComparer.Ordinal).Count();

    /// <summary>
    /// Die Stelle eines Vermerks in der Reihe, die die Aufstellung anbietet. Was in
    /// ihr fehlt, steht hinten.
    /// </summary>
    private static int Reihe(string vermerk)
    {
        // This position is the sort key Vermerke uses, with notes missing from VERMERKE moved to
        // the end. Example: with VERMERKE holding "a" then "b", the notes "z", "b" and "y" sort as
        // "b" (position 1) first. "y" and "z" both get int.MaxValue and fall back to ordinal
        // order.
        var stelle = Array.IndexOf(GebaeudeAnsichtDateikoerper.VERMERKE, vermerk);
        return stelle >= 0 ? stelle : int.MaxValue;
    }

    /// <summary>Die Herkunft als ihr wörtlicher Schlüssel (WEG-UI-225).</summary>
    internal static string Herkunftsschluessel(Koerperherkunft herkunft) => herkunft switch
    {
        Koerperherkunft.Datei => "datei",
        Koerperherkunft.Schematisch => "schematisch",
        Koerperherkunft.Grundriss => DARSTELLUNG_GRUNDRISS,
        Koerperherkunft.Abgeleitet => "abgeleitet",
        _ => "umriss",
    };

    /// <summary>
    /// Die Szene aus dem Exportmodell: je eingeblendetem Raum des gewählten Geschosses
    /// ein Prisma, dazu Farbmodus und Sichtschalter.
    /// </summary>
    public static object Szene(GebaeudeAnsichtDaten daten, string ziel,
        string farbmodus = "zonen", IReadOnlyList<bool>? sichtbar = null,
        bool bauteilesichtbar = true,
        IReadOnlyList<bool>? stufensichtbar = null,
        IReadOnlyCollection<string>? zonenAus = null,
        IReadOnlyList<bool>? bauteilgruppensichtbar = null,
        GebaeudeAnsichtHervorhebung? hervorhebung = null,
        IReadOnlyList<string>? aufbaufarben = null,
        GebaeudeAnsichtGeschoss? nurGeschoss = null)
    {
        // Only rooms whose zone is shown and that belong to the chosen storey become prisms; with
        // no storey chosen, every room qualifies. The receiver always gets exactly 8 edge-group, 5
        // stage and 9 component-group flags. hervorhebung shrinks to whether a highlight exists at
        // all.
        return new
        {
            ziel,
            modus = MODUS_EXPORTMODELL,
            prismen = daten.Koerper().Where(k =>
                    Zoneneingeblendet(daten, k.Raum.Zone, zonenAus) &&
                    ImGeschoss(nurGeschoss, k.Raum.Kennung))
                .Select(k => Prisma(daten, k, bauteilgruppensichtbar, farbmodus, hervorhebung))
                .ToList(),
            farbmodus,
            randfarben = GebaeudeAnsichtRandgruppen.FARBEN,
            sichtbar = Sichtbar(sichtbar),
            bauteilesichtbar,
            aufbaufarben = aufbaufarben ?? GebaeudeAnsichtAufbaustufen.FARBEN,
            stufensichtbar = Stufensichtbar(stufensichtbar),
            bauteilgruppensichtbar = Bauteilgruppensichtbar(bauteilgruppensichtbar),
            hervorhebung = hervorhebung is not null,
        };
    }

    /// <summary>
    /// Ohne gewähltes Geschoss gilt jeder Raum, sonst nur die Räume des Geschosses.
    /// </summary>
    private static bool ImGeschoss(GebaeudeAnsichtGeschoss? nurGeschoss,
        string raum) =>
        nurGeschoss is null || nurGeschoss.Raeume.Any(r =>
            string.Equals(r.Kennung, raum, StringComparison.Ordinal));

    /// <summary>
    /// Die Bauteilkennungen aus Kanten, Boden und Decke der Räume des gewählten
    /// Geschosses; ohne Geschoss keine Einschränkung.
    /// </summary>
    private static HashSet<string>? Geschossbauteile(GebaeudeAnsichtDaten daten,
        GebaeudeAnsichtGeschoss? nurGeschoss)
    {
        // A null result means no storey filter, and SzeneDatei then keeps every component. An
        // empty set would instead drop every component.
        if (nurGeschoss is null)
        {
            return null;
        }
        var kennungen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var koerper in daten.Koerperraeume.Where(k =>
            ImGeschoss(nurGeschoss, k.Kennung)))
        {
            // Edge ids arrive as nested sequences and are flattened before floor and ceiling are
            // appended. Null or empty ids are skipped, so a room without a ceiling id adds nothing
            // for it.
            foreach (var kennung in koerper.Kanten.SelectMany(x => x)
                .Append(koerper.Boden).Append(koerper.Decke))
            {
                if (!string.IsNullOrEmpty(kennung))
                {
                    kennungen.Add(kennung);
                }
            }
        }
        return kennungen;
    }

    /// <summary>Eine Zone läuft, solange ihr Schlüssel nicht ausgeblendet ist.</summary>
    private static bool Zoneneingeblendet(GebaeudeAnsichtDaten daten, string zone,
        IReadOnlyCollection<string>? zonenAus) =>
        zonenAus is null || zonenAus.Count == 0 || !zonenAus.Contains(Zonenschluessel(daten, zone));

    /// <summary>
    /// A component shows unless a flag explicitly hides it: a null group, a missing flag list, or a
    /// group value past the list's end all count as visible. Example: with flags [true, false],
    /// group 1 is hidden, while group 4 stays shown because the list has no entry for it.
    /// </summary>
    private static bool Gruppeneingeblendet(Bauteilartgruppe? gruppe,
        IReadOnlyList<bool>? sichtbar) =>
        gruppe is { } g && sichtbar is not null && (int)g < sichtbar.Count ? sichtbar[(int)g] : true;

    /// <summary>
    /// Trims or pads the caller's list to exactly nine flags, filling gaps with true. For example,
    /// [false] becomes false followed by eight true, and a list of twelve keeps only its first
    /// nine.
    /// </summary>
    private static bool[] Bauteilgruppensichtbar(IReadOnlyList<bool>? sichtbar) =>
        [.. Enumerable.Range(0, 9).Select(i => sichtbar is null || i >= sichtbar.Count || sichtbar[i])];

    /// <summary>
    /// The same normalisation for the five build-up stages; null yields five true flags.
    /// </summary>
    private static bool[] Stufensichtbar(IReadOnlyList<bool>? sichtbar) =>
        [.. Enumerable.Range(0, 5).Select(i => sichtbar is null || i >= sichtbar.Count || sichtbar[i])];

    /// <summary>Je Randgruppe ein Schalter; fehlende Angaben gelten als eingeblendet.</summary>
    private static bool[] Sichtbar(IReadOnlyList<bool>? sichtbar) =>
        [.. Enumerable.Range(0, 8)
            .Select(i => sichtbar is null || i >= sichtbar.Count || sichtbar[i])];

    /// <summary>
    /// WEG-UI-185 §6.3/§18: derselbe Vertrag aus dem angenommenen Dateikörper. Die
    /// Szene bleibt die gemeinsame Zeichenquelle beider Modi.
    /// </summary>
    public static object SzeneDatei(GebaeudeAnsichtDaten daten, string ziel,
        GebaeudeAnsichtKoerperfeld feld,
        string farbmodus = "zonen", IReadOnlyList<bool>? sichtbar = null,
        bool bauteilesichtbar = true,
        IReadOnlyList<bool>? stufensichtbar = null,
        IReadOnlyCollection<string>? zonenAus = null,
        IReadOnlyList<bool>? bauteilgruppensichtbar = null,
        GebaeudeAnsichtHervorhebung? hervorhebung = null,
        IReadOnlyList<string>? aufbaufarben = null,
        GebaeudeAnsichtGeschoss? nurGeschoss = null)
    {
        // The storey filter is applied to the rooms once here, so both prismen and flaechen see
        // only rooms of the chosen storey.
        var raeume = daten.Dateiansicht().Where(r => ImGeschoss(nurGeschoss, r.Raum.Kennung)).ToList();
        var geschossbauteile = Geschossbauteile(daten, nurGeschoss);
        var verzeichnis = new Dictionary<string, GebaeudeAnsichtKoerperfeldEintrag>(StringComparer.Ordinal);
        foreach (var eintrag in feld.Verzeichnis)
        {
            // TryAdd keeps the first directory entry for each room id and ignores later
            // duplicates, where Add would throw.
            verzeichnis.TryAdd(eintrag.Raum, eintrag);
        }
        // Prisms and surfaces are filtered separately, so one room can contribute both. A file
        // room yields a surface only when the body field's directory lists it. When a storey is
        // chosen, components without an id, or outside that storey's edges, floor and ceiling, are
        // dropped. The highlighted ids are sorted ordinally so equal selections produce identical
        // output, and they fall back to empty arrays without a highlight.
        return new
        {
            ziel,
            modus = MODUS_DATEIKOERPER,
            // WEG-UI-257: die Lage des Bezugspunkts.
            bezugspunkt = daten.Bezugspunkt.ToArray(),
            prismen = raeume
                .Where(r => r.Prisma is not null && Zoneneingeblendet(daten, r.Raum.Zone, zonenAus))
                .Select(r => Prisma(daten, r.Prisma!, bauteilgruppensichtbar, farbmodus, hervorhebung))
                .ToList(),
            flaechen = raeume
                .Where(r => r.Datei is not null && verzeichnis.ContainsKey(r.Raum.Kennung) &&
                    Zoneneingeblendet(daten, r.Raum.Zone, zonenAus))
                .Select(r =>
                {
                    // The ContainsKey check in the filter above guarantees this lookup finds an
                    // entry.
                    var e = verzeichnis[r.Raum.Kennung];
                    // With a highlight, Dreiecke receives the room id and that room's
                    // triangle-to-component data, which is null when Koerperraum finds no room.
                    // Its pair becomes gemerkteDreiecke and gemerkterAufbau; without a highlight
                    // both stay null.
                    var dreiecke = hervorhebung?.Dreiecke(r.Raum.Kennung,
                        daten.Koerperraum(r.Raum.Kennung)?.Dreiecksbauteile);
                    return new
                    {
                        raum = r.Raum.Kennung,
                        zone = r.Raum.Zone,
                        randfarbstelle = Farbstelle(daten, r.Raum.Zone, farbmodus),
                        e.PunkteAb,
                        e.PunktZahl,
                        e.DreieckeAb,
                        e.DreieckZahl,
                        e.KantenAb,
                        e.KantenZahl,
                        e.GruppenAb,
                        e.StufenAb,
                        e.BauteilgruppenAb,
                        vorgemerkt = hervorhebung?.Raeume.Contains(r.Raum.Kennung) ?? false,
                        gemerkteDreiecke = dreiecke?.Item1,
                        gemerkterAufbau = dreiecke?.Item2,
                    };
                })
                .ToList(),
            farbmodus,
            randfarben = GebaeudeAnsichtRandgruppen.FARBEN,
            sichtbar = Sichtbar(sichtbar),
            bauteilesichtbar,
            aufbaufarben = aufbaufarben ?? GebaeudeAnsichtAufbaustufen.FARBEN,
            stufensichtbar = Stufensichtbar(stufensichtbar),
            bauteilgruppensichtbar = Bauteilgruppensichtbar(bauteilgruppensichtbar),
            // WEG-UI-228: die benannten Kerne teilt der Körperfeldzug mit dem
            // Exportgitter; UI sucht ihren Namen nicht noch einmal aus den Quellen.
            bauteile = feld.Bauteile
                .Where(e => Gruppeneingeblendet(daten.BauteilartgruppeVon(e.Bauteil), bauteilgruppensichtbar) &&
                    (geschossbauteile is null || e.Bauteil is { } bauteil &&
                        geschossbauteile.Contains(bauteil)))
                .Select(e => new
                {
                    e.Bauteil,
                    e.Gruppe,
                    e.PunkteAb,
                    e.PunktZahl,
                    e.DreieckeAb,
                    e.DreieckZahl,
                    e.KantenAb,
                    e.KantenZahl,
                    e.Stufe,
                })
                .ToList(),
            hervorhebung = hervorhebung is not null,
            gemerkteBauteile = hervorhebung?.Bauteile.OrderBy(b => b, StringComparer.Ordinal).ToArray() ?? Array.Empty<string>(),
            gemerkteDreiecke = hervorhebung?.Gewaehlt?.OrderBy(b => b, StringComparer.Ordinal).ToArray() ?? Array.Empty<string>(),
        };
    }

    /// <summary>
    /// Die Farbstelle der Zone — wie viele Zonen das Gebäude an diesem Tag kennt,
    /// sagt allein der Palettenumfang (§15.3).
    /// </summary>
    private static int Farbstelle(GebaeudeAnsichtDaten daten, string zone)
    {
        // An unknown zone yields -1. Otherwise the absolute index is folded into the palette: if
        // PALETTE were 8, both Stelle 11 and -11 would give 3.
        var eintrag = daten.Zone(zone);
        return eintrag is null ? -1 : Math.Abs(eintrag.Stelle) % PALETTE;
    }

    /// <summary>
    /// WEG-UI-195, §15.3: in der Sicht nach Nutzung bestimmt die Nutzungsstelle die
    /// Farbe. Jede andere Ansicht bleibt an der Zone.
    /// </summary>
    private static int Farbstelle(GebaeudeAnsichtDaten daten, string zone,
        string farbmodus)
    {
        // Every mode other than FARBMODUS_NUTZUNG colours by zone.
        if (farbmodus != FARBMODUS_NUTZUNG)
        {
            return Farbstelle(daten, zone);
        }
        // A negative usage index means no usage slot and maps to -1, like an unknown zone.
        // Non-negative values need no Math.Abs before the modulo.
        var stelle = daten.Nutzungsstelle(zone);
        return stelle < 0 ? -1 : stelle % PALETTE;
    }

    /// <summary>Die Art einer Platte, solange ihre Bauteilartgruppe eingeblendet ist.</summary>
    private static string? Plattenart(string? art, IReadOnlyList<bool>? sichtbar) =>
        art is null || !Gruppeneingeblendet(GebaeudeAnsichtBauteilartgruppen.Von(art), sichtbar) ? null : art;
}
