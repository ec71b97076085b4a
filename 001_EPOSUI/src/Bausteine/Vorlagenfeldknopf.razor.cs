using System.Linq.Expressions;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Schreibt eine Vorlagenfeldmarke: einen Knopf, der im Markenmodus als kleines Feldzeichen steht.
/// Der Tooltip nennt Schlüssel und Kurzbeschreibung; ein Klick heftet die volle Karte an, Esc löst sie.
/// Im Schlüsselmodus zeigt der Knopf den Schlüssel und kopiert ihn beim Klick. Ist die Ansicht aus
/// oder das Feld unbekannt, bleibt nur ein verborgener Anker stehen.
/// </summary>
public partial class Vorlagenfeldknopf : ComponentBase, IDisposable
{
    /// <summary>Der Schlüssel des angezeigten Vorlagenfelds.</summary>
    [Parameter] public string Vorlagenfeld { get; set; } = "";

    /// <summary>
    /// Die Trefferstufe der Zeile, "entspricht" oder "aehnlich". Entfällt der Parameter, gilt
    /// "entspricht".
    /// </summary>
    [Parameter] public Vorlagenfeldstufe Stufe { get; set; } = Vorlagenfeldstufe.Entspricht;

    /// <summary>Ein Hinweis, der in der Karte hinter der Trefferstufe steht.</summary>
    [Parameter] public string StufenHinweis { get; set; } = "";

    /// <summary>
    /// Die mitlaufende Position, die ein umgebender Baustein kaskadiert. Sie gilt nur, wenn
    /// <see cref="Positionen"/> nicht gesetzt ist.
    /// </summary>
    [CascadingParameter] public Vorlagenfeldposition? Position { get; set; }

    /// <summary>Alle Positionen, deren Formen die Karte für dieses Vorlagenfeld anbietet.</summary>
    [Parameter] public IReadOnlyList<Vorlagenfeldposition>? Positionen { get; set; }

    /// <summary>Die in Aufrufreihenfolge vorhandenen Positionsformen.</summary>
    public IReadOnlyList<string> Positionsformen =>
        Positionsgruppen.SelectMany(g => g.Formen).ToList();

    private IReadOnlyList<(string Name, IReadOnlyList<string> Formen)> Positionsgruppen
    {
        get
        {
            // An explicit Positionen list wins even when empty; the cascaded Position is used only
            // when Positionen is null, and null entries are skipped.
            var positionen = Positionen ?? (Position == null ? Array.Empty<Vorlagenfeldposition>() : new[] { Position });
            var gruppen = new List<(string Name, IReadOnlyList<string> Formen)>();
            foreach (var position in positionen)
            {
                if (position == null) continue;
                var formen = position.Formen(_feld);
                // Positions that yield no forms for this field are dropped, so
                // Positionsformen.Count is zero exactly when no group is shown and the whole
                // position section disappears.
                if (formen.Count > 0) gruppen.Add((position.Name ?? "", formen));
            }
            return gruppen;
        }
    }

    /// <summary>Ob die volle Karte gerade angeheftet ist.</summary>
    public bool Angeheftet => _angeheftet;

    /// <summary>Der Text, der zum Handkopieren angezeigt wird, weil die Zwischenablage ihn nicht aufnahm.</summary>
    public string? TextOhneAblage => _ohneAblage;

    /// <summary>Ein Zusatztext, den die Karte unter eigener Überschrift zeigt.</summary>
    [Parameter] public string Zusatz { get; set; } = "";

    /// <summary>Die Texte der Oberfläche, landeskundlich eingestellt.</summary>
    [Parameter] public VorlagenfeldTexte Texte { get; set; } = new();

    // ---- Bausteinkörper ----

    private EPOS.UI.Dienste.Vorlagenfeldansicht _ansicht = EPOS.UI.Dienste.Vorlagenfeldansicht.Rueckfall;
    private Vorlagenfeldanzeige? _feld;
    private Vorlagenfeldkopie _kopie = new("", Kopierhinweis.Einzeln, "");
    private bool _angeheftet;        // Klick: die volle Karte bleibt stehen
    private bool _unterdrueckt;      // per Esc zu, bis der Mauszeiger oder Fokus fortgeht
    private bool _kopiert;           // der Knopf bietet vorübergehend ✓ Kopiert an
    private string? _ohneAblage;     // Kopie, die der Oberfläche kein Text übergeben hat: Handkopieren
    private bool _markieren;         // den Handkopieren-Text im nächsten Umlauf auswählen
    private bool _leuchtetGerade;   // das Feld wird gerade hervorgehoben
    private bool _verworfen;         // der Baustein ist vom Blatt gegangen
    private CancellationTokenSource? _kopiertUhr;
    private CancellationTokenSource? _leuchtUhr;
    private readonly string _id = "epos-vf-" + Guid.NewGuid().ToString("N");

    // ---- Anzeige ----

    [Inject] private IJSRuntime Js { get; set; } = null!;
    [Inject] private IServiceProvider Dienstverzeichnis { get; set; } = null!;

    private string Klasse =>
        "epos-vorlagenfeld epos-vorlagenfeld--" +
            (_ansicht.Stellung == Vorlagenfeldstellung.Schluessel ? "schluessel" : "marken") +
        (_angeheftet ? " epos-vorlagenfeld--offen" : "") +
        (_unterdrueckt && !_angeheftet ? " epos-vorlagenfeld--unterdrueckt" : "") +
        (_leuchtetGerade ? " epos-vorlagenfeld--leuchten" : "");

    /// <summary>Die Trefferstufe im Wortlaut der Zellenattribute.</summary>
    private string StufeWort => Stufe == Vorlagenfeldstufe.Aehnlich ? "aehnlich" : "entspricht";

    private string Markenklasse =>
        _kopiert ? "epos-vorlagenfeld-marke epos-vorlagenfeld-marke--kopiert" : "epos-vorlagenfeld-marke";

    /// <summary>Der Tooltip nennt Schlüssel und Kurzbeschreibung.</summary>
    private string Titel => _feld != null
        ? Format(Texte.Titel, _feld.Schluessel, _feld.Kurzbeschreibung).TrimEnd(' ', '–')
        : "";

    // ---- Lebenszeit ----

    /// <summary>
    /// Esc bleibt bei der Karte, solange sie angeheftet ist oder die Marke im Markenmodus nicht
    /// unterdrückt ist.
    /// </summary>
    private bool EscSchlucken => _angeheftet || _ansicht.Stellung == Vorlagenfeldstellung.Marken && !_unterdrueckt;

    protected override void OnInitialized()
    {
        _ansicht = EPOS.UI.Dienste.Vorlagenfeldansicht.Aus(Dienstverzeichnis);
        _ansicht.Geaendert += BeiAenderung;
    }

    protected override void OnParametersSet()
    {
        var feld = EPOS.UI.Dienste.Vorlagenfeldhalter.Finde(Vorlagenfeld);
        // Reference comparison: only a different field object resets the copy text and discards
        // pending hand-copy text, so re-renders with the same field keep an open fallback
        // textarea.
        if (!ReferenceEquals(feld, _feld))
        {
            _feld = feld;
            _kopie = Vorlagenfeldkopie.Fuer(feld);
            _ohneAblage = null;
        }
        // Registration follows the field on every parameter pass; an unknown key unregisters, so a
        // marker whose key stops resolving no longer counts as present in the view.
        if (_feld == null) _ansicht.MarkeAbmelden(this);
        else _ansicht.MarkeAnmelden(this, _feld.Schluessel);
        // Recomputed here as well as in BeiAenderung, so a marker that appears while its key is
        // already highlighted starts lit.
        _leuchtetGerade = _feld != null &&
            string.Equals(_ansicht.Leuchtschluessel, _feld.Schluessel, StringComparison.Ordinal);
    }

    /// <summary>Die Handkopieren-Oberfläche nach dem Aufklappen im Umlauf auswählen.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Cleared before the JS call so a failing select does not retry on every later render.
        if (_markieren && _ohneAblage != null)
        {
            _markieren = false;
            await Rufe(_id + " textarea", "select");
        }
        // Frisch hervorgehobenes Feld: die Marke in die Sicht holen, sonst leuchtet ein Feld auf,
        // das der Nutzer gar nicht sieht.
        if (_leuchtetGerade && _leuchtUhr == null && _feld != null)
        {
            var schluessel = _feld.Schluessel;
            // The timer is created before the awaited scroll, so a render that arrives during the
            // await sees _leuchtUhr set and does not start a second fade-out.
            _leuchtUhr = new CancellationTokenSource();
            var ende = _leuchtUhr.Token;
            await Rufe(_id, "scrollIntoView");
            // Fire-and-forget: the fade runs independently of rendering; Dispose and BeiAenderung
            // stop it through the token.
            _ = LeuchtenAusklingen(schluessel, ende);
        }
    }

    public void Dispose()
    {
        // Set first so the pending callbacks from the delay tasks and the view event return
        // without touching a disposed component.
        _verworfen = true;
        _ansicht.Geaendert -= BeiAenderung;
        _ansicht.MarkeAbmelden(this);
        _kopiertUhr?.Cancel();
        _leuchtUhr?.Cancel();
    }

    /// <summary>Die Ansicht meldet hier ihre Änderungen; der Baustein übernimmt sie und rendert neu.</summary>
    private void BeiAenderung()
    {
        // The view may raise this from another thread, so state changes are marshalled through
        // InvokeAsync and the flag is rechecked inside, since disposal can happen in between.
        if (_verworfen) return;
        try
        {
            InvokeAsync(() =>
            {
                if (_verworfen) return;
                if (_ansicht.Stellung == Vorlagenfeldstellung.Aus)
                {
                    _angeheftet = false;
                    _ohneAblage = null;
                }
                // Leuchtet das Feld nicht mehr, darf seine Uhr nicht weiterlaufen.
                var leuchten = _feld != null &&
                    string.Equals(_ansicht.Leuchtschluessel, _feld.Schluessel, StringComparison.Ordinal);
                // Resetting to null lets OnAfterRenderAsync start a fresh timer and scroll if the
                // same key is highlighted again later.
                if (!leuchten && _leuchtUhr != null) { _leuchtUhr.Cancel(); _leuchtUhr = null; }
                _leuchtetGerade = leuchten;
                StateHasChanged();
            });
        }
        catch (Exception) { }
    }

    /// <summary>Im Schlüsselmodus kopiert der Klick, sonst heftet er die Karte an oder löst sie.</summary>
    private async Task BeiKlick()
    {
        // A click always lifts an Esc suppression, so the card can open again without first moving
        // the pointer away.
        _unterdrueckt = false;
        if (_ansicht.Stellung == EPOS.UI.Dienste.Vorlagenfeldstellung.Schluessel)
        {
            await Kopieren();
            return;
        }
        _angeheftet = !_angeheftet;
    }

    private void Loesen()
    {
        _angeheftet = false;
        _ohneAblage = null;
    }

    private void Freigeben()
    {
        _unterdrueckt = false;
    }

    private void BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return;
        if (_angeheftet)
        {
            Loesen();
            return;
        }
        // Esc with no pinned card only suppresses the hover card in marker mode; the suppression
        // lasts until mouseleave or focusout calls Freigeben.
        if (_ansicht.Stellung == EPOS.UI.Dienste.Vorlagenfeldstellung.Marken) _unterdrueckt = true;
    }

    private void Ausblenden()
    {
        _angeheftet = false;
        _ohneAblage = null;
        // This switches the shared view off, so every marker sees the change through Geaendert,
        // not only this one.
        _ansicht.Setzen(EPOS.UI.Dienste.Vorlagenfeldstellung.Aus);
    }

    private Task Kopieren() => KopierenText(_kopie.Text);

    private Task PositionKopieren(string form) =>
        KopierenText(Vorlagenfeldkopie.FuerPosition(_feld, form).Text);

    private async Task KopierenText(string text)
    {
        // An empty copy text is never sent to the clipboard and never opens the fallback.
        if (_feld == null || string.IsNullOrEmpty(text)) return;
        var kopiert = false;
        EPOS.UI.Dienste.IZwischenablage? zwischenablage = null;
        // Both a missing clipboard service and one that throws count as not copied and lead to the
        // hand-copy fallback.
        try { zwischenablage = Dienstverzeichnis.GetService(typeof(EPOS.UI.Dienste.IZwischenablage))
            as EPOS.UI.Dienste.IZwischenablage; }
        catch (Exception) { zwischenablage = null; }
        if (zwischenablage != null) try { kopiert = await zwischenablage.TextSetzenAsync(text); }
            catch (Exception) { kopiert = false; }
        // Kein Text in die Zwischenablage gekommen: die Karte zeigt ihn markiert zum Handkopieren an.
        if (!kopiert)
        {
            // Pinning the card makes the textarea visible; _markieren makes the next render select
            // its contents.
            _ohneAblage = text;
            _angeheftet = true;
            _markieren = true;
            return;
        }
        _ohneAblage = null;
        _kopiert = true;
        // A repeated copy cancels the running timer so the earlier delay cannot clear the check
        // mark too soon.
        _kopiertUhr?.Cancel();
        _kopiertUhr = new CancellationTokenSource();
        _ = KopiertAusklingen(_kopiertUhr.Token);
    }

    private async Task KopiertAusklingen(CancellationToken ende)
    {
        // Cancellation means a newer copy or disposal took over, so the check mark is left alone.
        try { await Task.Delay(_ansicht.Kopiertdauer, ende); }
        catch (TaskCanceledException) { return; }
        if (_verworfen) return;
        try
        {
            await InvokeAsync(() =>
            {
                if (_verworfen) return;
                _kopiert = false;
                StateHasChanged();
            });
        }
        catch (Exception) { }
    }

    private async Task LeuchtenAusklingen(string schluessel, CancellationToken ende)
    {
        try { await Task.Delay(_ansicht.Leuchtdauer, ende); }
        catch (TaskCanceledException) { return; }
        if (_verworfen) return;
        // Ending the highlight goes through the view, which then raises Geaendert and clears
        // _leuchtetGerade on all markers for this key.
        _ansicht.LeuchtenBeenden(schluessel);
    }

    // ---- Aufklappung ----

    /// <summary>Ein Methodenaufruf auf der ersten Fläche, die die Auswahl zu <paramref name="auswahl"/> trifft.</summary>
    private async Task Rufe(string auswahl, string methode)
    {
        try
        {
            // The selector is built as "#" + id; the id is "epos-vf-" plus a hex GUID, so it is a
            // valid CSS id selector. The textarea call appends " textarea" as a descendant
            // selector.
            var element = await Js.InvokeAsync<IJSObjectReference?>("document.querySelector", "#" + auswahl);
            if (element == null) return;
            try
            {
                // "nearest" scrolls only as far as needed to bring the marker into view.
                if (methode == "scrollIntoView")
                    await element.InvokeVoidAsync(methode, new { block = "nearest", inline = "nearest" });
                else
                    await element.InvokeVoidAsync(methode);
            }
            finally { await element.DisposeAsync(); }
        }
        catch (JSException) { }
        catch (JSDisconnectedException) { }
        catch (TaskCanceledException) { }
        catch (InvalidOperationException) { }
    }

    // ---- Hilfen ----

    /// <summary>Nur Text-, Zahl- und Datumsfelder haben einen Leerwert, den die Karte zeigt.</summary>
    private static bool IstWert(EPOS.UI.Dienste.Vorlagenfeldanzeige? f) =>
        f?.ArtKennung is "Text" or "Zahl" or "Datum";


    /// <summary>Der Kopierhinweis, bei Blöcken um den passenden Blockhinweis ergänzt.</summary>
    private string Hinweis(Vorlagenfeldkopie k)
    {
        // Unknown or Einzeln hints fall back to the single-field text.
        var feinbau = k.Hinweis switch
        {
            Kopierhinweis.EigenerAbsatz => Texte.HinweisAbsatz,
            Kopierhinweis.Bild => Texte.HinweisBild,
            Kopierhinweis.Schalter => Texte.HinweisSchalter,
            _ => Texte.HinweisEinzeln,
        };
        // Block texts are matched on exact lowercase ordinal strings; any other block value adds
        // nothing.
        var block = (k.Block, k.Hinweis) switch
        {
            ("stand", Kopierhinweis.Bild) => Texte.HinweisStandBild,
            ("stand", _) => Texte.HinweisStand,
            ("gebaeude", Kopierhinweis.Bild) => Texte.HinweisGebaeudeBild,
            ("gebaeude", _) => Texte.HinweisGebaeude,
            _ => "",
        };
        // Example: EigenerAbsatz in block "stand" gives HinweisAbsatz + " " + HinweisStand.
        return block.Length > 0 ? feinbau + " " + block : feinbau;
    }

    /// <summary>
    /// Line count is newlines plus one: "a\nb" gives 2 rows.
    /// </summary>
    private static int Zeilen(string text) => Math.Max(1, text.Count(c => c == '\n') + 1);

    private static string Format(string muster, params object[] werte)
    {
        // A malformed pattern does not throw; the raw pattern and values are joined with spaces,
        // e.g. "X{ a b".
        try { return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster + " " + string.Join(" ", werte); }
    }
}
