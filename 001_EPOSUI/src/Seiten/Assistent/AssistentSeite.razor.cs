/*
 * Drives a fourteen-page project wizard as a Blazor component, from the component selection to the
 * buffer page. On every parameter set it applies the entry mode, applies a one-time project
 * preselection and rebuilds the step list, where only the current step carries content. That
 * content is built from the host's page parameters and cached until the step or the parameter
 * source changes. Forward moves are validated, and leaving or opening a project first asks about
 * unsaved entries through a pending task. Pages that supply a row model also get a buffer-route
 * column, queued buffer questions for newly added generators, and delegates wrapped to trigger
 * those questions.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dialoge.Waermepumpe;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Der Projektassistent: führt über die Assistent-Leiste durch die Seiten eines Projekts,
/// von den Komponenten bis zum Pufferspeicher, und fragt vor dem Verlassen nach ungespeicherten Eingaben.
/// </summary>
public class AssistentSeite : ComponentBase
{
    // ----- Worte -----
    /// <summary>
    /// Betriebsart, in der auf der ersten Seite ein bestehendes Projekt aus der Liste gewählt werden kann.
    /// </summary>
    public const int BEARBEITEN = 1;

    /// <summary>
    /// Zahl der Seiten des Assistenten.
    /// </summary>
    public const int SEITEN = 14;
    // ----- Schritte -----
    /// <summary>
    /// Der Schritt mit dem Projektkopf; eine Neuanlage beginnt hier und bleibt darauf.
    /// </summary>
    public const int PROJEKTKOPF = 1;

    // ----- Zustand -----
    private Hilfekontext _gemeldet;
    /// <summary>
    /// Zero-based index into _schritte; a new creation forces it to PROJEKTKOPF, otherwise it
    /// starts at 0.
    /// </summary>
    private int _schritt;

    /// <summary>
    /// Die Kennung des in der Liste markierten Projekts; 0, wenn keines markiert ist.
    /// </summary>
    private int _markiertId;
    /// <summary>
    /// Kept together with _markiertId because BeiProjektOeffnen refuses to open a project whose
    /// name is blank.
    /// </summary>
    private string _markiertName = "";

    /// <summary>
    /// Der Steckbrief zum markierten Projekt; er wird nur neu geladen, wenn sich die Markierung ändert.
    /// </summary>
    private int _steckbriefId;
    /// <summary>
    /// Cached result of SteckbriefLaden; null while no project is marked or no loader is set.
    /// </summary>
    private ProjektSteckbrief _steckbrief;

    /// <summary>
    /// Text of the warning banner; set by a failed check or save and cleared on every step change.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Optional prefix for the banner text, filled from the second item of a failed Speichern
    /// result.
    /// </summary>
    private string _meldungTitel = "";
    /// <summary>
    /// Always rebuilt in place by SchritteBauen, so the wizard component keeps receiving the same
    /// list instance.
    /// </summary>
    private readonly List<AssistentSchritt> _schritte = new();

    // ----- Weiter und Zurück -----

    /// <summary>
    /// Die Rückfrage zu ungespeicherten Eingaben ist offen; die Antwort kommt über _frageWartet.
    /// </summary>
    private bool _frageOffen;
    /// <summary>
    /// Created fresh for each question in FrageVerlassen and completed in BeiVerlassenAntwort: null
    /// means stay, false means discard, true means save.
    /// </summary>
    private TaskCompletionSource<bool?> _frageWartet;

    /// <summary>
    /// Der Inhalt der aktuellen Seite wird gehalten, bis der Schritt oder die Gaben wechseln.
    /// </summary>
    private RenderFragment _inhalt;
    /// <summary>
    /// -1 marks the cache as empty, because real steps start at 0.
    /// </summary>
    private int _inhaltSchritt = -1;
    /// <summary>
    /// The SeiteGaben delegate the cache was built from; it is compared by reference, so a new
    /// delegate instance from the host forces a rebuild.
    /// </summary>
    private Func<int, IReadOnlyDictionary<string, object>> _inhaltQuelle;

    /// <summary>
    /// Die Vorauswahl wird nur einmal angewandt.
    /// </summary>
    private bool _vorauswahlVerbraucht;

    /// <summary>
    /// Der Einstieg, den OnParametersSet zuletzt angewandt hat.
    /// </summary>
    private AssistentEinstieg? _einstiegAngewandt;

    // ----- Fragen -----
    /// <summary>
    /// Schlüssel in den Seitengaben, unter dem eine Seite zu jeder Zeile das Erzeugermodell liefert;
    /// ist er vorhanden, bekommt die Seite eine Spalte für die Pufferzuordnung.
    /// </summary>
    public const string ZEILENMODELL = "Zeilenmodell";
    /// <summary>
    /// The generator currently asked about; while it is not null the overlay with the buffer
    /// question is open.
    /// </summary>
    private WErzeugerModel _frageErzeuger;

    /// <summary>
    /// Weitere Erzeuger, zu denen gefragt werden soll. Die nächste Frage folgt, sobald die vorige beantwortet ist.
    /// </summary>
    private readonly Queue<WErzeugerModel> _frageWarteschlange = new();

    /// <summary>
    /// Die Zeilen der aktuellen Seite, ihr Erzeugermodell und der zuerst gesehene Senkentext jeder Zeile.
    /// </summary>
    private IEnumerable<ErzeugerZeile> _senkenZeilen;
    /// <summary>
    /// Maps a row to its generator model; null for a row means the row feeds directly without a
    /// buffer.
    /// </summary>
    private Func<object, WErzeugerModel> _senkenModell;
    /// <summary>
    /// Keyed by reference identity, so two distinct rows that compare equal still keep separate
    /// original texts.
    /// </summary>
    private readonly Dictionary<ErzeugerZeile, string> _senkenUrsprung = new(ReferenceEqualityComparer.Instance);

    // ----- Parameter -----
    [Parameter] public int Betriebsart { get; set; }
    [Parameter] public AssistentEinstieg Einstieg { get; set; }
    /// <summary>
    /// Returns the component parameters for a page number; a null result leaves the page without a
    /// dialog.
    /// </summary>
    [Parameter] public Func<int, IReadOnlyDictionary<string, object>> SeiteGaben { get; set; }
    [Parameter] public Func<int, bool> SeiteAktiv { get; set; }
    [Parameter] public Action<int> SeiteVerlassen { get; set; }
    /// <summary>
    /// Returns an error text for a page, or null or empty when the page may be left forward or
    /// saved.
    /// </summary>
    [Parameter] public Func<int, string> SeitePruefen { get; set; }
    [Parameter] public AssistentPufferwege Pufferwege { get; set; }
    [Parameter] public int VorauswahlId { get; set; }
    [Parameter] public Action<int, string> ProjektMarkiert { get; set; }
    [Parameter] public Func<int, ProjektSteckbrief> SteckbriefLaden { get; set; }
    [Parameter] public Action<int, string> ProjektOeffnen { get; set; }
    /// <summary>
    /// Returns null when saving succeeded, otherwise a pair of message and title that goes into the
    /// banner.
    /// </summary>
    [Parameter] public Func<(string, string)?> Speichern { get; set; }
    /// <summary>
    /// The flag passed is true only when the closing followed a successful save.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public EventCallback<string> Angelegt { get; set; }
    [Parameter] public Func<bool> HatAenderungen { get; set; }
    [Parameter] public IReadOnlyList<ProjektKopfZeile> Projekte { get; set; } = Array.Empty<ProjektKopfZeile>();
    [Parameter] public ProjektSteckbriefTexte SteckbriefTexte { get; set; } = new ProjektSteckbriefTexte();
    [Parameter] public string NeuanlageZiel { get; set; } = "WAERMEBEDARF";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string ZurueckText { get; set; } = "◀ Zurück";
    [Parameter] public string WeiterText { get; set; } = "Weiter ▶";
    [Parameter] public string SpeichernText { get; set; } = "Speichern";
    [Parameter] public string ProjektLabelText { get; set; } = "Bestehendes Projekt auswählen";
    [Parameter] public string ProjektOeffnenText { get; set; } = "Projekt öffnen";
    [Parameter] public string TitelText { get; set; } = "Projektassistent";
    [Parameter] public string VerlassenTitelText { get; set; } = "Ungespeicherte Eingaben";
    [Parameter] public string VerlassenFrageText { get; set; } = "Der Projektassistent hat ungespeicherte Eingaben. Sollen sie gespeichert werden?";
    [Parameter] public string VerwerfenText { get; set; } = "Verwerfen";
    [Parameter] public string BleibenText { get; set; } = "Bleiben";
    [Parameter] public string ArtVarianteText { get; set; } = "Variante";
    [Parameter] public string VarianteVonFormat { get; set; } = "Variante von {0}";
    [Parameter] public string SeiteSperrgrundText { get; set; } = "";
    [Parameter] public string HilfeSchluessel { get; set; } = "AssistentSeite.btn_Help";

    /// <summary>
    /// When true, the info button is left out of the band head on the first page.
    /// </summary>
    [CascadingParameter(Name = "HilfePilleImKopfband")] public bool HilfePilleImKopfband { get; set; }
    [CascadingParameter] public Hilfekontextmelder Hilfemelder { get; set; }

    // ----- Aufbau -----
    protected override void BuildRenderTree(RenderTreeBuilder rahmen)
    {
        // Renders in order the title head with close cross, an optional warning banner, the wizard
        // itself, the leave question and the buffer-question overlay.
        rahmen.OpenElement(0, "div");
        rahmen.AddAttribute(1, "class", "epos-seite epos-assistentseite");
        rahmen.OpenElement(2, "div");
        rahmen.AddAttribute(3, "class", "epos-seite-kopf");
        rahmen.OpenElement(4, "h1");
        rahmen.AddAttribute(5, "class", "epos-seite-titel");
        rahmen.AddContent(6, TitelText);
        rahmen.CloseElement();
        // The close cross goes through BeiAbbrechen, just like the cancel button, so it also asks
        // about unsaved entries.
        rahmen.OpenComponent<Schliesskreuz>(8);
        rahmen.AddComponentParameter(9, nameof(Schliesskreuz.Geschlossen), EventCallback.Factory.Create(this, BeiAbbrechen));
        rahmen.CloseComponent();
        rahmen.CloseElement();
        if (!string.IsNullOrEmpty(_meldung))
        {
            rahmen.OpenComponent<Warnbanner>(10);
            rahmen.AddComponentParameter(11, nameof(Warnbanner.Stufe), WarnStufe.Warnung);
            rahmen.AddComponentParameter(12, nameof(Warnbanner.Text), Meldungssatz);
            rahmen.CloseComponent();
        }
        rahmen.OpenComponent<EPOS.UI.Bausteine.Assistent>(13);
        // Passes the same list that SchritteBauen refills, so the wizard always sees the current
        // titles, active flags and content.
        rahmen.AddComponentParameter(14, nameof(EPOS.UI.Bausteine.Assistent.Seiten), (IReadOnlyList<AssistentSchritt>)_schritte);
        rahmen.AddComponentParameter(15, nameof(EPOS.UI.Bausteine.Assistent.Schritt), _schritt);
        rahmen.AddComponentParameter(16, nameof(EPOS.UI.Bausteine.Assistent.SchrittChanged), EventCallback.Factory.Create<int>(this, BeiSchritt));
        rahmen.AddComponentParameter(17, nameof(EPOS.UI.Bausteine.Assistent.Seitenband), Band);
        rahmen.AddComponentParameter(18, nameof(EPOS.UI.Bausteine.Assistent.WeiterFrei), WeiterFrei);
        rahmen.AddComponentParameter(19, nameof(EPOS.UI.Bausteine.Assistent.Abgebrochen), EventCallback.Factory.Create(this, BeiAbbrechen));
        rahmen.AddComponentParameter(20, nameof(EPOS.UI.Bausteine.Assistent.Gespeichert), EventCallback.Factory.Create(this, BeiSpeichern));
        // Back is hidden during a new creation, because only the PROJEKTKOPF step is active there.
        rahmen.AddComponentParameter(21, nameof(EPOS.UI.Bausteine.Assistent.ZurueckAnzeigen), !Neuanlage);
        rahmen.AddComponentParameter(22, nameof(EPOS.UI.Bausteine.Assistent.AbbrechenText), AbbrechenText);
        rahmen.AddComponentParameter(23, nameof(EPOS.UI.Bausteine.Assistent.ZurueckText), ZurueckText);
        rahmen.AddComponentParameter(24, nameof(EPOS.UI.Bausteine.Assistent.WeiterText), WeiterText);
        rahmen.AddComponentParameter(25, nameof(EPOS.UI.Bausteine.Assistent.SpeichernText), HauptknopfText);
        rahmen.CloseComponent();

        rahmen.OpenComponent<Rueckfrage>(27);
        rahmen.AddComponentParameter(28, nameof(Rueckfrage.Offen), _frageOffen);
        rahmen.AddComponentParameter(29, nameof(Rueckfrage.TitelText), VerlassenTitelText);
        rahmen.AddComponentParameter(30, nameof(Rueckfrage.Frage), VerlassenFrageText);
        // Three answers are possible: save, discard or stay; each reaches BeiVerlassenAntwort as
        // the nullable answer.
        rahmen.AddComponentParameter(31, nameof(Rueckfrage.MitAbbrechen), true);
        rahmen.AddComponentParameter(32, nameof(Rueckfrage.JaText), SpeichernText);
        rahmen.AddComponentParameter(33, nameof(Rueckfrage.NeinText), VerwerfenText);
        rahmen.AddComponentParameter(34, nameof(Rueckfrage.AbbrechenText), BleibenText);
        rahmen.AddComponentParameter(35, nameof(Rueckfrage.Beantwortet), EventCallback.Factory.Create<bool?>(this, BeiVerlassenAntwort));
        rahmen.CloseComponent();

        rahmen.OpenComponent<Ueberlagerung>(37);
        // Closing the overlay without answering is handled like a finished question, so the queue
        // still moves on to the next generator.
        rahmen.AddComponentParameter(38, nameof(Ueberlagerung.Offen), _frageErzeuger != null);
        rahmen.AddComponentParameter(39, nameof(Ueberlagerung.Titel), MyResource.Resource.WIZP_FRAGE_TITEL);
        rahmen.AddComponentParameter(40, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => BeiFrageFertig(false)));
        rahmen.AddAttribute(41, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(frage =>
        {
            // Without route data the overlay stays empty even if a generator is set.
            if (_frageErzeuger != null && Pufferwege != null)
            {
                frage.OpenComponent<PufferzuordnungFrage>(42);
                frage.AddComponentParameter(43, nameof(PufferzuordnungFrage.Erzeuger), _frageErzeuger);
                frage.AddComponentParameter(44, nameof(PufferzuordnungFrage.Wege), Pufferwege);
                // BeiFrageFertig ignores the passed flag and only advances the queue and refreshes
                // the sink texts.
                frage.AddComponentParameter(45, nameof(PufferzuordnungFrage.Fertig), EventCallback.Factory.Create<bool>(this, BeiFrageFertig));
                frage.CloseComponent();
            }
        }));
        rahmen.CloseComponent();
        rahmen.CloseElement();
    }

    // ----- Was der Hilfedialog gerade beschreibt -----
    public Hilfekontext Kontext => new Hilfekontext(HilfeSchluessel, TitelText, Schritttitel, null);

    /// <summary>
    /// Returns an empty title when the step index is outside the list, for example before the first
    /// SchritteBauen.
    /// </summary>
    private string Schritttitel => _schritt < 0 || _schritt >= _schritte.Count ? "" : _schritte[_schritt].Titel;

    /// <summary>
    /// Reports the help context after each render, but only when it differs by Equals from the last
    /// reported one, so unchanged renders send nothing.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        var melder = Hilfemelder;
        if (melder == null) return;
        var kontext = Kontext;
        if (_gemeldet != null && _gemeldet.Equals(kontext)) return;
        _gemeldet = kontext;
        melder.Melden(kontext);
    }

    /// <summary>
    /// For example, the title "Speichern" with the message "Name fehlt" gives "Speichern: Name
    /// fehlt"; without a title only the message is shown.
    /// </summary>
    private string Meldungssatz => !string.IsNullOrEmpty(_meldungTitel) ? _meldungTitel + ": " + _meldung : _meldung;

    public int Schritt => _schritt;

    private bool Neuanlage => Einstieg == AssistentEinstieg.Neuanlage;

    /// <summary>
    /// During a new creation the main button moves on to the Angelegt target instead of saving and
    /// closing.
    /// </summary>
    private string HauptknopfText => Neuanlage ? WeiterText : SpeichernText;

    /// <summary>
    /// The order matters: the entry fixes the step before the preselection looks at it, and the
    /// steps are built last from the final state.
    /// </summary>
    protected override void OnParametersSet()
    {
        EinstiegAnwenden();
        Vorauswahl();
        SchritteBauen();
    }

    private void EinstiegAnwenden()
    {
        // _einstiegAngewandt starts as null, so the first call always applies; later calls act
        // only when the entry changes, and leaving new creation does not reset the step.
        if (_einstiegAngewandt == Einstieg) return;
        _einstiegAngewandt = Einstieg;
        if (Neuanlage) _schritt = PROJEKTKOPF;
    }

    private void Vorauswahl()
    {
        // Runs only in BEARBEITEN, with a positive ID, while nothing is marked by hand, and only
        // once the project list is filled; an empty list leaves it pending for a later parameter
        // set.
        if (_vorauswahlVerbraucht || VorauswahlId <= 0) return;
        if (Betriebsart != BEARBEITEN || _markiertId > 0) return;
        if (Projekte.Count == 0) return;
        // Consumed as soon as the list is searched, even when no row matches the ID.
        _vorauswahlVerbraucht = true;
        foreach (var zeile in Projekte)
        {
            if (zeile.Id == VorauswahlId)
            {
                BeiMarkierung(zeile);
                return;
            }
        }
    }

    /// <summary>
    /// Empties the content cache so the next Seiteninhalt call rebuilds the page, including
    /// MitPufferwahl.
    /// </summary>
    private void InhaltVerwerfen()
    {
        _inhalt = null;
        _inhaltSchritt = -1;
    }

    /// <summary>
    /// Ob sich der Anwender weiterklicken kann. Auf der ersten Seite der Betriebsart BEARBEITEN
    /// erst, wenn ein Projekt markiert ist.
    /// </summary>
    private bool WeiterFrei => Betriebsart != BEARBEITEN || _markiertId > 0 || _schritt != 0;

    // ------- Die Seiten -------

    private void SchritteBauen()
    {
        // Every call rebuilds all SEITEN entries; only the current step asks for content, the
        // others get null.
        _schritte.Clear();
        for (var i = 0; i < SEITEN; i++)
        {
            var nr = i;
            _schritte.Add(new AssistentSchritt
            {
                Titel = Titel(nr),
                Aktiv = SchrittAktiv(nr),
                Inhalt = nr == _schritt ? Seiteninhalt(nr) : null,
            });
        }
    }

    /// <summary>
    /// In a new creation only the PROJEKTKOPF step is active; otherwise a missing SeiteAktiv makes
    /// every page active.
    /// </summary>
    private bool SchrittAktiv(int nr) => Neuanlage ? nr == PROJEKTKOPF : SeiteAktiv == null || SeiteAktiv(nr);

    /// <summary>
    /// Steps 0 to 12 have fixed titles; 13, the last page, and any higher number use the resource
    /// title.
    /// </summary>
    private static string Titel(int nr) => nr switch
    {
        0 => "Komponenten",
        1 => "Projekt",
        2 => "Gebäude",
        3 => "Wärmebedarf",
        4 => "Prozesswärme",
        5 => "Stromlastprofil",
        6 => "Stromlastgang",
        7 => "Wärmepumpe",
        8 => "Solarthermie",
        9 => "Photovoltaik",
        10 => "Stromspeicher",
        11 => "Spitzenkessel",
        12 => "BHKW",
        _ => MyResource.Resource.WIZP_SCHRITT_TITEL,
    };

    /// <summary>
    /// Der Inhalt einer Seite wird einmal gebaut und gehalten, solange Schritt und Gabenquelle gleich bleiben.
    /// </summary>
    private RenderFragment Seiteninhalt(int nr)
    {
        // A cache hit needs both the same step and the very same SeiteGaben delegate; in that case
        // MitPufferwahl and its side effects do not run again.
        if (_inhaltSchritt == nr && ReferenceEquals(_inhaltQuelle, SeiteGaben)) return _inhalt;
        // The buffer additions are worked into the parameters before caching, so the cached
        // fragment holds the wrapped delegates.
        var gaben = MitPufferwahl(SeiteGaben?.Invoke(nr));
        _inhaltSchritt = nr;
        _inhaltQuelle = SeiteGaben;
        // Three outcomes: parameters give a dialog, no parameters with a block reason give a hint
        // banner, otherwise the page stays empty.
        if (gaben != null)
        {
            // The project profile sits above the dialog only on the first page in BEARBEITEN.
            var mitSteckbrief = nr == 0 && Betriebsart == BEARBEITEN;
            _inhalt = seite =>
            {
                if (mitSteckbrief)
                {
                    seite.OpenComponent<ProjektSteckbriefBlock>(0);
                    // Evaluated at render time, so the profile follows the current mark; the load
                    // itself happens only when the marked ID changes.
                    seite.AddComponentParameter(1, nameof(ProjektSteckbriefBlock.Steckbrief), MarkierterSteckbrief());
                    seite.AddComponentParameter(2, nameof(ProjektSteckbriefBlock.Texte), SteckbriefTexte);
                    seite.CloseComponent();
                }
                seite.OpenComponent(3, Seitentyp(nr));
                // Steps 4 and 5 share one component type; the step as key gives each its own
                // instance, so the power step reads its own catalogue in OnInitialized.
                seite.SetKey(nr);
                // Each parameter key becomes a component parameter of the page, so keys must match
                // the dialog's parameter names.
                seite.AddMultipleAttributes(4, gaben);
                seite.CloseComponent();
            };
        }
        else if (SeiteSperrgrundText.Length > 0)
        {
            // The reason is captured at build time; a later change shows only after the cache is
            // rebuilt.
            var grund = SeiteSperrgrundText;
            _inhalt = seite =>
            {
                seite.OpenComponent<Warnbanner>(0);
                seite.AddComponentParameter(1, nameof(Warnbanner.Stufe), WarnStufe.Hinweis);
                seite.AddComponentParameter(2, nameof(Warnbanner.Text), grund);
                seite.CloseComponent();
            };
        }
        else
        {
            _inhalt = null;
        }
        return _inhalt;
    }

    /// <summary>
    /// Steps 4 and 5 share one type; 13 and any higher number map to the wizard's buffer page.
    /// </summary>
    public static Type Seitentyp(int nr) => nr switch
    {
        0 => typeof(KomponentenauswahlDialog),
        1 => typeof(ProjektKopfSeite),
        2 => typeof(GebaeudeDialog),
        3 => typeof(WaermebedarfExternDialog),
        4 => typeof(BedarfsProfileDialog),
        5 => typeof(BedarfsProfileDialog),
        6 => typeof(StromganglinieDialog),
        7 => typeof(WaermepumpenDialog),
        8 => typeof(SolarkollektorenDialog),
        9 => typeof(PhotovoltaikDialog),
        10 => typeof(StromspeicherDialog),
        11 => typeof(HeizkesselDialog),
        12 => typeof(BhkwDialog),
        _ => typeof(AssistentPufferSeite),
    };

    /// <summary>
    /// Only step 13 differs, using the stand-alone buffer dialog in place of the wizard's buffer
    /// page.
    /// </summary>
    public static Type Dialogtyp(int nr) => nr != 13 ? Seitentyp(nr) : typeof(PufferspeicherDialog);

    /// <summary>
    /// The project-selection band appears only on the first page in BEARBEITEN.
    /// </summary>
    private RenderFragment Band => Betriebsart != BEARBEITEN || _schritt != 0 ? null : BandInhalt;

    private RenderFragment BandInhalt => rahmen =>
    {
        // Sequence numbers are counted at run time, so the elements after the optional info button
        // get different numbers depending on whether it is rendered.
        var i = 0;
        rahmen.OpenElement(i++, "div"); rahmen.AddAttribute(i++, "class", "epos-assistent-bandkopf");
        if (!HilfePilleImKopfband)
        {
            rahmen.OpenComponent<InfoKnopf>(i++);
            rahmen.AddComponentParameter(i++, nameof(InfoKnopf.Schluessel), HilfeSchluessel);
            rahmen.AddComponentParameter(i++, nameof(InfoKnopf.Dialogname), Kontext.Dialogname);
            rahmen.CloseComponent();
        }
        rahmen.CloseElement();
        rahmen.OpenElement(i++, "h2"); rahmen.AddAttribute(i++, "class", "epos-untergruppe"); rahmen.AddContent(i++, ProjektLabelText); rahmen.CloseElement();
        rahmen.OpenComponent<ProjektListe>(i++);
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.Zeilen), Projekte);
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.NurName), true);
        // The list does not mark on its own; the marking comes only from _markiertId, which
        // Vorauswahl or the user sets.
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.AutoVorauswahl), false);
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.Markiert), _markiertId);
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.MarkiertChanged), EventCallback.Factory.Create<ProjektKopfZeile>(this, BeiMarkierung));
        // Choosing a row, as opposed to only marking it, opens the project at once through
        // BeiDoppelklick.
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.Gewaehlt), EventCallback.Factory.Create<ProjektKopfZeile>(this, BeiDoppelklick));
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.ArtVarianteText), ArtVarianteText);
        rahmen.AddComponentParameter(i++, nameof(ProjektListe.VarianteVonFormat), VarianteVonFormat);
        rahmen.CloseComponent();

        rahmen.OpenElement(i++, "div"); rahmen.AddAttribute(i++, "class", "epos-leiste");
        rahmen.OpenElement(i++, "button");
        rahmen.AddAttribute(i++, "type", "button"); rahmen.AddAttribute(i++, "class", "epos-knopf");
        // The open button stays disabled until a positive project ID is marked.
        rahmen.AddAttribute(i++, "disabled", _markiertId <= 0);
        rahmen.AddAttribute(i++, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => BeiProjektOeffnen()));
        rahmen.AddContent(i++, ProjektOeffnenText);
        rahmen.CloseElement();
        rahmen.CloseElement();
    };

    // ----- Projektwahl -----

    private ProjektSteckbrief MarkierterSteckbrief()
    {
        // _steckbriefId and _markiertId both start at 0, so nothing is loaded at first; marking
        // project 7 loads once, and later renders with 7 reuse the cache.
        if (_steckbriefId != _markiertId)
        {
            _steckbriefId = _markiertId;
            _steckbrief = _markiertId > 0 ? SteckbriefLaden?.Invoke(_markiertId) : null;
        }
        return _steckbrief;
    }

    private void BeiMarkierung(ProjektKopfZeile zeile)
    {
        // A null row clears the mark to 0 and an empty name.
        _markiertId = zeile?.Id ?? 0;
        _markiertName = zeile?.Name ?? "";
        // The host is notified and the page rebuilt only on the first page with a real project;
        // clearing the mark still affects WeiterFrei, which reads _markiertId directly.
        if (_schritt != 0 || _markiertId <= 0) return;
        ProjektMarkiert?.Invoke(_markiertId, _markiertName);
        InhaltVerwerfen();
        SchritteBauen();
    }

    private Task BeiDoppelklick(ProjektKopfZeile zeile)
    {
        // Choosing a row counts only on the first page; it sets the mark directly without
        // notifying ProjektMarkiert.
        if (_schritt != 0) return Task.CompletedTask;
        _markiertId = zeile.Id;
        _markiertName = zeile.Name;
        return BeiProjektOeffnen();
    }

    private async Task BeiProjektOeffnen()
    {
        // Needs both a positive ID and a non-blank name.
        if (_markiertId <= 0 || string.IsNullOrWhiteSpace(_markiertName)) return;
        // Unsaved entries are asked about first; staying cancels the opening.
        if (await FrageVerlassen() == AssistentVerlassen.Bleiben) return;
        ProjektOeffnen?.Invoke(_markiertId, _markiertName);
        // Closes with false, because opening another project is not reported as a save.
        await Geschlossen.InvokeAsync(false);
    }

    // ----- Schritte, Speichern und Verlassen -----

    private void BeiSchritt(int neu)
    {
        // Only moving forward is validated; going back is always allowed.
        if (neu > _schritt)
        {
            var fehler = SeitePruefen?.Invoke(_schritt);
            if (!string.IsNullOrEmpty(fehler))
            {
                _meldung = fehler;
                _meldungTitel = "";
                // Rebuilds so the banner shows while the step stays the same.
                SchritteBauen();
                return;
            }
        }
        // The page being left is told first, in both directions, before the index changes.
        SeiteVerlassen?.Invoke(_schritt);
        _schritt = neu;
        _meldung = "";
        // Drops the cached content so the new step's page is built.
        InhaltVerwerfen();
        SchritteBauen();
    }

    private async Task BeiAbbrechen()
    {
        var verlassen = await FrageVerlassen();
        if (verlassen == AssistentVerlassen.Bleiben) return;
        // Reports true only when the leave question ended with a successful save; without changes
        // the answer is discard, so false.
        await Geschlossen.InvokeAsync(verlassen == AssistentVerlassen.Gespeichert);
    }

    private async Task BeiSpeichern()
    {
        if (!SpeicherLauf()) return;
        // A new creation with an Angelegt handler continues to NeuanlageZiel instead of closing
        // the wizard.
        if (Neuanlage && Angelegt.HasDelegate)
        {
            await Angelegt.InvokeAsync(NeuanlageZiel);
            return;
        }
        await Geschlossen.InvokeAsync(true);
    }

    /// <summary>
    /// Order: validate the current page, let it hand over its entries through SeiteVerlassen, then
    /// save; any error stays in the banner and yields false.
    /// </summary>
    private bool SpeicherLauf()
    {
        var fehler = SeitePruefen?.Invoke(_schritt);
        if (!string.IsNullOrEmpty(fehler))
        {
            _meldung = fehler;
            _meldungTitel = "";
            return false;
        }
        SeiteVerlassen?.Invoke(_schritt);
        // Without a Speichern delegate the result is null and counts as success.
        var ergebnis = Speichern?.Invoke();
        if (ergebnis.HasValue)
        {
            _meldung = ergebnis.Value.Item1;
            _meldungTitel = ergebnis.Value.Item2;
            return false;
        }
        return true;
    }

    public bool Ungespeichert => HatAenderungen != null && HatAenderungen();

    /// <summary>
    /// Fragt bei ungespeicherten Eingaben, ob gespeichert, verworfen oder geblieben werden soll.
    /// </summary>
    public async Task<AssistentVerlassen> FrageVerlassen()
    {
        // A second call while the question is open returns Bleiben right away, so only one
        // question is ever pending.
        if (_frageOffen) return AssistentVerlassen.Bleiben;
        // Without changes no question is shown and the caller proceeds as with discard.
        if (!Ungespeichert) return AssistentVerlassen.Verwerfen;
        _frageWartet = new TaskCompletionSource<bool?>();
        _frageOffen = true;
        // Renders first so the question appears before awaiting the answer.
        await InvokeAsync(StateHasChanged);
        var antwort = await _frageWartet.Task;
        _frageWartet = null;
        _frageOffen = false;
        // null leads to Bleiben, false to Verwerfen, and true to a save run whose failure also
        // leads to Bleiben, with the banner showing why.
        if (antwort == null)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Bleiben;
        }
        if (antwort == false)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Verwerfen;
        }
        var ok = SpeicherLauf();
        await InvokeAsync(StateHasChanged);
        return ok ? AssistentVerlassen.Gespeichert : AssistentVerlassen.Bleiben;
    }

    /// <summary>
    /// TrySetResult ignores repeated answers, and the null check covers an answer arriving with no
    /// question pending.
    /// </summary>
    private void BeiVerlassenAntwort(bool? antwort)
    {
        _frageOffen = false;
        _frageWartet?.TrySetResult(antwort);
    }

    // ----- Pufferzuordnung -----

    public bool PufferfrageOffen => _frageErzeuger != null;

    /// <summary>
    /// Liefern die Gaben ein Zeilenmodell, bekommt die Seite eine Spalte mit dem Pufferweg jedes
    /// Erzeugers, und ihre Aufnehmen-Wege melden danach neue Erzeuger zur Pufferfrage.
    /// </summary>
    private IReadOnlyDictionary<string, object> MitPufferwahl(IReadOnlyDictionary<string, object> gaben)
    {
        // Parameters without the row-model key pass through unchanged.
        if (gaben == null || !gaben.TryGetValue(ZEILENMODELL, out var raw)) return gaben;
        // Works on a copy so the host's dictionary is untouched; the key is removed because the
        // page has no parameter of that name.
        var wahl = new Dictionary<string, object>(gaben);
        wahl.Remove(ZEILENMODELL);
        var wege = Pufferwege;
        // Without route data, or with a model of another delegate type, the page gets only the
        // copy without the key.
        if (wege == null || raw is not Func<object, WErzeugerModel> modell) return wahl;

        // Called once per content build, before any later NachAufnahme asks the routes for new
        // generators.
        wege.StandMerken();
        // A missing or differently typed "Zeilen" entry sets the rows to null, so SenkenNachziehen
        // then does nothing.
        _senkenZeilen = wahl.TryGetValue("Zeilen", out var zeilen) ? zeilen as IEnumerable<ErzeugerZeile> : null;
        _senkenModell = modell;
        // The original sink texts of rows no longer shown are dropped for each page build. A row
        // from a previous page keeps no stale original; a row still shown keeps its first text.
        foreach (var alt in _senkenUrsprung.Keys.Where(z => _senkenZeilen == null || !_senkenZeilen.Any(k => ReferenceEquals(k, z))).ToList())
            _senkenUrsprung.Remove(alt);
        // Applies the buffer routes to the sink texts of the rows right away, before the page
        // renders.
        SenkenNachziehen();
        wahl["Zusatzspalte"] = new Zusatzspalte
        {
            Titel = MyResource.Resource.WIZP_SPALTE_PUFFER,
            Text = zeile =>
            {
                // A row without a model shows the direct text instead of a buffer route.
                var m = modell(zeile);
                return m == null ? MyResource.Resource.WIZP_DIREKT : wege.PufferText(m);
            },
            KnopfText = MyResource.Resource.WIZP_KNOPF_ZUORDNEN,
            Knopf = zeile =>
            {
                var m = modell(zeile);
                // The button asks only for rows that have a model.
                if (m != null) FrageStellen(m);
                return Task.CompletedTask;
            },
        };
        // Wraps the add and take-over delegates so NachAufnahme runs after each call; entries that
        // are not delegates stay as they are.
        foreach (var name in new[] { "Aufnehmen", "Uebernehmen" })
        {
            if (wahl.TryGetValue(name, out var weg) && weg is Delegate dg)
                wahl[name] = Nachlauf(dg, NachAufnahme);
        }
        // The heat-pump plant parameters are wrapped so that their sink text also carries the
        // buffer route of that plant's model.
        if (wahl.TryGetValue("AnlageGaben", out var raw2)
            && raw2 is Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>> anlageGaben)
        {
            wahl["AnlageGaben"] = new Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>>(
                daten => MitPufferSenken(anlageGaben(daten), modell(daten), wege));
        }
        return wahl;
    }

    /// <summary>
    /// Ersetzt den Senkentext in den Gaben (ohne ihn: leer, wie bei den Zeilen) durch den Text mit dem Pufferweg des Erzeugers.
    /// </summary>
    internal static IReadOnlyDictionary<string, object> MitPufferSenken(
        IReadOnlyDictionary<string, object> gaben, WErzeugerModel modell, AssistentPufferwege wege)
    {
        // Parameters without a model, or whose sink text the buffer route leaves as it is, are
        // returned as the same instance. Only a real replacement creates a new dictionary, and
        // the caller's dictionary is never changed.
        if (gaben == null || modell == null) return gaben;
        // A missing or non-string sink text counts as empty, just as for rows.
        string urspruenglich = gaben.TryGetValue("SenkenText", out var raw) && raw is string text ? text : "";
        string senken = wege.SenkenText(urspruenglich, modell);
        if (senken == urspruenglich) return gaben;
        return new Dictionary<string, object>(gaben)
        {
            ["SenkenText"] = senken,
        };
    }

    /// <summary>
    /// After an add it queues a question for each new generator, but only when there are new ones
    /// and the routes allow asking.
    /// </summary>
    private void NachAufnahme()
    {
        var wege = Pufferwege;
        if (wege == null) return;
        var neu = wege.NeueErzeuger();
        if (neu.Count == 0 || !wege.FrageStellen()) return;
        SenkenNachziehen();
        foreach (var m in neu) _frageWarteschlange.Enqueue(m);
        // Läuft schon eine Frage, wartet die neue hinter ihr.
        if (_frageErzeuger == null) _frageErzeuger = _frageWarteschlange.Dequeue();
        // Fire-and-forget render, because this runs after a synchronous dialog delegate.
        _ = InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Asking from the row button replaces any open question and leaves the queue unchanged.
    /// </summary>
    private void FrageStellen(WErzeugerModel erzeuger)
    {
        _frageErzeuger = erzeuger;
        StateHasChanged();
    }

    private void BeiFrageFertig(bool ok)
    {
        // Takes the next queued generator, or closes the overlay when the queue is empty.
        _frageErzeuger = _frageWarteschlange.Count > 0 ? _frageWarteschlange.Dequeue() : null;
        SenkenNachziehen();
        StateHasChanged();
    }

    /// <summary>
    /// Setzt den Senkentext jeder Zeile aus dem zuerst gesehenen Text und dem Pufferweg ihres Erzeugers neu zusammen.
    /// </summary>
    private void SenkenNachziehen()
    {
        // Needs rows, a model and route data; otherwise the texts are left as they are.
        if (_senkenZeilen == null || _senkenModell == null || Pufferwege == null) return;
        foreach (var zeile in _senkenZeilen)
        {
            // The first text seen for a row is kept as its original, so repeated calls do not
            // stack routes: "Heizkreis" always starts from "Heizkreis", not from a text already
            // changed.
            if (!_senkenUrsprung.TryGetValue(zeile, out var urspruenglich))
                _senkenUrsprung[zeile] = urspruenglich = zeile.Senken ?? "";
            var m = _senkenModell(zeile);
            // A row without a model gets its original text back.
            zeile.Senken = m == null ? urspruenglich : Pufferwege.SenkenText(urspruenglich, m);
        }
    }

    /// <summary>
    /// Das Delegat des Dialogs mit einem Durchlauf nach dem Aufruf, in der Gestalt des ursprünglichen
    /// Delegats; ein Ergebnis wird durchgereicht.
    /// </summary>
    internal static Delegate Nachlauf(Delegate weg, Action nach)
    {
        // Reads the delegate's Invoke signature so the wrapper can take the same parameters and
        // return the same type.
        var signatur = weg.GetType().GetMethod("Invoke");
        var werte = signatur.GetParameters()
            .Select(p => System.Linq.Expressions.Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        // Calls the original delegate with the wrapper's parameters unchanged.
        var aufruf = System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(weg), werte);
        var nachher = System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(nach));
        System.Linq.Expressions.Expression rumpf;
        // For void the call is followed by the after-action; otherwise the result is stored, the
        // after-action runs, and the stored value is returned. For a Task result the after-action
        // runs when the task is returned, not when it completes.
        if (signatur.ReturnType == typeof(void))
        {
            rumpf = System.Linq.Expressions.Expression.Block(aufruf, nachher);
        }
        else
        {
            var ergebnis = System.Linq.Expressions.Expression.Variable(signatur.ReturnType, "ergebnis");
            rumpf = System.Linq.Expressions.Expression.Block(signatur.ReturnType, new[] { ergebnis },
                System.Linq.Expressions.Expression.Assign(ergebnis, aufruf), nachher, ergebnis);
        }
        // Compiled to the original delegate type, so the wrapper still fits the page parameter it
        // replaces.
        return System.Linq.Expressions.Expression.Lambda(weg.GetType(), rumpf, werte).Compile();
    }
}
