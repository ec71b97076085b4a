/*
 * Renders the floor selector and the legend of a building view and turns clicks on it into state
 * changes that are reported to the parent through the change callbacks. A floor click either
 * filters the body view or switches to that floor's ground plan, depending on whether the body is
 * shown and not locked. The legend is either a list of coloured pills chosen by the current colour
 * mode or a list of zone marks. The zone marks depend on whether target selection or the hide tool
 * is active, and `_zonenAus` holds which zones the hide tool has switched off.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// A first "all" button is followed by one button per floor, and a lock notice may follow the
    /// group. The sequence counter `k` keeps growing through the loop, so the numbers after it
    /// depend on the floor count.
    /// </summary>
    private RenderFragment Geschosswahl(GebaeudeAnsichtDaten daten) => builder =>
    {
        // With the body shown, the pressed floor is the current filter; otherwise it is the
        // ground-plan floor, or whatever `GeschossOderVorgabe` returns when `_geschoss` is unset.
        GebaeudeAnsichtGeschoss? gefiltert = KoerperGezeigt ? GefiltertesGeschoss : daten.GeschossOderVorgabe(_geschoss);
        // "All" counts as pressed only in the body view with no filter; in the ground-plan view it
        // stays unpressed.
        bool alle = KoerperGezeigt && gefiltert == null;
        int k = 0;
        builder.OpenElement(k++, "div");
        builder.AddAttribute(k++, "class", "epos-gebansicht-geschosswahl");
        builder.AddAttribute(k++, "role", "group");
        builder.AddAttribute(k++, "aria-label", MyResource.Resource.GEBANS_F2_GESCHOSSWAHL);
        // A null value is passed when there is no filter, and Blazor then leaves the attribute
        // out.
        builder.AddAttribute(k++, "data-filter", KoerperGezeigt && gefiltert != null ? gefiltert.Kennung : null);
        builder.OpenElement(k++, "button");
        builder.AddAttribute(k++, "type", "button");
        builder.AddAttribute(k++, "class", "epos-diagramm-knopf epos-gebansicht-geschossknopf");
        builder.AddAttribute(k++, "data-geschoss", "koerper");
        // A locked button stays clickable and only announces itself as disabled, so a click can
        // still reach `BeiGeschosswahl` and show the reason.
        builder.AddAttribute(k++, "aria-disabled", KoerperGesperrt ? "true" : null);
        builder.AddAttribute(k++, "title", KoerperGesperrt ? KoerperSperrgrund : MyResource.Resource.GEBANS_F2_GESCHOSS_ALLE_HINWEIS);
        builder.AddAttribute(k++, "aria-pressed", alle ? "true" : "false");
        builder.AddAttribute(k++, "onclick", EventCallback.Factory.Create(this, async () => await BeiGeschosswahl(null)));
        builder.AddContent(k++, MyResource.Resource.GEBANS_F2_GESCHOSS_ALLE);
        builder.CloseElement();
        for (int i = 0; i < daten.Geschosse.Count; i++)
        {
            GebaeudeAnsichtGeschoss g = daten.Geschosse[i];
            builder.OpenElement(k++, "button");
            builder.AddAttribute(k++, "type", "button");
            builder.AddAttribute(k++, "class", "epos-diagramm-knopf epos-gebansicht-geschossknopf");
            // The index is formatted with the invariant culture so the attribute does not vary
            // with the user's locale.
            builder.AddAttribute(k++, "data-geschoss", i.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(k++, "title", KoerperGezeigt
                ? Format(MyResource.Resource.GEBANS_F2_GESCHOSS_FILTER_HINWEIS, Geschossname(g))
                : Geschosstitel(g));
            // Reference equality is used, so the floor must be the same instance that
            // `GefiltertesGeschoss` or `GeschossOderVorgabe` returned.
            builder.AddAttribute(k++, "aria-pressed", ReferenceEquals(g, gefiltert) ? "true" : "false");
            builder.AddAttribute(k++, "onclick", EventCallback.Factory.Create(this, async () => await BeiGeschosswahl(g)));
            builder.AddContent(k++, Geschossname(g));
            builder.CloseElement();
        }

        builder.CloseElement();
        // The notice shows only after a click on the locked "all" button has set
        // `_koerperSperreGemeldet`, and only while the lock lasts.
        if (_koerperSperreGemeldet && KoerperGesperrt)
        {
            builder.OpenElement(k++, "span");
            builder.AddAttribute(k++, "class", "epos-leisezeile epos-gebansicht-koerpergesperrt");
            builder.AddAttribute(k++, "role", "status");
            builder.AddContent(k++, KoerperSperrgrund);
            builder.CloseElement();
        }
    };

    private async Task BeiGeschosswahl(GebaeudeAnsichtGeschoss? g)
    {
        // In an unlocked body view every button just filters: a floor filters to its `Kennung`,
        // and "all" (null) clears the filter. The view itself is not changed.
        if (KoerperGezeigt && !KoerperGesperrt)
        {
            await FilterSetzen(g?.Kennung);
            return;
        }
        // From here on, either the body is not shown or it is locked.
        if (g == null)
        {
            // The flag only shows the reason; no view change happens.
            if (KoerperGesperrt) { _koerperSperreGemeldet = true; return; } // der Knopf ist tot: sagen, warum
            // The filter is cleared before switching, so the body opens unfiltered.
            await FilterSetzen(null);
            _ansicht = SCHLUESSEL_KOERPER;
            await DarstellungChanged.InvokeAsync("koerper");
            return;
        }
        // A floor click outside the unlocked body view always opens that floor's ground plan, even
        // if the body was shown but locked.
        await GrundrissZeigen(g);
    }

    private async Task FilterSetzen(string? kennung)
    {
        // Null and empty are treated as equal, and comparison is ordinal. Repeating the same
        // choice raises no event, and a cleared filter is reported as "".
        if (string.Equals(_geschossfilter ?? "", kennung ?? "", StringComparison.Ordinal)) return;
        _geschossfilter = kennung;
        await GeschossfilterChanged.InvokeAsync(kennung ?? "");
    }

    /// <summary>
    /// The view and floor fields are set before the notifications, and `GeschossChanged` fires
    /// before `DarstellungChanged`.
    /// </summary>
    private async Task GrundrissZeigen(GebaeudeAnsichtGeschoss g)
    {
        _ansicht = SCHLUESSEL_GRUNDRISS;
        _geschoss = g.Kennung;
        await GeschossChanged.InvokeAsync(_geschoss);
        await DarstellungChanged.InvokeAsync(DARSTELLUNG_GRUNDRISS);
    }

    /// <summary>Die Einträge der Legende zum jeweiligen Farbmodus.</summary>
    private IReadOnlyList<Pille> Pillen(GebaeudeAnsichtDaten daten)
    {
        List<Pille> pillen = [];
        // Only the first matching mode adds pills. In usage mode nothing matches, so the list
        // stays empty.
        if (ImVollstaendigkeitsmodus)
        {
            // At least five colours are needed here, because indices 0, 1, 3 and 4 are read. Index
            // 2 is not used.
            IReadOnlyList<string> farben = GebaeudeAnsichtVollstaendigkeit.Farbtafel(_nurFehlende);
            pillen.Add(new("a", MyResource.Resource.GEBANS_F2_PILLE_A, farben[0], null, MyResource.Resource.GEBANS_F2_PILLE_A_KURZ));
            pillen.Add(new("bc", MyResource.Resource.GEBANS_F2_PILLE_BC, farben[1], null, null));
            pillen.Add(new("fehlt", MyResource.Resource.GEBANS_F2_PILLE_FEHLT, farben[4], null, null));
            pillen.Add(new("nb", MyResource.Resource.GEBANS_F2_PILLE_NB, farben[3], null, MyResource.Resource.GEBANS_F2_PILLE_NB_KURZ));
        }
        else if (ImAufbaumodus)
        {
            // Levels with no outer and no inner elements are left out of the legend.
            foreach (GebaeudeAnsichtAufbausumme summe in daten.Aufbausummen.Where(x => x.ZahlAussen + x.ZahlInnen > 0))
                pillen.Add(new(GebaeudeAnsichtAufbaustufen.Schluessel(summe.Stufe), Texte.Stufenname(summe.Stufe), GebaeudeAnsichtAufbaustufen.Farbe(summe.Stufe), null, null));
        }
        else if (ImRandmodus)
        {
            // A group gets a pill if it has any area or at least one triangle.
            foreach (GebaeudeAnsichtFlaechengruppe gruppe in daten.Flaechengruppen.Where(x => x.FlaecheM2 > 0d || x.DreieckZahl > 0))
                pillen.Add(new(gruppe.Gruppe.ToString(), Texte.Gruppenname(gruppe.Gruppe), GebaeudeAnsichtRandgruppen.Farbe(gruppe.Gruppe), null, null));
        }
        else if (!ImNutzungsmodus)
        {
            // Only zones that some room uses get a pill, listed in the order of `daten.Zonen`.
            HashSet<string> belegt = daten.Geschosse.SelectMany(g => g.Raeume).Select(r => r.Zone).ToHashSet();
            foreach (GebaeudeAnsichtZone zone in daten.Zonen.Where(z => belegt.Contains(z.Schluessel)))
                pillen.Add(new("zone-" + zone.Schluessel, zone.Name, null, Zonenklasse(daten, zone.Schluessel), null));
            // The "ohne" pill is added once if at least one room's zone key resolves to no zone.
            if (daten.Geschosse.SelectMany(g => g.Raeume).Any(r => daten.Zone(r.Zone) == null))
                pillen.Add(new("ohne", Texte.OhneZone, null, Zonenklasse(daten, null), null));
        }
        return pillen;
    }

    /// <summary>Die Legende zum Farbmodus.</summary>
    private RenderFragment Pillenlegende(GebaeudeAnsichtDaten daten) => builder =>
    {
        // Zone mode uses the zone marks instead of the pill list, and `Pillen` is then not called.
        if (ImZonenlegende)
        {
            builder.AddContent(0, Zonenmarken(daten));
            return;
        }
        IReadOnlyList<Pille> liste = Pillen(daten);
        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "epos-gebansicht-pillen");
        builder.AddAttribute(2, "aria-label", MyResource.Resource.GEBANS_F2_LEGENDE);
        builder.AddAttribute(3, "data-farbmodus", Farbmodus);
        foreach (Pille p in liste)
        {
            // Fixed sequence numbers inside the loop are fine here, because every item has the
            // same structure.
            builder.OpenElement(4, "li");
            builder.AddAttribute(5, "class", "epos-gebansicht-pille");
            builder.AddAttribute(6, "data-pille", p.Schluessel);
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-gebansicht-pillenfarbe " + p.Klasse);
            // Pills without a colour rely on the class added to the line above, as zone pills do.
            builder.AddAttribute(9, "style", p.Farbe == null ? null : "background:" + p.Farbe);
            builder.AddAttribute(10, "aria-hidden", "true");
            builder.CloseElement();
            // With a short form, both texts are written and CSS chooses which is shown. The short
            // one is hidden from screen readers, so they read the long text.
            if (p.Kurz == null)
                builder.AddContent(11, p.Text);
            else
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "epos-gebansicht-pille-lang");
                builder.AddContent(14, p.Text);
                builder.CloseElement();
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-gebansicht-pille-kurz");
                builder.AddAttribute(17, "aria-hidden", "true");
                builder.AddContent(18, p.Kurz);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Completeness mode adds one extra fixed entry after the colour pills.
        if (ImVollstaendigkeitsmodus)
        {
            builder.OpenElement(19, "li");
            builder.AddAttribute(20, "class", "epos-gebansicht-pille epos-gebansicht-pille--marke");
            builder.AddAttribute(21, "data-pille", "marke");
            builder.OpenElement(22, "span");
            builder.AddAttribute(23, "class", "epos-gebansicht-pille-lang");
            builder.AddContent(24, MyResource.Resource.GEBANS_F2_PILLE_MARKE);
            builder.CloseElement();
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "epos-gebansicht-pille-kurz");
            builder.AddAttribute(27, "aria-hidden", "true");
            builder.AddContent(28, MyResource.Resource.GEBANS_F2_PILLE_MARKE_KURZ);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>Ob die Legende offen ist.</summary>
    public bool LegendeOffen => _legendeOffen;

    /// <summary>Die Legende zeigt die Zonenmarken, außer im Gruppen- und im Nutzungsmodus.</summary>
    private bool ImZonenlegende => !ImGruppenmodus && !ImNutzungsmodus;

    /// <summary>Die Kurzform der Zonenmarke.</summary>
    private (string? Kurz, bool Nutzungsmarke, string? Titel) Kurzmarke(GebaeudeAnsichtZone? zone, string? nutzung) =>
        zone == null || zone.Beheizt
            ? zone == null || nutzung == null || nutzung.Length > 0
                ? (null, false, null)
                : (MyResource.Resource.GEBANS_F2_KM_OHNE_NUTZUNG, true, MyResource.Resource.GEBANS_F2_KM_OHNE_NUTZUNG_TITEL)
            : (MyResource.Resource.GEBANS_F2_KM_UNBEHEIZT, false, Texte.Unbeheizt);

    /// <summary>Der Name der Zonenmarke richtet sich nach dem, was sie im Körper ist.</summary>
    private string Markentitel(string name, GebaeudeAnsichtZone? zone, string? nutzung, string herkunftWirt = "")
    {
        // Schematic takes precedence over file body, and Raumgrenzen is the fallback.
        string herkunft = zone == null ? ""
            : zone.Schematisch ? Texte.Schematisch
            : zone.AusDateikoerper ? Texte.HerkunftGrundriss : Texte.Raumgrenzen;
        // Null usage adds nothing, while empty usage gives the "without usage" text, which matches
        // `Kurzmarke`. An unheated zone always shows the unheated text, whatever the usage.
        string? nutzungsteil = zone == null || zone.Beheizt
            ? nutzung == null ? ""
            : nutzung.Length > 0 ? Format(Texte.ZielNutzung, nutzung) : MyResource.Resource.GEBANS_F2_KM_OHNE_NUTZUNG_TITEL
            : Texte.Unbeheizt;
        // Empty parts are dropped, so a heated zone with null usage and no origin or manual flag
        // gives only the name.
        return string.Join(" · ", new[] { name, nutzungsteil, herkunftWirt, herkunft, zone?.VonHand == true ? Texte.VonHand : "" }.Where(t => t.Length > 0));
    }

    /// <summary>Die Zonenmarken: Sicht, Zielwahl oder feste Markierung.</summary>
    private IReadOnlyList<Zonenmarke> Zonenmarkenliste(GebaeudeAnsichtDaten daten)
    {
        List<Zonenmarke> marken = [];
        bool aus = ImAusblendwerkzeug;
        // The bodies are computed only in the hide tool, and the `!` dereferences below are
        // reached only then.
        IReadOnlyList<GebaeudeAnsichtDateiraum>? koerper = aus ? GezeigteKoerper(daten) : null;
        // reine Zielwahl, kein Sichtmodus: je Ziel ein Farbfeld
        if (ZielBedienung && !aus)
            foreach (GebaeudeAnsichtZiel ziel in Zuordnungsziele)
            {
                // An empty view key means the target has no zone yet; such marks get the "neu"
                // class.
                GebaeudeAnsichtZone? zone = ziel.Ansichtsschluessel.Length > 0 ? daten.Zone(ziel.Ansichtsschluessel) : null;
                bool gewaehlt = IstGewaehlt(ziel);
                // With null usage, `Kurzmarke` gives no usage mark and `Markentitel` no usage
                // part.
                string? nutzung = ziel.Abtrennen ? null : ziel.Nutzung; // abklemmen kennt keine Nutzung
                (string? kurz, bool nutzungsmarke, string? kurzTitel) = Kurzmarke(zone, nutzung);
                // The title adds the action a click would take: removing the target if it is
                // chosen, choosing it otherwise.
                string titel = Markentitel(ziel.Name, zone, nutzung, ziel.Herkunft) + " — " + (gewaehlt ? Texte.ZielAufheben : Texte.ZielKlick);
                marken.Add(new("ziel-" + ziel.Schluessel, ziel.Name, zone == null ? "epos-gebansicht-farbfeld--neu" : Zonenklasse(daten, zone.Schluessel), kurz, nutzungsmarke, kurzTitel, titel, "ziel", ziel.Schluessel, zone?.Schluessel, gewaehlt));
            }
        else
        {
            // sonst je Zone, im Geschoss vorkommend
            HashSet<string> belegt = aus
                ? [.. koerper!.Select(k => k.Zone)]
                : [.. daten.Geschosse.SelectMany(g => g.Raeume).Select(r => r.Zone)];
            // Zones come in the order of `daten.Zonen`. A zone counts as present if a shown body
            // uses it in the hide tool, or if any room uses it otherwise.
            foreach (GebaeudeAnsichtZone zone in daten.Zonen.Where(z => belegt.Contains(z.Schluessel)))
            {
                // The usage comes from the first target whose view key equals this zone's key. It
                // is null when there are no targets or no such target.
                string? ziel = Zuordnungsziele?.FirstOrDefault(z => z.Ansichtsschluessel == zone.Schluessel)?.Nutzung;
                (string? kurz, bool nutzungsmarke, string? kurzTitel) = Kurzmarke(zone, ziel);
                bool sichtbar = !_zonenAus.Contains(zone.Schluessel);
                // In the hide tool, the title offers the opposite of the zone's current state:
                // "show" if it is hidden, "hide" if it is visible.
                string titel = aus ? Format(_zonenAus.Contains(zone.Schluessel) ? Texte.Einblenden : Texte.Ausblenden, zone.Name) : Markentitel(zone.Name, zone, ziel);
                // The mark is active only in the hide tool and only while the zone is visible.
                // Fixed marks are never active.
                marken.Add(new("zone-" + zone.Schluessel, zone.Name, Zonenklasse(daten, zone.Schluessel), kurz, nutzungsmarke, kurzTitel, titel, aus ? "sicht" : "fest", null, zone.Schluessel, aus && sichtbar));
            }
        }
        // Counts bodies or rooms whose zone key resolves to no zone. For example, three such rooms
        // give a title formatted with 3.
        int ohne = aus ? koerper!.Count(k => daten.Zone(k.Zone) == null) : daten.Geschosse.SelectMany(g => g.Raeume).Count(r => daten.Zone(r.Zone) == null);
        if (ohne > 0)
        {
            string titel = Format(Texte.NichtZugeordnet, ohne);
            // In `_zonenAus`, the empty key stands for the unassigned group.
            bool sichtbar = !_zonenAus.Contains("");
            // Three cases: a hide-tool mark that toggles visibility, a target-mode mark that is
            // active when `_ohneHervor` is set, or an inactive fixed mark.
            if (aus) marken.Add(new("ohne", titel, Zonenklasse(daten, null), null, false, null, Format(sichtbar ? Texte.Ausblenden : Texte.Einblenden, titel), "sicht", null, "", sichtbar));
            else if (ZielBedienung) marken.Add(new("ohne", titel, Zonenklasse(daten, null), null, false, null, Texte.NichtZugeordnetTitel, "ohne", null, null, _ohneHervor));
            else marken.Add(new("ohne", Texte.OhneZone, Zonenklasse(daten, null), null, false, null, Texte.OhneZone, "fest", null, null, false));
        }
        return marken;
    }
}
