/*
 * Applies values from the KI assistant to import fields, handles type and construction choices,
 * and renders the work surface for the building import. KiSperrgrund checks its arms in order, and
 * the first match wins; the shared arm for missing `_stand` or `_lesestand` comes before the arms
 * that dereference them. Most user actions write into private collections (`_typwahl`,
 * `_aufbauwahl`, `_bauteilanlagen`, `_aufbauaenderungen`) and then call NeuZuordnen to recompute
 * the assignment. Most handlers do nothing while `Beschaeftigt` is set. Quick assignment runs
 * either in the dialog through `_schnellWeg` or in the surrounding host through
 * SchnellzuordnungImGeruest and SchnellzuordnungWeg.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Import;

/// <summary>KI-Anbindung, Abstimmung, Aufbauliste und Arbeitsfläche im Gebäudeimport.</summary>
public partial class GebaeudeImportzustand
{
    /// <summary>Sperrgrund des KI-Knopfs je Feld; <c>null</c> nur, wenn der
    /// Vorgang gelingen kann.</summary>
    private string KiSperrgrund(string feld) => feld switch
    {
        "quelle" => Quellenliste.Count == 0
            ? WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEINE_QUELLWAHL
            : null,
        "gebaeude" or "name" or "cad_sollwert" or "nordrichtung" or "zonenregel" or "zonierung" or "als_zone"
            when _stand is null || _lesestand is null
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_ERST_LESEN,
        "gebaeude" when _lesestand!.Gebaeude.Count < 2
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_EIN_GEBAEUDE,
        "cad_sollwert" when !_stand!.CadSollwertMoeglich
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEIN_CADSOLLWERT,
        "nordrichtung" when _nord is null || NordrichtungSetzen is null
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEINE_NORDRICHTUNG,
        "zonenregel" when _stand!.Zonierung is null
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEINE_ZONENREGEL,
        "zonenregel" when _planschritte.Count > 0
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_RUECKFRAGE,
        "zonierung" when _stand!.Projektdatei is not { Gelesen: true, Zonierungswahl: true }
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEINE_ZONIERUNGSWAHL,
        "zonierung" when PlanMitProjektdatei && Handschritte > 0
            => WindowsFormsApplication1.MyResource.Resource.KI_GIMP_RUECKFRAGE,
        "als_zone" when _stand!.Bauteile is not { Moeglich: true }
            => _stand.Bauteile is { } b
                ? Format(Texte.AlsZoneNicht, b.Ablehnung)
                : WindowsFormsApplication1.MyResource.Resource.KI_GIMP_KEIN_BAUTEILVORSCHLAG,
        _ => null,
    };

    /// <summary>Übernimmt einen KI-Wert in das genannte Feld.</summary>
    private void KiSetzen(string feld, object? wert)
    {
        // Field names here start with a capital letter, unlike the lowercase keys in KiSperrgrund.
        // Any name not listed throws InvalidOperationException with the name as its message.
        switch (feld)
        {
            // `as int?` turns a value of the wrong type into null, so the handler receives null
            // rather than failing.
            case "Baualtersklasse": BeiKlasse(wert as int?); break;
            case "Quelle": BeiQuelle(wert as int?); break;
            case "Gebaeude": BeiGebaeude(wert as int?); break;
            // A non-string value becomes an empty name.
            case "Name": BeiName(wert as string ?? ""); break;
            // Only a boxed `true` counts as true; any other value, including null, passes false.
            case "CadSollwert": BeiCadSollwert(wert is true); break;
            case "Nordrichtung":
                // Values that are not a double are ignored. BeiNordrichtung is asynchronous, so it
                // is awaited inside the component dispatcher.
                if (wert is double grad) _ = InvokeAsync(async () =>
                {
                    await BeiNordrichtung(grad);
                    // A second render follows once the north direction has been applied, since the
                    // render queued at the end of this method may run before the await completes.
                    StateHasChanged();
                });
                break;
            case "Zonenregel": BeiRegel(wert as int?); break;
            case "Zonierung":
                // The index is one-based. For example, r = 1 selects `KI_ZONIERUNGEN[0]`, and r =
                // 0 or any value above the array length is silently ignored.
                if (wert is int r && r >= 1 && r <= KI_ZONIERUNGEN.Length)
                    BeiZonierung(new ChangeEventArgs { Value = KI_ZONIERUNGEN[r - 1] });
                break;
            case "AlsZone": BeiAlsZone(wert is true); break;
            // Reaching this arm means the caller passed a field name this switch does not know.
            default: throw new InvalidOperationException(feld);
        }
        // The render is queued through InvokeAsync so it runs on the component dispatcher, even
        // when the KI value arrives from outside an event handler.
        _ = InvokeAsync(StateHasChanged);
    }

    // ───── Abstimmung (36 S5) ─────

    /// <summary>Farbklasse einer Abweichungszeile.</summary>
    private static string? Zeilenklasse(GebaeudeFeldzeileDaten z)
        => z.Markierung switch
        {
            GebaeudeZeilenmarkierung.Gelb => "epos-gebimport-zeile--gelb",
            GebaeudeZeilenmarkierung.Rot => "epos-gebimport-zeile--rot",
            _ => null,
        };

    /// <summary>Gewählter Typ je Aufbauzeile (Typschlüssel → Typcode).</summary>
    public IReadOnlyDictionary<string, string> Typwahl => _typwahl;

    /// <summary>Ändert den Typ einer Aufbauzeile und ordnet neu zu; nur, solange nichts läuft.</summary>
    private void BeiTyp(GebaeudeAufbaulistenzeileDaten zeile, ChangeEventArgs e)
    {
        // Nothing happens while busy, for rows without a type key, for a null or empty selected
        // value, or when the chosen code equals the current one. Reselecting the shown type
        // therefore triggers no reassignment.
        if (Beschaeftigt || zeile.Typschluessel is not { } schluessel
            || e.Value?.ToString() is not { Length: > 0 } code
            || string.Equals(code, zeile.Typcode, StringComparison.Ordinal)) return;
        // Keyed by the row's type key, so a later choice overwrites an earlier one for the same
        // key.
        _typwahl[schluessel] = code;
        // Clears the previous message so it does not outlive the recomputed result.
        _meldung = "";
        NeuZuordnen();
    }

    // ───── Aufbauliste (36 S6, wie 31 §6) ─────

    /// <summary>Gewählte Aufbauten je Listenzeile (Kennung → Aufbaunummer).</summary>
    public IReadOnlyDictionary<string, int> Aufbauwahl => _aufbauwahl;

    /// <summary>Ordnet die angeklickten Listenzeilen einem Aufbau zu; nur, solange nichts läuft.</summary>
    private void BeiAufbauzuordnung(Aufbauzuordnungsauftrag auftrag)
    {
        // An empty request is ignored entirely, so no notice is written either.
        if (Beschaeftigt || auftrag.Kennungen.Count == 0) return;
        // Each identifier is assigned the same construction number, and any earlier assignment of
        // that identifier is overwritten.
        foreach (string kennung in auftrag.Kennungen) _aufbauwahl[kennung] = auftrag.IdAufbau;
        NeuZuordnen();
        // The notice is written after the recomputation, using the current culture. For example,
        // three identifiers produce a count of 3 together with the construction's name.
        _notiz = string.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.AUFZ_MSG_IMPORT, auftrag.Kennungen.Count,
            auftrag.Name);
    }

    /// <summary>Der offene Weg der Schnellzuordnung.</summary>
    public AufbauSchnellzuordnungWeg? SchnellWeg => _schnellWeg;

    /// <summary>Öffnet die Schnellzuordnung; im Gerüst übernimmt das Gerüst sie selbst.</summary>
    private void SchnellOeffnen()
    {
        // Without a quick assignment or type alternatives there is nothing to open.
        if (Beschaeftigt || !MitBlattB) return;
        // When a host callback exists inside the surrounding frame, the host takes over and no
        // dialog state is set here.
        if (ImGeruest && SchnellzuordnungImGeruest is not null)
        {
            SchnellzuordnungImGeruest();
            return;
        }
        // The lambdas read `_stand` and `_aufbauwahl` on each call, so the opened path always sees
        // the current state rather than a snapshot. Unassigned identifiers yield null.
        _schnellWeg = AufbauSchnellzuordnungWeg.Import(
            () => _stand?.Schnellzuordnung,
            kennung => _aufbauwahl.TryGetValue(kennung, out int zahl) ? zahl : null,
            SchnellSetzen, ErsatzFuerBlattB, TypSetzen);
    }

    /// <summary>Öffnet die Schnellzuordnung im umgebenden Gerüst statt im Dialog.</summary>
    [Parameter]
    public Action? SchnellzuordnungImGeruest { get; set; }

    /// <summary>Der Weg der Schnellzuordnung für das Gerüst; <c>null</c>, wenn es nichts
    /// zuzuordnen gibt.</summary>
    public AufbauSchnellzuordnungWeg? SchnellzuordnungWeg()
        => MitBlattB
            ? AufbauSchnellzuordnungWeg.Import(
                () => _stand?.Schnellzuordnung,
                kennung => _aufbauwahl.TryGetValue(kennung, out int zahl) ? zahl : null,
                wahl =>
                {
                    // Unlike the dialog path, which passes SchnellSetzen and TypSetzen directly,
                    // each host callback also reports through BandMelden and requests a render.
                    SchnellSetzen(wahl);
                    BandMelden();
                    StateHasChanged();
                },
                ErsatzFuerBlattB,
                (schluessel, code) =>
                {
                    // Same pattern as the assignment callback: change the type, report, then
                    // render.
                    TypSetzen(schluessel, code);
                    BandMelden();
                    StateHasChanged();
                })
            : null;

    /// <summary>
    /// Applies a batch from the quick assignment and recomputes once at the end, not once per
    /// entry.
    /// </summary>
    private void SchnellSetzen(IReadOnlyDictionary<string, int?> wahl)
    {
        // Only identifiers present in `wahl` are touched. For example, {A: 2, B: null} sets A to
        // 2, removes B, and leaves every other entry unchanged.
        foreach ((string kennung, int? aufbau) in wahl)
        {
            // A null construction number removes the assignment instead of storing null.
            if (aufbau is int zahl) _aufbauwahl[kennung] = zahl;
            else _aufbauwahl.Remove(kennung);
        }
        NeuZuordnen();
    }

    /// <summary>Liefert den Weg für fehlende Bauteile; erhält den Rückruf für jede Anlage.</summary>
    [Parameter]
    public Func<Action<GebaeudeBauteilanlage>, FehlendeBauteileWeg>? FehlendeBauteile { get; set; }

    /// <summary>Die Meldungen des Standes.</summary>
    public IReadOnlyList<GebaeudeImportMeldung> Standmeldungen
        => _stand?.Meldungen ?? Array.Empty<GebaeudeImportMeldung>();

    /// <summary>
    /// Read-only view of the components collected through AnlageSchritt, in the order they were
    /// added.
    /// </summary>
    public IReadOnlyList<GebaeudeBauteilanlage> Bauteilanlagen => _bauteilanlagen;

    /// <summary>Der Weg für fehlende Bauteile; je Lesung einmal gebildet.</summary>
    public FehlendeBauteileWeg? FehlendeBauteileWeg()
    {
        // Without a read state or without the host factory there is no path, so callers get null.
        if (_stand is null || FehlendeBauteile is null) return null;
        // The path is cached per reading. It is reused while `_lesung` is unchanged and rebuilt
        // once a new reading has advanced it.
        if (_fehlendWeg is not null && _fehlendWegLesung == _lesung) return _fehlendWeg;
        // AnlageSchritt is handed over as the callback, so every component the path creates flows
        // back into `_bauteilanlagen`.
        _fehlendWeg = FehlendeBauteile(AnlageSchritt);
        _fehlendWegLesung = _lesung;
        return _fehlendWeg;
    }

    /// <summary>Nimmt eine Bauteilanlage auf; <c>null</c> nimmt die letzte zurück.</summary>
    private void AnlageSchritt(GebaeudeBauteilanlage? anlage)
    {
        // Null acts as an undo of the most recently added component. With an empty list a null
        // changes nothing in the list, but the recomputation below still runs.
        if (anlage is not null) _bauteilanlagen.Add(anlage);
        else if (_bauteilanlagen.Count > 0) _bauteilanlagen.RemoveAt(_bauteilanlagen.Count - 1);
        _meldung = "";
        NeuZuordnen();
        // Recomputation, report and render all follow every step, undo included.
        BandMelden();
        StateHasChanged();
    }

    /// <summary>Die Flächenzuordnungen des Standes.</summary>
    public IReadOnlyList<Flaechenzuordnung> Flaechenzuordnungen
        => _stand?.Flaechenzuordnungen ?? Array.Empty<Flaechenzuordnung>();

    /// <summary>Die Fläche (Raum und Dreieck) ist in den Flächenzuordnungen enthalten.</summary>
    private bool ImVorschlagZugeordnet(GebaeudeVollstaendigkeitsflaeche f)
        => f.Raum is { } raum && f.Dreieck is { } dreieck
            && Flaechenzuordnungen.Any(z => string.Equals(z.Raum, raum, StringComparison.Ordinal)
                && z.Dreiecke.Contains(dreieck));

    /// <summary>Es gibt eine Schnellzuordnung oder Aufbauzeilen mit Typalternativen.</summary>
    private bool MitBlattB => _stand?.Schnellzuordnung is not null || ErsatzFuerBlattB().Count > 0;

    /// <summary>Aufbauzeilen mit mehr als einem Typ als Ersatzzeilen der Schnellzuordnung.</summary>
    private IReadOnlyList<AufbauSchnellErsatzZeile> ErsatzFuerBlattB()
        => (_stand?.Aufbauten ?? Array.Empty<GebaeudeAufbaulistenzeileDaten>())
            .Where(a => a.Typschluessel is not null && a.Typen.Count > 1)
            .Select(a => new AufbauSchnellErsatzZeile(a.Typschluessel!, a.Art, a.Aufbau,
                a.Bauteile, a.Flaeche, a.UDatei, a.Typcode,
                a.Typen.Select(t => new AufbauSchnelltypZeile(t.Schluessel, t.Text)).ToList(),
                a.Katalogwahl, a.Kennungen))
            .ToList();

    /// <summary>Setzt den Typ einer Aufbauzeile und ordnet neu zu.</summary>
    private void TypSetzen(string schluessel, string code)
    {
        _typwahl[schluessel] = code;
        _meldung = "";
        NeuZuordnen();
    }

    /// <summary>Liefert die Inspektordaten zur Auswahl der Arbeitsfläche.</summary>
    [Parameter]
    public Func<IReadOnlyList<ArbeitsflaecheAuswahl>, ArbeitsflaecheInspektorDaten>? Inspektor
    {
        get; set;
    }

    /// <summary>Die Inspektor-Vorschau einer Auswahl mit Aufbauänderungen.</summary>
    [Parameter]
    public Func<ArbeitsflaecheAuswahl, IReadOnlyList<AufbaubearbeitungDaten>,
        ArbeitsflaecheInspektorDaten>? AufbauVorschau
    {
        get; set;
    }

    /// <summary>Liefert den Baustoffkatalog.</summary>
    [Parameter]
    public Func<IReadOnlyList<AufbauBaustoffeintrag>>? Baustoffwahl { get; set; }

    /// <summary>Die übernommenen Aufbauänderungen.</summary>
    public IReadOnlyList<AufbaubearbeitungDaten> Aufbauaenderungen => _aufbauaenderungen;

    /// <summary>
    /// The currently open editing session, or null when none is open.
    /// </summary>
    public ArbeitsflaecheBearbeitung? Bearbeitung => _bearbeitung;

    /// <summary>Die Bauteil-Auswahl der Arbeitsfläche.</summary>
    public IReadOnlyList<string> Bauteilwahl => _bauteilwahl;

    /// <summary>Der Baustoffkatalog, beim ersten Zugriff geholt.</summary>
    private IReadOnlyList<AufbauBaustoffeintrag> Baustoffliste()
        => _baustoffliste ?? (_baustoffliste = Baustoffwahl?.Invoke() ?? Array.Empty<AufbauBaustoffeintrag>());

    /// <summary>Übernimmt die Auswahl der Arbeitsfläche.</summary>
    private void BeiBauteilwahl(IReadOnlyList<string> wahl) => _bauteilwahl = wahl ?? Array.Empty<string>();

    /// <summary>Öffnet die Bearbeitung, solange nichts läuft.</summary>
    private void BeiBearbeiten(ArbeitsflaecheBearbeitung b)
    {
        // While busy, opening is refused and the previous session state is left as it was.
        if (Beschaeftigt) return;
        _bearbeitung = b;
        // The sheet D inputs are derived from the session when it opens and discarded again by
        // BearbeitungFertig.
        _blattDGaben = BlattDGabenBilden(b);
    }

    /// <summary>Schließt die Bearbeitung; ohne Änderung bleibt der Stand unverändert,
    /// sonst werden die Änderungen übernommen und neu zugeordnet.</summary>
    private void BearbeitungFertig(IReadOnlyList<AufbaubearbeitungDaten>? aenderungen)
    {
        // The session state is cleared first, so closing always ends the session, whether or not
        // changes were made.
        _bearbeitung = null;
        _blattDGaben = null;
        _blattDStart = null;
        // A null or empty change list counts as a cancel: no recomputation and no cleared message.
        if (aenderungen is null || aenderungen.Count == 0) return;
        // Changes accumulate across sessions, so earlier edits are kept and the new ones are
        // appended.
        _aufbauaenderungen.AddRange(aenderungen);
        _meldung = "";
        NeuZuordnen();
    }

    /// <summary>Die Arbeitsfläche mit Schnellzuordnung, Grundriss, Kopfaktionen und Typwahl.</summary>
    private RenderFragment Arbeitsflaeche(GebaeudeImportStand stand) => __builder =>
    {
        // The quick-assignment component exists only while `_schnellWeg` is set, which
        // SchnellOeffnen does.
        if (_schnellWeg is not null)
        {
            __builder.OpenComponent<AufbauSchnellzuordnung>(0);
            __builder.AddComponentParameter(1, "Weg", _schnellWeg);
            // Closing clears `_schnellWeg`, which removes this component and re-enables the header
            // button that is disabled while the path is open.
            __builder.AddComponentParameter(2, "Geschlossen",
                EventCallback.Factory.Create(this, () => { _schnellWeg = null; }));
            __builder.CloseComponent();
        }

        // Sequence numbers are fixed constants per position, as render-tree diffing requires them
        // to stay stable between renders.
        __builder.OpenComponent<ArbeitsflaecheBauteile>(3);
        __builder.AddComponentParameter(4, "Daten", stand.Arbeitsflaeche);
        __builder.AddComponentParameter(5, "Inspektor", Inspektor);
        __builder.AddComponentParameter(6, "Auswahl", _bauteilwahl);
        __builder.AddComponentParameter(7, "AuswahlChanged",
            EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiBauteilwahl));
        __builder.AddComponentParameter(8, "Texte", _afTexte);
        // The work surface is inactive while an operation runs, matching the busy guards in the
        // handlers.
        __builder.AddComponentParameter(9, "Aktiv", !Beschaeftigt);
        __builder.AddComponentParameter(10, "AufbauZuordnen",
            EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, BeiAufbauzuordnung));
        __builder.AddComponentParameter(11, "Bearbeiten",
            EventCallback.Factory.Create<ArbeitsflaecheBearbeitung>(this, BeiBearbeiten));
        // Without a view, an empty catalogue is passed instead of null.
        __builder.AddComponentParameter(12, "Aufbaukatalog",
            stand.Ansicht?.Aufbaukatalog ?? Array.Empty<Aufbauwahlzeile>());
        // The floor plan is built only when the view has at least one storey; otherwise the
        // parameter is null.
        __builder.AddComponentParameter(13, "Ansicht",
            stand.Ansicht is { Geschosse.Count: > 0 } ansicht ? Grundrissblock(stand, ansicht) : null);
        __builder.AddComponentParameter(14, "Kopfaktionen", Kopfaktionen(stand));
        // Typwahl is a template that the component evaluates per construction group.
        __builder.AddComponentParameter(15, "Typwahl", Typwahlfeld(stand));
        __builder.CloseComponent();
    };

    /// <summary>Der Grundriss zur Arbeitsfläche; wird nur bei vorhandenen Geschossen gerendert.</summary>
    private RenderFragment Grundrissblock(GebaeudeImportStand stand,
        GebaeudeAnsichtDaten grundriss) => __builder =>
    {
        // Wraps the floor plan in a styled container.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-gebimport-grundriss");
        __builder.AddContent(2, Grundriss(stand, grundriss));
        __builder.CloseElement();
    };

    /// <summary>Die Kopfknöpfe: Baustoffzuordnungen und Schnellzuordnung mit der Zahl der
    /// offenen Zeilen; <c>null</c>, wenn keiner von beiden angeboten wird.</summary>
    private RenderFragment? Kopfaktionen(GebaeudeImportStand stand)
        => BaustoffzuordnungenGaben is null && stand.Schnellzuordnung is null
            ? null
            : __builder =>
            {
                // Each button is rendered independently, so either one can appear alone.
                if (BaustoffzuordnungenGaben is not null)
                {
                    __builder.OpenElement(0, "span");
                    __builder.AddAttribute(1, "class", "epos-leiste epos-gebimport-baustoffzuordnungen-leiste");
                    __builder.OpenElement(2, "button");
                    __builder.AddAttribute(3, "type", "button");
                    __builder.AddAttribute(4, "class", "epos-knopf epos-gebaeude-baustoffzuordnungen");
                    __builder.AddAttribute(5, "title",
                        WindowsFormsApplication1.MyResource.Resource.GEB_BTN_BAUSTOFFZUORDNUNGEN_HINWEIS);
                    // The click goes to BeiBaustoffzuordnungen; the event arguments themselves are
                    // not used for anything beyond triggering it.
                    __builder.AddAttribute(6, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, BeiBaustoffzuordnungen));
                    __builder.AddContent(7, WindowsFormsApplication1.MyResource.Resource.GEB_BTN_BAUSTOFFZUORDNUNGEN);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                // The quick-assignment button appears only when the read state offers a quick
                // assignment.
                if (stand.Schnellzuordnung is { } schnell)
                {
                    __builder.OpenElement(8, "span");
                    __builder.AddAttribute(9, "class", "epos-leiste epos-gebimport-schnellzuordnung-leiste");
                    __builder.OpenElement(10, "button");
                    __builder.AddAttribute(11, "type", "button");
                    __builder.AddAttribute(12, "class", "epos-knopf epos-gebimport-schnellzuordnung");
                    // Disabled while busy or while the quick-assignment dialog is already open, so
                    // it cannot be opened twice.
                    __builder.AddAttribute(13, "disabled", Beschaeftigt || _schnellWeg is not null);
                    __builder.AddAttribute(14, "title", WindowsFormsApplication1.MyResource.Resource.SZA_IMPORT_HINWEIS);
                    __builder.AddAttribute(15, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, SchnellOeffnen));
                    __builder.AddContent(16, WindowsFormsApplication1.MyResource.Resource.MPB_BTN_SCHNELL);
                    __builder.AddContent(17, " (");
                    // The number of open rows follows the label in parentheses. For example, 4
                    // open rows show the label followed by "(4)".
                    __builder.AddContent(18, schnell.Offen);
                    __builder.AddContent(19, ")");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            };

    /// <summary>Der Typwähler einer Aufbaugruppe. Ohne Alternative (<c>Typen.Count &lt;= 1</c>)
    /// kein Feld.</summary>
    private RenderFragment<ArbeitsflaecheAufbaugruppe> Typwahlfeld(GebaeudeImportStand stand)
        => gruppe => __builder =>
        {
            // Finds the first row whose construction name matches the group name ordinally and
            // that has a type key and more than one type. If none matches, the template renders
            // nothing for this group.
            if (stand.Aufbauten.FirstOrDefault(a => a.Typschluessel is not null && a.Typen.Count > 1
                                                   && string.Equals(a.Aufbau, gruppe.Name,
                                                                    StringComparison.Ordinal)) is { } z)
            {
                __builder.OpenElement(0, "select");
                __builder.AddAttribute(1, "class", "epos-eingabe epos-gebimport-typwahl");
                __builder.AddAttribute(2, "aria-label", Texte.AbTyp);
                __builder.AddAttribute(3, "title", Texte.AbTyp);
                __builder.AddAttribute(4, "disabled", Beschaeftigt);
                __builder.AddAttribute(5, "data-schluessel", z.Schluessel);
                __builder.AddAttribute(6, "value", z.Typcode);
                __builder.AddAttribute(7, "onchange",
                    EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => BeiTyp(z, e)));
                foreach (GebaeudeZonenregelDaten t in z.Typen)
                {
                    __builder.OpenElement(8, "option");
                    __builder.AddAttribute(9, "value", t.Schluessel);
                    // Marks the option whose key equals the current type code. With no match, the
                    // select shows no marked option.
                    __builder.AddAttribute(10, "selected", t.Schluessel == z.Typcode);
                    // Keys the option by its type key, so diffing matches options by key rather
                    // than by position when the list changes.
                    __builder.SetKey(t.Schluessel);
                    __builder.AddContent(11, t.Text);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        };
}
