/*
 * A Blazor component that shows the building envelope's components (Bauteile) for the whole
 * building or for one zone, and reports completeness messages and a summary mark to its parent.
 * Each parameter pass rebuilds the all-zones table, derives the visible table from the chosen
 * zone, trims or drops the selection, and handles a new jump request once. It then raises the
 * message and mark callbacks only when their values changed. _zone, _daten, _gesamt and _auswahl
 * are shared by rendering, jumps and selection handlers, and every change of _zone must be
 * followed by Sichtbilden so the shown table matches it. Rendering keeps two layers, components
 * and zones, in the tree and hides the inactive one.
 */
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using WindowsFormsApplication1.MyResource;

    public partial class BereichHuelle : ComponentBase
    {
        public const int KEINE_ZONE = 0;
        /// <summary>
        /// Jump anchor that switches to the components layer and sets _lueckeNachZeichnen instead
        /// of selecting components.
        /// </summary>
        public const string LUECKENANKER = "huelle.luecke";

        /// <summary>
        /// Table currently shown: a per-zone table when _zone is set, otherwise the same instance
        /// as _gesamt.
        /// </summary>
        private ArbeitsflaecheBauteileDaten? _daten;
        /// <summary>
        /// Table over all zones, rebuilt on every parameter pass; messages, the mark and jump
        /// anchors are resolved against it, not against the filtered view.
        /// </summary>
        private ArbeitsflaecheBauteileDaten? _gesamt;
        /// <summary>
        /// Holds a zone Id, not a list index; null means all zones.
        /// </summary>
        private int? _zone;
        /// <summary>
        /// Last mark passed to MarkeGeaendert, kept so the callback fires only when the mark
        /// differs.
        /// </summary>
        private GebaeudebereichMarke _gemeldet;
        /// <summary>
        /// Last reported message list; null until the first parameter pass, so the first pass
        /// always reports.
        /// </summary>
        private IReadOnlyList<GebaeudeMeldung>? _meldungen;
        private bool _dateiSperrGemeldet;
        private string? _dateiAblehnung;
        /// <summary>
        /// Number of the last handled jump; a Sprung is acted on only when its Nummer differs, so
        /// re-renders with the same Sprung do not reselect. With the field starting at 0, a jump
        /// numbered 0 is not handled.
        /// </summary>
        private int _sprungNummer;
        private bool _lueckeNachZeichnen;
        private ArbeitsflaecheBauteile? _flaeche;
        /// <summary>
        /// View loaded from a file; when set it takes precedence over the Ansicht parameter in
        /// GezeigteAnsicht and Ansichtsquelle, and Zuordnen replaces it with the updated result.
        /// </summary>
        private GebaeudeAnsichtDaten? _dateiAnsicht;
        private bool _dateiLaeuft;
        private IReadOnlyList<string>? _ansichtWahl;
        private bool? _nurFehlende;
        private GebaeudeVollstaendigkeitsflaeche? _lueckenflaeche;
        private GebaeudeFlaechennachtrag? _nachtrag;
        private bool _nachtragLaeuft;
        private GebaeudeAnsicht? _ansichtRef;

        [Parameter] public int IdProjekt { get; set; }
        [Parameter] public int IdGebaeude { get; set; }

        [Parameter] public GebaeudeArbeitsstand Stand { get; set; } = null!;
        [Parameter] public EventCallback Geaendert { get; set; }
        [Parameter] public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }
        /// <summary>Die Vollständigkeitsmeldungen des Bereichs — nur bei ÄNDERUNG gemeldet.</summary>
        [Parameter] public EventCallback<IReadOnlyList<GebaeudeMeldung>> MeldungenGeaendert { get; set; }
        [Parameter] public EventCallback<string> BauteilBearbeiten { get; set; }
        [Parameter] public EventCallback<int> BauteilAnlegen { get; set; }
        [Parameter] public EventCallback<IReadOnlyList<string>> BauteileDuplizieren { get; set; }
        [Parameter] public EventCallback<IReadOnlyList<string>> BauteileEntfernen { get; set; }
        [Parameter] public string? Sperre { get; set; }
        [Parameter] public Func<AufbauWahl, AufbauAnsichtDaten?>? Aufbau { get; set; }
        [Parameter] public RenderFragment? Uebergang { get; set; }

        [Parameter] public GebaeudeSprung? Sprung { get; set; }

        [Parameter] public GebaeudeAnsichtDaten? Ansicht { get; set; }

        [Parameter] public Func<Task<GebaeudeAnsichtDaten?>>? AnsichtAusDatei { get; set; }

        [Parameter] public string? DateiSperrgrund { get; set; }

        [Parameter] public string? KoerperSperrgrund { get; set; }

        [Parameter] public string? DateiGrenze { get; set; }

        public string? DateiAblehnung => _dateiAblehnung;

        /// <summary>
        /// Emits at most one status span: the lock reason if it has been flagged as reported, else
        /// the rejection text. The separate limit hint uses sequence numbers 61–63, distinct from
        /// those of BuildRenderTree.
        /// </summary>
        private RenderFragment Dateisperrmeldung => builder =>
        {
            if (_dateiSperrGemeldet && DateiSperrgrund != null)
            {
                builder.OpenElement(53, "span");
                builder.AddAttribute(54, "class", "epos-leisezeile epos-gebg-huelle-dateisperre");
                builder.AddAttribute(55, "role", "status");
                builder.AddContent(56, DateiSperrgrund);
                builder.CloseElement();
            }
            else if (_dateiAblehnung != null)
            {
                builder.OpenElement(57, "span");
                builder.AddAttribute(58, "class", "epos-leisezeile epos-gebg-huelle-dateisperre");
                builder.AddAttribute(59, "role", "status");
                builder.AddContent(60, _dateiAblehnung);
                builder.CloseElement();
            }
            // The limit hint is shown only while no lock reason exists at all. A lock reason that
            // is set but not yet flagged therefore hides the hint, and the rejection text may show
            // in its place.
            if (DateiSperrgrund == null && !string.IsNullOrEmpty(DateiGrenze))
            {
                builder.OpenElement(61, "span");
                builder.AddAttribute(62, "class", "epos-leisezeile epos-gebg-huelle-dateigrenze");
                builder.AddContent(63, string.Format(Resource.GEBG_HUE_ANS_DATEI_GRENZE, DateiGrenze));
                builder.CloseElement();
            }
        };

        [Parameter] public Func<Aufbauzuordnungsauftrag, Task<GebaeudeAnsichtDaten?>>? AnsichtAufbauZuordnen { get; set; }

        [Parameter] public EventCallback AnsichtNeuBilden { get; set; }

        [Parameter] public string? OhneGrundriss { get; set; }

        [Parameter] public EventCallback<(string Kennung, int IdRaum)> RaumZuordnen { get; set; }

        /// <summary>Der aktuelle Auswahlstand des Bausteins.</summary>
        public IReadOnlyList<string> Auswahl => _auswahl;

        /// <summary>
        /// Resolves a jump anchor into component keys in three tiers: component ids decoded from
        /// the anchor, then a zone anchor, then a construction-group anchor matched within daten. A
        /// null state, an empty anchor or no match gives an empty list.
        /// </summary>
        public static IReadOnlyList<string> AnkerAuswahl(
            GebaeudeArbeitsstand? stand, ArbeitsflaecheBauteileDaten? daten, string? anker)
        {
            if (stand == null || string.IsNullOrEmpty(anker)) return Array.Empty<string>();
            IReadOnlyList<int> bauteileAusAnker = GebaeudeMeldungen.BauteileAusAnker(anker);
            if (bauteileAusAnker is { Count: > 0 })
            {
                // Keys are built from zone and component positions (zi, bi), not ids, and are
                // collected in zone order, then component order.
                var eigen = bauteileAusAnker.ToHashSet();
                var kennungen = new List<string>();
                for (int zi = 0; zi < stand.Zonen.Count; zi++)
                for (int bi = 0; bi < stand.Zonen[zi].Bauteile.Count; bi++)
                    if (eigen.Contains(stand.Zonen[zi].Bauteile[bi].Id))
                        kennungen.Add(GebaeudebereichDaten.Kennung(zi, bi));
                return kennungen;
            }
            // Zone-Anker (huelle.zone{IdZone}): alle Bauteile der Zone.
            if (anker.StartsWith("huelle.zone", StringComparison.Ordinal)
                && int.TryParse(anker.AsSpan("huelle.zone".Length), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out int idZone))
            {
                // FindIndex yields -1 for an unknown zone Id. A zone anchor with an unknown Id
                // then returns empty and does not fall through to group matching.
                int zi = stand.Zonen.ToList().FindIndex(z => z.Id == idZone);
                if (zi >= 0)
                    return stand.Zonen[zi].Bauteile
                        .Select((_, bi) => GebaeudebereichDaten.Kennung(zi, bi))
                        .ToList();
                return Array.Empty<string>();
            }
            // The first construction group whose HuellAnker(Art, IdAufbau) equals the anchor wins,
            // and its keys come from daten as stored. Without groups the result is empty.
            if (daten?.Gruppen == null) return Array.Empty<string>();
            foreach (ArbeitsflaecheArtgruppe g in daten.Gruppen)
                foreach (ArbeitsflaecheAufbaugruppe x in g.Aufbauten)
                    if (GebaeudebereichDaten.HuellAnker(g.Art, x.IdAufbau) == anker)
                        return x.Bauteile.Select(b => b.Kennung).ToList();
            return Array.Empty<string>();
        }

        public ArbeitsflaecheBauteileDaten? Daten => _daten;
        public int? Zonenwahl => _zone;
        public IReadOnlyList<HuelleGegenseite> Gespiegelt => _gespiegelt;

        /// <summary>
        /// Parses the zone Id after the prefix with invariant culture: "huelle.zone12" gives 12,
        /// "huelle.zone-3" gives -3 because NumberStyles.Integer allows a sign, and "huelle.zonex"
        /// or any other prefix gives null.
        /// </summary>
        public static int? ZonenAnker(string? anker)
        {
            if (anker == null || !anker.StartsWith("huelle.zone", StringComparison.Ordinal)
                || !int.TryParse(anker.AsSpan("huelle.zone".Length), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out int idZone))
                return null;
            return idZone;
        }

        /// <summary>
        /// Must run after every change of _zone or Stand. A zone that no longer exists is dropped:
        /// with _zone 5 and zones 3 and 4 only, _zone becomes null, _daten becomes _gesamt and the
        /// mirrored list is emptied.
        /// </summary>
        private void Sichtbilden()
        {
            if (_zone is int z && (Stand == null || Stand.Zonen.All(x => x.Id != z)))
                _zone = null;
            _daten = _zone.HasValue ? GebaeudebereichDaten.Tabelle(Stand, _zone) : _gesamt;
            // Counterpart rows of neighbouring zones are computed only for a single-zone view.
            _gespiegelt = _zone is int b
                ? GebaeudebereichDaten.Gespiegelte(Stand, b)
                : Array.Empty<HuelleGegenseite>();
        }

        private void BeiZonenwahl(int? zone)
        {
            _zone = zone;
            Sichtbilden();
        }

        /// <summary>
        /// Switches the filter to the counterpart's zone, then replaces the whole selection with
        /// that one key; setting _auswahl after Sichtbilden keeps the selection aimed at the new
        /// view.
        /// </summary>
        private void Gegenseitezeigen(HuelleGegenseite g)
        {
            _zone = g.IdZone;
            Sichtbilden();
            _auswahl = new[] { g.Kennung };
        }

        public const string EBENE_BAUTEILE = "bauteile";
        public const string EBENE_ZONEN = "zonen";
        public const string SCHLUESSEL_INSPEKTORBREITE = "Huelle.Spaltentrenner.Inspektor";
        public const int INSP_VORGABE_BAUTEILE = 380;
        public const int INSP_VORGABE_ZONEN = 400;

        private bool _gross;
        private bool _ebeneGestellt;
        private Zonenebenenzustand _eigeneZonenebene;
        private Zonenebenenwahl _zwahl;
        private string? _zziel;
        private bool _zNurFehlende;
        private HuelleZonen? _huelleZonen;
        private ZonenInspektorHuelle? _zonenInspektor;
        private bool _zonenGezeichnet;
        private Zonenebenenwahl _kopfWahl;
        private string? _zusatzAnker;
        private string? _darstellung;
        private string? _ansichtGeschoss;
        private string? _geschossfilter;
        private (string A, Flaechenvorbelegung Vorbel)? _vorbelegungMerk;
        private string? _lueckenraum;
        private bool _weiterNachBehebung;
        private GebaeudeAnsichtDaten? _ansichtVorBehebung;

        /// <summary>
        /// Builds the tree by hand with fixed sequence numbers per call site. Both layers are
        /// always emitted and only toggled by the hidden attribute, so the inactive layer stays in
        /// the tree rather than being removed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-gebg-huelle");
            builder.AddAttribute(2, "data-ebene", _ebene);
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BereichTaste));
            builder.AddAttribute(4, "data-spaltentrenner-ziel");
            // A null attribute value leaves the attribute out, so data-gross appears only when
            // large and data-inspbreite only for a positive width.
            builder.AddAttribute(5, "data-gross", _gross ? "true" : null);
            builder.AddAttribute(6, "data-inspbreite", _inspBreite > 0 ? _inspBreite : null);
            builder.AddAttribute(7, "style", Inspektorstil);

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "epos-gbb-ebeneninhalt");
            builder.AddAttribute(10, "data-ebene", EBENE_BAUTEILE);
            builder.AddAttribute(11, "hidden", _ebene != EBENE_BAUTEILE);

            builder.OpenComponent<ArbeitsflaecheBauteile>(12);
            builder.AddComponentParameter(13, "Ebenenwahl", Ebenenwahlblock);
            builder.AddComponentParameter(14, "Daten", _daten);
            builder.AddComponentParameter(15, "Inspektor",
                new Func<IReadOnlyList<ArbeitsflaecheAuswahl>, ArbeitsflaecheInspektorDaten>(InspektorVon));
            builder.AddComponentParameter(16, "Auswahl", _auswahl);
            builder.AddComponentParameter(17, "AuswahlChanged",
                EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiAuswahl));
            builder.AddComponentParameter(18, "Texte", _texte);
            builder.AddComponentParameter(19, "Inspektoraktionen", Aktionen);
            builder.AddComponentParameter(20, "Kopfaktionen", Bereichskopfaktionen);
            builder.AddComponentParameter(21, "Tabellenaktionen", Tabellenaktionen);
            builder.AddComponentParameter(22, "Zeilenanker",
                (Func<string, int?, string>)GebaeudebereichDaten.HuellAnker);
            builder.AddComponentParameter(23, "Zusatzzeilen", GespiegelteZeilen);
            builder.AddComponentParameter(24, "Ansicht",
                MitAnsicht && _ebene == EBENE_BAUTEILE ? Ansichtblock : null);
            builder.AddComponentParameter(25, "NurUnvollstaendig", _nurFehlende);
            builder.AddComponentParameter(26, "OhneFilter", MitAnsicht);
            builder.AddComponentParameter(27, "OhneStufenzaehler", true);
            builder.AddComponentParameter(28, "Aufbaukatalog", Dateikatalog);
            builder.AddComponentParameter(29, "Behebung",
                new Func<ArbeitsflaecheInspektorDaten, BehebungDaten>(BehebungVon));
            builder.AddComponentParameter(30, "Beheben",
                EventCallback.Factory.Create<BehebungAuftrag>(this, BeiBeheben));
            builder.AddComponentParameter(31, "Nebenweg",
                EventCallback.Factory.Create<string>(this, NebenwegCallback));
            builder.AddComponentParameter(32, "MitMeldungen", true);
            builder.AddComponentParameter(33, "Meldungen", EventCallback.Factory.Create(this, MeldungenZeigen));
            builder.AddComponentParameter(34, "Bestaetigt", new Func<string, bool>(InspektorBestaetigt));
            builder.AddComponentParameter(35, "Bestaetigbar",
                new Func<string, bool>(k => AbgleichMeldung(k) != null));
            builder.AddComponentParameter(36, "BestaetigenSperre", BestaetigungSperre);
            builder.AddComponentParameter(37, "Bestaetigen",
                EventCallback.Factory.Create<string>(this, InspektorBestaetigen));
            builder.AddComponentParameter(38, "Leerinspektor", Leerinspektorblock);
            builder.AddComponentParameter(39, "Auswahlaktionen",
                new RenderFragment<ArbeitsflaecheInspektorDaten>(d => Auswahlaktionen));
            builder.AddComponentParameter(40, "AufbauZuordnen",
                EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, TabellenzuordnungWirt));
            builder.AddComponentParameter(41, "ZeileZuordnenWirt",
                EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiZeileZuordnen));
            builder.AddComponentParameter(42, "Spaltengriff", Spaltengriffblock(INSP_VORGABE_BAUTEILE));
            builder.AddComponentParameter(47, "Behoben", new Func<ArbeitsflaecheInspektorDaten, bool>(BehobenVon));
            // _flaeche is set once the child has rendered and stays null before that.
            builder.AddComponentReferenceCapture(43, wert => _flaeche = (ArbeitsflaecheBauteile)wert);
            builder.CloseComponent();

            // The transition content sits inside the components layer's div, so it is hidden
            // together with that layer.
            if (Uebergang != null)
            {
                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "epos-gebg-uebergang");
                builder.AddContent(46, Uebergang);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "epos-gbb-ebeneninhalt");
            builder.AddAttribute(50, "data-ebene", EBENE_ZONEN);
            builder.AddAttribute(51, "hidden", _ebene != EBENE_ZONEN);
            builder.AddContent(52, Zonenebenenblatt);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Order matters: _gesamt is built first because Sichtbilden may fall back to it; the
        /// selection is checked before the jump, and messages and the mark are computed last from
        /// the fresh _gesamt.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            _gesamt = GebaeudebereichDaten.Tabelle(Stand, null);
            Sichtbilden();
            // Hat sich die Zahl der Bauteile je Zone geändert, wird die Auswahl verworfen.
            string bauteilzahlen = Stand == null ? ""
                : string.Join(",", Stand.Zonen.Select(z => z.Bauteile.Count));
            if (bauteilzahlen != _bauteilzahlen)
            {
                if (_bauteilzahlen.Length > 0 && _auswahl.Count > 0)
                    _auswahl = Array.Empty<string>();
                _bauteilzahlen = bauteilzahlen;
            }
            // Removes keys that no longer resolve, for example after a zone lost components
            // without the count string changing.
            if (_auswahl.Count > 0)
                _auswahl = _auswahl.Where(IstBekannteKennung).ToList();

            if (Sprung != null && Sprung.Nummer != _sprungNummer)
            {
                _sprungNummer = Sprung.Nummer;
                // Anchors recognised as zone anchors take the zone path; the gap anchor only
                // switches layers; anything else may select components.
                if (IstZonenanker(Sprung.Anker))
                {
                    ZonenSprung(Sprung.Anker);
                }
                else if (Sprung.Anker == LUECKENANKER)
                {
                    _ebene = EBENE_BAUTEILE;
                    _lueckeNachZeichnen = true;
                }
                else
                {
                    // An empty anchor leaves the current layer as it is.
                    if (Sprung.Anker.Length > 0)
                        _ebene = EBENE_BAUTEILE;
                    var eigens = AnkerAuswahl(Stand, _gesamt, Sprung.Anker);
                    int? zeit = ZonenAnker(Sprung.Anker);
                    bool zoneGewaehlt = false;
                    // Zonenanker «huelle.zone{IdZone}»: der Bauteilfilter geht auf diese Zone.
                    if (zeit.HasValue)
                    {
                        int IdZeit = zeit.Value;
                        if (Stand != null && Stand.Zonen.Any(z => z.Id == IdZeit))
                        {
                            _zone = zeit;
                            Sichtbilden();
                            zoneGewaehlt = true;
                        }
                    }
                    // When components were selected but the anchor named no existing zone, the
                    // zone filter is reset. The keys come from all zones, so only the full table
                    // is sure to contain them.
                    if (!zoneGewaehlt && eigens.Count > 0 && _zone != null)
                    {
                        _zone = null; Sichtbilden();
                    }
                    if (eigens.Count > 0)
                    {
                        _auswahl = eigens;
                        // View keys are mapped only when the shown view lists component ids;
                        // otherwise _ansichtWahl keeps its previous value.
                        var bebi = GezeigteAnsicht?.BauteilIds;
                        if (bebi is not null && bebi.Count > 0)
                            _ansichtWahl = Ansichtsschluessel(eigens);
                    }
                }
            }

            ZE.Binden(Stand, Ansicht, Raumsummen, Vorgabeprofil);

            // Compared element by element with SequenceEqual, so an equal new list is not
            // reported; the first pass always reports because _meldungen starts null.
            IReadOnlyList<GebaeudeMeldung> neu = GebaeudebereichDaten.HuellMeldungen(Stand, _gesamt);
            if ((_meldungen is null || !_meldungen.SequenceEqual(neu)))
            {
                _meldungen = neu;
                await MeldungenGeaendert.InvokeAsync(neu);
            }

            // The mark is derived from the all-zones table, so switching zones never changes it.
            GebaeudebereichMarke neueMarke = GebaeudebereichDaten.HuellMarke(_gesamt);
            if (neueMarke == _gemeldet) return;
            _gemeldet = neueMarke;
            await MarkeGeaendert.InvokeAsync(neueMarke);
        }
        private ArbeitsflaecheInspektorDaten InspektorVon(IReadOnlyList<ArbeitsflaecheAuswahl> auswahl)
            => GebaeudebereichDaten.Inspektor(
                Stand, auswahl, BauteilTexte,
                Aufbau is null ? null : AufbauAnsicht);

        /// <summary>
        /// A catalog id (IdAufbauStamm) takes precedence over a project id. An unknown project id
        /// falls back to a placeholder built from the component's own construction data, while an
        /// unknown catalog id yields null. Without an Aufbau delegate the result is always null.
        /// </summary>
        private AufbauAnsichtDaten? AufbauAnsicht(BauteilDaten b)
        {
            AufbauWahl? w = b.IdAufbauStamm is int s
                ? Katalogaufbauten.FirstOrDefault(x => x.Id == s)
                : b.IdAufbau is int a
                    ? Projektaufbauten.FirstOrDefault(x => x.Id == a)
                      ?? new AufbauWahl(a, false, b.AufbauText, b.Bauteilart, b.UAufbau, false, false, "", null)
                    : null;
            return w is not null && Aufbau is not null ? Aufbau(w) : null;
        }

        /// <summary>
        /// Gap area and gap room belong to the previous selection and are cleared with it; view
        /// keys are refreshed only when the shown view has component ids.
        /// </summary>
        private void BeiAuswahl(IReadOnlyList<string> auswahl)
        {
            _auswahl = auswahl;
            _lueckenflaeche = null;
            _lueckenraum = null;
            var bebi = GezeigteAnsicht?.BauteilIds;
            if (bebi is not null && bebi.Count > 0) _ansichtWahl = Ansichtsschluessel(auswahl);
        }

        /// <summary>Woher die gezeigte Ansicht kommt: «datei», «stand» oder «keine».</summary>
        public string Ansichtsquelle => _dateiAnsicht != null ? "datei"
            : Ansicht != null ? "stand" : "keine";

        public GebaeudeAnsichtDaten? GezeigteAnsicht => _dateiAnsicht ?? Ansicht;
        public IReadOnlyList<string>? Ansichtswahl => _ansichtWahl;

        public GebaeudeVollstaendigkeitsflaeche? Lueckenflaeche => _lueckenflaeche;

        /// <summary>
        /// Any one of these sources enables the view block and is also passed as OhneFilter to the
        /// table.
        /// </summary>
        private bool MitAnsicht => Ansicht != null || AnsichtAusDatei != null || OhneGrundriss != null
            || _dateiAnsicht != null || FlaechenLesen != null;

        private IReadOnlyList<Aufbauwahlzeile> Dateikatalog
            => _dateiAnsicht?.Aufbaukatalog ?? Array.Empty<Aufbauwahlzeile>();

        /// <summary>
        /// Table assignments first translate table keys into view keys with Ansichtsschluessel.
        /// Without a file view or assignment delegate, default yields a callback with no delegate.
        /// </summary>
        private EventCallback<Aufbauzuordnungsauftrag> TabellenzuordnungWirt
            => _dateiAnsicht != null && AnsichtAufbauZuordnen != null
                ? EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this,
                    a => Zuordnen(a with { Kennungen = Ansichtsschluessel(a.Kennungen) }))
                : default;

        /// <summary>
        /// Assignments from the view already carry view keys and are passed through unchanged.
        /// </summary>
        private EventCallback<Aufbauzuordnungsauftrag> AnsichtszuordnungWirt
            => _dateiAnsicht != null && AnsichtAufbauZuordnen != null
                ? EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, Zuordnen)
                : default;

        /// <summary>
        /// An empty key list makes no call. A null result keeps the previous file view rather than
        /// clearing it.
        /// </summary>
        private async Task Zuordnen(Aufbauzuordnungsauftrag auftrag)
        {
            if (AnsichtAufbauZuordnen == null || auftrag.Kennungen.Count == 0) return;
            GebaeudeAnsichtDaten? n = await AnsichtAufbauZuordnen(auftrag);
            if (n != null) _dateiAnsicht = n;
        }
    }
}
