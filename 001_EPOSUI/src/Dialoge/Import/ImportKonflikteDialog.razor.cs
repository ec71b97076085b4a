/*
 * Shows one editable row per import check and hands the user's decisions back through
 * `Geschlossen`, or null on cancel. `OnParametersSet` builds the rows in `_zeilen` once. The cell
 * editors, "skip all" and the registered machine view all change those same row objects through
 * `AktionGeaendert`, `NameGeaendert` and `ZielGeaendert`, and each change clears the flagged row.
 * OK builds the decisions from the rows in order and checks them with
 * `ImportKonfliktModell.Pruefe`: a finding flags its row and shows its text, otherwise the list is
 * passed on. Cancel, the close cross and Escape report null.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using MyResource = WindowsFormsApplication1.MyResource.Resource;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Klärungsmaske zum Import. Je geprüftem Kandidaten steht in einer Zeile der
/// Kandidatenname (editierbar, wenn „Als neu anlegen" gewählt ist), seine
/// Problembeschreibung und die Aktionsauswahl. Bestätigt wird nur, wenn nichts mehr
/// beanstandet ist. Die Maske ist für die KI angemeldet; die zeilengenaue Anzeige und
/// Bearbeitung erledigt der gemeinsame `Raster`.
/// </summary>
public sealed class ImportKonflikteDialog : ComponentBase, IDisposable
{
    /// <summary>Die Prüfungen der Importkandidaten.</summary>
    [Parameter]
    public IReadOnlyList<ImportPruefung>? Pruefungen { get; set; }

    /// <summary>Die Namen aller bestehenden Kandidaten.</summary>
    [Parameter]
    public IReadOnlyCollection<string>? VergebeneNamen { get; set; }

    /// <summary>Die Entscheidungen als Abschluss; null bei Abbruch.</summary>
    [Parameter]
    public EventCallback<List<KonfliktEntscheidung>?> Geschlossen { get; set; }

    /// <summary>Überschrift des Fensters.</summary>
    [Parameter]
    public string TitelText { get; set; } = MyResource.IMP_KONFLIKT_TITEL;

    /// <summary>Spaltenüberschrift des Kandidatennamens.</summary>
    [Parameter]
    public string SpalteName { get; set; } = MyResource.IMP_KONFLIKT_SPALTE_NAME;

    /// <summary>Spaltenüberschrift der Problembeschreibung.</summary>
    [Parameter]
    public string SpalteBefund { get; set; } = MyResource.IMP_KONFLIKT_SPALTE_BEFUND;

    /// <summary>Spaltenüberschrift der Aktionsauswahl.</summary>
    [Parameter]
    public string SpalteAktion { get; set; } = MyResource.IMP_KONFLIKT_SPALTE_AKTION;

    /// <summary>Schaltfläche zum Auslassen aller Konflikte.</summary>
    [Parameter]
    public string AlleAuslassenText { get; set; } = MyResource.IMP_KONFLIKT_ALLE_AUSLASSEN;

    /// <summary>Bestätigen-Schaltfläche.</summary>
    [Parameter]
    public string OkText { get; set; } = MyResource.IMP_KONFLIKT_OK;

    /// <summary>Abbrechen-Schaltfläche.</summary>
    [Parameter]
    public string AbbrechenText { get; set; } = MyResource.IMP_KONFLIKT_ABBRECHEN;

    /// <summary>Schlüssel der hier hinterlegten Hilfe; standardmäßig <c>Form_ImportKonflikte.btn_Help</c>.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_ImportKonflikte.btn_Help";

    /// <summary>
    /// Filled once in OnParametersSet and shared by reference with the grid and the machine view.
    /// Its order matches the order of the decisions list, so the row index in a finding points
    /// straight into this list.
    /// </summary>
    private readonly List<Zeile> _zeilen = [];
    /// <summary>
    /// Set only in BeiOk and shown only while `_beanstandet` is not null, so a stale text is hidden
    /// rather than cleared.
    /// </summary>
    private string _beanstandetText = "";

    /// <summary>Eine Zeile der Maske: ein Kandidat mit seinen Problembeschreibungszeilen, seinen Ersetzungszielen und seiner Aktion.</summary>
    public sealed class Zeile
    {
        /// <summary>
        /// Set once when the row is built; the action defaults, the allowed list and the finding
        /// lines all come from this check.
        /// </summary>
        public ImportPruefung Pruefung = default!;
        public string Name = "";
        /// <summary>
        /// Starts as the default action that ErlaubteAktionen returns through its out parameter.
        /// </summary>
        public KonfliktAktion Aktion;
        /// <summary>
        /// Zero means no replacement target chosen; Entscheidungen passes it on only for Ersetzen.
        /// </summary>
        public int ErsetzenId;

        /// <summary>
        /// The order of this list defines the indices the action dropdown works with.
        /// </summary>
        public List<KonfliktAktion> Erlaubt = [];
        /// <summary>
        /// One entry per allowed action: Platz is the index into Erlaubt and Bezeichnung its
        /// display text, so the dropdown reports an index rather than an action.
        /// </summary>
        public IReadOnlyList<(int Platz, string Bezeichnung)> Auswahl = [];
        /// <summary>
        /// The finding text split at Environment.NewLine; each element is rendered as its own line
        /// in the finding column.
        /// </summary>
        public string[] BefundZeilen = [];

        /// <summary>Die Ziele einer Ersetzung: die im Umfeld vorhandenen Sätze.</summary>
        public IReadOnlyList<(int Id, string Name)> Ziele =>
            Pruefung.Ersetzbar.Select(s => (s.Id, s.Id.ToString(CultureInfo.InvariantCulture) + " – " + s.Name)).ToList();

        /// <summary>Index der gewählten Aktion unter den erlaubten.</summary>
        public int AktionPlatz => Math.Max(0, Erlaubt.IndexOf(Aktion));

        /// <summary>
        /// Used by BeiAlleAuslassen to decide which rows get reset.
        /// </summary>
        public bool IstKonflikt => WindowsFormsApplication1.ImportKonfliktModell.IstKonflikt(Pruefung);
    }

    /// <summary>Die Zeilen, die der Raster zeilengenau anzeigt.</summary>
    private IQueryable<Zeile> Zeilen => _zeilen.AsQueryable();

    /// <summary>Der Kopftext aus der Zahl der Zeilen und der Konflikte.</summary>
    private string Kopftext =>
        WindowsFormsApplication1.ImportKonfliktModell.KopfText(
            _zeilen.Count,
            WindowsFormsApplication1.ImportKonfliktModell.Konflikte(Pruefungen ?? []));

    /// <summary>Kopf mit Titel, Hilfe und Schließkreuz, der Kopftext, die Beanstandung, der Raster und die Knopfleiste.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-dialog--fuellend epos-importkonflikte");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf");
        builder.OpenElement(7, "h1");
        builder.AddAttribute(8, "class", "epos-dialog-titel");
        builder.AddContent(9, TitelText);
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n        ");
        builder.OpenComponent<InfoKnopf>(11);
        builder.AddComponentParameter(12, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n        ");
        builder.OpenComponent<Schliesskreuz>(14);
        builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n\r\n    ");

        builder.OpenElement(17, "p");
        builder.AddAttribute(18, "class", "epos-konflikt-kopf");
        builder.AddAttribute(19, "role", "status");
        builder.AddContent(20, Kopftext);
        builder.CloseElement();

        // Any later edit sets `_beanstandet` to null, so the banner disappears on the next render
        // without further code.
        if (_beanstandet is not null)
        {
            builder.OpenComponent<Warnbanner>(21);
            builder.AddComponentParameter(22, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(23, "Text", _beanstandetText);
            builder.CloseComponent();
        }

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "epos-fuellbereich");
        builder.OpenComponent<Raster<Zeile>>(26);
        builder.AddComponentParameter(27, "Zeilen", Zeilen);
        builder.AddComponentParameter(28, "Bearbeitbar", true);
        // The three template columns are rebuilt on every render, so a cell reflects the row's
        // current action at once.
        builder.AddAttribute(29, "KindInhalt", (RenderFragment)(spalten =>
        {
            spalten.OpenComponent<TemplateColumn<Zeile>>(30);
            spalten.AddComponentParameter(31, "Title", SpalteName);
            spalten.AddAttribute(32, "ChildContent", (RenderFragment<Zeile>)(zeile => zelle =>
            {
                // The name is editable only while the row is to be created as new; the branch
                // returns so no plain text is added as well.
                if (zeile.Aktion == KonfliktAktion.AlsNeuAnlegen)
                {
                    zelle.OpenComponent<Textfeld>(33);
                    zelle.AddComponentParameter(34, "Wert", zeile.Name);
                    zelle.AddComponentParameter(35, "WertChanged",
                        EventCallback.Factory.Create<string>(this, w => NameGeaendert(zeile, w)));
                    zelle.AddComponentParameter(36, "Bezeichnung", "");
                    zelle.CloseComponent();
                    return;
                }

                zelle.OpenElement(37, "span");
                // Compared by reference because rows are distinct objects even when their names
                // match. The flag style is only visible in the read-only branch.
                zelle.AddAttribute(38, "class", ReferenceEquals(zeile, _beanstandet) ? "epos-konflikt-beanstandet" : "");
                zelle.AddContent(39, zeile.Name);
                zelle.CloseElement();
            }));
            spalten.CloseComponent();
            spalten.AddMarkupContent(40, "\r\n\r\n            ");

            spalten.OpenComponent<TemplateColumn<Zeile>>(41);
            spalten.AddComponentParameter(42, "Title", SpalteBefund);
            spalten.AddComponentParameter(43, "Class", "epos-konflikt-befund");
            spalten.AddAttribute(44, "ChildContent", (RenderFragment<Zeile>)(zeile => zelle =>
            {
                // An empty finding text still yields one empty line, because Split returns one
                // element.
                foreach (var befund in zeile.BefundZeilen)
                {
                    zelle.OpenElement(45, "div");
                    zelle.AddContent(46, befund);
                    zelle.CloseElement();
                }
            }));
            spalten.CloseComponent();
            spalten.AddMarkupContent(47, "\r\n\r\n            ");

            spalten.OpenComponent<TemplateColumn<Zeile>>(48);
            spalten.AddComponentParameter(49, "Title", SpalteAktion);
            spalten.AddAttribute(50, "ChildContent", (RenderFragment<Zeile>)(zeile => zelle =>
            {
                zelle.OpenComponent<Auswahlfeld>(51);
                zelle.AddComponentParameter(52, "Bezeichnung", "");
                zelle.AddComponentParameter(53, "Eintraege", zeile.Auswahl);
                // The dropdown gets the index of the current action and reports the chosen index
                // back to AktionGeaendert, which maps it through Erlaubt.
                zelle.AddComponentParameter(54, "Auswahl", (int?)zeile.AktionPlatz);
                zelle.AddComponentParameter(55, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, i => AktionGeaendert(zeile, i)));
                zelle.CloseComponent();

                // A replacement target can be chosen only for Ersetzen when the check marks the
                // match as ambiguous. This dropdown is keyed by record Id, and a stored 0 is
                // passed as null, so nothing is selected.
                if (zeile.Aktion == KonfliktAktion.Ersetzen && zeile.Pruefung.ZuordnungUneindeutig)
                {
                    zelle.OpenComponent<Auswahlfeld>(56);
                    zelle.AddComponentParameter(57, "Bezeichnung", MyResource.IMP_KONFLIKT_ERSETZEN_ZIEL);
                    zelle.AddComponentParameter(58, "Eintraege", zeile.Ziele);
                    zelle.AddComponentParameter(59, "Auswahl", zeile.ErsetzenId > 0 ? zeile.ErsetzenId : (int?)null);
                    zelle.AddComponentParameter(60, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, id => ZielGeaendert(zeile, id)));
                    zelle.CloseComponent();
                }
            }));
            spalten.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(61, "\r\n\r\n    ");

        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "class", "epos-leiste");
        builder.OpenElement(64, "button");
        builder.AddAttribute(65, "type", "button");
        builder.AddAttribute(66, "class", "epos-knopf");
        builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAlleAuslassen));
        builder.AddContent(68, AlleAuslassenText);
        builder.CloseElement();
        builder.AddMarkupContent(69, "\r\n        <span class=\"epos-leiste-fueller\"></span>\r\n        ");
        builder.OpenElement(70, "button");
        builder.AddAttribute(71, "type", "button");
        builder.AddAttribute(72, "class", "epos-knopf");
        builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAbbrechen));
        builder.AddContent(74, AbbrechenText);
        builder.CloseElement();
        builder.AddMarkupContent(75, "\r\n        ");
        builder.OpenElement(76, "button");
        builder.AddAttribute(77, "type", "button");
        builder.AddAttribute(78, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiOk));
        builder.AddContent(80, OkText);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Makes sure the root is focused only once, even if firstRender were reported again.
    /// </summary>
    private bool _ersterAufbau = true;
    private ElementReference _wurzel;
    private Zeile? _beanstandet;
    private KiMaskenanmeldung? _kiMaske;
    private ImportKonflikteKiSicht? _kiSicht;

    /// <summary>Die Entscheidungen der Maske, je Zeile eine.</summary>
    public List<KonfliktEntscheidung>? Entscheidungen()
    {
        // One decision per row, in row order. NeuerName is the trimmed name only for AlsNeuAnlegen
        // (e.g. "  Pumpe 2 " becomes "Pumpe 2") and null otherwise. ErsetzenId is kept only for
        // Ersetzen and is 0 otherwise, so stale values from earlier choices are dropped.
        return _zeilen
            .Select(z => new KonfliktEntscheidung
            {
                Pruefung = z.Pruefung,
                Aktion = z.Aktion,
                NeuerName = z.Aktion == KonfliktAktion.AlsNeuAnlegen ? (z.Name ?? "").Trim() : null,
                ErsetzenId = z.Aktion == KonfliktAktion.Ersetzen ? z.ErsetzenId : 0
            })
            .ToList();
    }

    /// <summary>
    /// Blazor calls this again whenever the parent re-renders. The guard keeps the user's edits by
    /// building the rows only while none exist; an empty or null Pruefungen leaves the list empty,
    /// so a later call may still fill it.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (_zeilen.Count > 0) return;
        foreach (var pruefung in Pruefungen ?? [])
        {
            // Returns the allowed actions for this check and puts the preselected action in the
            // out variable.
            var erlaubt = WindowsFormsApplication1.ImportKonfliktModell.ErlaubteAktionen(pruefung, out var aktion);
            var auswahl = new List<(int Platz, string Bezeichnung)>();
            for (var i = 0; i < erlaubt.Count; i++)
                auswahl.Add((i, WindowsFormsApplication1.ImportKonfliktModell.AktionText(erlaubt[i])));
            _zeilen.Add(new Zeile
            {
                Pruefung = pruefung,
                Name = pruefung.Kandidat?.Name ?? "",
                Aktion = aktion,
                Erlaubt = erlaubt,
                Auswahl = auswahl,
                BefundZeilen = WindowsFormsApplication1.ImportKonfliktModell.BefundText(pruefung)
                    .Split(Environment.NewLine)
            });
        }
    }

    /// <summary>
    /// Hooks for the machine registration. Auffrischen re-renders on the renderer's context.
    /// Pruefen runs the same check as OK and returns "" when nothing is found, but unlike OK it
    /// neither flags a row nor shows the banner.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () =>
        {
            var beanstandung = WindowsFormsApplication1.ImportKonfliktModell.Pruefe(Entscheidungen()!, Namen());
            return beanstandung is null
                ? ""
                : WindowsFormsApplication1.ImportKonfliktModell.BeanstandungsText(beanstandung);
        }
    };

    /// <summary>
    /// Ends the registration made in OnInitialized.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Focuses the tabindex=-1 root after the first render so Escape reaches BeiTaste without a
    /// click; preventScroll keeps the view where it is.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    protected override void OnInitialized()
    {
        // Die maschinelle Sicht bedient dieselbe Maske: Aktion und Name laufen über
        // dieselben Wege wie die Eingaben im Raster.
        _kiSicht = new ImportKonflikteKiSicht(
            () => _zeilen,
            (z, platz) => { AktionGeaendert(z, platz); InvokeAsync(StateHasChanged); },
            (z, name) => { NameGeaendert(z, name); InvokeAsync(StateHasChanged); });
        // Registers the mask under the key "Form_ImportKonflikte". The view is handed over as a
        // factory and reads `_zeilen` lazily, so rows built later in OnParametersSet are seen. The
        // registration is kept for Dispose.
        _kiMaske = KiMaskenanmeldung.Fuer<ImportKonflikteKiSicht>(
            "Form_ImportKonflikte", () => _kiSicht, KiHaken());
    }

    /// <summary>
    /// A null or out-of-range index is ignored and leaves the row unchanged. Choosing AlsNeuAnlegen
    /// swaps in the name proposal only if the name still equals the candidate name. Any other
    /// action resets the name, so a typed name is lost when the user switches away.
    /// </summary>
    private void AktionGeaendert(Zeile zeile, int? platz)
    {
        if (platz is null || platz < 0 || platz >= zeile.Erlaubt.Count) return;
        zeile.Aktion = zeile.Erlaubt[platz.Value];
        _beanstandet = null;
        // Als neu anlegen trägt den Namensvorschlag, sofern noch der unveränderte
        // Kandidatenname dasteht; jede andere Aktion setzt den Kandidatennamen zurück.
        var kandidat = zeile.Pruefung.Kandidat?.Name ?? "";
        if (zeile.Aktion == KonfliktAktion.AlsNeuAnlegen)
        {
            if (string.Equals(zeile.Name, kandidat, StringComparison.Ordinal))
                zeile.Name = WindowsFormsApplication1.ImportKonfliktModell.NamensVorschlag(
                    kandidat, Namen());
        }
        else zeile.Name = kandidat;
    }

    /// <summary>
    /// Clearing the target dropdown yields null, which is stored as 0, the same as no target.
    /// </summary>
    private void ZielGeaendert(Zeile zeile, int? id)
    {
        zeile.ErsetzenId = id ?? 0;
        _beanstandet = null;
    }

    /// <summary>Der Wert der Namenszelle geändert; geprüft erst bei OK.</summary>
    private void NameGeaendert(Zeile zeile, string wert)
    {
        // The value is stored as typed, without trimming or checking; Entscheidungen trims it and
        // BeiOk checks it.
        zeile.Name = wert;
        _beanstandet = null;
    }

    /// <summary>Alle Konflikte auslassen; die Namen fallen auf den Kandidatennamen zurück.</summary>
    private void BeiAlleAuslassen()
    {
        // Only conflict rows are reset. Their ErsetzenId stays as it is, but Entscheidungen
        // ignores it once the action is no longer Ersetzen.
        foreach (var zeile in _zeilen)
            if (zeile.IstKonflikt)
            {
                zeile.Aktion = KonfliktAktion.Auslassen;
                zeile.Name = zeile.Pruefung.Kandidat?.Name ?? "";
            }

        _beanstandet = null;
    }

    /// <summary>OK: bestätigen, nur wenn nichts beanstandet ist.</summary>
    private async Task BeiOk()
    {
        // The same list that is checked is the one handed on, so the caller gets exactly what
        // passed the check.
        var entscheidungen = Entscheidungen()!;
        var beanstandung = WindowsFormsApplication1.ImportKonfliktModell.Pruefe(
            entscheidungen, Namen());
        if (beanstandung is not null)
        {
            // The finding's row index is valid here because the decisions were built from
            // `_zeilen` in the same order.
            _beanstandet = _zeilen[beanstandung.Zeile];
            _beanstandetText =
                WindowsFormsApplication1.ImportKonfliktModell.BeanstandungsText(beanstandung);
            return;
        }

        // The dialog does not close itself; the owner reacts to the list it receives.
        await Geschlossen.InvokeAsync(entscheidungen);
    }

    /// <summary>
    /// Null tells the owner the dialog was cancelled, unlike an empty list from zero rows.
    /// </summary>
    private Task BeiAbbrechen() => Geschlossen.InvokeAsync(null);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled; every other key completes without effect.
        return e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;
    }

    /// <summary>
    /// A collection already implementing ICollection is used as it is, with its own comparison. Any
    /// other sequence is copied into a case-sensitive set, and null becomes an empty set.
    /// </summary>
    private ICollection<string> Namen()
        => VergebeneNamen as ICollection<string>
            ?? new HashSet<string>(VergebeneNamen ?? [], StringComparer.Ordinal);
}
