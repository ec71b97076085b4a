/*
 * Drives the 3D body view of the building and the legend and mode controls around it. Render
 * parameters come in, and after each render the scene is created, updated, or torn down through
 * the imported JavaScript module. A snapshot of what was last sent means the module is only
 * updated when the data reference, target zone, mode, colour mode or switch state changes. A
 * failure sets a flag that keeps the body view off in later renders. The rest builds CSS classes,
 * accessible descriptions and the target and "without zone" legend buttons, and switches between
 * body and floor plan through the same state.
 */
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    /// <summary>Das JavaScript-Modul der 3D-Körperansicht (WebGL), im Muster der übrigen Module.</summary>
    public const string MODUL_KOERPER = "./_content/EPOS.UI/epos-gebaeudekoerper.js";

    [Parameter] public RenderFragment? Quellzeile { get; set; }

    [Parameter] public RenderFragment? Bildkarte { get; set; }

    [Parameter] public RenderFragment? Bildfuss { get; set; }

    [Parameter] public RenderFragment? Kopfknopf { get; set; }

    [Parameter] public bool LueckenImKopf { get; set; }

    [Parameter] public int LueckenGruppen { get; set; }

    [Parameter] public int? OhneBauteilZahl { get; set; }

    [Parameter] public EventCallback AlleFehlenden { get; set; }

    /// <summary>
    /// Read-only view of the private transparency flag, for callers outside the component.
    /// </summary>
    public bool Durchscheinend => _durchscheinend;

    [Parameter] public string? Darstellung { get; set; }

    [Parameter] public EventCallback<string> DarstellungChanged { get; set; }

    [Parameter] public RenderFragment? Kopfeinschub { get; set; }

    [Parameter] public bool OhneLueckenleiste { get; set; }

    [Parameter] public bool LegendeImKopf { get; set; }

    [Parameter] public string? Geschossfilter { get; set; }

    [Parameter] public EventCallback<string> GeschossfilterChanged { get; set; }

    /// <summary>
    /// Yields null unless LueckenImKopf is set, a non-empty filter key exists and Daten is present.
    /// Otherwise it returns the first floor whose Kennung matches the key ordinally, or null if
    /// none matches. OnAfterRenderAsync passes it to the scene, and GrundrissWaehlen prefers it
    /// over the default floor.
    /// </summary>
    public GebaeudeAnsichtGeschoss? GefiltertesGeschoss
    {
        get
        {
            if (!LueckenImKopf || string.IsNullOrEmpty(_geschossfilter) || Daten is not { } daten)
            {
                return null;
            }
            return daten.Geschosse.FirstOrDefault(g => string.Equals(g.Kennung, _geschossfilter, StringComparison.Ordinal));
        }
    }

    /// <summary>
    /// Flattens one body into an anonymous object for serialisation to the script. Polygons keep
    /// only X/Y pairs, Boden and Decke always pass through Plattenart with the visibility list, and
    /// Farbe comes from Farbstelle using farbmodus. Hervorgehoben is false when no highlight is
    /// given.
    /// </summary>
    private static object Prisma(GebaeudeAnsichtDaten daten, GebaeudeAnsichtKoerper k, IReadOnlyList<bool>? gruppensichtbar = null, string farbmodus = "zonen", GebaeudeAnsichtHervorhebung? hervorhebung = null)
    {
        var polygone = k.Raum.Polygone
            .Select(p => p.Select(q => new { q.X, q.Y }).ToList())
            .ToList();

        IReadOnlyList<IReadOnlyList<string>>? kanten;
        // Edge lists are only rebuilt through Plattenart when at least one group is hidden. A null
        // list or an all-true list counts as everything visible, and the edges are passed on
        // unchanged.
        if (gruppensichtbar != null && gruppensichtbar.Contains(false))
        {
            // When the body has no Angaben, kanten stays null rather than an empty list.
            kanten = k.Angaben?.Kanten
                .Select(p => p.Select(a => Plattenart(a, gruppensichtbar)).ToList())
                .ToList();
        }
        else
        {
            kanten = k.Angaben?.Kanten;
        }

        return new
        {
            Kennung = k.Raum.Kennung,
            Zone = k.Raum.Zone,
            Farbe = Farbstelle(daten, k.Raum.Zone, farbmodus),
            Unterkante = k.UnterkanteM,
            Hoehe = k.HoeheM,
            Schematisch = k.Schematisch,
            Polygone = polygone,
            Kanten = kanten,
            Boden = Plattenart(k.Angaben?.Boden, gruppensichtbar),
            Decke = Plattenart(k.Angaben?.Decke, gruppensichtbar),
            Hervorgehoben = hervorhebung?.Raeume.Contains(k.Raum.Kennung) ?? false,
        };
    }

    /// <summary>
    /// Runs after every render and keeps the script-side scene in step with the component. There
    /// are three paths: create the scene when none is active, fully update it when the snapshot
    /// differs, or only reapply transparency and marks.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        var daten = Daten;
        // Any of these conditions tears the scene down. KoerperEntsorgen returns at once when
        // nothing is active, so this runs cheaply on every render. Once _koerperFehlt is set, no
        // further attempt is made.
        if (daten is null || !KoerperGezeigt || KoerperGesperrt || _koerperFehlt || GezeigteKoerper(daten).Count == 0)
        {
            await KoerperEntsorgen();
            return;
        }

        try
        {
            if (!_koerperAktiv)
            {
                // The module and the callback reference are created only once. They survive
                // teardown, so a later re-creation reuses them.
                _modul ??= await Js.InvokeAsync<IJSObjectReference>("import", MODUL_KOERPER);
                _rueckweg ??= DotNetObjectReference.Create(this);

                // With file meshes available, the scene is described by SzeneDatei and the raw
                // bytes travel as an extra argument. Otherwise the plain Szene description is
                // sent.
                var feld = Dateinetze(daten);
                bool erzeugt;
                if (feld is not null)
                {
                    erzeugt = await _modul.InvokeAsync<bool>("erzeugen", _canvas,
                        SzeneDatei(Szenendaten(daten), GewaehlteZone, feld, Szenenmodus, _sichtbar, _bauteileSichtbar, _stufeSichtbar, _zonenAus, _bauteilgruppeSichtbar, Hervorhebung(daten), Szenenfarben, GefiltertesGeschoss),
                        _rueckweg, feld.Bytes);
                }
                else
                {
                    erzeugt = await _modul.InvokeAsync<bool>("erzeugen", _canvas,
                        Szene(Szenendaten(daten), GewaehlteZone, Szenenmodus, _sichtbar, _bauteileSichtbar, _stufeSichtbar, _zonenAus, _bauteilgruppeSichtbar, Hervorhebung(daten), Szenenfarben, GefiltertesGeschoss),
                        _rueckweg);
                }

                // When the script reports that it could not create the scene, the failure flag is
                // set and a re-render is requested. That render then takes the teardown path at
                // the top.
                if (!erzeugt)
                {
                    _koerperFehlt = true;
                    StateHasChanged();
                    return;
                }
                _koerperAktiv = true;
                // After a successful creation there is no return, so control falls through to
                // Merken below and the new scene's state gets recorded.
                _durchscheinendGezeigt = false;
            }
            else if (!ReferenceEquals(_gezeigteDaten, daten)
                     || !string.Equals(_gezeigtesZiel, GewaehlteZone, StringComparison.Ordinal)
                     || !string.Equals(_gezeigterModus, KoerperModus, StringComparison.Ordinal)
                     || !string.Equals(_gezeigterFarbmodus, Farbmodus, StringComparison.Ordinal)
                     || !string.Equals(_gezeigteSchalter, Schalterstand, StringComparison.Ordinal))
            {
                // Data is compared by reference, so a new but equal data object still triggers a
                // full "aktualisieren". The snapshot is stored before the call, so a failing
                // update is not retried with the same state.
                Merken(daten);
                var feld = Dateinetze(daten);
                if (feld is not null)
                {
                    await _modul!.InvokeVoidAsync("aktualisieren",
                        SzeneDatei(Szenendaten(daten), GewaehlteZone, feld, Szenenmodus, _sichtbar, _bauteileSichtbar, _stufeSichtbar, _zonenAus, _bauteilgruppeSichtbar, Hervorhebung(daten), Szenenfarben, GefiltertesGeschoss),
                        feld.Bytes);
                }
                else
                {
                    await _modul!.InvokeVoidAsync("aktualisieren",
                        Szene(Szenendaten(daten), GewaehlteZone, Szenenmodus, _sichtbar, _bauteileSichtbar, _stufeSichtbar, _zonenAus, _bauteilgruppeSichtbar, Hervorhebung(daten), Szenenfarben, GefiltertesGeschoss));
                }
                // After a full update, transparency and marks are reapplied and the method ends.
                // Renders with an unchanged snapshot reach only the three steps further down.
                await DurchscheinendSetzen();
                MarkenSetzen();
                return;
            }

            Merken(daten);
            await DurchscheinendSetzen();
            MarkenSetzen();
        }
        catch (JSDisconnectedException)
        {
        }
        catch (Exception)
        {
            // A lost script connection is ignored without marking failure. Any other error
            // disables the body view for later renders, tears down the scene, and re-renders.
            _koerperFehlt = true;
            await KoerperEntsorgen();
            StateHasChanged();
        }
    }

    /// <summary>
    /// Records the state last sent to the script, which the update check in OnAfterRenderAsync
    /// compares against. KoerperEntsorgen clears it again.
    /// </summary>
    private void Merken(GebaeudeAnsichtDaten daten)
    {
        _gezeigteDaten = daten;
        _gezeigtesZiel = GewaehlteZone;
        _gezeigterModus = KoerperModus;
        _gezeigterFarbmodus = Farbmodus;
        _gezeigteSchalter = Schalterstand;
    }

    /// <summary>
    /// Returns null unless file mode is on and the data has a file body that is not flagged too
    /// large. The mesh field is built once per Szenendaten object (compared by reference) and
    /// reused across later updates.
    /// </summary>
    private GebaeudeAnsichtKoerperfeld? Dateinetze(GebaeudeAnsichtDaten daten)
    {
        if (!ImDateimodus || daten.DateikoerperZuGross || !daten.HatDateikoerper)
        {
            return null;
        }
        var szenendaten = Szenendaten(daten);
        if (!ReferenceEquals(_feldDaten, szenendaten))
        {
            _feld = szenendaten.Koerperfeld();
            _feldDaten = szenendaten;
        }
        return _feld;
    }

    /// <summary>
    /// Does nothing when no scene is active or the module was never loaded. The active flag and
    /// snapshot are cleared before the script call, so a throwing "entsorgen" still leaves the
    /// component ready to create a fresh scene. Its errors are swallowed.
    /// </summary>
    private async Task KoerperEntsorgen()
    {
        if (!_koerperAktiv || _modul is null)
        {
            return;
        }
        _koerperAktiv = false;
        _gezeigteDaten = null;
        _gezeigtesZiel = null;
        _gezeigterModus = null;
        _gezeigterFarbmodus = null;
        _gezeigteSchalter = null;
        try
        {
            await _modul.InvokeVoidAsync("entsorgen");
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The scene is disposed first, while the module is still loaded. Then the module reference is
    /// released, with errors ignored, and finally the .NET callback reference is released.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await KoerperEntsorgen();
        if (_modul is not null)
        {
            try
            {
                await _modul.DisposeAsync();
            }
            catch (Exception)
            {
            }
            _modul = null;
        }
        _rueckweg?.Dispose();
        _rueckweg = null;
    }

    /// <summary>
    /// Builds the key from the position of the resolved floor in Geschosse, matched by reference.
    /// For example, the third floor yields SCHLUESSEL_GESCHOSS + "2". It returns an empty string
    /// when the floor is not in the list.
    /// </summary>
    private string Geschossschluessel(GebaeudeAnsichtDaten daten)
    {
        var geschoss = daten.GeschossOderVorgabe(_geschoss);
        for (int i = 0; i < daten.Geschosse.Count; i++)
        {
            if (ReferenceEquals(daten.Geschosse[i], geschoss))
            {
                return SCHLUESSEL_GESCHOSS + i.ToString(CultureInfo.InvariantCulture);
            }
        }
        return "";
    }

    /// <summary>
    /// Blank or whitespace names fall back to the generic no-floor text.
    /// </summary>
    private string Geschossname(GebaeudeAnsichtGeschoss g)
        => string.IsNullOrWhiteSpace(g.Name) ? Texte.OhneGeschoss : g.Name;

    private string Geschosstitel(GebaeudeAnsichtGeschoss g)
        => g.Schematisch ? Format(Texte.GeschossSchematisch, Geschossname(g)) : Geschossname(g);

    private string Bildklasse
        => OrdnetZu ? "epos-gebansicht-bild epos-gebansicht-bild--bedienbar" : "epos-gebansicht-bild";

    /// <summary>
    /// Rooms whose key resolves to no zone get the "ohne" class. Otherwise the class index is
    /// Math.Abs(Stelle) % PALETTE, so Stelle -7 and 7 share the class 7 % PALETTE.
    /// </summary>
    private static string Zonenklasse(GebaeudeAnsichtDaten daten, string schluessel)
    {
        var zone = daten.Zone(schluessel);
        if (zone is null)
        {
            return "epos-gebansicht-zone--ohne";
        }
        return "epos-gebansicht-zone--" + (Math.Abs(zone.Stelle) % PALETTE).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A null selected zone never matches, so no room or legend entry is marked as target then.
    /// </summary>
    private bool IstZiel(string schluessel)
        => GewaehlteZone != null && string.Equals(schluessel, GewaehlteZone, StringComparison.Ordinal);

    /// <summary>
    /// The base colour class comes from usage mode or zone mode, followed by the modifiers. The
    /// "hervor" modifier appears only while the without-zone toggle is on and the room's zone does
    /// not resolve.
    /// </summary>
    private string Raumklasse(GebaeudeAnsichtDaten daten, GebaeudeAnsichtRaum r)
        => "epos-gebansicht-raum "
           + (ImNutzungsmodus ? Nutzungsklasse(daten, r.Zone) : Zonenklasse(daten, r.Zone))
           + Hervorklasse(daten, r)
           + (r.Schematisch ? " epos-gebansicht-raum--schematisch" : "")
           + (IstZiel(r.Zone) ? " epos-gebansicht-raum--ziel" : "")
           + (_ohneHervor && daten.Zone(r.Zone) is null ? " epos-gebansicht-raum--hervor" : "")
           + (ImRandmodus ? " epos-gebansicht-raum--rand" : "");

    private string Legendenklasse(GebaeudeAnsichtZone z)
        => IstZiel(z.Schluessel)
            ? "epos-gebansicht-legendeneintrag epos-gebansicht-legendeneintrag--ziel"
            : "epos-gebansicht-legendeneintrag";

    /// <summary>
    /// Keeps the order of daten.Zonen and keeps only zones with at least one room on floor g.
    /// </summary>
    private static IEnumerable<GebaeudeAnsichtZone> ZonenIm(GebaeudeAnsichtDaten daten, GebaeudeAnsichtGeschoss g)
        => daten.Zonen.Where(z => g.Raeume.Any(r => string.Equals(r.Zone, z.Schluessel, StringComparison.Ordinal)));

    /// <summary>
    /// Builds the accessible room text: name and area, the zone name when it resolves, an origin
    /// note, and, for operable views, the action a click would perform.
    /// </summary>
    private string Beschreibung(GebaeudeAnsichtDaten daten, GebaeudeAnsichtRaum r)
    {
        var zone = daten.Zone(r.Zone);
        string text = zone is null
            ? Format(Texte.RaumOhneZone, r.Name, r.Flaeche)
            : Format(Texte.Raum, r.Name, r.Flaeche, zone.Name);

        // A schematic room reports only that, even if it also comes from the file body.
        if (r.Schematisch)
        {
            text += ", " + Texte.Schematisch;
        }
        else if (r.AusDateikoerper)
        {
            text += ", " + Texte.HerkunftGrundriss;
        }

        if (Bedienbar && ZielBedienung)
        {
            string aktion;
            // In target mode, the action names the chosen target. It falls back to the separate
            // text when the target is unknown or is a separating target, and to ZielFehlt when
            // nothing is chosen.
            if (GewaehltesZiel != null)
            {
                var ziel = Ziel(GewaehltesZiel);
                aktion = ziel is not null && !ziel.Abtrennen ? Format(Texte.Zuordnen, ziel.Name) : Texte.Abtrennen;
            }
            else
            {
                aktion = Texte.ZielFehlt;
            }
            text += " — " + aktion;
        }
        else if (Bedienbar)
        {
            // Without target mode, a null selected zone means separating, and an unresolved zone
            // key is shown raw.
            text += " — " + (GewaehlteZone == null
                ? Texte.Abtrennen
                : Format(Texte.Zuordnen, daten.Zone(GewaehlteZone)?.Name ?? GewaehlteZone));
        }
        return text;
    }

    private string Legendenliste
        => ZielBedienung ? "epos-gebansicht-legende epos-gebansicht-legende--zielwahl" : "epos-gebansicht-legende";

    /// <summary>
    /// Returns null for a null key or a null target list. Otherwise it returns the first target
    /// with an ordinally equal key.
    /// </summary>
    private GebaeudeAnsichtZiel? Ziel(string? schluessel)
    {
        if (schluessel == null)
        {
            return null;
        }
        return Zuordnungsziele?.FirstOrDefault(z => string.Equals(z.Schluessel, schluessel, StringComparison.Ordinal));
    }

    private bool IstGewaehlt(GebaeudeAnsichtZiel z)
        => GewaehltesZiel != null && string.Equals(GewaehltesZiel, z.Schluessel, StringComparison.Ordinal);

    /// <summary>
    /// Emits one list entry per target. SetKey keeps entries matched by target key across
    /// re-renders, and every optional span has its own fixed sequence numbers so the diff stays
    /// stable when spans appear or disappear.
    /// </summary>
    private RenderFragment Zielknoepfe(GebaeudeAnsichtDaten daten) => builder =>
    {
        foreach (var z in Zuordnungsziele ?? Array.Empty<GebaeudeAnsichtZiel>())
        {
            // An empty view key means no zone exists yet, which gets the "neu" colour field and no
            // origin or marks.
            var zone = z.Ansichtsschluessel.Length > 0 ? daten.Zone(z.Ansichtsschluessel) : null;
            bool gewaehlt = IstGewaehlt(z);
            // Origin priority is schematic, then file body, then room boundaries, and empty when
            // there is no zone.
            string herkunft = zone is null
                ? ""
                : zone.Schematisch ? Texte.Schematisch
                : zone.AusDateikoerper ? Texte.HerkunftGrundriss
                : Texte.Raumgrenzen;
            string nutzung = z.Abtrennen
                ? ""
                : z.Nutzung.Length > 0 ? Format(Texte.ZielNutzung, z.Nutzung) : Texte.ZielOhneNutzung;
            // Only non-empty parts are joined with " · ". The suffix tells whether a click selects
            // the target or clears the selection.
            string titel = string.Join(" · ", new[] { z.Name, nutzung, z.Herkunft, herkunft }.Where(t => t.Length > 0))
                           + " — " + (gewaehlt ? Texte.ZielAufheben : Texte.ZielKlick);

            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", "epos-gebansicht-legendeneintrag epos-gebansicht-legendeneintrag--zielwahl" + (gewaehlt ? " epos-gebansicht-legendeneintrag--ziel" : ""));
            builder.AddAttribute(2, "data-zone", zone?.Schluessel);
            builder.AddAttribute(3, "data-ziel", z.Schluessel);
            builder.SetKey("ziel:" + z.Schluessel);

            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "epos-gebansicht-zielknopf");
            builder.AddAttribute(7, "aria-pressed", gewaehlt ? "true" : "false");
            builder.AddAttribute(8, "title", titel);
            // A null value leaves aria-disabled off while active. The click stays wired, and
            // BeiZielknopf ignores it when inactive.
            builder.AddAttribute(9, "aria-disabled", Aktiv ? null : "true");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiZielknopf(z)));

            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "epos-gebansicht-farbfeld " + (zone is null ? "epos-gebansicht-farbfeld--neu" : Zonenklasse(daten, zone.Schluessel)));
            builder.AddAttribute(13, "aria-hidden", "true");
            builder.CloseElement();
            builder.AddMarkupContent(14, " ");

            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "epos-gebansicht-zonenname");
            builder.AddContent(17, z.Name);
            builder.CloseElement();

            if (herkunft.Length > 0)
            {
                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "class", "epos-gebansicht-herkunft");
                builder.AddContent(20, herkunft);
                builder.CloseElement();
            }
            if (zone is not null && !zone.Beheizt)
            {
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "epos-gebansicht-marke");
                builder.AddContent(23, Texte.Unbeheizt);
                builder.CloseElement();
            }
            if (zone is not null && zone.VonHand)
            {
                builder.OpenElement(24, "span");
                builder.AddAttribute(25, "class", "epos-gebansicht-marke epos-gebansicht-marke--hand");
                builder.AddContent(26, Texte.VonHand);
                builder.CloseElement();
            }
            if (nutzung.Length > 0)
            {
                builder.OpenElement(27, "span");
                builder.AddAttribute(28, "class", "epos-gebansicht-nutzung");
                builder.AddContent(29, nutzung);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }
    };

    /// <summary>
    /// Renders nothing for zero or negative counts. The button toggles _ohneHervor, which
    /// Raumklasse reads to flag rooms without a zone.
    /// </summary>
    private RenderFragment Ohnezoneneintrag(int anzahl) => builder =>
    {
        if (anzahl <= 0)
        {
            return;
        }
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", "epos-gebansicht-legendeneintrag epos-gebansicht-legendeneintrag--ohnezone");

        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "type", "button");
        builder.AddAttribute(4, "class", "epos-gebansicht-zielknopf epos-gebansicht-ohneknopf");
        builder.AddAttribute(5, "aria-pressed", _ohneHervor ? "true" : "false");
        builder.AddAttribute(6, "title", Texte.NichtZugeordnetTitel);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiOhneZone));

        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "epos-gebansicht-farbfeld epos-gebansicht-zone--ohne");
        builder.AddAttribute(10, "aria-hidden", "true");
        builder.CloseElement();
        builder.AddMarkupContent(11, " ");

        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "class", "epos-gebansicht-zonenname");
        builder.AddContent(14, Format(Texte.NichtZugeordnet, anzahl));
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Ignored when inactive or when no listener is bound. Clicking the already chosen target sends
    /// null to clear the choice, and any other target sends its key.
    /// </summary>
    private Task BeiZielknopf(GebaeudeAnsichtZiel z)
    {
        if (!Aktiv || !ZielChanged.HasDelegate)
        {
            return Task.CompletedTask;
        }
        return ZielChanged.InvokeAsync(IstGewaehlt(z) ? null : z.Schluessel);
    }

    private void BeiOhneZone()
    {
        _ohneHervor = !_ohneHervor;
    }

    /// <summary>
    /// A null template becomes an empty string. A malformed template, such as an unclosed brace, is
    /// returned unformatted instead of throwing.
    /// </summary>
    private static string Format(string? vorlage, params object?[] werte)
    {
        try
        {
            return string.Format(CultureInfo.CurrentCulture, vorlage ?? "", werte);
        }
        catch (FormatException)
        {
            return vorlage ?? "";
        }
    }

    /// <summary>
    /// Builds the body and floor-plan toggle pair, where exactly one is pressed depending on
    /// KoerperGezeigt. The body button only gets aria-disabled when locked, so a click still
    /// reaches KoerperWaehlen.
    /// </summary>
    private RenderFragment Darstellungswahl() => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebansicht-darstellung");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_DARSTELLUNG);

        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "class", "epos-diagramm-knopf epos-gebansicht-darstellungsknopf");
        builder.AddAttribute(7, "data-darstellung", "koerper");
        builder.AddAttribute(8, "aria-disabled", KoerperGesperrt ? "true" : null);
        builder.AddAttribute(9, "title", KoerperGesperrt ? KoerperSperrgrund : null);
        builder.AddAttribute(10, "aria-pressed", KoerperGezeigt ? "true" : "false");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KoerperWaehlen));
        builder.AddContent(12, Texte.Koerper);
        builder.CloseElement();
        builder.AddMarkupContent(13, " ");

        builder.OpenElement(14, "button");
        builder.AddAttribute(15, "type", "button");
        builder.AddAttribute(16, "class", "epos-diagramm-knopf epos-gebansicht-darstellungsknopf");
        builder.AddAttribute(17, "data-darstellung", DARSTELLUNG_GRUNDRISS);
        builder.AddAttribute(18, "aria-pressed", KoerperGezeigt ? "false" : "true");
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GrundrissWaehlen));
        builder.AddContent(20, Texte.Grundriss);
        builder.CloseElement();

        builder.CloseElement();
    };

    /// <summary>
    /// Acts only while the body is shown. It opens the filtered floor if there is one, otherwise
    /// the default floor, and does nothing when neither resolves.
    /// </summary>
    private async Task GrundrissWaehlen()
    {
        if (Daten is null || !KoerperGezeigt)
        {
            return;
        }
        var geschoss = GefiltertesGeschoss ?? Daten.GeschossOderVorgabe(_geschoss);
        if (geschoss is not null)
        {
            await GrundrissZeigen(geschoss);
        }
    }

    /// <summary>
    /// When locked, it only records that the lock was reported. When the body is already shown, it
    /// does nothing. Otherwise it sets the view key and notifies the parent with "koerper", the
    /// same value as the button's data attribute.
    /// </summary>
    private async Task KoerperWaehlen()
    {
        if (KoerperGesperrt)
        {
            _koerperSperreGemeldet = true;
            return;
        }
        if (KoerperGezeigt)
        {
            return;
        }
        _ansicht = SCHLUESSEL_KOERPER;
        await DarstellungChanged.InvokeAsync("koerper");
    }
}
