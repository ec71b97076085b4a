using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Kern der Gebäudeansicht: Parameter, Zustand, Schlüssel der Ansichten und Farbmodi, die
/// Moduswahl und der Aufbau des Bausteins aus seinen Teilen.
/// </summary>
public partial class GebaeudeAnsicht
{
    // ───────────────────────────────────────────────────────── Schlüssel

    /// <summary>Der Reiterschlüssel der 3D-Körperansicht.</summary>
    private const string SCHLUESSEL_KOERPER = "gebansicht-koerper";

    /// <summary>Der Reiterschlüssel des Grundrisses.</summary>
    private const string SCHLUESSEL_GRUNDRISS = "gebansicht-grundriss";

    /// <summary>Die Vorsilbe der Geschossreiter; dahinter die Stelle des Geschosses.</summary>
    private const string SCHLUESSEL_GESCHOSS = "gebansicht-geschoss-";

    /// <summary>Der Wert der Darstellung für den Grundriss (der Körper heißt „koerper“).</summary>
    internal const string DARSTELLUNG_GRUNDRISS = "grundriss";

    /// <summary>Farbgebung nach Zonen.</summary>
    internal const string FARBMODUS_ZONEN = "zonen";

    /// <summary>Farbgebung nach Randbedingung.</summary>
    internal const string FARBMODUS_RAND = "rand";

    /// <summary>Farbgebung nach Aufbau.</summary>
    internal const string FARBMODUS_AUFBAU = "aufbau";

    /// <summary>Farbgebung nach Befund (Vollständigkeit).</summary>
    internal const string FARBMODUS_BEFUND = "befund";

    /// <summary>Farbgebung nach Nutzung.</summary>
    internal const string FARBMODUS_NUTZUNG = "nutzung";

    /// <summary>Der Körper aus den Dateikörpern der Gebäudedatei.</summary>
    internal const string MODUS_DATEIKOERPER = "dateikoerper";

    /// <summary>Der Körper aus dem Exportmodell (Prismen der Räume).</summary>
    internal const string MODUS_EXPORTMODELL = "exportmodell";

    /// <summary>Das Werkzeug, das Räume Zonen zuordnet.</summary>
    private const string WERKZEUG_ZUORDNEN = "zuordnen";

    /// <summary>Das Werkzeug, das Zonen aus- und einblendet.</summary>
    private const string WERKZEUG_AUSBLENDEN = "ausblenden";

    /// <summary>Die Tasten des Bauteilwechsels auf der Zeichenfläche.</summary>
    private const string VIEWER_TASTEN = "Control+ArrowRight Control+ArrowLeft Control+ArrowUp Control+ArrowDown Meta+ArrowRight Meta+ArrowLeft Meta+ArrowUp Meta+ArrowDown";

    /// <summary>Die Zahl der Zonenfarben; weitere Stellen beginnen wieder vorn.</summary>
    private const int PALETTE = 8;

    /// <summary>Höchstens so viele Lückenmarken stehen im Modell.</summary>
    private const int MARKEN_GRENZE = 200;

    // ───────────────────────────────────────────────────────── Parameter

    /// <summary>Die Darstelldaten; ohne Daten zeigt die Ansicht nur den Hinweis ohne Umrisse.</summary>
    [Parameter] public GebaeudeAnsichtDaten? Daten { get; set; }

    /// <summary>Das gewählte Geschoss (Kennung).</summary>
    [Parameter] public string? Geschoss { get; set; }

    /// <summary>Meldet das gewählte Geschoss.</summary>
    [Parameter] public EventCallback<string> GeschossChanged { get; set; }

    /// <summary>Der Farbmodus, den der Verwender vorgibt; leer lässt den gewählten.</summary>
    [Parameter] public string? FarbmodusVorgabe { get; set; }

    /// <summary>Die Ansicht beginnt mit dem Körper.</summary>
    [Parameter] public bool KoerperZuerst { get; set; }

    /// <summary>Warum der Körper gesperrt ist; leer, solange er frei ist.</summary>
    [Parameter] public string? KoerperSperrgrund { get; set; }

    /// <summary>Die Prüfgruppe, deren Bauteile und Zonen hervorgehoben werden.</summary>
    [Parameter] public GebaeudeAnsichtPruefung? Pruefung { get; set; }

    /// <summary>Übernimmt die Vorschläge der Prüfung für eine Auswahl.</summary>
    [Parameter] public EventCallback<ModellpruefungAuswahl> PruefungUebernehmen { get; set; }

    /// <summary>Verwirft die Vorschläge der Prüfung für eine Auswahl.</summary>
    [Parameter] public EventCallback<ModellpruefungAuswahl> PruefungVerwerfen { get; set; }

    /// <summary>Die Fläche, zu der die Ansicht springt und die sie hervorhebt.</summary>
    [Parameter] public FehlbtAnsichtSprung? FlaechenSprung { get; set; }

    /// <summary>Sucht zu Raum und Dreieck den Flächensteckbrief.</summary>
    [Parameter] public Func<string, int, FlaechensteckbriefDaten?>? FlaecheSuchen { get; set; }

    /// <summary>Führt eine Tat des Flächensteckbriefs aus.</summary>
    [Parameter] public EventCallback<FlaechensteckbriefAuftrag> FlaecheAusfuehren { get; set; }

    /// <summary>Öffnet die Baustoffzuordnung zum Aufbau des Steckbriefs.</summary>
    [Parameter] public EventCallback<string> ZurBaustoffzuordnung { get; set; }

    /// <summary>Öffnet das Bauteil des Steckbriefs.</summary>
    [Parameter] public EventCallback<int> ZumBauteil { get; set; }

    /// <summary>Die Zone, der ein angeklickter Raum zugeordnet wird; <c>null</c> trennt ab.</summary>
    [Parameter] public string? GewaehlteZone { get; set; }

    /// <summary>Die Ziele der Zuordnung; gesetzt, bedient die Ansicht über Zielknöpfe.</summary>
    [Parameter] public IReadOnlyList<GebaeudeAnsichtZiel>? Zuordnungsziele { get; set; }

    /// <summary>Das gewählte Ziel (Schlüssel).</summary>
    [Parameter] public string? GewaehltesZiel { get; set; }

    /// <summary>Meldet das gewählte Ziel; <c>null</c> hebt die Wahl auf.</summary>
    [Parameter] public EventCallback<string?> ZielChanged { get; set; }

    /// <summary>Der Wunsch, einen Raum umzuhängen.</summary>
    [Parameter] public EventCallback<GebaeudeRaumumhaengung> RaumUmgehaengt { get; set; }

    /// <summary>Die angeklickte Zone eines Körpers.</summary>
    [Parameter] public EventCallback<string> ZoneGewaehlt { get; set; }

    // ───────────────────────────────────────────────────────── Zustand

    private bool _startGesetzt;
    private string? _darstellungParameter;
    private string? _gezeigteVorgabe;
    private string? _geschossParameter;
    private string? _geschoss;
    private string? _geschossfilterParameter;
    private string? _geschossfilter;
    private IReadOnlyList<string>? _bauteilwahlParameter;
    private string? _steckbrief;
    private bool _zuordnungOffen;
    private Koerpertreffer? _treffer;
    private string _modus = MODUS_DATEIKOERPER;
    private bool _mehrfachwahl;
    private bool _legendenmenueOffen;
    private bool _legendeOffen;
    private bool _ohneHervor;

    private GebaeudeAnsichtDaten? _flaechenDaten;
    private string? _aktuelleLuecke;
    private bool _nurFehlende;
    private string? _innenLuecke;
    private bool? _transparentVorInnen;
    private string? _kameraZu;
    private string? _auskunft;
    private GebaeudeAnsichtDaten? _szenenQuelle;
    private GebaeudeAnsichtDaten? _szenendaten;
    private bool _nurZoneAngewandt;
    private string? _nurZoneGesetzt;

    private bool _pruefungLaeuft;
    private GebaeudeAnsichtDaten? _auswahlDaten;
    private string? _auswahlSchluessel;
    private GebaeudeAnsichtHervorhebung? _auswahlHervor;
    private FehlbtAnsichtSprung? _hervorSprung;
    private GebaeudeAnsichtHervorhebung? _hervorFlaeche;
    private GebaeudeAnsichtDaten? _hervorDaten;
    private GebaeudeAnsichtPruefung? _hervorPruefung;
    private GebaeudeAnsichtHervorhebung? _hervor;

    private FlaechensteckbriefDaten? _flaechensteckbrief;
    private (string, int)? _flaechentreffer;
    private bool _flaecheLaeuft;

    private IJSObjectReference? _modul;
    private DotNetObjectReference<GebaeudeAnsicht>? _rueckweg;
    private ElementReference _canvas;
    private ElementReference _markenfeld;
    private bool _koerperAktiv;
    private bool _koerperFehlt;
    private bool _kontextVerloren;
    private bool _koerperSperreGemeldet;
    private bool _durchscheinend;
    private bool _durchscheinendGezeigt;
    private GebaeudeAnsichtDaten? _gezeigteDaten;
    private string? _gezeigtesZiel;
    private string? _gezeigterModus;
    private string? _gezeigterFarbmodus;
    private string? _gezeigteSchalter;
    private GebaeudeAnsichtDaten? _feldDaten;
    private GebaeudeAnsichtKoerperfeld? _feld;

    // ───────────────────────────────────────────────────────── Modi

    /// <summary>Der Körper ist gesperrt, solange ein Sperrgrund vorliegt.</summary>
    private bool KoerperGesperrt => !string.IsNullOrEmpty(KoerperSperrgrund);

    /// <summary>Der Körper ist die gezeigte Darstellung (und nicht gesperrt).</summary>
    private bool KoerperGezeigt => _ansicht == SCHLUESSEL_KOERPER && !KoerperGesperrt;

    /// <summary>
    /// Der wirksame Farbmodus: der gewählte, solange die Daten ihn erlauben; ein gesperrter (auch
    /// über die Vorgabe gesetzter) fällt auf die Zonen zurück.
    /// </summary>
    private string Farbmodus => _farbmodus switch
    {
        FARBMODUS_RAND when Daten is not { RandbedingungWaehlbar: true } => FARBMODUS_ZONEN,
        FARBMODUS_AUFBAU when Daten is not { AufbauWaehlbar: true } => FARBMODUS_ZONEN,
        FARBMODUS_BEFUND when Daten is not { BefundWaehlbar: true } => FARBMODUS_ZONEN,
        FARBMODUS_NUTZUNG when Daten is not { NutzungWaehlbar: true } => FARBMODUS_ZONEN,
        FARBMODUS_RAND or FARBMODUS_AUFBAU or FARBMODUS_BEFUND or FARBMODUS_NUTZUNG => _farbmodus,
        _ => FARBMODUS_ZONEN,
    };

    private bool ImRandmodus => Farbmodus == FARBMODUS_RAND;
    private bool ImAufbaumodus => Farbmodus == FARBMODUS_AUFBAU;
    private bool ImVollstaendigkeitsmodus => Farbmodus == FARBMODUS_BEFUND;
    private bool ImNutzungsmodus => Farbmodus == FARBMODUS_NUTZUNG;

    /// <summary>Die Modi, in denen Körper nach Gruppen gefärbt und Treffer mit Gruppe gemerkt werden.</summary>
    private bool ImGruppenmodus => ImRandmodus || ImAufbaumodus || ImVollstaendigkeitsmodus;

    /// <summary>Die Modi, in denen Bauteile gewählt werden und ihren Steckbrief zeigen.</summary>
    private bool ImBauteilmodus => ImAufbaumodus || ImVollstaendigkeitsmodus;

    /// <summary>Der Körpermodus: mit Dateikörpern der gewählte, sonst das Exportmodell.</summary>
    private string KoerperModus => Daten is { HatDateikoerper: true } ? _modus : MODUS_EXPORTMODELL;

    private bool ImDateimodus => KoerperModus == MODUS_DATEIKOERPER;

    /// <summary>Das Ausblendwerkzeug wirkt nur, wo die Werkzeugknöpfe stehen.</summary>
    private bool ImAusblendwerkzeug => _werkzeug == WERKZEUG_AUSBLENDEN && !ImGruppenmodus && !ImNutzungsmodus;

    /// <summary>
    /// Die Ansicht wird über Zielknöpfe bedient, sobald Zuordnungsziele und ein Empfänger der Zielwahl
    /// gegeben sind; Ziele ohne Empfänger geben den Zonenmarken nur ihre Nutzung.
    /// </summary>
    private bool ZielBedienung => Zuordnungsziele is not null && ZielChanged.HasDelegate;

    /// <summary>Räume lassen sich umhängen: aktiv, mit Empfänger, umhängbare Daten, nicht im Gruppenmodus.</summary>
    private bool Bedienbar => Aktiv && RaumUmgehaengt.HasDelegate && Daten is { Umhaengbar: true } && !ImGruppenmodus;

    /// <summary>Ein Klick hängt um: bedienbar und, unter Zielbedienung, mit gewähltem Ziel.</summary>
    private bool OrdnetZu => Bedienbar && (!ZielBedienung || GewaehltesZiel is not null);

    /// <summary>Der Farbmodus der Szene: die Vollständigkeit färbt wie der Aufbau, mit eigener Farbtafel.</summary>
    private string Szenenmodus => ImVollstaendigkeitsmodus ? FARBMODUS_AUFBAU : Farbmodus;

    /// <summary>Die Stufenfarben der Szene; <c>null</c> für die der Aufbaustufen.</summary>
    private IReadOnlyList<string>? Szenenfarben =>
        ImVollstaendigkeitsmodus ? GebaeudeAnsichtVollstaendigkeit.Farbtafel(_nurFehlende) : null;

    /// <summary>Der Stand der ausgeblendeten Zonen, der Bauteilgruppen und des Körpermodus.</summary>
    private string Sichtstand =>
        string.Join(",", _zonenAus.OrderBy(z => z, StringComparer.Ordinal)) + "|"
        + string.Concat(_bauteilgruppeSichtbar.Select(x => x ? '1' : '0')) + "|" + _werkzeug;

    /// <summary>Der Steckbrief des gezeigten Bauteils; <c>null</c> ohne oder bei unbekanntem Bauteil.</summary>
    private BauteilsteckbriefDaten? GezeigterSteckbrief =>
        _steckbrief is not null && Daten is { } d && d.Steckbriefe.TryGetValue(_steckbrief, out var sb) ? sb : null;

    /// <summary>Ob eine Zone oder Bauteilgruppe ausgeblendet ist.</summary>
    private bool EtwasAusgeblendet => _zonenAus.Count > 0 || _bauteilgruppeSichtbar.Contains(false);

    // ───────────────────────────────────────────────────────── Schalter

    /// <summary>Blendet alle Randgruppen, Bauteilkörper und Stufen wieder ein.</summary>
    private void LegendeZuruecksetzen()
    {
        Array.Fill(_sichtbar, true);
        Array.Fill(_stufeSichtbar, true);
        _bauteileSichtbar = true;
    }

    private void BeiWerkzeug(string werkzeug) => _werkzeug = werkzeug;

    /// <summary>Blendet jede Zone und jede Bauteilgruppe wieder ein.</summary>
    private void BeiAlleZeigen()
    {
        _zonenAus.Clear();
        Array.Fill(_bauteilgruppeSichtbar, true);
    }

    /// <summary>Blendet eine Zone aus oder wieder ein.</summary>
    private void BeiZonensicht(string schluessel)
    {
        if (!_zonenAus.Remove(schluessel))
        {
            _zonenAus.Add(schluessel);
        }
    }

    private void BeiBauteilgruppe(Bauteilartgruppe gruppe) =>
        _bauteilgruppeSichtbar[(int)gruppe] = !_bauteilgruppeSichtbar[(int)gruppe];

    /// <summary>Versucht den Körper nach einem Fehler oder Kontextverlust neu zu zeichnen.</summary>
    private void KoerperNeuZeichnen()
    {
        _koerperFehlt = false;
        _kontextVerloren = false;
        _koerperAktiv = false;
    }

    /// <summary>Stellt nach dem Innenhof die gemerkte Durchsicht und die Verdeckung im Modul wieder her.</summary>
    private async Task VollstInnenhofTransparenzSetzenAsync(IJSObjectReference m)
    {
        try
        {
            _durchscheinendGezeigt = _durchscheinend;
            await m.InvokeAsync<bool>("durchscheinend", _durchscheinend);
        }
        catch (Exception)
        {
        }
        await VerdeckungWiederEin(m);
    }

    /// <summary>
    /// Der Zonenschlüssel der Ansicht zu einem Schlüssel oder einer Zonen-Id (als Text); eine
    /// unbekannte Zone steht unter dem leeren Schlüssel der Teile ohne Zone.
    /// </summary>
    internal static string Zonenschluessel(GebaeudeAnsichtDaten daten, string? zone)
    {
        if (zone is null) return "";
        if (daten.Zone(zone) is { } z) return z.Schluessel;
        foreach (var (schluessel, id) in daten.ZonenIds)
        {
            if (string.Equals(id.ToString(CultureInfo.InvariantCulture), zone, StringComparison.Ordinal))
            {
                return schluessel;
            }
        }
        return "";
    }

    // ───────────────────────────────────────────────────────── Körperlegende

    /// <summary>Die Titelzeilen eines Körpers: Raum, Zone und, als letzte Angabe, seine Herkunft in der Gebäudehülle.</summary>
    private IReadOnlyList<IReadOnlyDictionary<string, string>> Titel(GebaeudeAnsichtDaten daten, GebaeudeAnsichtDateiraum k) =>
    [
        new Dictionary<string, string>(StringComparer.Ordinal)
        {
            ["Raum"] = k.Bezeichnung,
            ["Zone"] = daten.Zone(k.Zone)?.Name ?? Texte.OhneZone,
            ["Gebaeudehuelle"] = Texte.Herkunft(k.Herkunft),
        },
    ];

    /// <summary>
    /// Der Nebensatz eines Körpers: die benannten Teile, deren Bauteil keine Dreiecke im Körper hat
    /// (<paramref name="ohneFlaeche"/>), und in Klammern die Nummern der übrigen (<paramref name="einspruenge"/>).
    /// </summary>
    private static string Nebensatz(IReadOnlyList<GebaeudeAnsichtKoerpernennung> nennungen,
        IReadOnlyList<string?> dreiecksbauteile,
        Func<IReadOnlyList<int>, string> einspruenge,
        Func<IReadOnlyList<GebaeudeAnsichtKoerpernennung>, string> ohneFlaeche)
    {
        var vorhanden = new HashSet<string>(dreiecksbauteile.OfType<string>(), StringComparer.Ordinal);
        bool Hat(GebaeudeAnsichtKoerpernennung n) =>
            vorhanden.Contains(n.Dreiecksbauteilnummer.ToString(CultureInfo.InvariantCulture))
            || vorhanden.Contains(n.DreiecksbauteilTitel);
        var satz = ohneFlaeche(nennungen.Where(n => !Hat(n)).ToList());
        var nummern = einspruenge(nennungen.Where(Hat).Select(n => n.Nr).ToList());
        return nummern.Length > 0 ? satz + " (" + nummern + ")" : satz;
    }

    /// <summary>
    /// Die Teile als Aufzählung: je Teil sein Titel (der Name des Steckbriefs, wenn der Titel ein
    /// Bauteil nennt), ohne Titel seine Nummer mit dem Zusatz.
    /// </summary>
    private static string TypText(GebaeudeAnsichtDaten daten, IReadOnlyList<GebaeudeAnsichtKoerpernennung?> teile,
        Func<GebaeudeAnsichtKoerpernennung, string> titel, Func<GebaeudeAnsichtKoerpernennung, object> nummer, string zusatz) =>
        string.Join(", ", teile.OfType<GebaeudeAnsichtKoerpernennung>().Select(n =>
        {
            var t = titel(n) ?? "";
            if (daten.Steckbriefe.TryGetValue(t, out var sb) && sb.Name.Length > 0) return sb.Name;
            return t.Length > 0 ? t : Convert.ToString(nummer(n), CultureInfo.InvariantCulture) + zusatz;
        }));

    // ───────────────────────────────────────────────────────── Aufbau

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var daten = Daten;
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-gebansicht");
        builder.AddAttribute(2, "data-farbmodus", Farbmodus);
        builder.AddAttribute(3, "data-darstellung", KoerperGezeigt ? "koerper" : DARSTELLUNG_GRUNDRISS);
        builder.AddAttribute(4, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Without data or storeys there is nothing to draw, only the note.
        if (daten is null || daten.Geschosse.Count == 0)
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", "epos-leisezeile epos-gebansicht-ohneumriss");
            builder.AddContent(7, Texte.KeineUmrisse);
            builder.CloseElement();
            builder.CloseElement();
            return;
        }
        builder.AddContent(8, Viewerkopf(daten));
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "epos-gebansicht-kopf");
        // With gaps in the header, the storey buttons choose between body and plan; otherwise the
        // two-way switch does, and the plan brings its own storey tabs.
        builder.AddContent(11, LueckenImKopf ? Geschosswahl(daten) : Darstellungswahl());
        builder.AddContent(12, Farbmodusschalter(daten));
        if (LegendeImKopf)
        {
            builder.AddContent(13, KoerperGezeigt && LueckenImKopf ? Legendenmenue(daten) : Pillenlegende(daten));
        }
        builder.AddContent(14, Kopfeinschub);
        builder.AddContent(15, Kopfknopf);
        builder.CloseElement();
        if (_sperrmeldung.Length > 0)
        {
            builder.OpenElement(16, "p");
            builder.AddAttribute(17, "class", "epos-leisezeile epos-gebansicht-sperrmeldung");
            builder.AddAttribute(18, "role", "status");
            builder.AddContent(19, _sperrmeldung);
            builder.CloseElement();
        }
        builder.AddContent(20, Pruefzeile(daten));
        if (KoerperGezeigt)
        {
            builder.AddContent(21, Koerperbild(daten));
        }
        else if (LueckenImKopf && daten.GeschossOderVorgabe(_geschoss) is { } g)
        {
            builder.AddContent(22, BaueGeschoss(g, daten));
        }
        else
        {
            builder.AddContent(23, Grundriss(daten));
        }
        builder.AddContent(24, Bildfuss);
        builder.CloseElement();
    }
}
