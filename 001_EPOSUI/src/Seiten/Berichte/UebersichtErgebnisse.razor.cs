/*
 * Builds the energy results of the compared versions as a hand-written Blazor render tree, with
 * four views: a table, a chart, a flow diagram or a balance. OnParametersSet calls Laden once for
 * each new pair of Stand and Laden and keeps the result in _ergebnis. The view switch, the group
 * filters, the settings dialog and Text all read that field. The chosen view, the open state of
 * each collapsible group and the dialog state live in fields here, and they are mirrored to the
 * host through optional reader and change delegates. When those delegates are absent, the
 * component falls back to its own fields or to defaults. The flow and balance views are child
 * components whose references are captured, so that Text can append their own text and a key press
 * can move the focus after the next render.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Berichte;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Energie-Ergebnisse der Versionen im Vergleich im Übersicht-Schritt – als Tabelle,
/// als Grafik, als Energieflussbild oder als Bilanz.
/// Spaltenkopf je Version mit deren Namen und Stand; eine Zelle, die vom
/// Stammprojekt abweicht, ist markiert, darunter steht die Abweichung in Prozent.
/// Zugeklappte Gruppen stehen als Klappgruppe unter der Tafel, ausgeblendete
/// entfallen. Eine Version ohne Simulation zeigt den Hinweis "nicht simuliert".
/// Solange keine Version im Vergleich eine Simulation hat, zeigt der Baustein den
/// Hinweis dazu.
/// </summary>
public class UebersichtErgebnisse : ComponentBase
{
    /// <summary>Die zusammengestellte Übersicht.</summary>
    [Parameter] public UebersichtStand? Stand { get; set; }

    /// <summary>
    /// Liest die Gruppierung und die Werte zu <see cref="Stand"/>.
    /// </summary>
    [Parameter] public Func<UebersichtStand, UebersichtErgebnisStand>? Laden { get; set; }

    /// <summary>Stehen nur Gruppen, die vom Stammprojekt abweichen, in der Tabelle/Grafik?</summary>
    [Parameter] public bool NurUnterschiede { get; set; }

    /// <summary>
    /// Der gemerkte Klappzustand je Gruppe. Ohne diese Parameter hält die Tafel den
    /// Zustand selbst.
    /// </summary>
    [Parameter] public Func<string, bool>? KlappgruppeOffenLesen { get; set; }

    /// <summary>Die Hülle meldet, dass eine Gruppe auf- oder zugeklappt wurde.</summary>
    [Parameter] public Action<string, bool>? KlappgruppeOffenGewechselt { get; set; }

    /// <summary>
    /// Local set of open group keys. It is consulted only when KlappgruppeOffenLesen is null, but
    /// BeiKlappgruppe updates it in every case, so it follows every change made through this
    /// component.
    /// </summary>
    private readonly HashSet<string> _offen = new();

    /// <summary>Steht die Gruppe offen in der Tabelle bzw. ihr Block in der Grafik?</summary>
    public bool KlappgruppeOffen(string schluessel) =>
        KlappgruppeOffenLesen?.Invoke(schluessel) ?? _offen.Contains(schluessel);

    /// <summary>
    /// Shared by the chart child and each Klappgruppe in the table. The open state of a group
    /// therefore carries over when the user switches between table and chart.
    /// </summary>
    private void BeiKlappgruppe(string schluessel, bool an)
    {
        // Adding a key that is already present or removing one that is absent has no effect, so
        // repeated reports of the same state are harmless.
        if (an) _offen.Add(schluessel); else _offen.Remove(schluessel);
        KlappgruppeOffenGewechselt?.Invoke(schluessel, an);
    }

    /// <summary>
    /// Picks the singular text only for exactly one; every other count is formatted into
    /// AnzahlFormat, e.g. 3 gives "3 Kennzahlen" and 0 gives "0 Kennzahlen".
    /// </summary>
    private string Anzahl(int n) => n == 1 ? AnzahlEins : string.Format(AnzahlFormat, n);

    /// <summary>
    /// Ausgeblendet heißt weggelassen; im Unterschiede-Modus entfällt zusätzlich,
    /// was vom Stammprojekt nicht abweicht.
    /// </summary>
    private bool Sichtbar(ErgebnisVergleichGruppe g) => g.Zustand != ErgebnisGruppenZustand.Ausgeblendet && (!NurUnterschiede || g.WeichtAb);
    /// <summary>
    /// Visible groups in the Offen state, drawn together in one table. Each access filters
    /// _ergebnis again and returns a new list, and without a result it returns an empty list.
    /// Hidden groups never appear here or in Klappgruppen.
    /// </summary>
    private IReadOnlyList<ErgebnisVergleichGruppe> Tafelgruppen => _ergebnis?.Gruppen.Where(g => g.Zustand == ErgebnisGruppenZustand.Offen && Sichtbar(g)).ToList() ?? [];
    /// <summary>
    /// Same filter as Tafelgruppen but for the Zugeklappt state; each such group is drawn on its
    /// own as a Klappgruppe below the table.
    /// </summary>
    private IReadOnlyList<ErgebnisVergleichGruppe> Klappgruppen => _ergebnis?.Gruppen.Where(g => g.Zustand == ErgebnisGruppenZustand.Zugeklappt && Sichtbar(g)).ToList() ?? [];

    /// <summary>Ob die Version dieser Spalte eine Simulation hat.</summary>
    private bool VersionSimuliert(int i) => i >= _ergebnis!.Simuliert.Count || _ergebnis.Simuliert[i];

    /// <summary>
    /// Die Spaltenbreite, über die Versionen (die Stammprojekt-Spalte und die der
    /// zugewählten) die verfügbare Breite zu gleichen Teilen teilen.
    /// </summary>
    private string Spaltenbreite =>
        "width:" + (100.0 / Math.Max(1, _ergebnis!.Versionsspalten.Count)).ToString("0.##", CultureInfo.InvariantCulture) + "%";

    /// <summary>
    /// Tafel der Gruppen – als Gruppen einer Tafel mit Gruppenkopf je Gruppe, oder als
    /// Block einer aufgeklappten Gruppe ohne ihn.
    /// </summary>
    private RenderFragment Tafel(IEnumerable<ErgebnisVergleichGruppe> gruppen, bool mitGruppenkopf) => builder =>
    {
        // One table: a header row with the Kennzahl column and one column per version, then a body
        // with rows per group. Its sequence numbers start at 129, so they do not overlap those
        // used in BuildRenderTree.
        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "epos-raster-huelle epos-raster-huelle--vergleich epos-komponenten-huelle epos-ergebnis-huelle");
        builder.OpenElement(131, "table");
        builder.AddAttribute(132, "class", "epos-raster epos-uebersicht-tabelle epos-komponentenvergleich epos-ergebnisvergleich");
        builder.OpenElement(133, "thead");
        builder.OpenElement(134, "tr");
        builder.OpenElement(135, "th");
        builder.AddAttribute(136, "scope", "col");
        builder.AddAttribute(137, "class", "epos-komponenten-gewerk epos-ergebnis-kennzahlkopf");
        builder.AddContent(138, SpalteKennzahl);
        builder.CloseElement();
        // VersionSimuliert treats an index past the end of Simuliert as simulated. Spaltenbreite
        // divides 100 by the column count, e.g. 3 columns give "width:33.33%", using the invariant
        // culture so the decimal separator is always a dot in CSS.
        for (var i = 0; i < _ergebnis!.Versionsspalten.Count; i++)
        {
            var version = _ergebnis.Versionsspalten[i];
            builder.OpenElement(139, "th");
            builder.AddAttribute(140, "scope", "col");
            // Columns without a simulation get the extra "--ohne" class alongside the normal
            // header classes.
            builder.AddAttribute(141, "class", VersionSimuliert(i) ? "epos-komponenten-versionkopf epos-ergebnis-versionkopf" : "epos-komponenten-versionkopf epos-ergebnis-versionkopf epos-ergebnis-versionkopf--ohne");
            builder.AddAttribute(142, "style", Spaltenbreite);
            builder.OpenElement(143, "span");
            builder.AddAttribute(144, "class", "epos-komponenten-version");
            builder.AddContent(145, version.Name);
            builder.CloseElement();
            // The Stand line is added only when the version has one, so versions without it show
            // just their name.
            if (!string.IsNullOrEmpty(version.Stand))
            {
                builder.OpenElement(146, "span");
                builder.AddAttribute(147, "class", "epos-komponenten-stand");
                builder.AddContent(148, version.Stand);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Closes the header row and the thead.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(150, "tbody");
        foreach (var gruppe in gruppen)
        {
            // True for the shared table of open groups. It is false inside a Klappgruppe, whose
            // own header already carries the group title.
            if (mitGruppenkopf)
            {
                builder.OpenElement(151, "tr");
                builder.AddAttribute(152, "class", "epos-ergebnis-gruppe");
                builder.AddAttribute(153, "data-gruppe", gruppe.Schluessel);
                builder.OpenElement(154, "th");
                builder.AddAttribute(155, "scope", "rowgroup");
                builder.AddAttribute(156, "class", "epos-komponenten-gewerk");
                builder.AddContent(157, gruppe.Titel);
                builder.CloseElement();
                // One empty cell per version column, so the group header row spans the same
                // columns as the data rows.
                for (var i = 0; i < _ergebnis.Versionsspalten.Count; i++)
                {
                    builder.AddMarkupContent(158, "<td></td>");
                }
                builder.CloseElement();
            }
            // One row per Kennzahl. Its cells follow the order of zeile.Zellen, one td per entry.
            foreach (var zeile in gruppe.Zeilen)
            {
                builder.OpenElement(159, "tr");
                builder.AddAttribute(160, "data-kennzahl", zeile.Schluessel);
                builder.OpenElement(161, "th");
                builder.AddAttribute(162, "scope", "row");
                builder.AddAttribute(163, "class", "epos-komponenten-gewerk epos-ergebnis-kennzahl");
                builder.AddContent(164, zeile.Bezeichnung);
                builder.CloseElement();
                foreach (var zelle in zeile.Zellen)
                {
                    builder.OpenElement(165, "td");
                    // The class depends on deviation and simulation state; see ZellKlasse for
                    // which one wins.
                    builder.AddAttribute(166, "class", ZellKlasse(zelle));
                    // A null value makes Blazor leave out the title attribute, so only cells that
                    // are not simulated get a tooltip.
                    builder.AddAttribute(167, "title", zelle.NichtSimuliert ? NichtSimuliertText : null);
                    builder.OpenElement(168, "span");
                    builder.AddAttribute(169, "class", "epos-ergebnis-wert");
                    builder.AddContent(170, zelle.Text);
                    builder.CloseElement();
                    // The percentage line is written only when a deviation text exists, so equal
                    // or non-comparable cells show just the value.
                    if (!string.IsNullOrEmpty(zelle.Abweichung))
                    {
                        builder.OpenElement(171, "span");
                        builder.AddAttribute(172, "class", "epos-ergebnis-prozent");
                        builder.AddContent(173, zelle.Abweichung);
                        builder.CloseElement();
                    }
                    // Puts the deviation into the cell as text as well, not only as the cell
                    // class.
                    if (zelle.WeichtAb)
                    {
                        builder.OpenElement(174, "span");
                        builder.AddAttribute(175, "class", "epos-komponenten-sprachausgabe");
                        builder.AddContent(176, WeichtAbText);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        // Closes the tbody, the table and the wrapping div, in that order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// WeichtAb is checked first. A cell that deviates and is also not simulated gets only the
    /// deviating class, though its title still says not simulated.
    /// </summary>
    private static string ZellKlasse(ErgebnisVergleichZelle c) => c.WeichtAb
        ? "epos-zahl epos-komponenten-zelle epos-komponenten-zelle--abweichend"
        : c.NichtSimuliert ? "epos-zahl epos-komponenten-zelle epos-ergebnis-zelle--ohne" : "epos-zahl epos-komponenten-zelle";

    /// <summary>
    /// Display texts with German defaults; the host can replace each of them through its parameter.
    /// </summary>
    [Parameter] public string Titel { get; set; } = "Übersicht Energie";
    [Parameter] public string SpalteKennzahl { get; set; } = "Kennzahl";
    [Parameter] public string LegendeAbweichung { get; set; } = "markiert: weicht vom Stammprojekt ab";
    [Parameter] public string LegendeProzent { get; set; } = "darunter die Abweichung zum Stammprojekt in Prozent";
    [Parameter] public string HinweisQuelle { get; set; } = "Werte aus dem letzten gespeicherten Simulationslauf je Version. Kosten stehen unter Wirtschaftlichkeit.";
    [Parameter] public string KeineSimulationText { get; set; } = "Für keine Version im Vergleich liegt ein Simulationsergebnis vor. Starten Sie die Simulation, um die Energie-Ergebnisse gegenüberzustellen.";
    [Parameter] public string NichtSimuliertText { get; set; } = "nicht simuliert";
    [Parameter] public string WeichtAbText { get; set; } = "weicht vom Stammprojekt ab";
    [Parameter] public string KeineUnterschiedeText { get; set; } = "Keine Version im Vergleich weicht in den Energie-Ergebnissen vom Stammprojekt ab.";
    /// <summary>
    /// Passed to string.Format with the count, so it needs a {0} placeholder; AnzahlEins is used
    /// for exactly one instead.
    /// </summary>
    [Parameter] public string AnzahlFormat { get; set; } = "{0} Kennzahlen";
    [Parameter] public string AnzahlEins { get; set; } = "1 Kennzahl";

    // ── Was angezeigt wird – das Zahnrad ──────

    /// <summary>
    /// Liest die gespeicherte Auswahl – ohne ihn zeigt der Dialog die Vorgabe.
    /// </summary>
    [Parameter] public Func<ErgebnisAnzeigeEinstellung>? AnzeigeLesen { get; set; }

    /// <summary>Die Hülle meldet einen neuen Stand der Auswahl.</summary>
    [Parameter] public Action<ErgebnisAnzeigeEinstellung>? AnzeigeSpeichern { get; set; }

    /// <summary>Der Text des Dialogs mit dem Zahnrad.</summary>
    [Parameter] public ErgebnisAnpassenTexte AnpassenTexte { get; set; } = new();

    /// <summary>Die Kennung des Hilfe-Artikels darin.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";

    /// <summary>Soll der Dialog beim ersten geladenen Stand gleich offen sein?</summary>
    [Parameter] public bool AnpassenOffen { get; set; }

    /// <summary>
    /// Opened only through AnpassenOeffnen and closed only in AnpassenFertig; both the overlay and
    /// the dialog read it.
    /// </summary>
    private bool _anpassenOffen;

    /// <summary>Ist der Dialog offen?</summary>
    public bool AnpassenSteht => _anpassenOffen;

    /// <summary>
    /// Makes sure AnpassenOffen is applied only once, at the first result that is not null, and not
    /// again after later reloads.
    /// </summary>
    private bool _anpassenVorgabeGelesen;

    /// <summary>
    /// The gear is offered only when a choice can be stored, a simulated result exists and at least
    /// one group can be adjusted.
    /// </summary>
    private bool AnpassenMoeglich =>
        AnzeigeSpeichern is not null && _ergebnis is not null && !_ergebnis.KeineSimulation && _ergebnis.Anpassbar.Count > 0;

    /// <summary>
    /// Shown only when OhneWertAusgeblendet is above zero. A count of 1 uses the singular text, any
    /// other count is formatted, e.g. 4 goes into OhneWertHinweis as {0}.
    /// </summary>
    private string OhneWertHinweis => _ergebnis!.OhneWertAusgeblendet == 1 ? AnpassenTexte.OhneWertHinweisEins : string.Format(AnpassenTexte.OhneWertHinweis, _ergebnis.OhneWertAusgeblendet);

    /// <summary>Das Zahnrad über der Tabelle öffnet den Dialog.</summary>
    public void AnpassenOeffnen()
    {
        // Does nothing when adjusting is not possible, so an early AnpassenOffen or a missing
        // AnzeigeSpeichern leaves the dialog closed.
        if (AnpassenMoeglich) _anpassenOffen = true;
    }

    /// <summary>
    /// Reached from the overlay's close with null and from the dialog with a chosen setting; null
    /// means close without saving.
    /// </summary>
    private void AnpassenFertig(ErgebnisAnzeigeEinstellung? einstellung)
    {
        _anpassenOffen = false;
        // Cancelling stops here, so neither the host nor the loaded result is touched.
        if (einstellung is null) return;
        // The setting goes to the host before the reload below. _geladenFuer stays unchanged, so
        // the next OnParametersSet does not load again for the same Stand.
        AnzeigeSpeichern?.Invoke(einstellung);

        // Mit der neuen Auswahl neu aufbereiten.
        _ergebnis = Stand is not null && Laden is not null ? Laden(Stand) : _ergebnis;
    }

    // ── Die Ansicht – Tabelle, Grafik, Energieflussbild oder Bilanz ─────────

    public const string ANSICHT_TABELLE = "tabelle";
    /// <summary>
    /// These values are stored through AnsichtGewechselt, read back through AnsichtLesen and
    /// written to data-ansicht. A stored value that no longer matches any entry of Stellungen falls
    /// back to the default view.
    /// </summary>
    public const string ANSICHT_GRAFIK = "grafik";
    public const string ANSICHT_FLUSS = "fluss";
    public const string ANSICHT_BILANZ = "bilanz";

    /// <summary>Für die KI: Stellung der Karteikarte Bilanz.</summary>
    public const string KI_ANSICHT_BILANZ = "Ansicht: Bilanz (Bilanzbalken je Energieform; {0}; gemeinsamer Maßstab in MWh/a, Strich = Bedarf, Überschuss schraffiert)";

    /// <summary>Für die KI: Stellung der Karteikarte Energieflussbild.</summary>
    public const string KI_ANSICHT_FLUSS = "Ansicht: Fluss (Energieflussbild der Version {0}; Darstellung {1}; Energieform {2})";

    /// <summary>Für die KI: Stellung.</summary>
    public const string KI_ANSICHT_TABELLE = "Ansicht: Tabelle";
    /// <summary>
    /// Text uses one of the four KI_ANSICHT lines as its first line. The flow and balance lines are
    /// format strings whose placeholders are filled from the captured child components.
    /// </summary>
    public const string KI_ANSICHT_GRAFIK = "Ansicht: Grafik (Balken je Version, je Gruppe und Einheit ein Diagramm)";

    /// <summary>Liest die gemerkte Ansicht – ohne ihn die vorgegebene.</summary>
    [Parameter] public Func<string>? AnsichtLesen { get; set; }

    /// <summary>Die Hülle meldet eine neue Ansicht.</summary>
    [Parameter] public Action<string>? AnsichtGewechselt { get; set; }

    /// <summary>
    /// Used both as the aria-label and as the tooltip of the view switch.
    /// </summary>
    [Parameter] public string AnsichtText { get; set; } = "Darstellung";
    [Parameter] public string AnsichtTabelleText { get; set; } = "Tabelle";
    [Parameter] public string AnsichtGrafikText { get; set; } = "Grafik";
    [Parameter] public string GrafikLegendeText { get; set; } = "Versionen";
    /// <summary>
    /// Passed on unchanged to the chart component as its hint line.
    /// </summary>
    [Parameter] public string GrafikHinweisText { get; set; } = "Randstrich: weicht vom Stammprojekt ab; am Balken Wert und Abweichung zum Stammprojekt in Prozent";

    /// <summary>Baut zu einer Version die Flussdaten auf.</summary>
    [Parameter] public Func<int, ErgebnisFlussStand>? FlussLaden { get; set; }

    /// <summary>Welche Version das Flussbild zeigt.</summary>
    [Parameter] public Func<int?>? FlussVersionLesen { get; set; }

    /// <summary>Die Version ist gewechselt.</summary>
    [Parameter] public Action<int>? FlussVersionGewechselt { get; set; }

    /// <summary>Die gemerkte Darstellung des Flussbilds.</summary>
    [Parameter] public Func<string>? FlussDarstellungLesen { get; set; }

    /// <summary>Die Darstellung ist gewechselt.</summary>
    [Parameter] public Action<string>? FlussDarstellungGewechselt { get; set; }

    /// <summary>Welche Energieform das Flussbild zeigt.</summary>
    [Parameter] public Func<string>? FlussFilterLesen { get; set; }

    /// <summary>Die Energieform ist gewechselt.</summary>
    [Parameter] public Action<string>? FlussFilterGewechselt { get; set; }

    /// <summary>
    /// Its Ansicht text labels the flow button, and NichtSimuliert stands in Text when the flow
    /// state has no text.
    /// </summary>
    [Parameter] public ErgebnisFlussTexte FlussTexte { get; set; } = new();

    /// <summary>
    /// Energiebilanz – aufbereitet für die gewählte Version bzw. für alle Versionen.
    /// </summary>
    [Parameter] public Func<int?, ErgebnisBilanzStand>? BilanzLaden { get; set; }

    /// <summary>Gespeicherten Bilanz-Umfang lesen.</summary>
    [Parameter] public Func<string>? BilanzUmfangLesen { get; set; }

    /// <summary>Bilanz-Umfang wurde geändert (Speicherung beim Aufrufer).</summary>
    [Parameter] public Action<string>? BilanzUmfangGewechselt { get; set; }

    /// <summary>Gespeicherte Bilanz-Version (Projekt-Index) lesen.</summary>
    [Parameter] public Func<int?>? BilanzVersionLesen { get; set; }

    /// <summary>Bilanz-Version wurde im Baustein gewählt (Speicherung beim Aufrufer).</summary>
    [Parameter] public Action<int>? BilanzVersionGewechselt { get; set; }

    /// <summary>
    /// Its Ansicht text labels the balance button and prefixes the balance block in Text.
    /// </summary>
    [Parameter] public ErgebnisBilanzTexte BilanzTexte { get; set; } = new();

    /// <summary>Die Stellungen der Darstellung – Fluss und Bilanz nur, wenn es ihren Lader gibt.</summary>
    private IReadOnlyList<string> Stellungen
    {
        // A new list on each access, in the order table, chart, flow, balance. That order sets the
        // button order and the arrow-key cycle. It never has more than four entries, matching
        // _ansichtKnoepfe.
        get
        {
            var liste = new List<string>(4) { ANSICHT_TABELLE, ANSICHT_GRAFIK };
            // Flow and balance appear only when their loader parameter is set.
            if (FlussLaden is not null) liste.Add(ANSICHT_FLUSS);
            if (BilanzLaden is not null) liste.Add(ANSICHT_BILANZ);
            return liste;
        }
    }

    /// <summary>
    /// Button references indexed by position in Stellungen, so without a flow loader the balance
    /// button sits in slot 2.
    /// </summary>
    private readonly ElementReference[] _ansichtKnoepfe = new ElementReference[4];
    /// <summary>
    /// Set by the key handler and consumed once in OnAfterRenderAsync, after the buttons have been
    /// rendered for the new view.
    /// </summary>
    private bool _ansichtFokus;

    /// <summary>
    /// Any value not matched falls back to the table label.
    /// </summary>
    private string StellungText(string stellung) => stellung switch
    {
        ANSICHT_GRAFIK => AnsichtGrafikText,
        ANSICHT_FLUSS => FlussTexte.Ansicht,
        ANSICHT_BILANZ => BilanzTexte.Ansicht,
        _ => AnsichtTabelleText,
    };

    /// <summary>
    /// Null until Ansicht is first read. After that it is only changed by AnsichtSetzen, so
    /// AnsichtLesen is called at most once per instance.
    /// </summary>
    private string? _ansicht;

    /// <summary>Die gewählte Ansicht. Unbekannt Gelesenes fällt auf die vorgegebene zurück.</summary>
    public string Ansicht
    {
        get
        {
            // Reads the stored view lazily on first access.
            if (_ansicht is null)
            {
                var gelesen = AnsichtLesen?.Invoke();
                // A read value is accepted only if it is among the current Stellungen. For
                // example, "fluss" stored but no FlussLaden given falls back to Vorgabeansicht,
                // which is then "tabelle".
                _ansicht = gelesen is not null && Stellungen.Contains(gelesen) ? gelesen : Vorgabeansicht;
            }
            return _ansicht;
        }
    }

    /// <summary>Fluss, sobald es den Lader dafür gibt; sonst Tabelle.</summary>
    private string Vorgabeansicht =>
        FlussLaden is not null ? ANSICHT_FLUSS : ANSICHT_TABELLE;

    /// <summary>
    /// Each of these comparisons goes through Ansicht and so triggers the lazy read if needed.
    /// </summary>
    private bool IstGrafik => Ansicht == ANSICHT_GRAFIK;
    private bool IstFluss => Ansicht == ANSICHT_FLUSS;
    private bool IstBilanz => Ansicht == ANSICHT_BILANZ;

    /// <summary>Die Bilanz-Sicht, solange sie angezeigt wird, sonst null.</summary>
    public UebersichtErgebnisBilanz? Bilanz => IstBilanz ? _bilanz : null;

    /// <summary>Das Energieflussbild, solange es angezeigt wird, sonst null.</summary>
    public UebersichtErgebnisFluss? Fluss => IstFluss ? _fluss : null;

    /// <summary>
    /// Reading Ansicht first makes sure the lazy read has run before the value is overwritten. An
    /// unchanged view returns early, so the host is notified only of real changes.
    /// </summary>
    private void AnsichtSetzen(string ansicht)
    {
        if (Ansicht == ansicht) return;
        _ansicht = ansicht;
        AnsichtGewechselt?.Invoke(ansicht);
    }

    /// <summary>
    /// Pfeiltasten, Pos1 und Ende wählen die Ansicht; die gewählte Karteikarte
    /// erhält danach den Tastaturfokus.
    /// </summary>
    private void BeiAnsichtTaste(KeyboardEventArgs e)
    {
        // Math.Max turns a missing index (-1) into 0. With four entries and idx 0, ArrowLeft gives
        // (0+4-1)%4 = 3, the balance view, and ArrowRight from 3 gives 4%4 = 0, so both directions
        // wrap around.
        var stellungen = Stellungen;
        var idx = Math.Max(0, IndexOf(stellungen, Ansicht));
        var ziel = e.Key switch
        {
            "ArrowRight" or "ArrowDown" => stellungen[(idx + 1) % stellungen.Count],
            "ArrowLeft" or "ArrowUp" => stellungen[(idx + stellungen.Count - 1) % stellungen.Count],
            "Home" => stellungen[0],
            "End" => stellungen[^1],
            _ => null,
        };
        // Other keys, or a key that lands on the current view, change nothing and request no focus
        // move.
        if (ziel is null || ziel == Ansicht) return;
        AnsichtSetzen(ziel);
        // Focus cannot move yet, because the newly selected button is rendered only after this
        // handler; OnAfterRenderAsync picks up the flag.
        _ansichtFokus = true;
    }

    /// <summary>
    /// Linear search returning -1 when the value is absent, used for both key navigation and focus.
    /// </summary>
    private static int IndexOf(IReadOnlyList<string> liste, string wert)
    {
        for (var i = 0; i < liste.Count; i++) if (liste[i] == wert) return i;
        return -1;
    }

    /// <summary>
    /// Runs after every render, but it only acts when a key press has requested a focus move.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!_ansichtFokus) return;
        // The flag is cleared before awaiting, so one key press moves the focus only once, even if
        // another render happens meanwhile.
        _ansichtFokus = false;
        // Focuses the button of the current view, with true passed to FocusAsync as its
        // preventScroll argument. A missing index falls back to the first button.
        try { await _ansichtKnoepfe[Math.Max(0, IndexOf(Stellungen, Ansicht))].FocusAsync(true); }
        catch (Exception) { /* Komponente schon weg */ }
    }

    // ── Die Darstellung ──────────────

    private UebersichtErgebnisStand? _ergebnis;

    /// <summary>
    /// Der aufbereitete Stand.
    /// </summary>
    public UebersichtErgebnisStand? Ergebnis => _ergebnis;

    /// <summary>
    /// References captured from the flow and balance children. They stay set after switching away,
    /// which is why Fluss and Bilanz also check the current view.
    /// </summary>
    private UebersichtErgebnisFluss? _fluss;
    private UebersichtErgebnisBilanz? _bilanz;

    /// <summary>
    /// The last Stand and Laden used for loading, compared by reference only.
    /// </summary>
    private UebersichtStand? _geladenFuer;
    private Func<UebersichtStand, UebersichtErgebnisStand>? _geladenMit;

    // Neu geladen wird, sobald Stand oder Laden wechseln.
    protected override void OnParametersSet()
    {
        // Reference comparison: a new Stand instance triggers a reload even with the same content,
        // while changes inside the same instance do not.
        if (ReferenceEquals(Stand, _geladenFuer) && ReferenceEquals(Laden, _geladenMit)) return;
        _geladenFuer = Stand;
        _geladenMit = Laden;
        // Without a Stand or a loader the result becomes null, and BuildRenderTree then renders
        // nothing.
        _ergebnis = Stand is not null && Laden is not null ? Laden(Stand) : null;

        // Nur beim ersten geladenen Stand öffnet AnpassenOffen das Zahnrad.
        if (!_anpassenVorgabeGelesen && _ergebnis is not null)
        {
            // Set only once a result exists, so a first parameter pass without data does not use
            // up the one-time opening.
            _anpassenVorgabeGelesen = true;
            if (AnpassenOffen) AnpassenOeffnen();
        }
    }

    /// <summary>
    /// Without a result or without version columns, nothing at all is rendered, not even the title
    /// or the dialog.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_ergebnis is null || _ergebnis.Versionsspalten.Count == 0) return;

        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-uebersicht-ergebnisse");
        builder.AddAttribute(2, "aria-label", Titel);
        // Needs a simulation and either groups or adjustable groups. The view switch and the
        // results are therefore shown even when Gruppen is empty but Anpassbar is not.
        var mitErgebnis = !_ergebnis.KeineSimulation && (_ergebnis.Gruppen.Count != 0 || _ergebnis.Anpassbar.Count != 0);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-ergebnis-kopf");
        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "epos-uebersicht-abschnitt");
        builder.AddContent(7, Titel);
        builder.CloseElement();
        // The view switch appears only with results; otherwise the header shows just the title
        // and, if possible, the gear.
        if (mitErgebnis)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "epos-ergebnis-ansicht");
            builder.AddAttribute(10, "role", "radiogroup");
            builder.AddAttribute(11, "aria-label", AnsichtText);
            builder.AddAttribute(12, "title", AnsichtText);
            // One keydown handler on the whole radiogroup serves every button.
            builder.AddAttribute(13, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiAnsichtTaste));
            for (var i = 0; i < Stellungen.Count; i++)
            {
                // A copy of the loop counter per pass. The capture lambda runs after the loop,
                // when i would already equal Count and index past the array.
                var k = i;
                var stellung = Stellungen[k];
                var an = stellung == Ansicht;
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "role", "radio");
                builder.AddAttribute(17, "aria-checked", an ? "true" : "false");
                // Only the selected button is in the tab order; the arrow keys move between the
                // others.
                builder.AddAttribute(18, "tabindex", an ? 0 : -1);
                builder.AddAttribute(19, "class", an ? "epos-ergebnis-ansicht-stellung epos-ergebnis-ansicht-stellung--an" : "epos-ergebnis-ansicht-stellung");
                builder.AddAttribute(20, "data-ansicht", stellung);
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnsichtSetzen(stellung)));
                // Stores each button by its position, so OnAfterRenderAsync can focus it.
                builder.AddElementReferenceCapture(22, knopf => _ansichtKnoepfe[k] = knopf);
                builder.AddContent(23, StellungText(stellung));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Shown only when AnpassenMoeglich holds, so the gear never opens a dialog that cannot
        // save.
        if (AnpassenMoeglich)
        {
            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "type", "button");
            builder.AddAttribute(26, "class", "epos-knopf epos-ergebnis-anpassen-knopf");
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AnpassenOeffnen));
            builder.AddContent(28, AnpassenTexte.Knopf);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Without results, only the no-simulation hint is shown below the header.
        if (!mitErgebnis)
        {
            builder.OpenElement(29, "p");
            builder.AddAttribute(30, "class", "epos-komponenten-leer epos-ergebnis-leer");
            builder.AddContent(31, KeineSimulationText);
            builder.CloseElement();
        }
        else if (IstFluss)
        {
            // The flow child gets the version list of the result and the host's reader and change
            // delegates unchanged, so its own choices are stored by the host.
            builder.OpenComponent<UebersichtErgebnisFluss>(32);
            builder.AddComponentParameter(33, "Versionen", _ergebnis.FlussVersionen);
            builder.AddComponentParameter(34, "FlussLaden", FlussLaden);
            builder.AddComponentParameter(35, "FlussVersionLesen", FlussVersionLesen);
            builder.AddComponentParameter(36, "FlussVersionGewechselt", FlussVersionGewechselt);
            builder.AddComponentParameter(37, "FlussDarstellungLesen", FlussDarstellungLesen);
            builder.AddComponentParameter(38, "FlussDarstellungGewechselt", FlussDarstellungGewechselt);
            builder.AddComponentParameter(39, "FlussFilterLesen", FlussFilterLesen);
            builder.AddComponentParameter(40, "FlussFilterGewechselt", FlussFilterGewechselt);
            builder.AddComponentParameter(41, "Texte", FlussTexte);
            // The reference is used by the Fluss property and by Text.
            builder.AddComponentReferenceCapture(42, fluss => _fluss = (UebersichtErgebnisFluss)fluss);
            builder.CloseComponent();
            builder.OpenElement(44, "p");
            builder.AddAttribute(45, "class", "epos-leisezeile epos-ergebnis-quelle");
            builder.AddContent(46, HinweisQuelle);
            builder.CloseElement();
        }
        else if (IstBilanz)
        {
            // The balance child gets the same FlussVersionen list and the NurUnterschiede mode,
            // plus the texts it needs for its empty states.
            builder.OpenComponent<UebersichtErgebnisBilanz>(47);
            builder.AddComponentParameter(48, "Versionen", _ergebnis.FlussVersionen);
            builder.AddComponentParameter(49, "BilanzLaden", BilanzLaden);
            builder.AddComponentParameter(50, "BilanzUmfangLesen", BilanzUmfangLesen);
            builder.AddComponentParameter(51, "BilanzUmfangGewechselt", BilanzUmfangGewechselt);
            builder.AddComponentParameter(52, "BilanzVersionLesen", BilanzVersionLesen);
            builder.AddComponentParameter(53, "BilanzVersionGewechselt", BilanzVersionGewechselt);
            builder.AddComponentParameter(54, "NurUnterschiede", NurUnterschiede);
            builder.AddComponentParameter(55, "KeineUnterschiedeText", KeineUnterschiedeText);
            builder.AddComponentParameter(56, "NichtSimuliertText", NichtSimuliertText);
            builder.AddComponentParameter(57, "Texte", BilanzTexte);
            builder.AddComponentReferenceCapture(58, bilanz => _bilanz = (UebersichtErgebnisBilanz)bilanz);
            builder.CloseComponent();
            builder.OpenElement(60, "p");
            builder.AddAttribute(61, "class", "epos-leisezeile epos-ergebnis-quelle");
            builder.AddContent(62, HinweisQuelle);
            builder.CloseElement();
        }
        else if (IstGrafik)
        {
            // When no group is visible, the no-difference hint is shown here without checking
            // NurUnterschiede, and the chart is still rendered below it.
            if (Tafelgruppen.Count == 0 && Klappgruppen.Count == 0)
            {
                builder.OpenElement(63, "p");
                builder.AddAttribute(64, "class", "epos-komponenten-leer epos-ergebnis-gleich");
                builder.AddContent(65, KeineUnterschiedeText);
                builder.CloseElement();
            }
            builder.OpenComponent<UebersichtErgebnisGrafik>(66);
            builder.AddComponentParameter(67, "Ergebnis", _ergebnis);
            builder.AddComponentParameter(68, "Tafelgruppen", Tafelgruppen);
            builder.AddComponentParameter(69, "Klappgruppen", Klappgruppen);
            // AddComponentParameter takes an object, so the method groups need an explicit
            // delegate type to be passed at all.
            builder.AddComponentParameter(70, "KlappgruppeOffen", (Func<string, bool>)KlappgruppeOffen);
            builder.AddComponentParameter(71, "KlappgruppeGewechselt", (Action<string, bool>)BeiKlappgruppe);
            builder.AddComponentParameter(72, "SpalteKennzahl", SpalteKennzahl);
            builder.AddComponentParameter(73, "LegendeText", GrafikLegendeText);
            builder.AddComponentParameter(74, "HinweisText", GrafikHinweisText);
            builder.AddComponentParameter(75, "NichtSimuliertText", NichtSimuliertText);
            builder.AddComponentParameter(76, "WeichtAbText", WeichtAbText);
            // Each chart group gets its Kennzahl count as extra text, e.g. a group with one row
            // gets "1 Kennzahl".
            builder.AddComponentParameter(77, "ZusatzText", (Func<ErgebnisVergleichGruppe, string>)(g => Anzahl(g.Zeilen.Count)));
            builder.CloseComponent();
            // Reports Kennzahlen left out for lacking a value, only when there are any.
            if (_ergebnis.OhneWertAusgeblendet > 0)
            {
                builder.OpenElement(78, "p");
                builder.AddAttribute(79, "class", "epos-leisezeile epos-ergebnis-ohnewert");
                builder.AddContent(80, OhneWertHinweis);
                builder.CloseElement();
            }
            builder.OpenElement(81, "p");
            builder.AddAttribute(82, "class", "epos-leisezeile epos-ergebnis-quelle");
            builder.AddContent(83, HinweisQuelle);
            builder.CloseElement();
        }
        else
        {
            // Table view: a legend explaining the cell marking and the percentage line comes
            // first.
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "epos-komponenten-werkzeug");
            builder.OpenElement(86, "span");
            builder.AddAttribute(87, "class", "epos-komponenten-legende");
            builder.AddMarkupContent(88, "<span class=\"epos-komponenten-legende-marke\" aria-hidden=\"true\"></span>");
            builder.AddContent(89, LegendeAbweichung);
            builder.AddContent(90, "; ");
            builder.AddContent(91, LegendeProzent);
            builder.CloseElement();
            builder.CloseElement();
            // In table view the no-difference hint depends on NurUnterschiede being on.
            if (NurUnterschiede && Tafelgruppen.Count == 0 && Klappgruppen.Count == 0)
            {
                builder.OpenElement(92, "p");
                builder.AddAttribute(93, "class", "epos-komponenten-leer epos-ergebnis-gleich");
                builder.AddContent(94, KeineUnterschiedeText);
                builder.CloseElement();
            }
            if (Tafelgruppen.Count > 0)
            {
                // The open groups share one table, each with its own group header row.
                builder.AddContent(95, Tafel(Tafelgruppen, true));
            }
            // Each collapsed group becomes its own Klappgruppe at heading level 3, with a CSS
            // class derived from the group key.
            foreach (var g in Klappgruppen)
            {
                builder.OpenComponent<Klappgruppe>(96);
                builder.AddComponentParameter(97, "Titel", g.Titel);
                builder.AddComponentParameter(98, "Zusatz", Anzahl(g.Zeilen.Count));
                builder.AddComponentParameter(99, "Ebene", 3);
                builder.AddComponentParameter(100, "Klasse", "epos-ergebnis-klappgruppe epos-ergebnis-klappgruppe--" + g.Schluessel);
                // The open state comes from the host when KlappgruppeOffenLesen is set, otherwise
                // from _offen.
                builder.AddComponentParameter(101, "Offen", KlappgruppeOffen(g.Schluessel));
                // g is the foreach variable, fresh in each pass, so each callback reports its own
                // group key.
                builder.AddComponentParameter(102, "OffenChanged", EventCallback.Factory.Create<bool>(this, an => BeiKlappgruppe(g.Schluessel, an)));
                builder.AddComponentParameter(103, "Kopfhandlungen", (RenderFragment)(kopf =>
                {
                    // The marker in the Klappgruppe header appears only for groups that deviate,
                    // so the deviation is visible while the group is closed.
                    if (!g.WeichtAb) return;
                    kopf.OpenElement(104, "span");
                    kopf.AddAttribute(105, "class", "epos-ergebnis-klapphinweis");
                    kopf.AddAttribute(106, "title", WeichtAbText);
                    kopf.AddMarkupContent(107, "<span class=\"epos-komponenten-gewerkmarke\" aria-hidden=\"true\">●</span>");
                    kopf.AddContent(108, WeichtAbText);
                    kopf.CloseElement();
                }));
                // Inside the Klappgruppe the table holds only this group and no group header row.
                builder.AddComponentParameter(109, "ChildContent", (RenderFragment)(inhalt =>
                    inhalt.AddContent(110, Tafel(new[] { g }, false))));
                // Keying by group key lets Blazor match each Klappgruppe to its group when the
                // list changes, e.g. when NurUnterschiede removes groups.
                builder.SetKey(g.Schluessel);
                builder.CloseComponent();
            }
            // The same hint about Kennzahlen without a value as in the chart view.
            if (_ergebnis.OhneWertAusgeblendet > 0)
            {
                builder.OpenElement(111, "p");
                builder.AddAttribute(112, "class", "epos-leisezeile epos-ergebnis-ohnewert");
                builder.AddContent(113, OhneWertHinweis);
                builder.CloseElement();
            }
            // The source note closes the table view, as it does the other result views.
            builder.OpenElement(114, "p");
            builder.AddAttribute(115, "class", "epos-leisezeile epos-ergebnis-quelle");
            builder.AddContent(116, HinweisQuelle);
            builder.CloseElement();
        }
        // Closes the section opened at the start of the render.
        builder.CloseElement();

        // The overlay is always part of the tree; Offen decides whether it shows, and its close
        // leads to AnpassenFertig with null, meaning no change.
        builder.OpenComponent<Ueberlagerung>(117);
        builder.AddComponentParameter(118, "Offen", _anpassenOffen);
        builder.AddComponentParameter(119, "Titel", AnpassenTexte.Titel);
        builder.AddComponentParameter(120, "Geschlossen", EventCallback.Factory.Create(this, () => AnpassenFertig(null)));
        builder.AddComponentParameter(121, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // The dialog is built only while open, and AnzeigeLesen is called at each render while
            // the dialog is open.
            if (!_anpassenOffen) return;
            inhalt.OpenComponent<ErgebnisAnpassenDialog>(122);
            // The dialog gets an empty title; AnpassenTexte.Titel goes to the overlay instead.
            inhalt.AddComponentParameter(123, "TitelText", "");
            inhalt.AddComponentParameter(124, "Gruppen", _ergebnis!.Anpassbar);
            inhalt.AddComponentParameter(125, "Einstellung", AnzeigeLesen?.Invoke());
            inhalt.AddComponentParameter(126, "Texte", AnpassenTexte);
            inhalt.AddComponentParameter(127, "HilfeSchluessel", HilfeSchluessel);
            // The dialog reports a setting through AnpassenFertig, which treats null as cancel.
            inhalt.AddComponentParameter(128, "Geschlossen", EventCallback.Factory.Create<ErgebnisAnzeigeEinstellung>(this, AnpassenFertig));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Der Text der Darstellung für die KI: zuerst die Stellung der Ansicht, dann je
    /// Gruppe die Kennzahlen mit ihren Werten je Version, zuletzt beim
    /// Energieflussbild bzw. bei der Bilanz deren Text.
    /// </summary>
    public string Text()
    {
        // Matches the early return of BuildRenderTree: an empty text when nothing is shown.
        if (_ergebnis is null || _ergebnis.Versionsspalten.Count == 0) return "";
        // Without a simulation or without groups, the text is just the no-simulation hint.
        if (_ergebnis.KeineSimulation || _ergebnis.Gruppen.Count == 0) return KeineSimulationText;

        // The first line names the view. Flow and balance details stay blank while their child has
        // not been captured. A balance with Umfang "eine" gives "Version" plus its name, any other
        // Umfang gives "alle Versionen".
        var zeilen = new List<string> { IstFluss ? string.Format(KI_ANSICHT_FLUSS, _fluss?.VersionName ?? "", _fluss?.DarstellungName ?? "", _fluss?.FilterName ?? "")
            : IstBilanz ? string.Format(KI_ANSICHT_BILANZ, _bilanz?.Umfang == "eine" ? "Version " + _bilanz.VersionName : "alle Versionen")
            : IstGrafik ? KI_ANSICHT_GRAFIK : KI_ANSICHT_TABELLE };

        // Lists every group in _ergebnis.Gruppen, whatever its Zustand and regardless of
        // NurUnterschiede.
        foreach (var gruppe in _ergebnis.Gruppen)
        {
            zeilen.Add("[" + gruppe.Schluessel + "] " + gruppe.Titel);
            foreach (var zeile in gruppe.Zeilen)
            {
                var zellen = new List<string>();
                for (var i = 0; i < zeile.Zellen.Count; i++)
                {
                    var zelle = zeile.Zellen[i];
                    // The version name is taken by column index; a cell beyond the version columns
                    // gets an empty name.
                    var version = i < _ergebnis.Versionsspalten.Count ? _ergebnis.Versionsspalten[i].Name : "";
                    // Cells without a simulation show NichtSimuliertText instead of their value
                    // text.
                    var wert = zelle.NichtSimuliert ? NichtSimuliertText : zelle.Text;
                    // Builds "name = value", then " (deviation)" if there is one and " — " plus
                    // WeichtAbText if the cell deviates.
                    zellen.Add(version + " = " + wert + (string.IsNullOrEmpty(zelle.Abweichung) ? "" : " (" + zelle.Abweichung + ")") + (zelle.WeichtAb ? " — " + WeichtAbText : ""));
                }
                // One line per Kennzahl: group title, " · ", label, ": ", then the cells separated
                // by "; ".
                zeilen.Add(gruppe.Titel + " · " + zeile.Bezeichnung + ": " + string.Join("; ", zellen));
            }
        }
        if (IstFluss)
        {
            var f = _fluss?.Stand;
            // When the flow state exists, its KI text is added, or FlussTexte.NichtSimuliert if
            // that text is empty.
            if (f is not null) zeilen.Add(f.KiText.Length > 0 ? f.KiText : FlussTexte.NichtSimuliert);
        }
        if (IstBilanz)
        {
            var b = _bilanz?.Stand;
            // The balance block is added only with a non-empty text, under a "[bilanz]" line with
            // the view name.
            if (b is not null && b.KiText.Length > 0)
                zeilen.Add("[bilanz] " + BilanzTexte.Ansicht + "\n" + b.KiText);
        }
        // All lines are joined with line feeds into one text.
        return string.Join("\n", zeilen);
    }
}
