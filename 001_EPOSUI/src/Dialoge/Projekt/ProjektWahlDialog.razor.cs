/*
 * Blazor dialog for picking projects from a ProjektListe. It picks one row to open or delete, or,
 * with Mehrfach, several checked rows to delete. The list reports marking, checking and search
 * text through callbacks that write into private fields, and each render hands those fields back
 * to the list. OK, Cancel, the close cross and Enter/Escape all run through BeiErgebnis. OK either
 * closes at once or first opens a confirmation; when deleting a single row, a second question can
 * follow if several projects share the chosen name. The result leaves only through Geschlossen,
 * preceded by LoeschauftragErteilt in multi mode or MehrdeutigZugelassen after the name question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt
{
    /// <summary>Dialog mit Projektliste: wählt ein Projekt zum Öffnen oder Löschen aus
    /// und gibt es über <see cref="Geschlossen"/> zurück. Die Beschriftungen kommen
    /// vom Aufrufer.
    /// <para>Mit <see cref="Mehrfach"/> wählt derselbe Dialog mehrere Projekte zum
    /// Löschen aus → <see cref="LoeschauftragErteilt"/>.</para></summary>
    public class ProjektWahlDialog : ComponentBase
    {
        /// <summary>Löschauftrag der Mehrfachauswahl: die angehakten Projekte und ob
        /// vorher gesichert werden soll.</summary>
        [Parameter] public EventCallback<ProjektLoeschauftrag> LoeschauftragErteilt { get; set; }

        /// <summary>Markierte Zeile (Id), 0 = keine.</summary>
        private int _markiert;

        /// <summary>
        /// Search text mirrored from the list via SucheChanged and passed back to it on every
        /// render.
        /// </summary>
        private string _suche = "";
        /// <summary>
        /// Hint text for the Warnbanner; empty means no banner is rendered. BeiErgebnis sets it
        /// when nothing is chosen, and a new marking or a valid multi-select OK clears it.
        /// </summary>
        private string _meldung = "";
        /// <summary>
        /// The marked row as an object, kept in step with _markiert by BeiMarkierung and
        /// OnParametersSet. In single mode it is what Geschlossen returns.
        /// </summary>
        private ProjektKopfZeile? _gewaehlt;

        /// <summary>Angehakte Zeilen (Ids) der Mehrfachauswahl.</summary>
        private IReadOnlyCollection<int> _angehakt = System.Array.Empty<int>();

        /// <summary>Zustand des Sicherungsschalters der Mehrfachauswahl.</summary>
        private bool _sicherung = true;

        /// <summary>Rückfrage vor dem Übernehmen offen.</summary>
        private bool _frageOffen;

        /// <summary>Rückfrage „mehrere Projekte gleichen Namens" offen.</summary>
        private bool _mehrdeutigOffen;
        /// <summary>
        /// Count returned by NamensAnzahl for the chosen name, stored by Uebernehmen so
        /// MehrdeutigFrage can show it as {1} while that question is open.
        /// </summary>
        private int _anzahlGleicher;

        /// <summary>
        /// In single mode, only Loeschen enables the confirmation and the same-name question;
        /// Oeffnen closes directly on OK.
        /// </summary>
        [Parameter] public ProjektZweck Zweck { get; set; }

        /// <summary>Zeile und Richtung der Sortierung, an die Liste durchgereicht.</summary>
        [Parameter] public int SortSpalte { get; set; }
        [Parameter] public bool SortAbsteigend { get; set; }

        /// <summary>
        /// Receives the chosen row, or null on Cancel and the close cross. In multi mode it
        /// receives the first row of the ordered selection, or null if that selection is empty.
        /// </summary>
        [Parameter] public EventCallback<ProjektKopfZeile?> Geschlossen { get; set; }

        /// <summary>Zweck Löschen: wie viele Projekte tragen den gewählten Namen?
        /// Bei mehr als einem fragt der Dialog nach.</summary>
        [Parameter] public Func<string, int>? NamensAnzahl { get; set; }

        /// <summary>Antwort „Ja" auf die Rückfrage nach den gleichnamigen Projekten.</summary>
        [Parameter] public EventCallback<bool> MehrdeutigZugelassen { get; set; }

        /// <summary>
        /// Mehrfachauswahl: die Liste bekommt Haken, Alle-/Keine-Knöpfe und einen
        /// Zähler; die Rückgabe ist ein <see cref="ProjektLoeschauftrag"/>.
        /// </summary>
        [Parameter] public bool Mehrfach { get; set; }

        /// <summary>Zeigt im Mehrfachfall den Sicherungsschalter.</summary>
        [Parameter] public bool SicherungAngeboten { get; set; }

        /// <summary>
        /// Public read-only views of the checked Ids, the marked row and the two open-question
        /// flags.
        /// </summary>
        public IReadOnlyCollection<int> Angehakt => _angehakt;

        public ProjektKopfZeile? Markiert => _gewaehlt;

        public bool FrageOffen => _frageOffen;

        public bool MehrdeutigOffen => _mehrdeutigOffen;

        /// <summary>
        /// Rows shown in the list. Auswahl filters them by checked Ids, and OnParametersSet
        /// searches them for Vorauswahl.
        /// </summary>
        [Parameter] public IReadOnlyList<ProjektKopfZeile> Zeilen { get; set; } = System.Array.Empty<ProjektKopfZeile>();

        /// <summary>Name des vorab zu markierenden Projekts (ohne Beachtung der Groß-/Kleinschreibung).</summary>
        [Parameter] public string Vorauswahl { get; set; } = "";

        /// <summary>
        /// Passed through to ProjektListe unchanged; the dialog's own name-based preselection in
        /// OnParametersSet does not read it.
        /// </summary>
        [Parameter] public bool AutoVorauswahl { get; set; } = true;

        [Parameter] public string TitelText { get; set; } = "Projekt öffnen";
        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string JaText { get; set; } = "Ja";
        [Parameter] public string NeinText { get; set; } = "Nein";
        [Parameter] public string FrageTitel { get; set; } = "";

        /// <summary>Frage vor dem Löschen, "{0}" = Projektname. Leer = keine Rückfrage.</summary>
        [Parameter] public string FrageFormat { get; set; } = "";

        [Parameter] public string MehrdeutigTitel { get; set; } = "";
        /// <summary>"{0}" = Projektname, "{1}" = Anzahl der Versionen mit diesem Namen.</summary>
        [Parameter] public string MehrdeutigFormat { get; set; } = "";

        [Parameter] public string MeldungKeineWahl { get; set; } = "Bitte auswählen!";
        [Parameter] public string AnzahlFormat { get; set; } = "{0} von {1} Projekten";

        // Die Spaltenüberschriften der Zeilenliste.
        [Parameter] public string SpalteName { get; set; } = "Projektname";
        [Parameter] public string SpalteKunde { get; set; } = "Kunde";
        [Parameter] public string SpalteGeaendert { get; set; } = "Geändert";
        [Parameter] public string SpalteArt { get; set; } = "Art";
        [Parameter] public string ArtStammText { get; set; } = "Stamm";
        [Parameter] public string ArtVarianteText { get; set; } = "Variante";
        [Parameter] public string VarianteVonFormat { get; set; } = "Variante von {0}";

        [Parameter] public string SucheText { get; set; } = "Suchen:";
        [Parameter] public string WahlText { get; set; } = "Wahl";
        [Parameter] public string LeerText { get; set; } = "Es ist noch kein Projekt angelegt.";

        [Parameter] public string HilfeSchluessel { get; set; } = "";

        /// <summary>Zeile über der Liste im Mehrfachfall.</summary>
        [Parameter] public string HinweisText { get; set; } = "";
        [Parameter] public string AlleText { get; set; } = "Alle sichtbaren auswählen";
        [Parameter] public string KeineText { get; set; } = "Auswahl aufheben";

        [Parameter] public string SicherungText { get; set; } = "Sicherungskopie der Datenbank vor dem Löschen anlegen";

        /// <summary>"{0}" = Anzahl der angehakten Zeilen.</summary>
        [Parameter] public string AusgewaehltFormat { get; set; } = "{0} ausgewählt";

        /// <summary>Rückfrage der Mehrfachauswahl — "{0}" = Anzahl,
        /// "{1}" = die untereinander stehenden Namen, höchstens zwölf, dann <see cref="WeitereFormat"/>.</summary>
        [Parameter] public string FrageMehrereFormat { get; set; } = "{0} Projekt(e) werden mit allen zugehörigen Daten unwiderruflich gelöscht:\n\n{1}\nFortfahren?";

        /// <summary>Anhang einer Liste nach zwölf Namen, "{0}" = Rest.</summary>
        [Parameter] public string WeitereFormat { get; set; } = "… und {0} weitere";

        /// <summary>
        /// Suffix put in parentheses after variant names in the multi-select question, e.g. "Alpha
        /// (Variante)".
        /// </summary>
        [Parameter] public string VarianteText { get; set; } = "Variante";

        /// <summary>
        /// Builds the markup by hand: a header with title, optional help button and close cross, an
        /// optional hint line, the list, the multi-select bar, the hint banner, the OK/Cancel bar
        /// and two Rueckfrage components. Each call site keeps a fixed sequence number, so
        /// conditional parts do not shift the others.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-dialog epos-projektwahl");
            b.AddAttribute(2, "tabindex", "-1");
            // Keydown on the whole dialog goes to BeiTaste; tabindex -1 lets the div take focus so
            // it can receive these events.
            b.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

            b.OpenElement(4, "div");
            b.AddAttribute(5, "class", "epos-dialog-kopf");
            b.OpenElement(6, "h1");
            b.AddAttribute(7, "class", "epos-dialog-titel");
            b.AddContent(8, TitelText);
            b.CloseElement();
            if (!string.IsNullOrEmpty(HilfeSchluessel))
            {
                b.OpenComponent<InfoKnopf>(9);
                b.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
                b.CloseComponent();
            }
            b.OpenComponent<Schliesskreuz>(11);
            // The close cross counts as Cancel: it goes through BeiErgebnis(false) and so closes
            // with null.
            b.AddComponentParameter(12, "Geschlossen", EventCallback.Factory.Create(this, new Func<Task>(() => BeiErgebnis(false))));
            b.CloseComponent();
            b.CloseElement();

            if (Mehrfach && !string.IsNullOrEmpty(HinweisText))
            {
                b.OpenElement(13, "p");
                b.AddAttribute(14, "class", "epos-kontextzeile");
                b.AddContent(15, HinweisText);
                b.CloseElement();
            }

            b.OpenComponent<ProjektListe>(16);
            b.AddComponentParameter(17, "Zeilen", Zeilen);
            b.AddComponentParameter(18, "Mehrfach", Mehrfach);
            b.AddComponentParameter(19, "Angehakt", _angehakt);
            // Two-way binding: the list reports the new set of checked Ids, the dialog stores it,
            // and the next render passes it back as Angehakt.
            b.AddComponentParameter(20, "AngehaktChanged", EventCallback.Factory.Create<IReadOnlyCollection<int>>(this, s => _angehakt = s));
            b.AddComponentParameter(21, "Suche", _suche);
            b.AddComponentParameter(22, "SucheChanged", EventCallback.Factory.Create<string>(this, s => _suche = s));
            b.AddComponentParameter(23, "SortSpalte", SortSpalte);
            b.AddComponentParameter(24, "SortAbsteigend", SortAbsteigend);
            // Only the marked Id goes in; the list reports the row object back through
            // BeiMarkierung, which keeps _markiert and _gewaehlt in step.
            b.AddComponentParameter(25, "Markiert", _markiert);
            b.AddComponentParameter(26, "MarkiertChanged", EventCallback.Factory.Create<ProjektKopfZeile?>(this, BeiMarkierung));
            // Row activation from the list; what it does depends on Mehrfach, see BeiDoppelklick.
            b.AddComponentParameter(27, "Gewaehlt", EventCallback.Factory.Create<ProjektKopfZeile>(this, BeiDoppelklick));
            b.AddComponentParameter(28, "AutoVorauswahl", AutoVorauswahl);
            b.AddComponentParameter(29, "AnzahlFormat", AnzahlFormat);
            b.AddComponentParameter(30, "SpalteName", SpalteName);
            b.AddComponentParameter(31, "SpalteKunde", SpalteKunde);
            b.AddComponentParameter(32, "SpalteGeaendert", SpalteGeaendert);
            b.AddComponentParameter(33, "SpalteArt", SpalteArt);
            b.AddComponentParameter(34, "ArtStammText", ArtStammText);
            b.AddComponentParameter(35, "ArtVarianteText", ArtVarianteText);
            b.AddComponentParameter(36, "VarianteVonFormat", VarianteVonFormat);
            b.AddComponentParameter(37, "SucheText", SucheText);
            b.AddComponentParameter(38, "WahlText", WahlText);
            b.AddComponentParameter(39, "LeerText", LeerText);
            // Captures the list instance so the All/None buttons and multi-mode row activation can
            // call its methods. The field stays null until this capture has run.
            b.AddComponentReferenceCapture(40, r => _liste = (ProjektListe)r);
            b.CloseComponent();

            if (Mehrfach)
            {
                b.OpenElement(41, "div");
                b.AddAttribute(42, "class", "epos-leiste epos-projektwahl-mehrfach");

                b.OpenElement(43, "button");
                b.AddAttribute(44, "type", "button");
                b.AddAttribute(45, "class", "epos-knopf epos-projektwahl-alle");
                // Checks (true) or unchecks (false) the rows the list currently shows; the new set
                // returns through AngehaktChanged.
                b.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => _liste!.AlleSichtbaren(true))));
                b.AddContent(47, AlleText);
                b.CloseElement();

                b.OpenElement(49, "button");
                b.AddAttribute(50, "type", "button");
                b.AddAttribute(51, "class", "epos-knopf epos-projektwahl-keine");
                b.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => _liste!.AlleSichtbaren(false))));
                b.AddContent(53, KeineText);
                b.CloseElement();

                b.OpenElement(55, "span");
                b.AddAttribute(56, "class", "epos-projektwahl-zaehler");
                // Counter of checked rows: with 3 checked and the default format it reads "3
                // ausgewählt"; a null format falls back to the bare number.
                b.AddContent(57, string.Format(AusgewaehltFormat ?? "{0}", _angehakt.Count));
                b.CloseElement();

                b.AddMarkupContent(58, "<span class=\"epos-leiste-fueller\"></span>");

                // The backup switch is rendered only when offered, and Uebernehmen also ignores
                // _sicherung otherwise, so a hidden switch never requests a backup.
                if (SicherungAngeboten)
                {
                    b.OpenComponent<Schalter>(59);
                    b.AddComponentParameter(60, "Bezeichnung", SicherungText);
                    b.AddComponentParameter(61, "Wert", _sicherung);
                    b.AddComponentParameter(62, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _sicherung = w));
                    b.CloseComponent();
                }
                b.CloseElement();
            }

            if (!string.IsNullOrEmpty(_meldung))
            {
                b.OpenComponent<Warnbanner>(63);
                b.AddComponentParameter(64, "Stufe", WarnStufe.Hinweis);
                b.AddComponentParameter(65, "Text", _meldung);
                b.CloseComponent();
            }

            b.OpenComponent<SpeichernLeiste>(66);
            b.AddComponentParameter(67, "OkText", OkText);
            b.AddComponentParameter(68, "AbbrechenText", AbbrechenText);
            // OK and Cancel both arrive here as a bool and take the same path as Enter and Escape.
            b.AddComponentParameter(69, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            b.CloseComponent();

            // Confirmation before taking over. Its text comes from Frage, which switches between
            // the single-row and multi-row wording, and No is the default answer.
            b.OpenComponent<Rueckfrage>(71);
            b.AddComponentParameter(72, "Offen", _frageOffen);
            b.AddComponentParameter(73, "TitelText", FrageTitel);
            b.AddComponentParameter(74, "Frage", Frage);
            b.AddComponentParameter(75, "VorgabeNein", true);
            b.AddComponentParameter(76, "JaText", JaText);
            b.AddComponentParameter(77, "NeinText", NeinText);
            b.AddComponentParameter(78, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiFrage));
            b.CloseComponent();

            // Same-name question; only Uebernehmen opens it, when deleting a single row whose name
            // more than one project carries.
            b.OpenComponent<Rueckfrage>(80);
            b.AddComponentParameter(81, "Offen", _mehrdeutigOffen);
            b.AddComponentParameter(82, "TitelText", MehrdeutigTitel);
            b.AddComponentParameter(83, "Frage", MehrdeutigFrage);
            b.AddComponentParameter(84, "VorgabeNein", true);
            b.AddComponentParameter(85, "JaText", JaText);
            b.AddComponentParameter(86, "NeinText", NeinText);
            b.AddComponentParameter(87, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiMehrdeutig));
            b.CloseComponent();

            b.CloseElement();
        }

        /// <summary>OK bzw. Abbrechen des Dialogs.</summary>
        private async Task BeiErgebnis(bool ok)
        {
            // Cancel never asks anything: it closes with null whatever is marked or checked.
            if (!ok)
            {
                await Geschlossen.InvokeAsync(null);
                return;
            }

            // Multi mode always asks before handing over, regardless of Zweck and FrageFormat.
            if (Mehrfach)
            {
                // Mehrfachauswahl: ohne Haken ein Hinweis, sonst die Rückfrage.
                if (_angehakt.Count == 0) { _meldung = MeldungKeineWahl; return; }
                // Clears an earlier "nothing chosen" hint before the question opens.
                _meldung = "";
                _frageOffen = true;
                return;
            }

            // An Id of 0 or less counts as no selection, the same as null, and only shows the
            // hint.
            if (_gewaehlt == null || _gewaehlt.Id <= 0) { _meldung = MeldungKeineWahl; return; }

            // Nur der Löschzweck fragt vor dem Übergeben.
            if (Zweck == ProjektZweck.Loeschen && !string.IsNullOrEmpty(FrageFormat)) { _frageOffen = true; return; }

            // Opening, or deleting without FrageFormat, goes straight on without a question.
            await Uebernehmen();
        }

        /// <summary>
        /// Answer to the confirmation: No, or null for a dismissed question, leaves the dialog open
        /// with its marking and checks unchanged.
        /// </summary>
        private async Task BeiFrage(bool? antwort)
        {
            _frageOffen = false;
            if (!antwort.GetValueOrDefault()) { return; }
            await Uebernehmen();
        }

        /// <summary>
        /// Answer to the same-name question. On Yes the permission is raised before Geschlossen, so
        /// the host receives it first.
        /// </summary>
        private async Task BeiMehrdeutig(bool? antwort)
        {
            _mehrdeutigOffen = false;
            if (!antwort.GetValueOrDefault())
            {
                // „Nein": der Dialog bleibt offen, die Markierung bleibt.
                return;
            }
            await MehrdeutigZugelassen.InvokeAsync(true);
            await Geschlossen.InvokeAsync(_gewaehlt);
        }

        /// <summary>
        /// Final hand-over, reached directly from OK or after a Yes to the confirmation.
        /// </summary>
        private async Task Uebernehmen()
        {
            if (Mehrfach)
            {
                // Auswahl is rebuilt from Zeilen, so checked Ids that no longer appear in Zeilen
                // are left out.
                IReadOnlyList<ProjektKopfZeile> liste = Auswahl;
                // A backup is requested only if the switch was offered and is still on.
                await LoeschauftragErteilt.InvokeAsync(new ProjektLoeschauftrag(liste, SicherungAngeboten && _sicherung));
                // Geschlossen still carries a single row: the first of the ordered selection,
                // which is a variant whenever any variant was checked.
                await Geschlossen.InvokeAsync(liste.Count > 0 ? liste[0] : null);
                return;
            }
            // Löschen eines Namens, den mehrere Projekte tragen: erst nachfragen.
            if (Zweck == ProjektZweck.Loeschen && NamensAnzahl != null && !string.IsNullOrEmpty(MehrdeutigFormat))
            {
                // Example: marked "Alpha" with NamensAnzahl returning 3 opens the question showing
                // Alpha and 3; a result of 1 closes with the row at once. A missing marking asks
                // for the count of "".
                _anzahlGleicher = NamensAnzahl(_gewaehlt?.Name ?? "");
                if (_anzahlGleicher > 1) { _mehrdeutigOffen = true; return; }
            }
            // Reached when not deleting, when no count function or format is given, or when the
            // name is unique.
            await Geschlossen.InvokeAsync(_gewaehlt);
        }

        /// <summary>
        /// Text of the confirmation: in multi mode the list of names, otherwise FrageFormat with
        /// {0} as the marked name.
        /// </summary>
        private string Frage =>
            Mehrfach
                ? MehrereFrage
                : string.Format(FrageFormat ?? "", _gewaehlt?.Name ?? "");

        /// <summary>Die angehakten Zeilen: Varianten vor Stammprojekten.</summary>
        private IReadOnlyList<ProjektKopfZeile> Auswahl
        {
            // Splits the checked rows into variants (StammId > 0) and stamm projects, each group
            // in Zeilen order, and puts variants first. Example: checked S1, V1 (variant), S2
            // gives V1, S1, S2.
            get
            {
                List<ProjektKopfZeile> stamm    = new List<ProjektKopfZeile>();
                List<ProjektKopfZeile> variante = new List<ProjektKopfZeile>();
                foreach (ProjektKopfZeile z in Zeilen)
                {
                    if (!_angehakt.Contains(z.Id)) { continue; }
                    (z.StammId > 0 ? variante : stamm).Add(z);
                }
                List<ProjektKopfZeile> liste = new List<ProjektKopfZeile>(variante);
                liste.AddRange(stamm);
                return liste;
            }
        }

        private string MehrereFrage
        {
            get
            {
                // Die Namen untereinander, Varianten mit Zusatz, höchstens zwölf.
                IReadOnlyList<ProjektKopfZeile> liste = Auswahl;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // w counts the names listed; the 13th row adds the remainder line instead of its
                // name and ends the loop. Example: 15 checked rows show 12 names, then "… und 3
                // weitere".
                int w = 0;
                foreach (ProjektKopfZeile z in liste)
                {
                    if (++w > 12)
                    {
                        if (sb.Length > 0) { sb.Append('\n'); }
                        sb.Append(string.Format(WeitereFormat ?? "{0}", liste.Count - 12));
                        break;
                    }
                    // The newline goes only between entries, so the list has no leading blank
                    // line.
                    if (sb.Length > 0) { sb.Append('\n'); }
                    sb.Append(z.Name);
                    if (z.StammId > 0) { sb.Append(" (").Append(VarianteText).Append(')'); }
                }
                // {0} is the total number checked, not only the names shown.
                return string.Format(FrageMehrereFormat ?? "{0}\n\n{1}", liste.Count, sb.ToString());
            }
        }

        /// <summary>
        /// Uses the count stored by Uebernehmen: {0} is the marked name, {1} the number of projects
        /// with that name.
        /// </summary>
        private string MehrdeutigFrage => string.Format(MehrdeutigFormat ?? "", _gewaehlt?.Name ?? "", _anzahlGleicher);

        // Tastatur: Enter bestätigt, Escape bricht ab; solange eine Rückfrage offen ist, nichts.
        private Task BeiTaste(KeyboardEventArgs e)
        {
            // While either question is open, keys are left to it; without this guard Enter would
            // run BeiErgebnis again behind the open question.
            if (_frageOffen || _mehrdeutigOffen) { return Task.CompletedTask; }
            return e.Key switch
            {
                "Enter"  => BeiErgebnis(true),
                "Escape" => BeiErgebnis(false),
                _        => Task.CompletedTask,
            };
        }

        /// <summary>
        /// Preselects the first row whose name equals Vorauswahl, ignoring case under the current
        /// culture. It runs only while nothing is marked, so later parameter updates never replace
        /// a marking. An empty Vorauswahl or no matching name leaves nothing marked.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (_markiert != 0 || string.IsNullOrEmpty(Vorauswahl)) { return; }
            foreach (ProjektKopfZeile z in Zeilen)
            {
                if (string.Equals(z.Name, Vorauswahl, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    _markiert = z.Id; _gewaehlt = z;
                    return;
                }
            }
        }

        /// <summary>Die Liste ändert nur die Markierung.</summary>
        private void BeiMarkierung(ProjektKopfZeile? z)
        {
            // A null row resets the marked Id to 0, which OnParametersSet then treats as unmarked.
            _gewaehlt = z; _markiert = z?.Id ?? 0;
            if (z is not null) { _meldung = ""; } // sobald ein Eintrag gewählt ist, ist die Hinweiszeile alt.
        }

        /// <summary>Einfachauswahl: Doppelklick = OK. Mehrfach: der Klick schaltet um.</summary>
        private Task BeiDoppelklick(ProjektKopfZeile z)
        {
            // In multi mode, activation toggles the row's check through the list; before the list
            // reference exists it does nothing.
            if (Mehrfach) { return _liste?.Umschalten(z) ?? Task.CompletedTask; }
            // Single mode marks first and then acts as OK, so double-clicking in a delete dialog
            // still goes through the confirmation and same-name questions.
            BeiMarkierung(z);
            return BeiErgebnis(true);
        }

        /// <summary>Verweis auf die Liste.</summary>
        private ProjektListe? _liste;

        /// <summary>
        /// Purpose of the dialog, set by the caller; Loeschen enables the questions before a single
        /// row is handed over.
        /// </summary>
        public enum ProjektZweck
        {
            Oeffnen = 0,
            Loeschen = 1,
        }
    }
}
