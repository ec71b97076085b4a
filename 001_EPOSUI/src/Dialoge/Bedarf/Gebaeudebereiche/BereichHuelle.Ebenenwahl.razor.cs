/*
 * Drives the envelope's level choice between components and zones, the large-view toggle, the
 * draggable inspector width, and the selection inside the zone level. Anchors and gap-bar actions
 * resolve to a Zonenebenenwahl in _zwahl, switching _ebene when a target belongs to the other
 * level. _zwahl, _zziel, _ebene and _zonenLueckenstelle are shared across the handlers and the
 * render fragments, so a handler's change appears on the next render. The fragments build the
 * level tab bar, the gap bar and the zone view header from this shared state and from StrRes
 * texts.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Import;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using StrRes = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Hülle des Bereichs Gebäude: die Gebäudehülle als Bauteile oder als Zonen. Die Zonenansicht bietet die
/// Zuordnung der Räume zu Zonen, das Zurücknehmen, die Zonenprofile und die Leiste der noch fehlenden Eingaben.
/// </summary>
public partial class BereichHuelle
{
    [Parameter] public string? LuftstromSperre { get; set; }

    [Parameter] public string? StrukturSperre { get; set; }

    [Parameter] public EventCallback<(int, long)> ProfilGewaehlt { get; set; }

    [Parameter] public EventCallback<int> KonditionierungGeaendert { get; set; }

    [Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }

    [Parameter] public EventCallback AnteilePflegen { get; set; }

    [Parameter] public EventCallback<string> Gesperrt { get; set; }

    [Parameter] public EventCallback<IReadOnlyList<GebaeudeMeldung>> ZonenMeldungenGeaendert { get; set; }

    [Parameter] public EventCallback ZonenProfile { get; set; }

    [Parameter] public string? Zonenregel { get; set; }

    [Parameter] public IReadOnlyList<(int, string)>? Zonenregeln { get; set; }

    [Parameter] public EventCallback<int> ZonenregelGewaehlt { get; set; }

    [Parameter] public EventCallback RestNachRegel { get; set; }

    [Parameter] public RenderFragment? Zonenzusatz { get; set; }

    /// <summary>Die vom Nutzer gezogene Breite des Inspektors; 0, solange die Vorgabe gilt.</summary>
    public int Inspektorbreite => _inspBreite;

    /// <summary>
    /// Stays null while no width has been dragged, so no inline style overrides the stylesheet
    /// default. For example, 320 gives "--epos-gebg-insp-breite: 320px"; invariant formatting keeps
    /// the number independent of the current culture.
    /// </summary>
    private string? Inspektorstil => _inspBreite <= 0 ? null : FormattableString.Invariant($"--epos-gebg-insp-breite: {_inspBreite}px");

    /// <summary>
    /// Binds the splitter two-way to _inspBreite: BreiteChanged writes the dragged width back, and
    /// Inspektorstil picks it up on the next render. The caller's vorgabe is passed as the default
    /// width.
    /// </summary>
    private RenderFragment Spaltengriffblock(int vorgabe) => builder =>
    {
        builder.OpenComponent<Spaltentrenner>(0);
        builder.AddComponentParameter(1, "Breite", _inspBreite);
        builder.AddComponentParameter(2, "BreiteChanged", EventCallback.Factory.Create<int>(this, b => _inspBreite = b));
        builder.AddComponentParameter(3, "Vorgabebreite", vorgabe);
        builder.AddComponentParameter(4, "Variable", "--epos-gebg-insp-breite");
        builder.AddComponentParameter(5, "Schluessel", SCHLUESSEL_INSPEKTORBREITE);
        builder.CloseComponent();
    };

    /// <summary>Ob die große Darstellung offen ist (sie schließt sich mit Escape).</summary>
    public bool Gross => _gross;

    /// <summary>Die Zonenebene — die übergebene oder die eigene.</summary>
    public Zonenebenenzustand ZE => ZonenEbene ?? (_eigeneZonenebene ??= new());

    /// <summary>Die Hauptebene der Hülle — Bauteile oder Zonen.</summary>
    public string Ebene => _ebene;

    /// <summary>die zuletzt ergangene Wahl der Zonenebene</summary>
    public Zonenebenenwahl Zonenebenenauswahl => _zwahl;

    /// <summary>
    /// The flag restricts Startebene to the first initialisation. Any value other than EBENE_ZONEN
    /// leaves _ebene at its field default.
    /// </summary>
    protected override void OnInitialized()
    {
        // einmalige Vorbelegung — spätere Umstellungen bleiben unberührt
        if (!_ebeneGestellt)
        {
            _ebeneGestellt = true;
            if (Startebene == EBENE_ZONEN) _ebene = EBENE_ZONEN;
        }
    }

    private void GrossUmschalten() => _gross = !_gross;

    /// <summary>Die große Darstellung schließen (Escape im Dialog); <c>false</c>, wenn sie offen gar nicht war.</summary>
    public bool GrossSchliessen()
    {
        // Returning false tells the Escape handler that nothing was closed, so it can treat the
        // key differently.
        if (!_gross) return false;
        _gross = false;
        // Requests a render explicitly, since the call comes from outside this component's own
        // event handling.
        StateHasChanged();
        return true;
    }

    /// <summary>
    /// Toggle button whose aria-pressed, title and label mirror _gross. aria-keyshortcuts is null
    /// while closed, and Blazor omits null-valued attributes, so Escape is advertised only while
    /// the view is open.
    /// </summary>
    private RenderFragment Grossknopf => builder =>
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-gebg-huelle-gross");
        builder.AddAttribute(3, "aria-pressed", _gross ? "true" : "false");
        builder.AddAttribute(4, "title", _gross ? StrRes.GEBG_HUE_ANS_KLEIN_HINWEIS : StrRes.GEBG_HUE_ANS_GROSS_HINWEIS);
        builder.AddAttribute(5, "aria-label", _gross ? StrRes.GEBG_HUE_ANS_KLEIN : StrRes.GEBG_HUE_ANS_GROSS);
        builder.AddAttribute(6, "aria-keyshortcuts", _gross ? "Escape" : null);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GrossUmschalten));
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "epos-gebg-huelle-gross-zeichen");
        builder.AddAttribute(10, "aria-hidden", "true");
        builder.AddContent(11, _gross ? "⤡" : "⛶");
        builder.CloseElement();
        builder.CloseElement();
    };

    public void EbeneWaehlen(string ebene)
    {
        // Unknown level names are ignored and leave the current level in place.
        if (ebene != EBENE_ZONEN && ebene != EBENE_BAUTEILE) return;
        _ebene = ebene;
    }

    /// <summary>
    /// Four anchor forms count as zone-level anchors. For example, "huelle.zone12.name" matches the
    /// pattern, while "huelle.zone.x" matches no form, because the pattern needs digits after
    /// "zone".
    /// </summary>
    public static bool IstZonenanker(string anker) => anker.StartsWith("geometrie.", StringComparison.Ordinal)
        || anker.StartsWith("huelle.zonen", StringComparison.Ordinal) || anker.StartsWith("huelle.raum:", StringComparison.Ordinal)
        || Regex.IsMatch(anker, @"^huelle\.zone\d+\.");

    private void ZonenSprung(string anker)
    {
        // Switches the level first, so a jump lands in the zone view even when no selection can be
        // derived from the anchor.
        _ebene = EBENE_ZONEN;
        // Resolution order is GeometrieZonen.ZoneAusAnker, then the number in "huelle.zoneN.",
        // then the room key. "huelle.zone7.flaeche" gives Zone(7) once the first lookup yields
        // null, and "huelle.raum:R1" gives Raum("R1"). NumberStyles.None rejects signs and spaces,
        // and a digit run too large for int fails TryParse and keeps the previous _zwahl.
        if (GeometrieZonen.ZoneAusAnker(anker) is { } id) _zwahl = Zonenebenenwahl.Zone(id);
        else if (Regex.Match(anker, @"^huelle\.zone(\d+)\.") is { Success: true } z
                 && int.TryParse(z.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int zahl))
            _zwahl = Zonenebenenwahl.Zone(zahl);
        else if (anker.StartsWith("huelle.raum:", StringComparison.Ordinal))
            _zwahl = Zonenebenenwahl.Raum(anker["huelle.raum:".Length..]);
        // ein „geometrie.*“-Anker wird als Zusatzanker gemerkt
        if (anker.StartsWith("geometrie.", StringComparison.Ordinal)) _zusatzAnker = anker;
    }

    /// <summary>
    /// Total count of missing items across all zone-level gap entries, summed from each entry's
    /// Anzahl.
    /// </summary>
    private int ZonenLueckenzahl => ZE.Luecken().Sum(l => l.Anzahl);

    /// <summary>
    /// Die anfahrbaren Lücken der Zonenebene: Räume ohne Zone, Zonen ohne Räume und Zonen ohne Konditionierung,
    /// jede Wahl nur einmal.
    /// </summary>
    private List<Zonenebenenwahl> Zonenlueckenziele()
    {
        // Order matters for ZonenNaechsteLuecke: rooms without a zone come first, then zones
        // without rooms, then zones without conditioning. Distinct uses Zonenebenenwahl's equality
        // to drop repeats.
        return ZE.RaeumeOhneZone().Select(r => Zonenebenenwahl.Raum(r.Kennung))
            .Concat(ZE.ZonenOhneRaeume().Select(z => Zonenebenenwahl.Zone(z.Id)))
            .Concat(ZE.ZonenOhneKonditionierung().Select(z => Zonenebenenwahl.Zone(z.Id)))
            .Distinct()
            .ToList();
    }

    /// <summary>Die nächste fehlende Angabe der Zonenebene; danach die der Bauteile.</summary>
    public void ZonenNaechsteLuecke()
    {
        // The target list is recomputed on each call, so the cursor walks the current gaps. Gaps
        // filled between calls can shift which target comes next.
        var ziele = Zonenlueckenziele();
        _zonenLueckenstelle++;
        // With 3 targets and the cursor at -1, successive calls select targets 0, 1 and 2. The
        // fourth call reaches 3, which is not below the count, and falls through.
        if (_zonenLueckenstelle < ziele.Count) { _zwahl = ziele[_zonenLueckenstelle]; return; }
        // Resets the cursor so the next zone round starts at the first target again.
        _zonenLueckenstelle = -1;
        if (Tabellenluecken().Count > 0)
        {
            // danach die Angaben zu den Bauteilen
            _ebene = EBENE_BAUTEILE;
            TabellenluckeWaehlen();
            return;
        }
        // With no component gaps left, the cycle wraps to the first zone target. With no targets
        // at all, nothing changes and the cursor stays -1.
        if (ziele.Count > 0) { _zonenLueckenstelle = 0; _zwahl = ziele[0]; }
    }

    private void ZonenAktionWaehlen(Luecke eintrag)
    {
        // An anchor that maps to no zone-level selection is treated as a component entry: its
        // table action runs and the view switches to the component level.
        if (ZE.WahlZuLuecke(eintrag.Anker) is { } wahl) _zwahl = wahl;
        else { TabellenaktionWaehlen(eintrag); _ebene = EBENE_BAUTEILE; }
    }

    private Task ZonenLueckenGemeldet(IReadOnlyList<Luecke> l)
    {
        // Stores the list reported by the zones view, which takes precedence over ZE.Luecken() in
        // Zonenleisteneintraege, then re-renders so the bar shows it.
        _zonenLuecken = l;
        StateHasChanged();
        return Task.CompletedTask;
    }

    private IReadOnlyList<Luecke> Zonenleisteneintraege()
    {
        // Copies the reported gaps, or ZE.Luecken() while none are reported. Three component
        // entries are appended: the count of table rows marked "fehlt", the unheated entry, and
        // the count marked "teilweise".
        var tabelle = Tabellenluecken();
        return new List<Luecke>(_zonenLuecken.Count > 0 ? _zonenLuecken : ZE.Luecken())
        {
            new Luecke("fehlt", tabelle.Count(x => x.Item2 == "fehlt"), StrRes.GANS_VOLLST_OHNE_WERTE, StrRes.GANS_VOLLST_AKTION_WERTE, null) { Sorte = "ohne_werte" },
            UnbeheizterEintrag(),
            new Luecke("teilweise", tabelle.Count(x => x.Item2 == "teilweise"), StrRes.GANS_VOLLST_OHNE_AUFBAU, StrRes.GANS_VOLLST_AKTION_ZUORDNEN, null) { Sorte = "ohne_aufbau" },
        };
    }

    private Task ZonenWahlGeaendert(Zonenebenenwahl? w)
    {
        // While assign mode is active (_zziel set), the assign target follows a newly selected
        // zone. A room selection or null leaves the target unchanged.
        _zwahl = w;
        if (_zziel is not null && w?.ZonenId is int id) _zziel = GebaeudeAnsichtweg.Zonenschluessel(id);
        return Task.CompletedTask;
    }

    private void ZonenAnsichtRaum(string raum) => _zwahl = Zonenebenenwahl.Raum(raum);

    private void ZonenAnsichtZone(string schluessel)
    {
        // A key that does not resolve to a zone id leaves the selection unchanged.
        if (GebaeudeAnsichtweg.ZoneAus(schluessel) is int id) _zwahl = Zonenebenenwahl.Zone(id);
    }

    /// <summary>
    /// Until the zones child is referenced, rehanging a room from the view does nothing.
    /// </summary>
    private Task ZonenUmgehaengt(GebaeudeRaumumhaengung u)
        => _huelleZonen is not null ? _huelleZonen.AusAnsicht(u) : Task.CompletedTask;

    /// <summary>
    /// Undo is forwarded to the zones child, and does nothing while it is not referenced.
    /// </summary>
    private Task ZonenZuruecknehmen()
        => _huelleZonen is not null ? _huelleZonen.Zuruecknehmen() : Task.CompletedTask;

    private void ZuordnenUmschalten()
    {
        // Toggles assign mode: it turns off when active. It turns on only when the current
        // selection is a zone, so with a room selected it stays off.
        if (_zziel is not null) { _zziel = null; return; }
        if (_zwahl?.ZonenId is int id) _zziel = GebaeudeAnsichtweg.Zonenschluessel(id);
    }

    /// <summary>Der Nutzungstext einer Zone — das Nutzungsprofil oder, ohne Profil, die Kalendernutzung.</summary>
    public static string ZoneNutzungstext(ZoneDaten z)
    {
        // Without a profile, a blank or whitespace-only Kalendernutzung yields "". Otherwise the
        // trimmed calendar use is returned.
        if (WindowsFormsApplication1.Profilplausibilitaet.OhneProfil(z.Nutzungsprofil))
            return string.IsNullOrWhiteSpace(z.Kalendernutzung) ? "" : z.Kalendernutzung.Trim();
        return z.Nutzungsprofil.Trim();
    }

    private IReadOnlyList<GebaeudeAnsichtZiel> Zonenziele(GebaeudeAnsichtDaten d)
    {
        // Without Stand the result is empty. The third field carries the zone key only when the
        // view data knows that zone, and is "" otherwise.
        IReadOnlyList<GebaeudeAnsichtZiel>? ziele = Stand?.Zonen.Select(z =>
        {
            var schluessel = GebaeudeAnsichtweg.Zonenschluessel(z.Id);
            return new GebaeudeAnsichtZiel(schluessel, z.Bezeichner ?? "", d.Zone(schluessel) is null ? "" : schluessel, ZoneNutzungstext(z), "", false);
        }).ToList();
        return ziele ?? Array.Empty<GebaeudeAnsichtZiel>();
    }

    public string Zonenzaehler()
    {
        int zonen = Stand?.Zonen.Count ?? 0;
        int beheizt = Stand?.Zonen.Count(z => z.IstBeheizt) ?? 0;
        // Format arguments are zones, heated zones, rooms, and rooms without a zone. Without Stand
        // the first two are 0.
        return string.Format(CultureInfo.CurrentCulture, _zneTexte.Zaehler, zonen, beheizt, ZE.Raeume().Count(), ZE.RaeumeOhneZone().Count);
    }

    /// <summary>
    /// Two tabs whose aria-selected and aria-pressed both follow _ebene. Each click passes a known
    /// constant, so EbeneWaehlen never discards it.
    /// </summary>
    private RenderFragment Ebenenwahlblock => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-gbb-ebenen");
        builder.AddAttribute(2, "role", "tablist");
        builder.AddAttribute(3, "aria-label", StrRes.GEBG_EBENE_WAHL);

        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "role", "tab");
        builder.AddAttribute(7, "class", "epos-gbb-ebene");
        builder.AddAttribute(8, "data-ebene", EBENE_BAUTEILE);
        builder.AddAttribute(9, "aria-selected", _ebene == EBENE_BAUTEILE ? "true" : "false");
        builder.AddAttribute(10, "aria-pressed", _ebene == EBENE_BAUTEILE ? "true" : "false");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EbeneWaehlen(EBENE_BAUTEILE)));
        builder.AddContent(12, StrRes.GEBG_EBENE_BAUTEILE);
        builder.CloseElement();

        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "type", "button");
        builder.AddAttribute(15, "role", "tab");
        builder.AddAttribute(16, "class", "epos-gbb-ebene");
        builder.AddAttribute(17, "data-ebene", EBENE_ZONEN);
        builder.AddAttribute(18, "aria-selected", _ebene == EBENE_ZONEN ? "true" : "false");
        builder.AddAttribute(19, "aria-pressed", _ebene == EBENE_ZONEN ? "true" : "false");
        builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EbeneWaehlen(EBENE_ZONEN)));
        builder.AddContent(21, StrRes.GEBG_EBENE_ZONEN);
        builder.CloseElement();

        builder.CloseElement();
    };

    public string Darstellung => _darstellung;

    private void BeiDarstellung(string darstellung) => _darstellung = darstellung;

    private void BeiAnsichtGeschoss(string geschoss) => _ansichtGeschoss = geschoss;

    public string Geschossfilter => _geschossfilter;

    private void BeiGeschossfilter(string kennung) => _geschossfilter = kennung;

    /// <summary>Die Vollständigkeitsleiste der Zonenansicht.</summary>
    private RenderFragment Zonenleiste(IReadOnlyList<Luecke> eintraege) => builder =>
    {
        // The wrapper's anchor "huelle.zonen.luecken" starts with "huelle.zonen", so IstZonenanker
        // treats jumps to it as zone-level. NurFehlende is bound two-way to _zNurFehlende.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gbb-zne-leiste");
        builder.AddAttribute(2, "data-pruefanker", "huelle.zonen.luecken");
        builder.OpenComponent<Lueckenleiste>(3);
        builder.AddComponentParameter(4, "Eintraege", eintraege);
        builder.AddComponentParameter(5, "Vollstaendigtext", StrRes.GEBG_GEO_LUE_FERTIG);
        builder.AddComponentParameter(6, "NaechsteLuecke", EventCallback.Factory.Create(this, ZonenNaechsteLuecke));
        builder.AddComponentParameter(7, "AktionGewaehlt", EventCallback.Factory.Create<Luecke>(this, ZonenAktionWaehlen));
        builder.AddComponentParameter(8, "NurFehlende", _zNurFehlende);
        builder.AddComponentParameter(9, "NurFehlendeChanged", EventCallback.Factory.Create<bool>(this, b => _zNurFehlende = b));
        builder.AddComponentParameter(10, "OhneNaechste", true);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Die Kopfzeile der Zonenansicht: Quelle oder Ziel der Zuordnung, dazu die Knöpfe zum Zuordnen,
    /// zum Zurücknehmen und zu den Zonenprofilen.
    /// </summary>
    private RenderFragment Zonenviewerzeile(string? zielname, bool zuordnen) => builder =>
    {
        // Without view data the header is not rendered at all.
        var d = Ansicht;
        if (d is null) return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gbb-geo-ansichtkopf");
        builder.OpenElement(2, "span");
        // With no target name the line shows the explanatory source text, in its own modifier
        // class.
        builder.AddAttribute(3, "class", zielname is null ? "epos-leisezeile epos-gbb-geo-ansichtquelle epos-gbb-geo-ansichtquelle--erklaer" : "epos-leisezeile epos-gbb-geo-ansichtquelle");
        builder.AddContent(4, zielname is null ? StrRes.GEBG_GEO_ANS_QUELLE : string.Format(CultureInfo.CurrentCulture, StrRes.GEBG_GEO_ANS_ZIEL, zielname));
        builder.CloseElement();
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-gbb-geo-ansichtknoepfe");
        // The assign button appears only when the view allows rehanging and the parent handles
        // RaumZuordnen. The conditional blocks keep fixed sequence numbers so Blazor's diff
        // matches them across renders.
        if (d.Umhaengbar && RaumZuordnen.HasDelegate)
        {
            // grund is null while assign mode is on, so the mode can always be switched off.
            // Otherwise Sperre takes precedence, then the "no zone selected" text.
            string? grund = zuordnen ? null : Sperre ?? (_zwahl?.ZonenId is null ? StrRes.GEBG_GEO_ANS_ZUORDNEN_KEINE : null);
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", "epos-knopf epos-gbb-geo-zuordnen");
            builder.AddAttribute(10, "aria-pressed", zuordnen ? "true" : "false");
            builder.AddAttribute(11, "aria-disabled", grund is null ? null : "true");
            builder.AddAttribute(12, "title", grund ?? StrRes.GEBG_GEO_ANS_ZUORDNEN_HINWEIS);
            // The click is guarded by grund, because the button is only aria-disabled and stays
            // clickable and focusable while its title shows the reason.
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { if (grund is null) ZuordnenUmschalten(); }));
            builder.AddContent(14, zuordnen ? StrRes.GEBG_GEO_ANS_ZUORDNEN_AUS : StrRes.GEBG_GEO_ANS_ZUORDNEN);
            builder.CloseElement();
        }
        // Undo is offered only while the zone level reports something to take back.
        if (ZE.KannZuruecknehmen)
        {
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "type", "button");
            builder.AddAttribute(17, "class", "epos-knopf epos-gbb-geo-zuruecknehmen");
            builder.AddAttribute(18, "title", StrRes.GEBG_GEO_ANS_ZURUECK_HINWEIS);
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZonenZuruecknehmen));
            builder.AddContent(20, StrRes.GEBG_GEO_ANS_ZURUECK);
            builder.CloseElement();
        }
        // The profiles button appears only when the parent bound ZonenProfile.
        if (ZonenProfile.HasDelegate)
        {
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "type", "button");
            builder.AddAttribute(23, "class", "epos-knopf epos-gbb-zne-kopf-blatt-a");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZonenProfile.InvokeAsync()));
            builder.AddContent(25, _zneTexte.KnZonenProfile);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    };
}
