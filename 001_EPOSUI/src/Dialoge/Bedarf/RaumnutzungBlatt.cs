/*
 * A Blazor component, built by hand with a RenderTreeBuilder, that shows a catalog of usage
 * profiles grouped in categories beside an editor for one profile, with tabs for key values, a
 * computed preview and key-to-profile assignments. All catalog reads and writes in this class go
 * through delegates on the RaumnutzungWeg parameter. Reads are cached in fields and in a
 * per-category dictionary until NeuLaden clears them, which Melden does after every successful
 * write before telling the parent through Geaendert. Selection lives in _kategorie and _profil,
 * and the editable working state in _stand, which is rebuilt from the reloaded catalog after
 * saving or discarding. Deletions run in two steps: a handler stores a question text and a
 * deferred action, and FrageBeantwortet runs that action only when the answer is yes.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
///     Nutzungsprofile
///         <para>
///             Links der Katalog (Kategorien aufklappbar, darunter ihre Profile) mit den Schaltflächen unter dem Baum;
///             rechts der Editor mit den Reitern Kennwerte | Vorschau | Zuordnungen.
///         </para>
///         <para>
///             Das Blatt hält genau ein geöffnetes Profil als Arbeitsstand; geschrieben wird erst beim Speichern.
///         </para>
///         <para>
///             Bedienung (Katalog): Ein Klick auf eine Kategorie klappt sie auf und wählt sie zugleich. Eine noch leere
///             Kategorie zeigt einen Hinweis in ihrer Unterzeile.
///         </para>
/// </summary>
public class RaumnutzungBlatt : ComponentBase, IDisposable
{
    /// <summary>
    /// Values of _segment, which picks the editor tab EditorBauen renders; any value other than the
    /// first two falls through to the assignments tab.
    /// </summary>
    private const int SEGMENT_KENNWERTE = 0;
    private const int SEGMENT_VORSCHAU = 1;
    private const int SEGMENT_ZUORDNUNG = 2;

    /// <summary>
    /// Shared empty result used when the way has no category delegate or returns null; it is cached
    /// like a real result, so the delegate is not asked again until NeuLaden.
    /// </summary>
    private static readonly IReadOnlyList<RaumnutzungKategorieDaten> KEINE_KATEGORIEN =
        Array.Empty<RaumnutzungKategorieDaten>();

    /// <summary>
    /// Shared empty profile list, returned for no selected category, for a closed category without
    /// search text, and when the way has no profile delegate.
    /// </summary>
    private static readonly IReadOnlyList<RaumnutzungProfilDaten> KEINE_PROFILE =
        Array.Empty<RaumnutzungProfilDaten>();

    /// <summary>
    /// Shared empty assignment list used when Weg.Zuordnungen is missing or yields null.
    /// </summary>
    private static readonly IReadOnlyList<RaumnutzungZuordnungDaten> KEINE_ZUORDNUNGEN =
        Array.Empty<RaumnutzungZuordnungDaten>();

    /// <summary>
    /// Entries for the air-unit picker in the Luft group; the selected Wert is cast to
    /// RaumnutzungLuftEinheit there, and a null selection falls back to 0.
    /// </summary>
    private static readonly IReadOnlyList<(int Wert, string Bezeichnung)> LUFTEINHEITEN =
    [
        (0, "1/h"),
        (1, "m³/(h·m²)")
    ];

    /// <summary>
    /// A fragment that renders nothing; Profilmarke returns it for delivered profiles that are
    /// neither empty nor imported, so they get no badge.
    /// </summary>
    private static readonly RenderFragment LeereMarke = _ => { };

    /// <summary>Der Zugang zum Katalog; ohne ihn bleibt das Blatt gesperrt.</summary>
    [Parameter]
    public RaumnutzungWeg Katalogweg { get; set; }

    /// <summary>Der Aufrufer lädt den Katalog neu, nachdem das Blatt eine Änderung weggeschrieben hat.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>Der Zugang für die KI-Anbindung; darf fehlen.</summary>
    [Parameter]
    public RaumnutzungKiZugang KiZugang { get; set; }

    /// <summary>Das Profil, das beim Öffnen gewählt wird.</summary>
    [Parameter]
    public long? Gewaehlt { get; set; }

    /// <summary>
    ///     Das Blatt steht in einem Wirt: der eigene Kopf mit dem Sofort-Hinweis entfällt, der Hilfeknopf sitzt im
    ///     Kopf des Katalogs.
    /// </summary>
    [Parameter]
    public bool HinweisImWirt { get; set; }

    /// <summary>
    /// Defaults to a freshly constructed text set so labels resolve when the caller does not set
    /// this parameter.
    /// </summary>
    [Parameter]
    public RaumnutzungTexte Texte { get; set; } = new RaumnutzungTexte();

    /// <summary>
    /// Texts for the size names used in the preview headings (through Groessenname) and handed on
    /// to the picture editor.
    /// </summary>
    [Parameter]
    public KonditionierungTexte GroessenTexte { get; set; } = new KonditionierungTexte();

    /// <summary>
    /// Yes and No captions passed to the delete confirmation and to the picture editor; the
    /// Normwerte confirmation takes its own captions from Normtexte.
    /// </summary>
    [Parameter]
    public string JaText { get; set; } = "Ja";

    [Parameter]
    public string NeinText { get; set; } = "Nein";

    /// <summary>
    /// Passed as Schluessel to the InfoKnopf in Kopfpille, together with the sheet name from
    /// Texte.Blatt.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Nutzungsprofile.btn_Help";

    /// <summary>
    /// Per-category cache of profile lists keyed by category id, filled lazily by ProfileVon and
    /// emptied by NeuLaden.
    /// </summary>
    private readonly Dictionary<long, IReadOnlyList<RaumnutzungProfilDaten>> _profile = new();
    /// <summary>
    /// Current search text, already trimmed by SucheGeaendert; an empty string means no filter.
    /// </summary>
    private string _suche = "";
    /// <summary>
    /// Key typed into the new-assignment row; reset to empty only after ZuordnungAnlegen succeeds.
    /// </summary>
    private string _neuerSchluessel = "";
    /// <summary>
    /// The KI access this sheet is currently bound to, kept so OnParametersSet can release it when
    /// the parameter changes to another instance and Dispose can release it at the end.
    /// </summary>
    private RaumnutzungKiZugang _kiZugang;
    /// <summary>
    /// Lazy caches for categories, assignments and ambiguous keys; null means not yet loaded or
    /// cleared by NeuLaden.
    /// </summary>
    private IReadOnlyList<RaumnutzungKategorieDaten> _kategorien;
    private IReadOnlyList<RaumnutzungZuordnungDaten> _zuordnungen;
    private IReadOnlyList<RaumnutzungMehrdeutigDaten> _mehrdeutige;
    /// <summary>
    /// Id of the open category; null means no category is open, and only one can be open at a time.
    /// </summary>
    private long? _kategorie;
    private long? _profil;
    /// <summary>
    /// The editable profile the Kennwerte fields write into, taken from Kopie() of a catalog entry;
    /// null when no profile is open or the selected id was not found.
    /// </summary>
    private RaumnutzungProfilDaten _stand;
    /// <summary>
    /// Last preview result; cleared on every selection change, discard or successful deletion so a
    /// stale preview is not shown for another state.
    /// </summary>
    private RaumnutzungVorschau _vorschau;
    private int _segment;
    /// <summary>
    /// The Gewaehlt value last seen by OnParametersSet, so a preselection is applied once per new
    /// value and not on every parameter pass.
    /// </summary>
    private long? _gewaehltAngewandt;
    /// <summary>
    /// Error text for the message line; Melden sets it to the failure message or clears it on
    /// success.
    /// </summary>
    private string _meldung;
    /// <summary>
    /// Text of the pending delete question; non-null opens the shared confirmation dialog.
    /// </summary>
    private string _frage;
    /// <summary>
    /// Deferred write that FrageBeantwortet runs after a yes; set together with _frage by the three
    /// delete handlers.
    /// </summary>
    private Func<RaumnutzungErgebnis> _frageHandlung;
    /// <summary>
    /// Kind chosen for a new assignment; starts at the enum default and is set from the picker
    /// value, with null mapped to 0.
    /// </summary>
    private RaumnutzungZuordnungsart _neueArt;
    /// <summary>
    /// Whether the Normwerte import overlay is open; also gates whether the dialog component exists
    /// at all.
    /// </summary>
    private bool _normOffen;
    /// <summary>
    /// Whether the confirmation to remove all imported entries is open.
    /// </summary>
    private bool _entfernenFrage;
    /// <summary>
    /// Status line under the catalog buttons for Normwerte runs; cleared before each new import or
    /// removal attempt.
    /// </summary>
    private string _normMeldung;

    /// <summary>Übernimmt die Vorwahl einmal je neuem Wert und bindet den KI-Zugang an.</summary>
    protected override void OnParametersSet()
    {
        // Compared against the last applied value so re-rendering with the same Gewaehlt does not
        // override a selection the user has since made.
        if (Gewaehlt != _gewaehltAngewandt)
        {
            // Recorded even when the catalog is missing, so the same value is not applied later if
            // the way gains a catalog while Gewaehlt stays unchanged.
            _gewaehltAngewandt = Gewaehlt;
            if (Gewaehlt is { } id && Weg.MitKatalog)
            {
                // ProfilWaehlen also opens the category holding the profile, so a preselected
                // profile shows up expanded in the tree.
                ProfilWaehlen(id);
            }
        }

        // Runs on every parameter pass, before the reference check, so the KI access always
        // carries the day counter of the current way even when the same instance is kept.
        if (KiZugang != null) KiZugang.Nutzungstage = Weg.Nutzungstage;
        // Rebinding happens only when a different instance arrives; the old one is released first
        // so it does not keep calling into this sheet.
        if (ReferenceEquals(_kiZugang, KiZugang)) return;
        _kiZugang?.Loesen(this);
        _kiZugang = KiZugang;
        // Delegates rather than values are passed, so the KI side reads the working state,
        // category name and assignment rows at the moment it asks; the last one re-renders through
        // InvokeAsync so the call is dispatched to this component's renderer.
        _kiZugang?.Anbinden(
            this,
            () => _stand,
            KiKategoriename,
            KiZuordnungszeilen,
            () => InvokeAsync(StateHasChanged));
    }

    /// <summary>Löst den KI-Zugang.</summary>
    public void Dispose()
    {
        // Releases the binding made in OnParametersSet; with no KI access this does nothing.
        _kiZugang?.Loesen(this);
    }

    /// <summary>Der Name der Kategorie des Arbeitsstands, sonst leer.</summary>
    private string KiKategoriename()
    {
        // Empty rather than null when nothing is open; a category id with no matching cached
        // category also yields empty.
        if (_stand == null) return "";
        return Kategorien.FirstOrDefault(k => k.Id == _stand.IdKategorie)?.Bezeichner ?? "";
    }

    /// <summary>
    ///     Die Zuordnungen als Zeilen für den KI-Zugang — laufende Nummer, Art, Schlüssel und Profil; fehlt das Profil,
    ///     bleibt die Profilspalte leer.
    /// </summary>
    private IReadOnlyList<RaumnutzungZuordnungKiZeile> KiZuordnungszeilen()
    {
        // Builds one row per assignment in list order; the first column is a 1-based running
        // number, so the third assignment gets "3".
        var zeilen = new List<RaumnutzungZuordnungKiZeile>(Zuordnungen.Count);
        for (var i = 0; i < Zuordnungen.Count; i++)
        {
            var z = Zuordnungen[i];

            // Das Profil steht in einer der Kategorien — nicht nur in der gewählten.
            var profil = "";
            // Assignments without a profile keep an empty profile column.
            if (z.IdProfil is { } idp)
            {
                // Searches every category, not only the open one, loading each category's profiles
                // into the cache as it goes; the first category containing the id wins.
                foreach (var k in Kategorien)
                {
                    var p = ProfileVon(k.Id).FirstOrDefault(x => x.Id == idp);
                    if (p != null)
                    {
                        profil = p.ToString();
                        break;
                    }
                }
            }

            zeilen.Add(new RaumnutzungZuordnungKiZeile(
                (i + 1).ToString(CultureInfo.InvariantCulture),
                Zuordnungsartname(z.Art),
                z.Schluessel,
                profil));
        }

        return zeilen;
    }

    /// <summary>
    /// Falls back to RaumnutzungWeg.Keiner when no way is passed, so the members below can read Weg
    /// without null checks.
    /// </summary>
    private RaumnutzungWeg Weg => Katalogweg ?? RaumnutzungWeg.Keiner;

    /// <summary>Warum der Katalog nicht gepflegt werden kann — am Weg mitgegeben oder der Standardgrund.</summary>
    private string Sperrgrund => Weg.MitKatalog ? null : Weg.Sperrgrund ?? Texte.GrundOhneTabellen;

    /// <summary>Die gewählte Kategorie.</summary>
    public long? GewaehlteKategorie => _kategorie;

    /// <summary>Das gewählte Profil — siehe <see cref="GewaehlteKategorie" />.</summary>
    public long? GewaehltesProfil => _profil;

    /// <summary>Der Arbeitsstand, wie er gerade steht.</summary>
    public RaumnutzungProfilDaten Arbeitsstand => _stand;

    /// <summary>
    /// Loaded once and cached; a missing delegate or a null result caches the shared empty list,
    /// and only NeuLaden forces a new call.
    /// </summary>
    private IReadOnlyList<RaumnutzungKategorieDaten> Kategorien =>
        _kategorien ??= Weg.Kategorien?.Invoke() ?? KEINE_KATEGORIEN;

    /// <summary>
    /// The profiles of the open category only; with nothing open the shared empty list.
    /// </summary>
    private IReadOnlyList<RaumnutzungProfilDaten> Profile => _kategorie is { } id ? ProfileVon(id) : KEINE_PROFILE;

    /// <summary>
    /// Returns the cached list when present; otherwise asks the way once and caches the result,
    /// including the empty list when there is no profile delegate or it returns null.
    /// </summary>
    private IReadOnlyList<RaumnutzungProfilDaten> ProfileVon(long idKategorie)
    {
        if (_profile.TryGetValue(idKategorie, out var liste)) return liste;
        liste = Weg.Profile?.Invoke(idKategorie) ?? KEINE_PROFILE;
        _profile[idKategorie] = liste;
        return liste;
    }

    /// <summary>
    /// Cached like Kategorien; refreshed after each successful write through Melden and NeuLaden.
    /// </summary>
    private IReadOnlyList<RaumnutzungZuordnungDaten> Zuordnungen =>
        _zuordnungen ??= Weg.Zuordnungen?.Invoke() ?? KEINE_ZUORDNUNGEN;

    /// <summary>
    /// Cached list of ambiguous keys; an empty collection expression stands in when the way has no
    /// delegate or it returns null.
    /// </summary>
    private IReadOnlyList<RaumnutzungMehrdeutigDaten> Mehrdeutige =>
        _mehrdeutige ??= Weg.Mehrdeutige?.Invoke() ?? [];

    /// <summary>
    ///     Voreinstellung setzen oder löschen — nach der Zeile, die der Nutzer gewählt hat. Ohne Änderung wird nichts
    ///     geschrieben.
    /// </summary>
    private async Task VoreinstellungSetzen(RaumnutzungMehrdeutigDaten m, string wert)
    {
        // The select is already disabled without a setter delegate; this return also covers the
        // delete button path.
        if (Weg.VoreinstellungSetzen == null) return;
        // The empty "none" option or a non-numeric value parses to null, which clears the default;
        // long.TryParse on null also fails, so the delete button passing null clears it too.
        var id = long.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : (long?)null;
        // Unchanged choice means no write; for example picking "none" when IdVoreinstellung is
        // already null returns here.
        if (id == m.IdVoreinstellung) return;
        await Melden(Weg.VoreinstellungSetzen(m.Art, m.Code, id));
    }

    /// <summary>Die Zuordnungsarten für das Auswahlfeld.</summary>
    private IReadOnlyList<(int Wert, string Bezeichnung)> Zuordnungsarten =>
    [
        (0, Texte.ZuordnungsartDin),
        (1, Texte.ZuordnungsartIfc),
        (2, Texte.ZuordnungsartHottcad),
        (3, Texte.ZuordnungsartGbxml),
        (4, Texte.ZuordnungsartIfcKategorie),
        (5, Texte.ZuordnungsartRaumname)
    ];

    /// <summary>
    /// The cached category matching _kategorie; null both when nothing is open and when the open id
    /// no longer exists after a reload.
    /// </summary>
    private RaumnutzungKategorieDaten Kategorie =>
        _kategorie is { } id ? Kategorien.FirstOrDefault(k => k.Id == id) : null;

    /// <summary>Meldung, wenn an der gewählten Kategorie nicht geändert werden kann.</summary>
    private string KategorieSperre
    {
        get
        {
            // Without an open category the message asks for a selection; an open but vanished
            // category yields null, so there is no lock.
            if (_kategorie == null) return Texte.TextOhneWahl;
            return Kategorie?.Ausgeliefert == true ? Texte.Ausgeliefert : null;
        }
    }

    /// <summary>„Neues Profil“ legt an der gewählten Kategorie an — nicht in einer ausgelieferten.</summary>
    private string ProfilAnlegenSperre
    {
        get
        {
            // Same rule as KategorieSperre: a new profile may only go into an open, non-delivered
            // category.
            if (_kategorie == null) return Texte.TextOhneWahl;
            return Kategorie?.Ausgeliefert == true ? Texte.Ausgeliefert : null;
        }
    }

    /// <summary>Ein ausgeliefertes Profil darf nicht gelöscht werden.</summary>
    private string ProfilSperre
    {
        get
        {
            // Checks the Ausgeliefert flag of the working state, not of the cached catalog entry.
            if (_profil == null) return Texte.TextOhneWahl;
            return _stand?.Ausgeliefert == true ? Texte.Ausgeliefert : null;
        }
    }

    /// <summary>
    /// Null allows saving; with no working state Speichern returns before consulting this.
    /// </summary>
    private string SpeichernSperre => _stand?.Ausgeliefert == true ? Texte.Ausgeliefert : null;

    /// <summary>
    /// Kinds other than the two named ones are shown as own profiles.
    /// </summary>
    private string Artname(RaumnutzungArt a) => a switch
    {
        RaumnutzungArt.EposMuster => Texte.ArtEposMuster,
        RaumnutzungArt.Din18599 => Texte.ArtDin,
        _ => Texte.ArtEigen
    };

    /// <summary>
    /// Any kind not listed, including the HottCAD kind itself, falls to the HottCAD label.
    /// </summary>
    private string Zuordnungsartname(RaumnutzungZuordnungsart a) => a switch
    {
        RaumnutzungZuordnungsart.DinNummer => Texte.ZuordnungsartDin,
        RaumnutzungZuordnungsart.IfcKlasse => Texte.ZuordnungsartIfc,
        RaumnutzungZuordnungsart.GbxmlRaumtyp => Texte.ZuordnungsartGbxml,
        RaumnutzungZuordnungsart.IfcKategorie => Texte.ZuordnungsartIfcKategorie,
        RaumnutzungZuordnungsart.Raumname => Texte.ZuordnungsartRaumname,
        _ => Texte.ZuordnungsartHottcad
    };

    /// <summary>
    ///     Der Name für einen neuen Eintrag aus dem Stamm; ein leerer Stamm wird „Neu“, ein angehängtes
    ///     Auslassungszeichen fällt weg.
    /// </summary>
    private string Neuname(string stamm)
    {
        // A null, empty or blank stem becomes "Neu"; other stems lose surrounding whitespace, so "
        // Büro " becomes "Büro".
        var s = string.IsNullOrWhiteSpace(stamm) ? "Neu" : stamm.Trim();
        // TrimEnd removes every trailing ellipsis, then Trim drops the space before it, so a
        // button caption "Neues Profil …" yields "Neues Profil".
        return s.EndsWith("…", StringComparison.Ordinal) ? s.TrimEnd('…').Trim() : s;
    }

    /// <summary>
    /// Sizes not listed fall to the persons label.
    /// </summary>
    private string Groessenname(KonditionierungGroesse g) => g switch
    {
        KonditionierungGroesse.Heizen => GroessenTexte.GroesseHeizen,
        KonditionierungGroesse.Kuehlen => GroessenTexte.GroesseKuehlen,
        KonditionierungGroesse.Lueftung => GroessenTexte.GroesseLueftung,
        KonditionierungGroesse.Geraete => GroessenTexte.GroesseGeraete,
        _ => GroessenTexte.GroessePersonen
    };

    /// <summary>
    /// Label for both air-rate fields; it switches with the chosen unit on the next render, while
    /// the field bounds 0 to 20 stay the same for both units.
    /// </summary>
    private string Lufteinheitstext(RaumnutzungProfilDaten s) =>
        s.LuftEinheit == RaumnutzungLuftEinheit.JeFlaeche ? "m³/(h·m²)" : "1/h";

    /// <summary>Anteil intern, auf der Leiste Prozent.</summary>
    private static double? Prozent(double? anteil) =>
        anteil is { } a ? Math.Round(a * 100, 4) : null;

    /// <summary>Die Leiste zeigt Prozent, intern wird der Anteil gespeichert.</summary>
    private static double? Anteil(double? prozent) =>
        prozent is { } p ? Math.Round(p / 100, 6) : null;

    private void ZuordnungsreiterWaehlen()
    {
        // Unlike the other two tabs, choosing this one also clears the error line.
        _segment = SEGMENT_ZUORDNUNG;
        _meldung = null;
    }

    private void SucheGeaendert(ChangeEventArgs e)
    {
        // A null value is treated as empty; trimming means a query of only spaces removes the
        // filter.
        _suche = (e.Value?.ToString() ?? "").Trim();
    }

    /// <summary>Mit Suchtext zeigt jede Kategorie die passenden Profile, auch die zugeklappte.</summary>
    private IReadOnlyList<RaumnutzungProfilDaten> SichtbareProfile(long idKategorie, bool offen)
    {
        // Without search text only the open category lists its profiles, a closed one gets none.
        if (_suche.Length == 0) return offen ? ProfileVon(idKategorie) : KEINE_PROFILE;
        // With search text every category is filtered regardless of open state, matching the
        // profile's ToString case-insensitively in the current culture.
        return ProfileVon(idKategorie)
            .Where(p => p.ToString().Contains(_suche, StringComparison.CurrentCultureIgnoreCase))
            .ToList();
    }

    /// <summary>Die Listenmarke der Kategorie.</summary>
    private RenderFragment Kategoriemarke(RaumnutzungKategorieDaten k) => k.Art switch
    {
        RaumnutzungArt.EposMuster => Marke(Texte.MarkeMitWerten, "mitwerten"),
        RaumnutzungArt.Din18599 => Marke(Texte.TextOhneWerteKurz, "ohnewerte"),
        _ => _ => { }
    };

    /// <summary>Die Listenmarke des Profils.</summary>
    private RenderFragment Profilmarke(RaumnutzungProfilDaten p)
    {
        // Order decides which single badge shows: an empty profile beats an imported one, which
        // beats the delivered or own distinction.
        if (p.IstLeer) return Marke(Texte.TextOhneWerteKurz, "ohnewerte");
        if (p.Eingelesen) return Marke(Texte.Eingelesen, "eingelesen");
        return p.Ausgeliefert ? LeereMarke : Marke(Texte.MarkeEigen, "eigen");
    }

    /// <summary>
    /// The art string becomes both a CSS modifier and a data attribute; for "eigen" the class reads
    /// "epos-raumnutzung-marke epos-raumnutzung-marke--eigen".
    /// </summary>
    private static RenderFragment Marke(string text, string art) => b =>
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-raumnutzung-marke epos-raumnutzung-marke--" + art);
        b.AddAttribute(2, "data-marke", art);
        b.AddContent(3, text);
        b.CloseElement();
    };

    /// <summary>Der Hilfeknopf im Kopf des Blatts.</summary>
    private RenderFragment Kopfpille => b =>
    {
        // Sequence numbers 745 to 747 lie above all others used here, because the same fragment is
        // placed either in the sheet head or in the catalog head.
        b.OpenComponent<InfoKnopf>(745);
        b.AddComponentParameter(746, "Schluessel", HilfeSchluessel);
        b.AddComponentParameter(747, "Dialogname", Texte.Blatt);
        b.CloseComponent();
    };

    /// <summary>Der Editorkopf — der Titel folgt dem Profil, wie es steht.</summary>
    private string Editortitel
    {
        get
        {
            if (_stand == null) return Texte.Editor;
            // Texte.EditorTitel is a format string whose first placeholder receives the profile's
            // ToString, so the title follows edits to the working state on each render.
            return string.Format(CultureInfo.CurrentCulture, Texte.EditorTitel, _stand.ToString());
        }
    }

    /// <summary>Die zweite Zeile des Editorkopfs: Kategorie und ob das Profil bearbeitet werden kann.</summary>
    private string Editorzusatz
    {
        get
        {
            if (_stand == null) return null;
            // The category name and separator are left out when the name is null or empty, leaving
            // only the editable or read-only note.
            var kat = Kategorien.FirstOrDefault(k => k.Id == _stand.IdKategorie)?.Bezeichner;
            return (kat is { Length: > 0 } ? kat + " · " : "") +
                   (_stand.Ausgeliefert ? Texte.ZusatzSchreibgeschuetzt : Texte.ZusatzEditierbar);
        }
    }

    private void KategorieWaehlen(long id)
    {
        // Clicking the open category closes it; clicking another opens and selects it. Either way
        // the profile, working state, preview and message are cleared.
        _kategorie = _kategorie == id ? null : id;
        _profil = null;
        _stand = null;
        _vorschau = null;
        _meldung = null;
    }

    private void ProfilWaehlen(long id)
    {
        // If the id is not among the open category's profiles, the category that contains it is
        // searched across all categories and opened.
        if (Profile.All(p => p.Id != id))
        {
            // Ein gewähltes Profil klappt seine Kategorie auch auf.
            var kat = Kategorien.FirstOrDefault(k => ProfileVon(k.Id).Any(p => p.Id == id));
            // When no category holds the id, the open category stays and the lookup below finds
            // nothing, leaving _profil set and _stand null.
            if (kat != null) _kategorie = kat.Id;
        }

        _profil = id;
        // The working state is rebuilt by calling Kopie on the catalog entry, so the Kennwerte
        // fields bind to that returned object.
        _stand = Profile.FirstOrDefault(p => p.Id == id)?.Kopie();
        _vorschau = null;
        _meldung = null;
    }

    private void Verwerfen()
    {
        // Discarding rebuilds the working state from the cached catalog entry of the selected
        // profile, or null without a selection.
        _stand = _profil is { } id ? Profile.FirstOrDefault(p => p.Id == id)?.Kopie() : null;
        _vorschau = null;
        _meldung = null;
    }

    /// <summary>Die Texte am Weg — voreingestellt, solange der Weg sie nicht mitgibt.</summary>
    private NormwerteTexte Normtexte => Weg.Normwerte?.Texte ?? new NormwerteTexte();

    /// <summary>Ob am Weg Normwerte geladen und eingelesen werden können.</summary>
    private bool MitNormwerten => Weg.Normwerte is { Laden: not null, Einlesen: not null };

    /// <summary>Ob der Einlese-Dialog gerade offen ist.</summary>
    public bool NormwerteOffen => _normOffen;

    /// <summary>Die Anzahl der eingelesenen Einträge.</summary>
    private int Eingelesene => Weg.Normwerte?.Eingelesene?.Invoke() ?? 0;

    /// <summary>
    /// Null means removal is allowed; with zero imported entries the button is marked disabled and
    /// EntfernenFragen shows this reason instead.
    /// </summary>
    private string EntfernenSperre =>
        Eingelesene == 0 ? Normtexte.SperreKeine : null;

    /// <summary>„Alle eingelesenen entfernen?“ — mit der Anzahl aus dem Speicher.</summary>
    private string EntfernenFrage =>
        string.Format(CultureInfo.CurrentCulture, Normtexte.FrageEntfernen, Eingelesene);

    private void EntfernenFragen()
    {
        // Cleared first so a previous run's status does not stay beside the new attempt.
        _normMeldung = null;
        if (EntfernenSperre is { } warum)
        {
            _normMeldung = warum;
            return;
        }

        _entfernenFrage = true;
    }

    /// <summary>Der Einlese-Dialog ist zu; ein mitgegebenes Ergebnis wird gemeldet.</summary>
    private async Task NormwerteGeschlossen(RaumnutzungErgebnis e)
    {
        // Closes the overlay first; a null result means the dialog closed without running
        // anything.
        _normOffen = false;
        if (e == null) return;
        await NormwerteGeschrieben(e);
    }

    /// <summary>
    ///     Nach dem Lauf — die Meldung steht im Blatt, und ein ausgelieferter Arbeitsstand wird aus dem neu geladenen
    ///     Katalog übernommen.
    /// </summary>
    private async Task NormwerteGeschrieben(RaumnutzungErgebnis e)
    {
        // Melden sets or clears the error line and, on success, reloads the caches and notifies
        // the parent.
        await Melden(e);
        if (!e.Ok) return;
        // On success the run's message goes into the Normwerte status line under the buttons.
        _normMeldung = e.Meldung;
        // A delivered working state is reloaded from the refreshed catalog so it shows the new
        // values; an edited non-delivered state is kept.
        if (_stand is { Ausgeliefert: true }) Verwerfen();
    }

    private async Task EntfernenBeantwortet(bool? ja)
    {
        _entfernenFrage = false;
        // Closes on any answer; only an explicit yes with a removal delegate present writes
        // anything.
        if (ja != true || Weg.Normwerte?.Entfernen == null) return;
        await NormwerteGeschrieben(Weg.Normwerte.Entfernen());
    }

    /// <summary>
    /// Clears every cache so the next access of Kategorien, ProfileVon, Zuordnungen or Mehrdeutige
    /// calls the way again; it does not touch the selection or working state.
    /// </summary>
    private void NeuLaden()
    {
        _kategorien = null;
        _profile.Clear();
        _zuordnungen = null;
        _mehrdeutige = null;
    }

    /// <summary>Meldung und Nachladen des Katalogs — der Aufrufer erfährt von jeder gelungenen Änderung.</summary>
    private async Task Melden(RaumnutzungErgebnis e)
    {
        // A failure leaves the caches and the parent untouched and shows the message; success
        // clears the error line.
        _meldung = e.Ok ? null : e.Meldung;
        if (!e.Ok) return;
        // The caches are cleared before the parent is awaited, so a re-render triggered by the
        // parent already reads fresh data.
        NeuLaden();
        if (Geaendert.HasDelegate) await Geaendert.InvokeAsync();
    }

    private async Task KategorieNeu()
    {
        if (Weg.KategorieAnlegen == null) return;
        // The name comes from the button caption through Neuname; the two empty strings are passed
        // as further arguments to the way's create delegate.
        var e = Weg.KategorieAnlegen(Neuname(Texte.KnopfKategorieNeu), "", "");
        // The new id is selected before Melden reloads, so the next render opens the new category;
        // a zero or negative id leaves the selection as it was.
        if (e.Ok && e.Id > 0)
        {
            _kategorie = e.Id;
            _profil = null;
            _stand = null;
        }

        await Melden(e);
    }

    private async Task KategorieDuplizieren()
    {
        // Without a duplicate delegate or an open category that still exists, the click does
        // nothing and shows no message.
        if (Weg.KategorieDuplizieren == null || Kategorie is not { } k) return;
        // The copy is named after the source category through Neuname.
        var e = Weg.KategorieDuplizieren(k.Id, Neuname(k.Bezeichner));
        if (e.Ok && e.Id > 0)
        {
            _kategorie = e.Id;
            _profil = null;
            _stand = null;
        }

        await Melden(e);
    }

    private void KategorieLoeschenFragen()
    {
        // Silent return without a delete delegate or open category; a lock is shown in the message
        // line instead of asking.
        if (Weg.KategorieLoeschen == null || Kategorie is not { } k) return;
        if (KategorieSperre is { } warum)
        {
            _meldung = warum;
            return;
        }

        _frage = string.Format(CultureInfo.CurrentCulture, Texte.FrageKategorieLoeschen, k.Bezeichner);
        // The lambda captures this category's id, so the write later targets it even if the
        // selection changes while the question is open.
        _frageHandlung = () => Weg.KategorieLoeschen(k.Id);
    }

    private async Task ProfilNeu()
    {
        // Requires an open category; its id becomes IdKategorie of the new profile.
        if (Weg.ProfilAnlegen == null || _kategorie is not { } idKat) return;
        if (ProfilAnlegenSperre is { } warum)
        {
            _meldung = warum;
            return;
        }

        var neu = new RaumnutzungProfilDaten
        {
            IdKategorie = idKat, Bezeichner = Neuname(Texte.KnopfProfilNeu)
        };
        // The new profile carries only category and name; the way assigns everything else.
        var erg = Weg.ProfilAnlegen(neu);
        // The id is stored before Melden so that, after the caches are cleared, the lookup below
        // reads the reloaded list that contains the new profile.
        if (erg.Ok && erg.Id > 0) _profil = erg.Id;
        await Melden(erg);
        // The working state is copied only after Melden, because reading Profile earlier would hit
        // the stale cache without the new entry.
        if (erg.Ok && _profil is { } id)
            _stand = Profile.FirstOrDefault(p => p.Id == id)?.Kopie();
    }

    private async Task ProfilDuplizieren()
    {
        if (Weg.ProfilDuplizieren == null || _profil is not { } id) return;
        // The source's name feeds Neuname; if it is not in the open category's cache the empty
        // stem makes the name "Neu".
        var quelle = Profile.FirstOrDefault(p => p.Id == id);
        // The open category is passed as target and may be null when the profile was selected
        // without one.
        var erg = Weg.ProfilDuplizieren(id, _kategorie, Neuname(quelle?.Bezeichner ?? ""));
        if (erg.Ok && erg.Id > 0) _profil = erg.Id;
        await Melden(erg);
        // The new id is looked up in the open category after the reload; if it is not there,
        // _stand becomes null.
        if (erg.Ok && _profil is { } neu)
            _stand = Profile.FirstOrDefault(p => p.Id == neu)?.Kopie();
    }

    private void ProfilLoeschenFragen()
    {
        // Silent return without a delete delegate or selected profile; a delivered working state
        // shows the lock message instead.
        if (Weg.ProfilLoeschen == null || _profil is not { } id) return;
        if (ProfilSperre is { } warum)
        {
            _meldung = warum;
            return;
        }

        var profil = Profile.FirstOrDefault(x => x.Id == id);
        var frage = string.Format(CultureInfo.CurrentCulture, Texte.FrageProfilLoeschen, profil?.Bezeichner ?? "");
        // The assignment count comes from the way; without that delegate it counts as zero.
        var zuordnungen = Weg.ZuordnungenAuf?.Invoke(id) ?? 0;
        // With assignments the question gets a second sentence; for 3 assignments
        // Texte.FrageProfilZuordnung is formatted with 3 and appended after a space.
        if (zuordnungen > 0)
            frage += " " + string.Format(CultureInfo.CurrentCulture, Texte.FrageProfilZuordnung, zuordnungen);
        _frage = frage;
        // Captures the id so the delete still targets this profile after the selection changes.
        _frageHandlung = () => Weg.ProfilLoeschen(id);
    }

    private async Task Speichern()
    {
        // Without a working state there is nothing to save.
        if (_stand is not { } s) return;
        if (SpeichernSperre is { } warum)
        {
            _meldung = warum;
            return;
        }

        // A zero or negative id means the profile is not stored yet and is created; otherwise it
        // is updated. A missing delegate yields a failure carrying Texte.GrundOhneTabellen rather
        // than an exception.
        var erg = s.Id <= 0
            ? Weg.ProfilAnlegen?.Invoke(s) ?? RaumnutzungErgebnis.Fehler(Texte.GrundOhneTabellen)
            : Weg.ProfilAendern?.Invoke(s) ?? RaumnutzungErgebnis.Fehler(Texte.GrundOhneTabellen);
        // A creation returns the new id, which becomes the selection; an update with id 0 keeps
        // the current one.
        if (erg.Ok && erg.Id > 0) _profil = erg.Id;
        await Melden(erg);
        // Re-copying after the reload replaces the edited state with what the way stored.
        if (erg.Ok && _profil is { } id)
            _stand = Profile.FirstOrDefault(p => p.Id == id)?.Kopie();
    }

    private void VorschauRechnen()
    {
        if (Weg.Vorschau == null || _stand is not { } s) return;
        // The preview is computed from the current unsaved working state; the two further
        // arguments are passed as null.
        _vorschau = Weg.Vorschau(s, null, null);
        _meldung = null;
        // Switches to the preview tab so the result is visible right away.
        _segment = SEGMENT_VORSCHAU;
    }

    private async Task ZuordnungSetzen(RaumnutzungZuordnungDaten zu, string wert)
    {
        if (Weg.ZuordnungSetzen == null) return;
        // The empty option or a non-numeric value gives null, which sets the assignment to no
        // profile; unlike the default setting there is no check for an unchanged value.
        var id = long.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n)
            ? n
            : (long?)null;
        await Melden(Weg.ZuordnungSetzen(zu.Art, zu.Schluessel, id));
    }

    private async Task ZuordnungAnlegen()
    {
        if (Weg.ZuordnungSetzen == null) return;
        // A new row is created without a profile; the profile is chosen afterwards in its select.
        var erg = Weg.ZuordnungSetzen(_neueArt, _neuerSchluessel, null);
        // The typed key is kept after a failure so the user can correct it.
        if (erg.Ok) _neuerSchluessel = "";
        await Melden(erg);
    }

    private void ZuordnungLoeschenFragen(RaumnutzungZuordnungDaten zu)
    {
        if (Weg.ZuordnungLoeschen == null) return;
        // Delivered assignments cannot be deleted; the button is only marked disabled, so the
        // click lands here and shows the lock.
        if (zu.Ausgeliefert)
        {
            _meldung = Texte.Ausgeliefert;
            return;
        }

        _frage = string.Format(CultureInfo.CurrentCulture, Texte.FrageZuordnungLoeschen, zu.Schluessel);
        _frageHandlung = () => Weg.ZuordnungLoeschen(zu.Id);
    }

    private async Task FrageBeantwortet(bool? ja)
    {
        // The action is taken before the fields are cleared, because clearing _frageHandlung first
        // would lose it.
        var hd = _frageHandlung;
        _frage = null;
        _frageHandlung = null;
        // Any answer closes the dialog; only an explicit yes runs the stored write.
        if (ja != true || hd == null) return;
        var erg = hd();
        // After any successful delete, whether of a category, profile or assignment, the profile
        // selection, working state and preview are reset.
        if (erg.Ok)
        {
            _profil = null;
            _stand = null;
            _vorschau = null;
        }

        await Melden(erg);
        // After the reload, Kategorie is null when the open category was just deleted, so the
        // selection is dropped; it is also null when nothing was open.
        if (erg.Ok && Kategorie == null) _kategorie = null;
    }

    /// <summary>Das Blatt: Kopf, Sperr- oder Meldezeile, die beiden Spalten und die Rückfragen.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // Inside a host the extra modifier class is added and the own head with the instant hint
        // is left out.
        builder.AddAttribute(1, "class", "epos-raumnutzung" + (HinweisImWirt ? " epos-raumnutzung--blatt" : ""));
        if (!HinweisImWirt)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "epos-dialog-kopf epos-raumnutzung-kopf");
            builder.OpenElement(4, "p");
            builder.AddAttribute(5, "class", "epos-leisezeile epos-raumnutzung-sofort");
            builder.AddContent(6, Texte.HinweisSofort);
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n            ");
            // The help button sits here only without a host; BaumBauen places it in the catalog
            // head otherwise.
            builder.AddContent(8, Kopfpille);
            builder.CloseElement();
        }

        // Without a catalog only the reason is shown; tree, editor and dialogs are not rendered at
        // all.
        if (Sperrgrund is { } warum)
        {
            builder.OpenElement(9, "p");
            builder.AddAttribute(10, "class", "epos-raumnutzung-sperrzeile");
            builder.AddAttribute(11, "role", "status");
            builder.AddContent(12, warum);
            builder.CloseElement();
        }
        else
        {
            // The error line appears above both columns and stays until a later action clears it.
            if (_meldung != null)
            {
                builder.OpenElement(13, "p");
                builder.AddAttribute(14, "class", "epos-raumnutzung-meldung");
                builder.AddAttribute(15, "role", "alert");
                builder.AddContent(16, _meldung);
                builder.CloseElement();
            }

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "epos-raumnutzung-spalten");
            BaumBauen(builder);
            EditorBauen(builder);
            builder.CloseElement();

            // The dialogs are rendered after the columns, and only when the catalog is available.
            RueckfragenBauen(builder);
        }

        builder.CloseElement();
    }

    /// <summary>Die Katalogkarte — Suche, Baum (Kategorien aufklappbar) und die Knöpfe darunter.</summary>
    private void BaumBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(19, "section");
        builder.AddAttribute(20, "class", "epos-raumnutzung-karte epos-raumnutzung-baum");
        builder.AddAttribute(21, "aria-label", Texte.Katalog);
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "epos-raumnutzung-kartenkopf");
        builder.OpenElement(24, "h2");
        builder.AddAttribute(25, "class", "epos-raumnutzung-ueberschrift");
        builder.AddContent(26, Texte.Katalog);
        builder.CloseElement();
        builder.AddMarkupContent(27, "\r\n                    ");
        builder.OpenElement(28, "input");
        builder.AddAttribute(29, "type", "search");
        builder.AddAttribute(30, "class", "epos-eingabe epos-raumnutzung-suche");
        builder.AddAttribute(31, "placeholder", Texte.LabelSuche);
        builder.AddAttribute(32, "aria-label", Texte.LabelSuche);
        builder.AddAttribute(33, "value", _suche);
        builder.AddAttribute(34, "oninput",
            EventCallback.Factory.Create<ChangeEventArgs>(this, SucheGeaendert));
        builder.CloseElement();
        // The help button moves into the catalog head only when the sheet sits in a host, the
        // inverse of BuildRenderTree.
        if (HinweisImWirt)
            builder.AddContent(35, Kopfpille);
        builder.CloseElement();
        builder.AddMarkupContent(36, "\r\n                ");

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "epos-raumnutzung-rollbereich epos-raumnutzung-baumrolle");
        // The empty hint is shown above the table, which is still rendered with its header row.
        if (Kategorien.Count == 0)
        {
            builder.OpenElement(39, "p");
            builder.AddAttribute(40, "class", "epos-leisezeile epos-raumnutzung-leer");
            builder.AddContent(41, Texte.TextLeer);
            builder.CloseElement();
        }

        builder.OpenElement(42, "table");
        builder.AddAttribute(43, "class", "epos-raumnutzung-baumtabelle");
        builder.AddMarkupContent(44, "<colgroup><col>\r\n                            <col class=\"epos-raumnutzung-sp-kennzeichen\"></colgroup>\r\n                        ");
        builder.OpenElement(45, "thead");
        builder.OpenElement(46, "tr");
        builder.OpenElement(47, "th");
        builder.AddAttribute(48, "scope", "col");
        builder.AddContent(49, Texte.SpalteProfil);
        builder.CloseElement();
        builder.AddMarkupContent(50, "\r\n                                ");
        builder.OpenElement(51, "th");
        builder.AddAttribute(52, "scope", "col");
        builder.AddContent(53, Texte.SpalteKennzeichen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(54, "\r\n                        ");
        builder.OpenElement(55, "tbody");
        // Each category row is followed by its visible profile rows in the same tbody, forming a
        // flat table that reads as a tree.
        foreach (var kat in Kategorien)
        {
            var kategorie = kat;
            // Only the category whose id equals _kategorie counts as open.
            var offen = kategorie.Id == _kategorie;
            var profile = SichtbareProfile(kategorie.Id, offen);
            builder.OpenElement(56, "tr");
            builder.AddAttribute(57, "class", "epos-raumnutzung-kategorie");
            builder.AddAttribute(58, "data-kategorie", kategorie.Id);
            // Category rows are keyed by id; profile and empty-hint rows use prefixed string keys
            // so sibling rows in this tbody keep distinct keys.
            builder.SetKey(kategorie.Id);
            builder.OpenElement(59, "td");
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "type", "button");
            builder.AddAttribute(62, "class", "epos-textknopf epos-raumnutzung-kategorie-waehlen");
            builder.AddAttribute(63, "aria-expanded", offen ? "true" : "false");
            builder.AddAttribute(64, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => KategorieWaehlen(kategorie.Id)));
            if (kategorie.Ausgeliefert)
            {
                builder.OpenComponent<Kennzeichen>(65);
                builder.AddComponentParameter(66, "Kurztext", Texte.Ausgeliefert);
                builder.CloseComponent();
            }

            builder.AddContent(67, kategorie.Bezeichner);
            builder.CloseElement();
            // The kind label is skipped when it equals the category's name, to avoid showing the
            // same text twice.
            if (Artname(kategorie.Art) is { } artname && artname != kategorie.Bezeichner)
            {
                builder.OpenElement(68, "span");
                builder.AddAttribute(69, "class", "epos-raumnutzung-art");
                builder.AddContent(70, artname);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.AddMarkupContent(71, "\r\n                                    ");
            builder.OpenElement(72, "td");
            builder.AddContent(73, Kategoriemarke(kategorie));
            builder.CloseElement();
            builder.CloseElement();

            // The empty-category hint is only shown for the open category without a search; during
            // a search an empty match list shows nothing.
            if (offen && profile.Count == 0 && _suche.Length == 0)
            {
                builder.OpenElement(74, "tr");
                builder.AddAttribute(75, "class", "epos-raumnutzung-unterzeile");
                builder.SetKey("leer" + kategorie.Id);
                builder.OpenElement(76, "td");
                builder.AddAttribute(77, "colspan", "2");
                builder.AddAttribute(78, "class", "epos-leisezeile epos-raumnutzung-kategorie-leer");
                builder.AddContent(79, Texte.TextKategorieLeer);
                builder.CloseElement();
                builder.CloseElement();
            }

            foreach (var prof in profile)
            {
                var profil = prof;
                // The row of the selected profile gets aria-selected and aria-pressed set to
                // "true".
                var pOffen = profil.Id == _profil;
                builder.OpenElement(80, "tr");
                builder.AddAttribute(81, "class", "epos-raumnutzung-profil");
                builder.AddAttribute(82, "data-profil", profil.Id);
                builder.AddAttribute(83, "aria-selected", pOffen ? "true" : "false");
                builder.SetKey("p" + profil.Id);
                builder.OpenElement(84, "td");
                builder.OpenElement(85, "button");
                builder.AddAttribute(86, "type", "button");
                builder.AddAttribute(87, "class", "epos-textknopf epos-raumnutzung-profil-waehlen");
                builder.AddAttribute(88, "aria-pressed", pOffen ? "true" : "false");
                builder.AddAttribute(89, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => ProfilWaehlen(profil.Id)));
                builder.AddContent(90, profil.ToString());
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(91, "\r\n                                        ");
                builder.OpenElement(92, "td");
                builder.AddContent(93, Profilmarke(profil));
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(94, "\r\n                ");

        builder.OpenElement(95, "div");
        builder.AddAttribute(96, "class", "epos-raumnutzung-baumknoepfe");
        // Each catalog button appears only when the way provides the matching delegate.
        if (Weg.KategorieAnlegen != null)
        {
            builder.OpenElement(97, "button");
            builder.AddAttribute(98, "type", "button");
            builder.AddAttribute(99, "class", "epos-knopf epos-raumnutzung-kategorie-neu");
            builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KategorieNeu));
            builder.AddContent(101, Texte.KnopfKategorieNeu);
            builder.CloseElement();
        }

        if (Weg.KategorieDuplizieren != null)
        {
            builder.OpenElement(102, "button");
            builder.AddAttribute(103, "type", "button");
            builder.AddAttribute(104, "class", "epos-knopf epos-raumnutzung-kategorie-duplizieren");
            // Only marked disabled without an open category; the handler still runs and returns
            // silently.
            builder.AddAttribute(105, "aria-disabled", _kategorie == null ? "true" : null);
            builder.AddAttribute(106, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, KategorieDuplizieren));
            builder.AddContent(107, Texte.KnopfDuplizieren);
            builder.CloseElement();
        }

        if (Weg.KategorieLoeschen != null)
        {
            builder.OpenElement(108, "button");
            builder.AddAttribute(109, "type", "button");
            builder.AddAttribute(110, "class", "epos-knopf epos-raumnutzung-kategorie-loeschen");
            // The lock text doubles as tooltip; a null title attribute is left out by Blazor.
            builder.AddAttribute(111, "aria-disabled", KategorieSperre == null ? null : "true");
            builder.AddAttribute(112, "title", KategorieSperre);
            builder.AddAttribute(113, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, KategorieLoeschenFragen));
            builder.AddContent(114, Texte.KnopfLoeschen);
            builder.CloseElement();
        }

        if (Weg.ProfilAnlegen != null)
        {
            builder.OpenElement(115, "button");
            builder.AddAttribute(116, "type", "button");
            builder.AddAttribute(117, "class", "epos-knopf epos-raumnutzung-profil-neu");
            builder.AddAttribute(118, "aria-disabled", ProfilAnlegenSperre == null ? null : "true");
            builder.AddAttribute(119, "title", ProfilAnlegenSperre);
            builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProfilNeu));
            builder.AddContent(121, Texte.KnopfProfilNeu);
            builder.CloseElement();
        }

        if (Weg.ProfilDuplizieren != null)
        {
            builder.OpenElement(122, "button");
            builder.AddAttribute(123, "type", "button");
            builder.AddAttribute(124, "class", "epos-knopf epos-raumnutzung-profil-duplizieren");
            // Marked disabled without a selected profile; ProfilDuplizieren then returns without
            // action.
            builder.AddAttribute(125, "aria-disabled", _profil == null ? "true" : null);
            builder.AddAttribute(126, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, ProfilDuplizieren));
            builder.AddContent(127, Texte.KnopfDuplizieren);
            builder.CloseElement();
        }

        if (Weg.ProfilLoeschen != null)
        {
            builder.OpenElement(128, "button");
            builder.AddAttribute(129, "type", "button");
            builder.AddAttribute(130, "class", "epos-knopf epos-raumnutzung-profil-loeschen");
            builder.AddAttribute(131, "aria-disabled", ProfilSperre == null ? null : "true");
            builder.AddAttribute(132, "title", ProfilSperre);
            builder.AddAttribute(133, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, ProfilLoeschenFragen));
            builder.AddContent(134, Texte.KnopfLoeschen);
            builder.CloseElement();
        }

        // The import buttons appear only when the way can load and import standard values and the
        // open category is flagged as standard.
        if (MitNormwerten && Kategorie?.IstNorm == true)
        {
            builder.OpenElement(135, "button");
            builder.AddAttribute(136, "type", "button");
            builder.AddAttribute(137, "class", "epos-knopf epos-raumnutzung-normwerte-einlesen");
            builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // Clears the old status and opens the overlay that RueckfragenBauen renders.
                _normMeldung = null;
                _normOffen = true;
            }));
            builder.AddContent(139, Normtexte.KnopfEinlesen);
            builder.CloseElement();
            // The removal button additionally needs a removal delegate and is marked disabled
            // while nothing has been imported.
            if (Weg.Normwerte?.Entfernen != null)
            {
                builder.OpenElement(140, "button");
                builder.AddAttribute(141, "type", "button");
                builder.AddAttribute(142, "class", "epos-knopf epos-raumnutzung-normwerte-entfernen");
                builder.AddAttribute(143, "aria-disabled", EntfernenSperre == null ? null : "true");
                builder.AddAttribute(144, "title", EntfernenSperre);
                builder.AddAttribute(145, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, EntfernenFragen));
                builder.AddContent(146, Normtexte.KnopfEntfernen);
                builder.CloseElement();
            }
        }

        // The CSV exchange gets its own sub-way and the cached categories.
        builder.OpenComponent<RaumnutzungCsvAustausch>(147);
        builder.AddComponentParameter(148, "Weg", Weg.Csv);
        builder.AddComponentParameter(149, "Kategorien", Kategorien);
        // After a CSV import the caches are cleared and the parent notified, without going through
        // Melden, so the error line is left as it is.
        builder.AddComponentParameter(150, "Geaendert", EventCallback.Factory.Create(this, async () =>
        {
            NeuLaden();
            if (Geaendert.HasDelegate) await Geaendert.InvokeAsync();
        }));
        builder.CloseComponent();

        // The project-file import is offered only when the way allows it.
        if (Weg.ProjektdateiFreigegeben)
        {
            builder.OpenElement(151, "div");
            builder.AddAttribute(152, "class", "epos-raumnutzung-projektdatei");
            builder.OpenComponent<ProjektdateiProfile>(153);
            builder.AddComponentParameter(154, "Weg", Weg.Projektdatei);
            builder.AddComponentParameter(155, "Knopftext", Weg.Projektdatei?.Texte.KnopfBlatt);
            // A successful takeover is reported as a good result, so Melden reloads the caches and
            // notifies the parent.
            builder.AddComponentParameter(156, "Uebernommen",
                EventCallback.Factory.Create(this, () => Melden(RaumnutzungErgebnis.Gut)));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        // The Normwerte status sits inside the catalog section, below its buttons.
        if (_normMeldung != null)
        {
            builder.OpenElement(157, "p");
            builder.AddAttribute(158, "class", "epos-leisezeile epos-raumnutzung-normwerte-meldung");
            builder.AddAttribute(159, "role", "status");
            builder.AddContent(160, _normMeldung);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(161, "\r\n\r\n            ");
    }

    /// <summary>Die Editorkarte — Kopf mit den Reitern, darunter der gewählte Reiter.</summary>
    private void EditorBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(162, "section");
        builder.AddAttribute(163, "class", "epos-raumnutzung-karte epos-raumnutzung-editor");
        builder.AddAttribute(164, "aria-label", Texte.Editor);
        builder.OpenElement(165, "div");
        builder.AddAttribute(166, "class", "epos-raumnutzung-kartenkopf");
        builder.OpenElement(167, "h2");
        builder.AddAttribute(168, "class", "epos-raumnutzung-ueberschrift");
        builder.AddContent(169, Editortitel);
        builder.CloseElement();
        // The subtitle only appears with an open profile.
        if (Editorzusatz is { } zusatz)
        {
            builder.OpenElement(170, "span");
            builder.AddAttribute(171, "class", "epos-leisezeile epos-raumnutzung-zusatz");
            builder.AddContent(172, zusatz);
            builder.CloseElement();
        }

        builder.OpenElement(173, "div");
        builder.AddAttribute(174, "class", "epos-raumnutzung-reiter epos-segment");
        builder.AddAttribute(175, "role", "tablist");
        builder.OpenElement(176, "button");
        builder.AddAttribute(177, "type", "button");
        builder.AddAttribute(178, "class", "epos-knopf epos-raumnutzung-reiter-profile");
        builder.AddAttribute(179, "role", "tab");
        // bool.ToString gives "True" or "False"; lowercasing yields the "true"/"false" values ARIA
        // expects.
        builder.AddAttribute(180, "aria-selected", (_segment == SEGMENT_KENNWERTE).ToString().ToLowerInvariant());
        builder.AddAttribute(181, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => { _segment = SEGMENT_KENNWERTE; }));
        builder.AddContent(182, Texte.SegmentKennwerte);
        builder.CloseElement();
        builder.AddMarkupContent(183, "\r\n                        ");
        builder.OpenElement(184, "button");
        builder.AddAttribute(185, "type", "button");
        builder.AddAttribute(186, "class", "epos-knopf epos-raumnutzung-reiter-vorschau");
        builder.AddAttribute(187, "role", "tab");
        builder.AddAttribute(188, "aria-selected", (_segment == SEGMENT_VORSCHAU).ToString().ToLowerInvariant());
        builder.AddAttribute(189, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => { _segment = SEGMENT_VORSCHAU; }));
        builder.AddContent(190, Texte.KnopfVorschau);
        builder.CloseElement();
        builder.AddMarkupContent(191, "\r\n                        ");
        builder.OpenElement(192, "button");
        builder.AddAttribute(193, "type", "button");
        builder.AddAttribute(194, "class", "epos-knopf epos-raumnutzung-reiter-zuordnung");
        builder.AddAttribute(195, "role", "tab");
        builder.AddAttribute(196, "aria-selected", (_segment == SEGMENT_ZUORDNUNG).ToString().ToLowerInvariant());
        builder.AddAttribute(197, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, ZuordnungsreiterWaehlen));
        builder.AddContent(198, Texte.ReiterZuordnung);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(199, "\r\n                ");

        builder.OpenElement(200, "div");
        builder.AddAttribute(201, "class", "epos-raumnutzung-rollbereich epos-raumnutzung-profilrolle");
        // Only the active tab's content is built; the others leave no elements in the tree.
        if (_segment == SEGMENT_KENNWERTE)
            KennwerteBauen(builder);
        else if (_segment == SEGMENT_VORSCHAU)
            VorschauBauen(builder);
        else
            ZuordnungenBauen(builder);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Der Reiter Kennwerte: Kopfangaben, Zeiten, Sollwerte, Luft, Lasten, Profilbild und die Knöpfe.</summary>
    private void KennwerteBauen(RenderTreeBuilder builder)
    {
        // Without a working state the tab shows only a hint and no fields or buttons.
        if (_stand == null)
        {
            builder.OpenElement(202, "p");
            builder.AddAttribute(203, "class", "epos-leisezeile epos-raumnutzung-ohnewahl");
            builder.AddContent(204, Texte.TextOhneWahl);
            builder.CloseElement();
            return;
        }

        var s = _stand;
        // Delivered profiles are shown read-only: text fields get NurLesen and other inputs are
        // inactive.
        var lesend = s.Ausgeliefert;
        if (lesend)
        {
            builder.OpenElement(205, "p");
            builder.AddAttribute(206, "class", "epos-leisezeile epos-raumnutzung-lesend");
            builder.AddContent(207, Texte.Ausgeliefert);
            builder.CloseElement();
        }

        if (s.Eingelesen)
        {
            builder.OpenElement(208, "p");
            builder.AddAttribute(209, "class", "epos-leisezeile epos-raumnutzung-eingelesen");
            builder.AddContent(210, string.Format(CultureInfo.CurrentCulture, Texte.EingelesenAus,
                s.WerteQuelle, s.WerteDatum));
            builder.CloseElement();
        }

        // The no-values note is limited to stored profiles; a profile with id 0 or below has not
        // been saved yet.
        if (s.IstLeer && s.Id > 0)
        {
            builder.OpenElement(211, "div");
            builder.AddAttribute(212, "class", "epos-raumnutzung-ohnewerte");
            builder.AddAttribute(213, "role", "note");
            builder.OpenElement(214, "span");
            builder.AddAttribute(215, "class", "epos-raumnutzung-ohnewerte-text");
            builder.AddContent(216, Texte.TextOhneWerte);
            builder.CloseElement();
            if (Weg.ProfilDuplizieren != null)
            {
                builder.OpenElement(217, "button");
                builder.AddAttribute(218, "type", "button");
                builder.AddAttribute(219, "class", "epos-knopf epos-raumnutzung-ohnewerte-duplizieren");
                builder.AddAttribute(220, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, ProfilDuplizieren));
                builder.AddContent(221, Texte.KnopfDuplizieren);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.OpenComponent<Formularraster>(222);
        builder.AddAttribute(223, "KindInhalt", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<Textfeld>(224);
            b2.AddComponentParameter(225, "Bezeichnung", Texte.LabelNummer);
            // Each WertChanged closure writes straight into s, the working state captured at
            // render time; a null text is stored as empty.
            b2.AddComponentParameter(226, "Wert", s.Nummer);
            b2.AddComponentParameter(227, "Hoechstlaenge", (int?)20);
            b2.AddComponentParameter(228, "NurLesen", lesend);
            b2.AddComponentParameter(229, "WertChanged",
                EventCallback.Factory.Create<string>(this, v => { s.Nummer = v ?? ""; }));
            b2.CloseComponent();
            b2.AddMarkupContent(230, "\r\n                                ");
            b2.OpenComponent<Textfeld>(231);
            b2.AddComponentParameter(232, "Bezeichnung", Texte.LabelName);
            b2.AddComponentParameter(233, "Wert", s.Bezeichner);
            b2.AddComponentParameter(234, "Hoechstlaenge", (int?)80);
            b2.AddComponentParameter(235, "NurLesen", lesend);
            b2.AddComponentParameter(236, "WertChanged",
                EventCallback.Factory.Create<string>(this, v => { s.Bezeichner = v ?? ""; }));
            b2.CloseComponent();
            b2.AddMarkupContent(237, "\r\n                                ");
            b2.OpenComponent<Textfeld>(238);
            b2.AddComponentParameter(239, "Bezeichnung", Texte.LabelBeschreibung);
            b2.AddComponentParameter(240, "Wert", s.Beschreibung);
            b2.AddComponentParameter(241, "Hoechstlaenge", (int?)400);
            b2.AddComponentParameter(242, "NurLesen", lesend);
            b2.AddComponentParameter(243, "WertChanged",
                EventCallback.Factory.Create<string>(this, v => { s.Beschreibung = v ?? ""; }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();

        // Die Nutzungszeiten.
        builder.OpenComponent<Formulargruppe>(244);
        builder.AddComponentParameter(245, "Titel", Texte.GruppeZeit);
        builder.AddAttribute(246, "KindInhalt", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<Formularraster>(247);
            b2.AddAttribute(248, "KindInhalt", (RenderFragment)(b3 =>
            {
                // Each Ganzzahl call takes eight sequence numbers, so 249 uses 249 to 256, the
                // markup takes 257 and the next field starts at 258.
                Ganzzahl(b3, 249, Texte.LabelNutzungVon, s.NutzungVon, !lesend, v => s.NutzungVon = v);
                b3.AddMarkupContent(257, "\r\n                                        ");
                Ganzzahl(b3, 258, Texte.LabelNutzungBis, s.NutzungBis, !lesend, v => s.NutzungBis = v);
                b3.AddMarkupContent(266, "\r\n                                        ");
                Ganzzahl(b3, 267, Texte.LabelBetriebVon, s.BetriebVon, !lesend, v => s.BetriebVon = v);
                b3.AddMarkupContent(275, "\r\n                                        ");
                Ganzzahl(b3, 276, Texte.LabelBetriebBis, s.BetriebBis, !lesend, v => s.BetriebBis = v);
                b3.AddMarkupContent(284, "\r\n                                        ");
                b3.OpenComponent<Textfeld>(285);
                b3.AddComponentParameter(286, "Bezeichnung", Texte.LabelWoche);
                b3.AddComponentParameter(287, "Wert", s.NutzungstageWoche);
                b3.AddComponentParameter(288, "Hoechstlaenge", (int?)7);
                b3.AddComponentParameter(289, "NurLesen", lesend);
                b3.AddComponentParameter(290, "WertChanged",
                    EventCallback.Factory.Create<string>(this, v => { s.NutzungstageWoche = v ?? ""; }));
                b3.CloseComponent();
                b3.AddMarkupContent(291, "\r\n                                        ");
                b3.OpenComponent<Schalter>(292);
                b3.AddComponentParameter(293, "Bezeichnung", Texte.LabelFeiertage);
                // A null flag is shown as off; toggling stores an explicit true or false.
                b3.AddComponentParameter(294, "Wert", s.FeiertageWieSonntag ?? false);
                b3.AddComponentParameter(295, "Aktiv", !lesend);
                b3.AddComponentParameter(296, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, v => { s.FeiertageWieSonntag = v; }));
                b3.CloseComponent();
            }));
            b2.CloseComponent();
            // The day-count line appears only when the way's delegate returns a value for the
            // current state, and is recomputed on each render as the fields change.
            if (Weg.Nutzungstage?.Invoke(s) is { } tage)
            {
                b2.OpenElement(297, "div");
                b2.AddAttribute(298, "class", "epos-raumnutzung-tage");
                b2.OpenComponent<Herleitungszeile>(299);
                b2.AddComponentParameter(300, "Text",
                    string.Format(CultureInfo.CurrentCulture, Texte.TextNutzungstage, tage));
                b2.CloseComponent();
                b2.CloseElement();
            }
        }));
        builder.CloseComponent();

        // Die Sollwerte: Heizung und Kühlung innerhalb und außerhalb der Nutzung, je mit Abschalten.
        builder.OpenComponent<Formulargruppe>(301);
        builder.AddComponentParameter(302, "Titel", Texte.GruppeSollwerte);
        builder.AddAttribute(303, "KindInhalt", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<Formularraster>(304);
            b2.AddAttribute(305, "KindInhalt", (RenderFragment)(b3 =>
            {
                // Zahl takes eight sequence numbers like Ganzzahl; heating setpoints are bounded 5
                // to 40 °C and cooling setpoints 10 to 40 °C.
                Zahl(b3, 306, Texte.LabelHeizSoll, "°C", 5.0, 40.0, s.HeizSoll, !lesend, v => s.HeizSoll = v);
                b3.AddMarkupContent(314, "\r\n                                        ");
                Zahl(b3, 315, Texte.LabelHeizAusserhalb, "°C", 5.0, 40.0, s.HeizSollAusserhalb, !lesend,
                    v => s.HeizSollAusserhalb = v);
                b3.AddMarkupContent(323, "\r\n                                        ");
                b3.OpenComponent<Schalter>(324);
                b3.AddComponentParameter(325, "Bezeichnung", Texte.LabelHeizAus);
                b3.AddComponentParameter(326, "Wert", s.HeizAusAusserhalb ?? false);
                b3.AddComponentParameter(327, "Aktiv", !lesend);
                b3.AddComponentParameter(328, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, v => { s.HeizAusAusserhalb = v; }));
                b3.CloseComponent();
                b3.AddMarkupContent(329, "\r\n                                        ");
                Zahl(b3, 330, Texte.LabelKuehlSoll, "°C", 10.0, 40.0, s.KuehlSoll, !lesend, v => s.KuehlSoll = v);
                b3.AddMarkupContent(338, "\r\n                                        ");
                Zahl(b3, 339, Texte.LabelKuehlAusserhalb, "°C", 10.0, 40.0, s.KuehlSollAusserhalb, !lesend,
                    v => s.KuehlSollAusserhalb = v);
                b3.AddMarkupContent(347, "\r\n                                        ");
                b3.OpenComponent<Schalter>(348);
                b3.AddComponentParameter(349, "Bezeichnung", Texte.LabelKuehlAus);
                b3.AddComponentParameter(350, "Wert", s.KuehlAusAusserhalb ?? false);
                b3.AddComponentParameter(351, "Aktiv", !lesend);
                b3.AddComponentParameter(352, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, v => { s.KuehlAusAusserhalb = v; }));
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();

        // Die Luft: Einheit, Außenluft innerhalb und außerhalb der Nutzung, Außenluft je Person.
        builder.OpenComponent<Formulargruppe>(353);
        builder.AddComponentParameter(354, "Titel", Texte.GruppeLuft);
        builder.AddAttribute(355, "KindInhalt", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<Formularraster>(356);
            b2.AddAttribute(357, "KindInhalt", (RenderFragment)(b3 =>
            {
                b3.OpenComponent<Auswahlfeld>(358);
                b3.AddComponentParameter(359, "Bezeichnung", Texte.LabelLuftEinheit);
                b3.AddComponentParameter(360, "Eintraege", LUFTEINHEITEN);
                // The enum is shown through its integer value; a cleared selection maps back to
                // value 0.
                b3.AddComponentParameter(361, "Auswahl", (int?)(int)s.LuftEinheit);
                b3.AddComponentParameter(362, "Aktiv", !lesend);
                b3.AddComponentParameter(363, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, v => { s.LuftEinheit = (RaumnutzungLuftEinheit)(v ?? 0); }));
                b3.CloseComponent();
                b3.AddMarkupContent(364, "\r\n                                        ");
                Zahl(b3, 365, Texte.LabelLuft, Lufteinheitstext(s), 0.0, 20.0, s.Aussenluft, !lesend,
                    v => s.Aussenluft = v);
                b3.AddMarkupContent(373, "\r\n                                        ");
                Zahl(b3, 374, Texte.LabelLuftAusserhalb, Lufteinheitstext(s), 0.0, 20.0, s.AussenluftAusserhalb,
                    !lesend, v => s.AussenluftAusserhalb = v);
                b3.AddMarkupContent(382, "\r\n                                        ");
                Zahl(b3, 383, Texte.LabelLuftPerson, "m³/(h·Person)", 0.0, 1000.0, s.AussenluftPerson, !lesend,
                    v => s.AussenluftPerson = v);
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();

        // Die Lasten: Personen, Geräte und Beleuchtung; Anteile intern als Bruch, auf der Leiste in Prozent.
        builder.OpenComponent<Formulargruppe>(391);
        builder.AddComponentParameter(392, "Titel", Texte.GruppeLasten);
        builder.AddAttribute(393, "KindInhalt", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<Formularraster>(394);
            b2.AddAttribute(395, "KindInhalt", (RenderFragment)(b3 =>
            {
                Zahl(b3, 396, Texte.LabelPersonenFlaeche, "m²", 1.0, 200.0, s.PersonenFlaeche, !lesend,
                    v => s.PersonenFlaeche = v);
                b3.AddMarkupContent(404, "\r\n                                        ");
                Zahl(b3, 405, Texte.LabelPersonenWaerme, "W", 0.0, 500.0, s.PersonenWaerme, !lesend,
                    v => s.PersonenWaerme = v);
                b3.AddMarkupContent(413, "\r\n                                        ");
                // Shares are stored as fractions but edited as percent through Prozent and Anteil,
                // so entering 40 stores 0.4.
                Zahl(b3, 414, Texte.LabelPersonenAnteil, "%", 0.0, 100.0, Prozent(s.PersonenAnteil), !lesend,
                    v => s.PersonenAnteil = Anteil(v));
                b3.AddMarkupContent(422, "\r\n                                        ");
                Zahl(b3, 423, Texte.LabelPersonenAusserhalb, "%", 0.0, 100.0, Prozent(s.PersonenAnteilAusserhalb),
                    !lesend, v => s.PersonenAnteilAusserhalb = Anteil(v));
                b3.AddMarkupContent(431, "\r\n                                        ");
                Zahl(b3, 432, Texte.LabelGeraete, "W/m²", 0.0, 500.0, s.GeraeteLeistung, !lesend,
                    v => s.GeraeteLeistung = v);
                b3.AddMarkupContent(440, "\r\n                                        ");
                Zahl(b3, 441, Texte.LabelGeraeteAnteil, "%", 0.0, 100.0, Prozent(s.GeraeteAnteil), !lesend,
                    v => s.GeraeteAnteil = Anteil(v));
                b3.AddMarkupContent(449, "\r\n                                        ");
                Zahl(b3, 450, Texte.LabelGeraeteAusserhalb, "%", 0.0, 100.0, Prozent(s.GeraeteAnteilAusserhalb),
                    !lesend, v => s.GeraeteAnteilAusserhalb = Anteil(v));
                b3.AddMarkupContent(458, "\r\n                                        ");
                Zahl(b3, 459, Texte.LabelBeleuchtung, "W/m²", 0.0, 500.0, s.BeleuchtungLeistung, !lesend,
                    v => s.BeleuchtungLeistung = v);
                b3.AddMarkupContent(467, "\r\n                                        ");
                Zahl(b3, 468, Texte.LabelBeleuchtungAnteil, "%", 0.0, 100.0, Prozent(s.BeleuchtungAnteil), !lesend,
                    v => s.BeleuchtungAnteil = Anteil(v));
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();

        // The profile picture editor receives the same working state object and edits it in place;
        // its own data access comes from Weg.Bild.
        builder.OpenComponent<RaumnutzungBildEditor>(476);
        builder.AddComponentParameter(477, "Profil", s);
        builder.AddComponentParameter(478, "Weg", Weg.Bild);
        builder.AddComponentParameter(479, "GroessenTexte", GroessenTexte);
        builder.AddComponentParameter(480, "NurLesen", lesend);
        builder.AddComponentParameter(481, "JaText", JaText);
        builder.AddComponentParameter(482, "NeinText", NeinText);
        builder.CloseComponent();

        builder.OpenElement(483, "div");
        builder.AddAttribute(484, "class", "epos-raumnutzung-editorknoepfe");
        // Save is offered if either a create or an update delegate exists; Speichern reports a
        // failure when the one it needs is missing.
        if (Weg.ProfilAendern != null || Weg.ProfilAnlegen != null)
        {
            builder.OpenElement(485, "button");
            builder.AddAttribute(486, "type", "button");
            builder.AddAttribute(487, "class", "epos-knopf epos-knopf--primaer epos-raumnutzung-speichern");
            builder.AddAttribute(488, "aria-disabled", SpeichernSperre == null ? null : "true");
            builder.AddAttribute(489, "title", SpeichernSperre);
            builder.AddAttribute(490, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, Speichern));
            builder.AddContent(491, Texte.KnopfSpeichern);
            builder.CloseElement();
        }

        // Discard is always shown; it reloads the working state from the cache and clears preview
        // and message.
        builder.OpenElement(492, "button");
        builder.AddAttribute(493, "type", "button");
        builder.AddAttribute(494, "class", "epos-knopf epos-raumnutzung-verwerfen");
        builder.AddAttribute(495, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwerfen));
        builder.AddContent(496, Texte.KnopfAbbrechen);
        builder.CloseElement();
        if (Weg.Vorschau != null)
        {
            builder.OpenElement(497, "button");
            builder.AddAttribute(498, "type", "button");
            builder.AddAttribute(499, "class", "epos-knopf epos-raumnutzung-vorschau-knopf");
            builder.AddAttribute(500, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, VorschauRechnen));
            builder.AddContent(501, Texte.KnopfVorschau);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>Ein Ganzzahlfeld für Stunden (0 bis 24) — belegt acht Folgenummern ab <paramref name="seq" />.</summary>
    private void Ganzzahl(RenderTreeBuilder b, int seq, string bezeichnung, int? wert, bool aktiv, Action<int?> setzen)
    {
        // Hour fields always use the unit h and bounds 0 to 24; the setter is wrapped in an
        // EventCallback bound to this component so a change re-renders it.
        b.OpenComponent<Ganzzahlfeld>(seq);
        b.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(seq + 2, "Einheit", "h");
        b.AddComponentParameter(seq + 3, "Min", (int?)0);
        b.AddComponentParameter(seq + 4, "Max", (int?)24);
        b.AddComponentParameter(seq + 5, "Wert", wert);
        b.AddComponentParameter(seq + 6, "Aktiv", aktiv);
        b.AddComponentParameter(seq + 7, "WertChanged", EventCallback.Factory.Create<int?>(this, setzen));
        b.CloseComponent();
    }

    /// <summary>Ein Zahlenfeld mit Einheit und Grenzen — belegt acht Folgenummern ab <paramref name="seq" />.</summary>
    private void Zahl(RenderTreeBuilder b, int seq, string bezeichnung, string einheit, double min, double max,
        double? wert, bool aktiv, Action<double?> setzen)
    {
        // Each call fills seq through seq+7, so call sites must keep at least eight free numbers
        // between consecutive fields.
        b.OpenComponent<Zahlenfeld>(seq);
        b.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(seq + 2, "Einheit", einheit);
        b.AddComponentParameter(seq + 3, "Min", (double?)min);
        b.AddComponentParameter(seq + 4, "Max", (double?)max);
        b.AddComponentParameter(seq + 5, "Wert", wert);
        b.AddComponentParameter(seq + 6, "Aktiv", aktiv);
        b.AddComponentParameter(seq + 7, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        b.CloseComponent();
    }

    /// <summary>Der Reiter Vorschau: je Größe die Zeilen des Profils.</summary>
    private void VorschauBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(502, "div");
        builder.AddAttribute(503, "class", "epos-raumnutzung-vorschau");
        builder.AddAttribute(504, "aria-label", Texte.Vorschau);
        // Before a preview has been computed, the preview button caption is shown as a hint.
        if (_vorschau == null)
        {
            builder.OpenElement(505, "p");
            builder.AddAttribute(506, "class", "epos-leisezeile epos-raumnutzung-vorschau-leer");
            builder.AddContent(507, Texte.KnopfVorschau);
            builder.CloseElement();
        }
        else
        {
            // The day-count derivation line is omitted when its text is empty.
            if (_vorschau.Nutzungstage.Length > 0)
            {
                builder.OpenComponent<Herleitungszeile>(508);
                builder.AddComponentParameter(509, "Text", _vorschau.Nutzungstage);
                builder.CloseComponent();
            }

            foreach (var groesse in _vorschau.Groessen)
            {
                builder.OpenElement(510, "div");
                builder.AddAttribute(511, "class", "epos-raumnutzung-vorschau-groesse");
                builder.AddAttribute(512, "data-groesse", (int)groesse.Groesse);
                builder.OpenElement(513, "h3");
                builder.AddAttribute(514, "class", "epos-raumnutzung-ueberschrift");
                builder.AddContent(515, Groessenname(groesse.Groesse));
                builder.CloseElement();
                // Sizes the profile does not use show a note instead of a table.
                if (!groesse.Belegt)
                {
                    builder.OpenElement(516, "p");
                    builder.AddAttribute(517, "class", "epos-leisezeile epos-raumnutzung-nichtbelegt");
                    builder.AddContent(518, Texte.TextNichtBelegt);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(519, "div");
                    builder.AddAttribute(520, "class", "epos-raster-huelle epos-raster-huelle--frei");
                    builder.OpenElement(521, "table");
                    builder.AddAttribute(522, "class", "epos-raster epos-raumnutzung-vorschauzeilen");
                    builder.OpenElement(523, "thead");
                    builder.OpenElement(524, "tr");
                    builder.OpenElement(525, "th");
                    builder.AddContent(526, Texte.LabelZeile);
                    builder.CloseElement();
                    builder.AddMarkupContent(527, "\r\n                                                        ");
                    builder.OpenElement(528, "th");
                    builder.AddContent(529, Texte.LabelWert);
                    builder.CloseElement();
                    builder.AddMarkupContent(530, "\r\n                                                        ");
                    builder.OpenElement(531, "th");
                    builder.AddContent(532, Texte.LabelFenster);
                    builder.CloseElement();
                    builder.AddMarkupContent(533, "\r\n                                                        ");
                    builder.OpenElement(534, "th");
                    builder.AddContent(535, Texte.LabelWochentage);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(536, "\r\n                                                ");
                    builder.OpenElement(537, "tbody");
                    foreach (var zeile in groesse.Zeilen)
                    {
                        builder.OpenElement(538, "tr");
                        builder.OpenElement(539, "td");
                        builder.AddContent(540, zeile.Zeile);
                        builder.CloseElement();
                        builder.AddMarkupContent(541, "\r\n                                                            ");
                        builder.OpenElement(542, "td");
                        builder.AddContent(543, zeile.Wert);
                        builder.CloseElement();
                        builder.AddMarkupContent(544, "\r\n                                                            ");
                        builder.OpenElement(545, "td");
                        builder.AddContent(546, zeile.Fenster);
                        builder.CloseElement();
                        builder.AddMarkupContent(547, "\r\n                                                            ");
                        builder.OpenElement(548, "td");
                        builder.AddContent(549, zeile.Wochentage);
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    // The nominal value line follows the table only when it has text.
                    if (groesse.Nennwert.Length > 0)
                    {
                        builder.OpenComponent<Herleitungszeile>(550);
                        builder.AddComponentParameter(551, "Text", groesse.Nennwert);
                        builder.CloseComponent();
                    }
                }

                // A size's hint is shown whether or not it is used.
                if (groesse.Hinweis.Length > 0)
                {
                    builder.OpenElement(552, "p");
                    builder.AddAttribute(553, "class", "epos-leisezeile epos-raumnutzung-hinweis");
                    builder.AddContent(554, groesse.Hinweis);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }

    /// <summary>Der Reiter Zuordnungen: die Liste, die mehrdeutigen Schlüssel und eine neue Zeile.</summary>
    private void ZuordnungenBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(555, "div");
        builder.AddAttribute(556, "class", "epos-raster-huelle epos-raster-huelle--frei epos-raumnutzung-zuordnungsliste");
        builder.OpenElement(557, "table");
        builder.AddAttribute(558, "class", "epos-raster epos-raumnutzung-zuordnungen");
        builder.OpenElement(559, "thead");
        builder.OpenElement(560, "tr");
        builder.OpenElement(561, "th");
        builder.AddContent(562, Texte.LabelArt);
        builder.CloseElement();
        builder.AddMarkupContent(563, "\r\n                                    ");
        builder.OpenElement(564, "th");
        builder.AddContent(565, Texte.LabelSchluessel);
        builder.CloseElement();
        builder.AddMarkupContent(566, "\r\n                                    ");
        builder.OpenElement(567, "th");
        builder.AddContent(568, Texte.LabelProfil);
        builder.CloseElement();
        builder.AddMarkupContent(569, "\r\n                                    ");
        builder.OpenElement(570, "th");
        builder.AddAttribute(571, "class", "epos-zellenaktionen");
        builder.AddContent(572, Texte.LabelAktionen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(573, "\r\n                            ");
        builder.OpenElement(574, "tbody");
        // Every assignment is listed, regardless of the open category or profile.
        foreach (var zuordnung in Zuordnungen)
        {
            var zu = zuordnung;
            builder.OpenElement(575, "tr");
            builder.AddAttribute(576, "data-zuordnung", zu.Id);
            builder.SetKey(zu.Id);
            builder.OpenElement(577, "td");
            builder.AddContent(578, Zuordnungsartname(zu.Art));
            builder.CloseElement();
            builder.AddMarkupContent(579, "\r\n                                        ");
            builder.OpenElement(580, "td");
            builder.AddContent(581, zu.Schluessel);
            if (zu.Ausgeliefert)
            {
                builder.OpenComponent<Kennzeichen>(582);
                builder.AddComponentParameter(583, "Kurztext", Texte.Ausgeliefert);
                builder.CloseComponent();
            }

            // A learned origin takes precedence; the default badge shows only for assignments that
            // are not learned.
            if (zu.Gelernt)
            {
                builder.OpenElement(584, "span");
                builder.AddAttribute(585, "class", "epos-raumnutzung-zuordnung-herkunft");
                builder.AddAttribute(586, "data-herkunft", "gelernt");
                builder.OpenComponent<Kennzeichen>(587);
                builder.AddComponentParameter(588, "Kurztext", Texte.Gelernt);
                builder.CloseComponent();
                builder.CloseElement();
            }
            else if (zu.Voreinstellung)
            {
                builder.OpenElement(589, "span");
                builder.AddAttribute(590, "class", "epos-raumnutzung-zuordnung-herkunft");
                builder.AddAttribute(591, "data-herkunft", "voreinstellung");
                builder.OpenComponent<Kennzeichen>(592);
                builder.AddComponentParameter(593, "Kurztext", Texte.Voreinstellung);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.AddMarkupContent(594, "\r\n                                        ");
            builder.OpenElement(595, "td");
            builder.OpenElement(596, "select");
            builder.AddAttribute(597, "class", "epos-raumnutzung-zuordnung-profil");
            builder.AddAttribute(598, "aria-label", Texte.LabelProfil);
            // Changing the select writes immediately; there is no separate save for assignments.
            builder.AddAttribute(599, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => ZuordnungSetzen(zu, e.Value?.ToString())));
            builder.OpenElement(600, "option");
            builder.AddAttribute(601, "value");
            // The empty-valued first option stands for no profile and is selected when the
            // assignment has none.
            builder.AddAttribute(602, "selected", zu.IdProfil == null);
            builder.AddContent(603, Texte.LabelKeine);
            builder.CloseElement();
            // Options are grouped by category and load every category's profiles into the cache,
            // so the first render of this tab asks the way once per category.
            foreach (var kategorie in Kategorien)
            {
                builder.OpenElement(604, "optgroup");
                builder.AddAttribute(605, "label", kategorie.Bezeichner);
                foreach (var profil in ProfileVon(kategorie.Id))
                {
                    builder.OpenElement(606, "option");
                    builder.AddAttribute(607, "value", profil.Id.ToString(CultureInfo.InvariantCulture));
                    builder.AddAttribute(608, "selected", zu.IdProfil == profil.Id);
                    builder.SetKey(profil.Id);
                    builder.AddContent(609, profil.ToString());
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(610, "\r\n                                        ");
            builder.OpenElement(611, "td");
            builder.AddAttribute(612, "class", "epos-zellenaktionen");
            builder.OpenElement(613, "span");
            builder.AddAttribute(614, "class", "epos-zellenaktionen-inhalt");
            if (Weg.ZuordnungLoeschen != null)
            {
                builder.OpenElement(615, "button");
                builder.AddAttribute(616, "type", "button");
                builder.AddAttribute(617, "class", "epos-knopf epos-raumnutzung-zuordnung-loeschen");
                builder.AddAttribute(618, "aria-disabled", zu.Ausgeliefert ? "true" : null);
                builder.AddAttribute(619, "title", zu.Ausgeliefert ? Texte.Ausgeliefert : Texte.KnopfLoeschen);
                builder.AddAttribute(620, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => ZuordnungLoeschenFragen(zu)));
                builder.AddContent(621, Texte.KnopfLoeschen);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The ambiguous-keys section is only built when the way provides that list.
        if (Weg.Mehrdeutige != null)
            MehrdeutigeBauen(builder);

        // The new-row form needs the setter delegate, which also serves for creating rows.
        if (Weg.ZuordnungSetzen != null)
        {
            builder.OpenElement(697, "div");
            builder.AddAttribute(698, "class", "epos-raumnutzung-zuordnung-neu");
            builder.OpenComponent<Formularraster>(699);
            builder.AddAttribute(700, "KindInhalt", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<Auswahlfeld>(701);
                b2.AddComponentParameter(702, "Bezeichnung", Texte.LabelArt);
                b2.AddComponentParameter(703, "Eintraege", Zuordnungsarten);
                b2.AddComponentParameter(704, "Auswahl", (int?)(int)_neueArt);
                b2.AddComponentParameter(705, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, v => { _neueArt = (RaumnutzungZuordnungsart)(v ?? 0); }));
                b2.CloseComponent();
                b2.AddMarkupContent(706, "\r\n                                    ");
                b2.OpenComponent<Textfeld>(707);
                b2.AddComponentParameter(708, "Bezeichnung", Texte.LabelSchluessel);
                b2.AddComponentParameter(709, "Wert", _neuerSchluessel);
                b2.AddComponentParameter(710, "Hoechstlaenge", (int?)80);
                b2.AddComponentParameter(711, "WertChanged",
                    EventCallback.Factory.Create<string>(this, v => { _neuerSchluessel = v ?? ""; }));
                b2.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(712, "\r\n                            ");
            builder.OpenElement(713, "button");
            builder.AddAttribute(714, "type", "button");
            builder.AddAttribute(715, "class", "epos-knopf epos-raumnutzung-zuordnung-neu-knopf");
            builder.AddAttribute(716, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, ZuordnungAnlegen));
            builder.AddContent(717, Texte.KnopfZeileNeu);
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>Schlüssel mit mehr als einem passenden Profil — je Zeile eine Voreinstellung.</summary>
    private void MehrdeutigeBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(622, "section");
        builder.AddAttribute(623, "class", "epos-raumnutzung-mehrdeutig");
        builder.AddAttribute(624, "aria-label", Texte.MehrdeutigTitel);
        builder.OpenElement(625, "h3");
        builder.AddAttribute(626, "class", "epos-raumnutzung-ueberschrift");
        builder.AddContent(627, Texte.MehrdeutigTitel);
        builder.CloseElement();
        builder.AddMarkupContent(628, "\r\n                            ");
        builder.OpenElement(629, "p");
        builder.AddAttribute(630, "class", "epos-leisezeile");
        builder.AddContent(631, Texte.MehrdeutigHinweis);
        builder.CloseElement();
        // An empty list shows a note instead of an empty table.
        if (Mehrdeutige.Count == 0)
        {
            builder.OpenElement(632, "p");
            builder.AddAttribute(633, "class", "epos-leisezeile epos-raumnutzung-mehrdeutig-leer");
            builder.AddContent(634, Texte.MehrdeutigLeer);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(635, "div");
            builder.AddAttribute(636, "class", "epos-raster-huelle epos-raster-huelle--frei");
            builder.OpenElement(637, "table");
            builder.AddAttribute(638, "class", "epos-raster epos-raumnutzung-mehrdeutig-liste");
            builder.OpenElement(639, "thead");
            builder.OpenElement(640, "tr");
            builder.OpenElement(641, "th");
            builder.AddContent(642, Texte.LabelArt);
            builder.CloseElement();
            builder.AddMarkupContent(643, "\r\n                                                ");
            builder.OpenElement(644, "th");
            builder.AddContent(645, Texte.LabelSchluessel);
            builder.CloseElement();
            builder.AddMarkupContent(646, "\r\n                                                ");
            builder.OpenElement(647, "th");
            builder.AddContent(648, Texte.MehrdeutigKandidaten);
            builder.CloseElement();
            builder.AddMarkupContent(649, "\r\n                                                ");
            builder.OpenElement(650, "th");
            builder.AddContent(651, Texte.MehrdeutigVoreinstellung);
            builder.CloseElement();
            builder.AddMarkupContent(652, "\r\n                                                ");
            builder.OpenElement(653, "th");
            builder.AddAttribute(654, "class", "epos-zellenaktionen");
            builder.AddContent(655, Texte.LabelAktionen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(656, "\r\n                                        ");
            builder.OpenElement(657, "tbody");
            foreach (var eintrag in Mehrdeutige)
            {
                var md = eintrag;
                builder.OpenElement(658, "tr");
                builder.AddAttribute(659, "data-art", md.Art);
                builder.AddAttribute(660, "data-code", md.Code);
                builder.AddAttribute(661, "data-voreinstellung",
                    md.IdVoreinstellung is { } vid ? vid.ToString(CultureInfo.InvariantCulture) : "");
                // Rows are keyed by kind and code joined with a bar, as a code may recur under
                // different kinds.
                builder.SetKey(md.Art + "|" + md.Code);
                builder.OpenElement(662, "td");
                builder.AddContent(663, Zuordnungsartname(md.Art));
                builder.CloseElement();
                builder.AddMarkupContent(664, "\r\n                                                    ");
                builder.OpenElement(665, "td");
                builder.AddContent(666, md.Code);
                builder.CloseElement();
                builder.AddMarkupContent(667, "\r\n                                                    ");
                builder.OpenElement(668, "td");
                // The candidate profiles are shown as one comma-separated text.
                builder.AddContent(669, string.Join(", ", md.Kandidaten));
                builder.CloseElement();
                builder.AddMarkupContent(670, "\r\n                                                    ");
                builder.OpenElement(671, "td");
                builder.OpenElement(672, "select");
                builder.AddAttribute(673, "class", "epos-raumnutzung-mehrdeutig-profil");
                builder.AddAttribute(674, "aria-label", Texte.MehrdeutigVoreinstellung + " " + md.Code);
                // Without a setter delegate the select is disabled and the delete button below is
                // not rendered.
                builder.AddAttribute(675, "disabled", Weg.VoreinstellungSetzen == null);
                builder.AddAttribute(676, "onchange",
                    EventCallback.Factory.Create<ChangeEventArgs>(this, e => VoreinstellungSetzen(md, e.Value?.ToString())));
                builder.OpenElement(677, "option");
                builder.AddAttribute(678, "value");
                builder.AddAttribute(679, "selected", md.IdVoreinstellung == null);
                builder.AddContent(680, Texte.LabelKeine);
                builder.CloseElement();
                foreach (var kat in Kategorien)
                {
                    builder.OpenElement(681, "optgroup");
                    builder.AddAttribute(682, "label", kat.Bezeichner);
                    foreach (var profil in ProfileVon(kat.Id))
                    {
                        builder.OpenElement(683, "option");
                        builder.AddAttribute(684, "value", profil.Id.ToString(CultureInfo.InvariantCulture));
                        builder.AddAttribute(685, "selected", md.IdVoreinstellung == profil.Id);
                        builder.SetKey(profil.Id);
                        builder.AddContent(686, profil.ToString());
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(687, "\r\n                                                    ");
                builder.OpenElement(688, "td");
                builder.AddAttribute(689, "class", "epos-zellenaktionen");
                builder.OpenElement(690, "span");
                builder.AddAttribute(691, "class", "epos-zellenaktionen-inhalt");
                // The delete button only appears when a default is set; it passes null, which
                // VoreinstellungSetzen turns into clearing the default.
                if (md.IdVoreinstellung != null && Weg.VoreinstellungSetzen != null)
                {
                    builder.OpenElement(692, "button");
                    builder.AddAttribute(693, "type", "button");
                    builder.AddAttribute(694, "class", "epos-knopf epos-raumnutzung-mehrdeutig-loeschen");
                    builder.AddAttribute(695, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => VoreinstellungSetzen(md, null)));
                    builder.AddContent(696, Texte.KnopfLoeschen);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>Die Löschrückfrage, der Einlese-Dialog der Normwerte und die Rückfrage zum Entfernen.</summary>
    private void RueckfragenBauen(RenderTreeBuilder builder)
    {
        // A single confirmation serves all delete questions; it opens whenever _frage is set, and
        // VorgabeNein is passed as true.
        builder.OpenComponent<Rueckfrage>(718);
        builder.AddComponentParameter(719, "Offen", _frage != null);
        builder.AddComponentParameter(720, "TitelText", Texte.KnopfLoeschen);
        builder.AddComponentParameter(721, "Frage", _frage ?? "");
        builder.AddComponentParameter(722, "VorgabeNein", true);
        builder.AddComponentParameter(723, "Beantwortet",
            EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.AddComponentParameter(724, "JaText", JaText);
        builder.AddComponentParameter(725, "NeinText", NeinText);
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(726);
        builder.AddComponentParameter(727, "Offen", _normOffen);
        builder.AddComponentParameter(728, "Titel", Normtexte.Titel);
        builder.AddComponentParameter(729, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(730, "Geschlossen",
            EventCallback.Factory.Create(this, () => { _normOffen = false; }));
        // The dialog is created only while the overlay is open, so closing removes it from the
        // tree and the next opening starts a fresh instance.
        builder.AddAttribute(731, "KindInhalt", (RenderFragment)(b2 =>
        {
            if (_normOffen)
            {
                b2.OpenComponent<NormwerteEinlesenDialog>(732);
                b2.AddComponentParameter(733, "Weg", Weg.Normwerte);
                // The dialog's own close reports its result through NormwerteGeschlossen, while
                // the overlay's close above only hides it without reporting.
                b2.AddComponentParameter(734, "Geschlossen",
                    EventCallback.Factory.Create<RaumnutzungErgebnis>(this, NormwerteGeschlossen));
                b2.AddComponentParameter(735, "TitelText", "");
                b2.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(736, "\r\n        ");

        // The removal confirmation uses the Normwerte texts and its question shows the current
        // count of imported entries.
        builder.OpenComponent<Rueckfrage>(737);
        builder.AddComponentParameter(738, "Offen", _entfernenFrage);
        builder.AddComponentParameter(739, "TitelText", Normtexte.KnopfEntfernen);
        builder.AddComponentParameter(740, "Frage", EntfernenFrage);
        builder.AddComponentParameter(741, "VorgabeNein", true);
        builder.AddComponentParameter(742, "Beantwortet",
            EventCallback.Factory.Create<bool?>(this, EntfernenBeantwortet));
        builder.AddComponentParameter(743, "JaText", Normtexte.Ja);
        builder.AddComponentParameter(744, "NeinText", Normtexte.Nein);
        builder.CloseComponent();
    }
}
