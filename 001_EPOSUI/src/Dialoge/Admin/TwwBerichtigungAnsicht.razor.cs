using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
///     EPOS0043-6 M5l: Anzeige und Pflege der offenen Berichtigungsvorgänge (DDER
///     TWW0001D) — die Mängel, die die Prüfung je Zufluss gefunden, aber nicht gehoben hat.
/// </summary>
public partial class TwwBerichtigungAnsicht
{
    /// <summary>Die Texte außen (Sprachpaket TWW); sind keine da, gilt die eingebaute deutsche Fassung.</summary>
    [Parameter]
    public TwwBerichtigungTexte? Texte { get; set; }

    /// <summary>Lädt die Mängelliste; fehlt er, zeigt die Ansicht keine Zeilen.</summary>
    [Parameter]
    public Func<TwwBerichtigungPlanDaten>? Laden { get; set; }

    /// <summary>Übernimmt die Zeilen der ersten Liste und lehnt die der zweiten ab.</summary>
    [Parameter]
    public Func<IReadOnlyList<string>, IReadOnlyList<string>, TwwBerichtigungErgebnisDaten>? Berichtigen { get; set; }

    /// <summary>Übernimmt alle offenen Zeilen auf einmal.</summary>
    [Parameter]
    public Func<TwwBerichtigungErgebnisDaten>? AllesUebernehmen { get; set; }

    /// <summary>Wie viele Zeilen offen sind — der Ruf zieht den Hinweis an der Einrichtungsseite nach.</summary>
    [Parameter]
    public EventCallback<int> OffenGeaendert { get; set; }

    /// <summary>Zurück außen — ohne anzulegen.</summary>
    [Parameter]
    public EventCallback Spaeter { get; set; }

    // ------------------------------------------------------------------
    // Texte
    // ------------------------------------------------------------------

    /// <summary>Die Texte der Ansicht; ohne Vorgabe der Einbindung gilt die eingebaute deutsche Fassung.</summary>
    private TwwBerichtigungTexte T => Texte ?? _vorgabeTexte;
    private readonly TwwBerichtigungTexte _vorgabeTexte = new();

    // ------------------------------------------------------------------
    // Zustand
    // ------------------------------------------------------------------

    private TwwBerichtigungPlanDaten _plan = TwwBerichtigungPlanDaten.Leer;

    /// <summary>Die offenen Zeilen — die einzigen, die sich berichtigen lassen.</summary>
    public IReadOnlyList<TwwBerichtigungZeileDaten> Offen => _offen;

    /// <summary>
    /// Rows with Abgelehnt false; only these can be selected, and the selection is trimmed to them
    /// whenever a plan is taken over.
    /// </summary>
    private List<TwwBerichtigungZeileDaten> _offen = [];

    /// <summary>Die abgelehnten Zeilen.</summary>
    public IReadOnlyList<TwwBerichtigungZeileDaten> Abgelehnte => _abgelehnt;

    private List<TwwBerichtigungZeileDaten> _abgelehnt = [];

    /// <summary>
    /// Selected row ids, compared ordinally; holds ids only, so a reloaded plan can keep a
    /// selection as long as the id is still open.
    /// </summary>
    private readonly HashSet<string> _wahl = new(StringComparer.Ordinal);
    private List<string> _bericht = [];
    private bool _laeuft;
    private string _status = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe;

    /// <summary>
    /// Pending confirmation: null means no question shown, true means "take over all", false means
    /// "take over the selection".
    /// </summary>
    private bool? _frage;
    private string _frageText = "";

    protected override void OnInitialized()
    {
        TwwBerichtigungPlanDaten plan;
        try
        {
            // A missing loader yields the empty plan instead of an error; a throwing loader
            // becomes a plan whose Fehler carries the message, so the view still opens.
            plan = Laden?.Invoke() ?? TwwBerichtigungPlanDaten.Leer;
        }
        catch (Exception ex)
        {
            plan = new TwwBerichtigungPlanDaten { Fehler = ex.Message };
        }
        Uebernehmen(plan);
    }

    /// <summary>Übernimmt einen frischen Plan neben die gewählten Zeilen.</summary>
    private void Uebernehmen(TwwBerichtigungPlanDaten plan)
    {
        _plan = plan ?? TwwBerichtigungPlanDaten.Leer;
        // Every plan entry lands in exactly one of the two lists, split on its Abgelehnt flag.
        _offen = _plan.Eintraege.Where(e => !e.Abgelehnt).ToList();
        _abgelehnt = _plan.Eintraege.Where(e => e.Abgelehnt).ToList();
        // Die Wahl folgt dem Plan nach: was weg ist, darf nicht mehr gewählt bleiben. Der
        // Hinweis an der Einrichtungsseite hängt an OffenGeaendert, nicht hieran.
        _wahl.IntersectWith(_offen.Select(e => e.Kennung));
    }

    private void Waehlen(TwwBerichtigungZeileDaten z, bool ja)
    {
        if (ja) _wahl.Add(z.Kennung);
        else _wahl.Remove(z.Kennung);
    }

    // -------------------------------- Aktionen --------------------------------

    private void BeiUebernehmen()
    {
        // Guards against a second run while one is in progress and against an empty selection; the
        // question is only staged here, nothing runs yet.
        if (Berichtigen is null || _laeuft || _wahl.Count == 0) return;
        _frage = false;
        _frageText = Format(T.FrageUebernehmen, _wahl.Count);
    }

    private void BeiAlles()
    {
        if (AllesUebernehmen is null || _laeuft || _offen.Count == 0) return;
        _frage = true;
        // The count shown is all open rows, e.g. 7 open with 2 selected asks about 7.
        _frageText = Format(T.FrageUebernehmen, _offen.Count);
    }

    private async Task FrageBeantwortet(bool? ja)
    {
        // The mode is read and cleared before awaiting, so the dialog closes on any answer, and a
        // second answer finds null and does nothing.
        var modus = _frage;
        _frage = null;
        if (ja != true || modus is null) return;
        if (modus == true && AllesUebernehmen is not null)
        {
            await Ausfuehren(() => AllesUebernehmen());
        }
        else if (modus == false && Berichtigen is not null)
        {
            // Copied to a list so the callee gets a snapshot that later changes to the selection
            // cannot alter.
            var wahl = _wahl.ToList();
            await Ausfuehren(() => Berichtigen(wahl, []));
        }
    }

    private async Task BeiAblehnen()
    {
        if (Berichtigen is null || _laeuft || _wahl.Count == 0) return;
        // Rejecting runs without confirmation; the selection goes as the second list with an empty
        // list to take over.
        var wahl = _wahl.ToList();
        await Ausfuehren(() => Berichtigen([], wahl));
    }

    private async Task Ausfuehren(Func<TwwBerichtigungErgebnisDaten> weg)
    {
        _laeuft = true;
        _meldung = "";
        try
        {
            TwwBerichtigungErgebnisDaten ergebnis;
            try
            {
                ergebnis = weg();
            }
            catch (Exception ex)
            {
                // A throwing callback is turned into a failed result with zero counts and no plan,
                // so the view keeps its current rows and shows the message as a warning.
                ergebnis = new TwwBerichtigungErgebnisDaten(false, ex.Message, "", 0, 0, [], null);
            }
            _bericht = [.. ergebnis.Bericht ?? []];
            _meldungStufe = ergebnis.Erfolg ? WarnStufe.Hinweis : WarnStufe.Warnung;
            _meldung = ergebnis.Meldung ?? "";
            // Without a returned plan the lists and selection stay as they were; with one, the
            // selection is cleared after the intersection, so nothing stays selected.
            if (ergebnis.Plan is not null)
            {
                Uebernehmen(ergebnis.Plan);
                _wahl.Clear();
            }
            _status = "";
            // The setup-page banner is only told about a successful run that changed at least one
            // row; the count sent is the open rows after the new plan.
            if (ergebnis.Erfolg && (ergebnis.Uebernommen > 0 || ergebnis.Abgelehnt > 0))
            {
                await OffenGeaendert.InvokeAsync(_offen.Count);
            }
        }
        finally
        {
            // In finally so a failing callback or banner callback cannot leave the buttons locked.
            _laeuft = false;
        }
    }

    // -------------------------------- Darstellung --------------------------------

    private string Projekttext(TwwBerichtigungZeileDaten z)
    {
        if (z.AlleGeneratorprojekte) return Format(T.AlleProjekte, z.Projekte.Count);
        if (z.Projekte.Count == 0) return T.KeinProjekt;
        return string.Join("; ", z.Projekte.Select(p =>
        {
            // Direct links show only Ueber; indirect ones prefix the Mittelbar text, e.g.
            // "Mittelbar, X", or show Mittelbar alone when Ueber is empty.
            var zu = p.Direkt ? p.Ueber
                : p.Ueber.Length > 0 ? T.Mittelbar + ", " + p.Ueber : T.Mittelbar;
            return zu.Length > 0 ? p.Name + " (" + zu + ")" : p.Name;
        }));
    }

    /// <summary>
    /// A null pattern formats as an empty string instead of throwing.
    /// </summary>
    private static string Format(string muster, params object?[] werte)
        => string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte);
}
