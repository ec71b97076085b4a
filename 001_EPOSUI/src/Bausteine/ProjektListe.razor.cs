/*
 * Renders a searchable, sortable project table as a Blazor component built by hand in
 * BuildRenderTree, in one of two column sets. On each read, Sicht filters Zeilen by the search
 * text through Passt. When sorting is on, Gruppiert then orders the top-level rows by the chosen
 * column and places each visible variant directly under its visible Stamm. Marking, search text
 * and ticks live in parameters and are reported upward through their Changed callbacks; ticks are
 * never written back here, so the caller must pass the new set in again. OnParametersSetAsync
 * rebuilds the Stamm set before it may mark the first row, and OnAfterRenderAsync scrolls the
 * marked row into place once through a JavaScript module.
 */
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Die Projekttabelle mit zwei Gesichtern: <see cref="Spaltensatz.Auswahl"/> mit Name,
    /// Kunde und Datum, und <see cref="Spaltensatz.Einstieg"/> mit Nummer, Name, Klimaregion
    /// und Ausstattung. Varianten stehen beim Sortieren unter ihrem Stamm.
    /// </summary>
    public class ProjektListe : ComponentBase
    {
        // Die Spalten, ueber die Zellen und Klassen laufen.
        public const int SPALTE_NAME = 0;
        /// <summary>
        /// Vergleiche and Zelle match the literals 1 to 5 against these numbers, so a changed value
        /// here has to go together with those switches.
        /// </summary>
        public const int SPALTE_KUNDE = 1;
        public const int SPALTE_GEAENDERT = 2;
        public const int SPALTE_NUMMER = 3;
        public const int SPALTE_KLIMA = 4;
        public const int SPALTE_AUSSTATTUNG = 5;
        public const int SPALTE_ART = 6;

        /// <summary>
        /// Path of the JavaScript module that OnAfterRenderAsync imports for its single zeileOben
        /// call.
        /// </summary>
        public const string MODUL = "./_content/EPOS.UI/epos-projektliste.js";

        /// <summary>
        /// The scrolling wrapper around the table, captured during render; it is only set when at
        /// least one row is shown.
        /// </summary>
        private ElementReference _huelle;
        /// <summary>
        /// Keeps the scroll to at most once for the life of this component; it is set before the
        /// JavaScript call, so a failed call is not retried.
        /// </summary>
        private bool _gerollt;
        /// <summary>
        /// True when any row in Zeilen, visible or not, is a variant; Staemme sets it and ZeigtArt
        /// reads it.
        /// </summary>
        private bool _hatVarianten;

        [Inject]
        private IJSRuntime Js { get; set; } = null!;

        [Parameter]
        public IReadOnlyList<ProjektKopfZeile> Zeilen { get; set; } = Array.Empty<ProjektKopfZeile>();

        // ---- der Zustand, der die Auswahl ausmacht ----
        [Parameter]
        public string Suche { get; set; } = "";

        /// <summary>
        /// Called with the new text after each edit in the search field, before the marked row is
        /// checked against the new view.
        /// </summary>
        [Parameter]
        public EventCallback<string> SucheChanged { get; set; }

        /// <summary>
        /// One of the SPALTE_ constants; Vergleiche sorts by customer for 1, by change date for 2,
        /// and by name for any other value.
        /// </summary>
        [Parameter]
        public int SortSpalte { get; set; }

        [Parameter]
        public bool SortAbsteigend { get; set; }

        /// <summary>
        /// Id of the marked row, with 0 meaning none; marking, clearing by search and preselection
        /// all set it and report through MarkiertChanged.
        /// </summary>
        [Parameter]
        public int Markiert { get; set; }

        /// <summary>
        /// Receives the marked row, or null when a search leaves the marked row out of view.
        /// </summary>
        [Parameter]
        public EventCallback<ProjektKopfZeile?> MarkiertChanged { get; set; }

        /// <summary>
        /// Raised on a double-click on a row, after that row has been marked.
        /// </summary>
        [Parameter]
        public EventCallback<ProjektKopfZeile> Gewaehlt { get; set; }

        // ---- was zu sehen ist ----
        [Parameter]
        public bool NurName { get; set; }

        /// <summary>
        /// When set, OnAfterRenderAsync scrolls the marked row to the top of the wrapper once.
        /// </summary>
        [Parameter]
        public bool MarkierteOben { get; set; }

        [Parameter]
        public Spaltensatz Spalten { get; set; } = Spaltensatz.Auswahl;

        /// <summary>
        /// Bei der mehrfachen Auswahl zaehlt nicht, was gerade markiert ist, sondern was
        /// gehakt ist: mehrere Projekte koennen zum Oeffnen bereitstehen.
        /// </summary>
        [Parameter]
        public bool Mehrfach { get; set; }

        /// <summary>
        /// Receives a fresh set of ticked ids on every tick change; Angehakt itself is not changed
        /// by this component.
        /// </summary>
        [Parameter]
        public EventCallback<IReadOnlyCollection<int>> AngehaktChanged { get; set; }

        /// <summary>
        /// Bausteine in der letzten Zelle, zum Oeffnen des jeweiligen Projekts.
        /// Die Besetzung bleibt beim Aufrufer.
        /// </summary>
        [Parameter]
        public RenderFragment<ProjektKopfZeile>? Zeilenaktionen { get; set; }

        /// <summary>
        /// With this on, Vorauswaehlen marks the first row of the view whenever nothing is marked.
        /// </summary>
        [Parameter]
        public bool AutoVorauswahl { get; set; } = true;

        [Parameter]
        public bool MitSuche { get; set; } = true;

        [Parameter]
        public bool MitZaehler { get; set; } = true;

        /// <summary>
        /// Adds the selection column: a checkbox per row when Mehrfach is set, otherwise a
        /// Zeilenwahl marker.
        /// </summary>
        [Parameter]
        public bool MitAuswahl { get; set; } = true;

        /// <summary>
        /// When off, the rows keep the caller's order, Gruppiert is skipped, no header turns into a
        /// button and no arrow appears.
        /// </summary>
        [Parameter]
        public bool MitSortierung { get; set; } = true;

        /// <summary>
        /// Ids of the ticked rows as passed in by the caller; Ist reads it for each checkbox.
        /// </summary>
        [Parameter]
        public IReadOnlyCollection<int> Angehakt { get; set; } = Array.Empty<int>();

        [Parameter]
        public bool MitArt { get; set; } = true;

        [Parameter]
        public bool Begrenzt { get; set; } = true;

        /// <summary>
        /// {0} receives the number of rows in the view and {1} the number of all rows, so 3 hits
        /// among 10 rows read 3 von 10 Projekten.
        /// </summary>
        [Parameter]
        public string AnzahlFormat { get; set; } = "{0} von {1} Projekten";

        [Parameter]
        public string SpalteName { get; set; } = "Projektname";

        [Parameter]
        public string SpalteKunde { get; set; } = "Kunde";

        [Parameter]
        public string SpalteGeaendert { get; set; } = "Geändert";

        [Parameter]
        public string SpalteNummer { get; set; } = "Nr.";

        [Parameter]
        public string SpalteKlima { get; set; } = "Klimaregion";

        [Parameter]
        public string SpalteAusstattung { get; set; } = "Ausstattung";

        [Parameter]
        public string SucheText { get; set; } = "Suchen:";

        [Parameter]
        public string WahlText { get; set; } = "Wahl";

        [Parameter]
        public string AktionenText { get; set; } = "Öffnen";

        [Parameter]
        public string SpalteArt { get; set; } = "Art";

        [Parameter]
        public string ArtStammText { get; set; } = "Stamm";

        [Parameter]
        public string ArtVarianteText { get; set; } = "Variante";

        /// <summary>
        /// {0} receives the Stamm name; Herkunft uses it when the Art column is hidden.
        /// </summary>
        [Parameter]
        public string VarianteVonFormat { get; set; } = "Variante von {0}";

        [Parameter]
        public string LeerText { get; set; } = "Es ist noch kein Projekt angelegt.";

        /// <summary>
        /// Shown instead of LeerText when rows exist but the search matches none of them.
        /// </summary>
        [Parameter]
        public string KeinTrefferText { get; set; } = Resource.SUCHAUSWAHL_KEIN_TREFFER;

        private String Huellenklasse => Begrenzt
            ? "epos-raster-huelle"
            : "epos-raster-huelle epos-raster-huelle--frei";

        /// <summary>
        /// Built anew on each read. Einstieg gives number, name, climate and equipment with only
        /// the name sortable; otherwise NurName leaves the name alone, and ZeigtArt puts the Art
        /// column after the name. The same list drives header and body cells, so each row has one
        /// cell per header.
        /// </summary>
        private IReadOnlyList<Spaltenkopf> Koepfe => Spalten == Spaltensatz.Einstieg
            ? new[]
            {
                new Spaltenkopf(SPALTE_NUMMER, SpalteNummer, false),
                new Spaltenkopf(SPALTE_NAME, SpalteName, true),
                new Spaltenkopf(SPALTE_KLIMA, SpalteKlima, false),
                new Spaltenkopf(SPALTE_AUSSTATTUNG, SpalteAusstattung, false),
            }
            : NurName
                ? new[]
                {
                    new Spaltenkopf(SPALTE_NAME, SpalteName, true),
                }
                : ZeigtArt
                    ? new[]
                    {
                        new Spaltenkopf(SPALTE_NAME, SpalteName, true),
                        new Spaltenkopf(SPALTE_ART, SpalteArt, false),
                        new Spaltenkopf(SPALTE_KUNDE, SpalteKunde, true),
                        new Spaltenkopf(SPALTE_GEAENDERT, SpalteGeaendert, true),
                    }
                    : new[]
                    {
                        new Spaltenkopf(SPALTE_NAME, SpalteName, true),
                        new Spaltenkopf(SPALTE_KUNDE, SpalteKunde, true),
                        new Spaltenkopf(SPALTE_GEAENDERT, SpalteGeaendert, true),
                    };

        /// <summary>
        /// Die Art-Spalte erscheint nur, wenn es Varianten gibt. Ohne Varianten bleibt
        /// die Liste so eng wie zuvor.
        /// </summary>
        private bool ZeigtArt => MitArt && !NurName && Spalten == Spaltensatz.Auswahl && _hatVarianten;

        /// <summary>
        /// Ids named as StammId by any variant in Zeilen, rebuilt by Staemme on every parameter
        /// set; a Stamm keeps its label even when its variants are filtered out.
        /// </summary>
        private readonly HashSet<Int32> _staemme = new();

        private bool IstStamm(ProjektKopfZeile z) => _staemme.Contains(z.Id);

        /// <summary>
        /// The sequence numbers are fixed literals so the Blazor diff can match frames between
        /// renders; each must stay tied to its own call and never be computed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-projektliste");

            if (MitSuche)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "epos-projektliste-suche");
                builder.OpenComponent<Textfeld>(4);
                builder.AddComponentParameter(5, "Bezeichnung", SucheText);
                builder.AddComponentParameter(6, "Wert", Suche);
                // Each edit goes through SucheUebernehmen, which also keeps the marked row and the
                // preselection in step with the new view.
                builder.AddComponentParameter(7, "WertChanged",
                    EventCallback.Factory.Create<string>(this, neu => SucheUebernehmen(neu)));
                builder.CloseComponent();
                builder.CloseElement();
            }

            // The view is computed once here and reused for every body row below.
            IReadOnlyList<ProjektKopfZeile> sicht = Sicht;

            if (sicht.Count == 0)
            {
                builder.OpenComponent<Warnbanner>(8);
                builder.AddComponentParameter(9, "Stufe", WarnStufe.Hinweis);
                // Zeilen.Count tells the two empty cases apart: rows exist but none match, or
                // there are no rows at all.
                builder.AddComponentParameter(10, "Text", Zeilen.Count > 0 ? KeinTrefferText : LeerText);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", Huellenklasse);
                // This reference is what OnAfterRenderAsync hands to zeileOben.
                builder.AddElementReferenceCapture(13, r => _huelle = r);
                builder.OpenElement(14, "table");
                builder.AddAttribute(15, "class", "epos-raster epos-projektliste-raster");

                // ---- der Kopf ----
                builder.OpenElement(16, "thead");
                builder.OpenElement(17, "tr");

                // The header cell appears in both selection modes; the body chooses between
                // checkbox and Zeilenwahl by Mehrfach.
                if (MitAuswahl)
                {
                    builder.OpenElement(18, "th");
                    builder.AddAttribute(19, "scope", "col");
                    builder.AddAttribute(20, "class", "epos-projektliste-wahl");
                    builder.AddContent(21, WahlText);
                    builder.CloseElement();
                }

                foreach (Spaltenkopf kopf in Koepfe)
                {
                    // The click lambda captures this local, so each button sorts by its own
                    // column.
                    Int32 nummer = kopf.Nummer;

                    builder.OpenElement(22, "th");
                    builder.AddAttribute(23, "scope", "col");
                    builder.AddAttribute(24, "class", Spaltenklasse(nummer));

                    // Only sortable columns become buttons; the others show their title as plain
                    // text.
                    if (MitSortierung && kopf.Sortierbar)
                    {
                        builder.OpenElement(25, "button");
                        builder.AddAttribute(26, "type", "button");
                        builder.AddAttribute(27, "class", "epos-raster-kopf");
                        builder.AddAttribute(28, "aria-label", kopf.Titel);
                        builder.AddAttribute(29, "onclick",
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => SortierenNach(nummer)));
                        builder.AddContent(30, kopf.Titel);
                        builder.AddContent(31, Pfeil(nummer));
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.AddContent(32, kopf.Titel);
                    }

                    builder.CloseElement();
                }

                if (Zeilenaktionen is not null)
                {
                    builder.OpenElement(33, "th");
                    builder.AddAttribute(34, "scope", "col");
                    builder.AddContent(35, AktionenText);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();

                // ---- die Zeilen ----
                builder.OpenElement(37, "tbody");

                foreach (ProjektKopfZeile z in sicht)
                {
                    builder.OpenElement(38, "tr");
                    builder.AddAttribute(39, "class", Zeilenklasse(z));
                    // A null value leaves the row without a tooltip when it has no description.
                    builder.AddAttribute(40, "title", String.IsNullOrEmpty(z.Beschreibung) ? null : z.Beschreibung);
                    // A double-click marks the row and then raises Gewaehlt through Uebernehmen.
                    builder.AddAttribute(41, "ondblclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(z)));

                    if (MitAuswahl && Mehrfach)
                    {
                        builder.OpenElement(42, "td");
                        builder.AddAttribute(43, "class", "epos-projektliste-wahl");
                        builder.OpenElement(44, "input");
                        builder.AddAttribute(45, "type", "checkbox");
                        builder.AddAttribute(46, "class", "epos-projektliste-haken");
                        builder.AddAttribute(47, "aria-label", WahlText);
                        // The ticked state comes from Angehakt, not from the checkbox's own state.
                        builder.AddAttribute(48, "checked", Ist(z.Id));
                        builder.AddAttribute(49, "onchange",
                            EventCallback.Factory.Create<ChangeEventArgs>(this, e => Haken(z, e)));
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else if (MitAuswahl)
                    {
                        builder.OpenElement(50, "td");
                        builder.AddAttribute(51, "class", "epos-projektliste-wahl");
                        builder.OpenComponent<Zeilenwahl>(52);
                        // In single mode the marked row, not a tick, is the selection.
                        builder.AddComponentParameter(53, "Gewaehlt", z.Id == Markiert);
                        builder.AddComponentParameter(54, "Kurztext", WahlText);
                        builder.AddComponentParameter(55, "Gewaehltwerden",
                            EventCallback.Factory.Create(this, () => Markieren(z)));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }

                    foreach (Spaltenkopf kopf in Koepfe)
                    {
                        Int32 spalte = kopf.Nummer;

                        builder.OpenElement(56, "td");
                        builder.AddAttribute(57, "class", Spaltenklasse(spalte));

                        // Name and Art cells are built here; Zelle supplies the text of every
                        // other column.
                        if (spalte == SPALTE_NAME)
                        {
                            builder.OpenElement(58, "span");
                            builder.AddAttribute(59, "class", Eintragsklasse(z));
                            builder.OpenElement(60, "span");
                            builder.AddAttribute(61, "class", "epos-projektliste-titel");
                            builder.AddContent(62, z.Name ?? "");
                            builder.CloseElement();

                            // With the Art column hidden, a variant names its origin under its
                            // title instead.
                            if (ZeigtHerkunft(z))
                            {
                                builder.OpenElement(63, "span");
                                builder.AddAttribute(64, "class", "epos-projektliste-herkunft");
                                builder.AddContent(65, Herkunft(z));
                                builder.CloseElement();
                            }

                            builder.CloseElement();
                        }
                        else if (spalte == SPALTE_ART)
                        {
                            // A variant shows its type and, if present, its Bezeichner; a Stamm
                            // shows its label; any other row leaves the cell empty.
                            if (z.IstVariante)
                            {
                                builder.OpenElement(66, "span");
                                builder.AddAttribute(67, "class", "epos-projektliste-art");
                                builder.AddContent(68, ArtVarianteText);
                                builder.CloseElement();

                                if (!String.IsNullOrEmpty(z.Bezeichner))
                                {
                                    builder.OpenElement(69, "span");
                                    builder.AddAttribute(70, "class", "epos-projektliste-bezeichner");
                                    builder.AddContent(71, z.Bezeichner);
                                    builder.CloseElement();
                                }
                            }
                            else if (IstStamm(z))
                            {
                                builder.OpenElement(72, "span");
                                builder.AddAttribute(73, "class", "epos-projektliste-art");
                                builder.AddContent(74, ArtStammText);
                                builder.CloseElement();
                            }
                        }
                        else
                        {
                            builder.AddContent(75, Zelle(z, spalte));
                        }

                        builder.CloseElement();
                    }

                    if (Zeilenaktionen is not null)
                    {
                        builder.OpenElement(76, "td");
                        // The caller's fragment receives the row and fills the last cell.
                        builder.AddContent(77, Zeilenaktionen(z));
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            if (MitZaehler)
            {
                builder.OpenElement(78, "p");
                builder.AddAttribute(79, "class", "epos-projektliste-anzahl");
                // The counter reads Sicht again, so filtering and grouping run a second time in
                // this render.
                builder.AddContent(80, Anzahlzeile);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Recomputed on each read: rows of Zeilen that pass Passt are kept in input order and then
        /// handed to Gruppiert when sorting is on.
        /// </summary>
        private IReadOnlyList<ProjektKopfZeile> Sicht
        {
            get
            {
                List<ProjektKopfZeile> liste = new();

                foreach (ProjektKopfZeile z in Zeilen)
                {
                    if (Passt(z))
                    {
                        liste.Add(z);
                    }
                }

                // Without sorting, variants are not moved under their Stamm.
                if (!MitSortierung)
                {
                    return liste;
                }

                return Gruppiert(liste);
            }
        }

        /// <summary>
        /// Sortiert wird nach der gewaehlten Spalte, doch Varianten stehen unter ihrem
        /// Stamm. Steht ein Stamm nicht in der Sicht, werden seine Varianten wie die
        /// uebrigen Zeilen einsortiert.
        /// </summary>
        private List<ProjektKopfZeile> Gruppiert(List<ProjektKopfZeile> sicht)
        {
            // Only variants whose Stamm is itself in the view become children; every other row is
            // sorted as a top-level row.
            HashSet<Int32> sichtbar = new();

            foreach (ProjektKopfZeile z in sicht)
            {
                sichtbar.Add(z.Id);
            }

            List<ProjektKopfZeile> stammy = new();
            Dictionary<Int32, List<ProjektKopfZeile>> kinder = new();

            foreach (ProjektKopfZeile z in sicht)
            {
                // A row naming itself as Stamm stays top-level, which keeps Anhaengen from
                // treating it as its own child.
                if (z.IstVariante && z.StammId != z.Id && sichtbar.Contains(z.StammId))
                {
                    if (!kinder.TryGetValue(z.StammId, out List<ProjektKopfZeile>? liste))
                    {
                        kinder[z.StammId] = liste = new();
                    }
                    liste.Add(z);
                }
                else
                {
                    stammy.Add(z);
                }
            }

            // Only the top-level rows follow the chosen column and direction; Anhaengen orders the
            // children.
            stammy.Sort(Vergleiche);

            // Example: Stamm A, Stamm B and two variants of A with Bezeichner b and a give A, A/a,
            // A/b, B when sorted by name ascending, and B, A, A/a, A/b descending.
            List<ProjektKopfZeile> ergebnis = new(sicht.Count);
            HashSet<Int32> gesetzt = new();

            foreach (ProjektKopfZeile z in stammy)
            {
                Anhaengen(z, ergebnis, gesetzt, kinder);
            }
            // Rows that no top-level row reaches, such as two variants naming each other as Stamm,
            // would be lost without this pass; they are added in filtered order.
            foreach (ProjektKopfZeile z in sicht)
            {
                if (gesetzt.Add(z.Id))
                {
                    ergebnis.Add(z);
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Adds a row and then, depth first, its children and their children. The gesetzt set keeps
        /// any row from being added twice and ends the recursion on cycles among variants.
        /// </summary>
        private static void Anhaengen(
            ProjektKopfZeile w,
            List<ProjektKopfZeile> ziel,
            HashSet<Int32> gesetzt,
            Dictionary<Int32, List<ProjektKopfZeile>> kinder)
        {
            if (!gesetzt.Add(w.Id))
            {
                return;
            }

            ziel.Add(w);

            if (!kinder.TryGetValue(w.Id, out List<ProjektKopfZeile>? liste))
            {
                return;
            }

            // Children are always ordered by Bezeichner ascending, whatever the sort column and
            // direction.
            liste.Sort(NachBezeichner);

            foreach (ProjektKopfZeile k in liste)
            {
                Anhaengen(k, ziel, gesetzt, kinder);
            }
        }

        /// <summary>
        /// Compares Bezeichner case-insensitively in the current culture, with null treated as
        /// empty, and falls back to the name on a tie, so two variants without a Bezeichner sort by
        /// name.
        /// </summary>
        private static Int32 NachBezeichner(ProjektKopfZeile a, ProjektKopfZeile b)
        {
            Int32 vergleich = String.Compare(a.Bezeichner ?? "", b.Bezeichner ?? "", StringComparison.CurrentCultureIgnoreCase);

            if (vergleich == 0)
            {
                return String.Compare(a.Name ?? "", b.Name ?? "", StringComparison.CurrentCultureIgnoreCase);
            }

            return vergleich;
        }

        private String Anzahlzeile => String.Format(AnzahlFormat, Sicht.Count, Zeilen.Count);

        // ---- Suchen und Sortieren ----
        private Boolean Passt(ProjektKopfZeile z)
        {
            // Leading and trailing spaces are ignored, so a search of only spaces shows every row.
            String suche = (Suche ?? "").Trim();

            if (suche.Length == 0)
            {
                return true;
            }

            // A row matches when the text occurs anywhere, ignoring case, in its name, customer,
            // description or Bezeichner; Klimazone and Ausstattung are not searched.
            return Enthaelt(z.Name, suche)
                || Enthaelt(z.Kunde, suche)
                || Enthaelt(z.Beschreibung, suche)
                || Enthaelt(z.Bezeichner, suche);
        }

        /// <summary>
        /// Null or empty fields never match.
        /// </summary>
        private static Boolean Enthaelt(String? wert, String suche) =>
            !String.IsNullOrEmpty(wert) && wert.IndexOf(suche, StringComparison.CurrentCultureIgnoreCase) >= 0;

        private Int32 Vergleiche(ProjektKopfZeile a, ProjektKopfZeile b)
        {
            // Nullable.Compare puts rows without a change date before dated ones in ascending
            // order.
            Int32 vergleich = SortSpalte switch
            {
                1 => String.Compare(a.Kunde ?? "", b.Kunde ?? "", StringComparison.CurrentCultureIgnoreCase),
                2 => Nullable.Compare(a.Geaendert, b.Geaendert),
                _ => String.Compare(a.Name ?? "", b.Name ?? "", StringComparison.CurrentCultureIgnoreCase),
            };

            // Ties on customer or date fall back to the name, so two rows of the same customer
            // sort alphabetically; descending order reverses this tie-break as well.
            if (vergleich == 0 && SortSpalte != SPALTE_NAME)
            {
                vergleich = String.Compare(a.Name ?? "", b.Name ?? "", StringComparison.CurrentCultureIgnoreCase);
            }

            return SortAbsteigend ? -vergleich : vergleich;
        }

        // ---- die Zeilen ----
        private String Zelle(ProjektKopfZeile z, Int32 spalte) => spalte switch
        {
            1 => z.Kunde ?? "",
            2 => z.Geaendert?.ToShortDateString() ?? "",
            3 => "" + z.Id,
            4 => z.Klimazone ?? "",
            5 => z.Ausstattung ?? "",
            _ => z.Name ?? "",
        };

        /// <summary>
        /// Number, climate and equipment columns get null, which leaves their cells without a class
        /// attribute.
        /// </summary>
        private static String? Spaltenklasse(Int32 spalte) => spalte switch
        {
            SPALTE_NAME => "epos-projektliste-name",
            SPALTE_KUNDE => "epos-projektliste-kunde",
            SPALTE_GEAENDERT => "epos-projektliste-geaendert",
            SPALTE_ART => "epos-projektliste-artspalte",

            _ => null,
        };

        /// <summary>
        /// Combines the marked and variant modifiers; null leaves a plain unmarked row without a
        /// class.
        /// </summary>
        private String? Zeilenklasse(ProjektKopfZeile z)
        {
            Boolean markiert = z.Id == Markiert;

            if (markiert && z.IstVariante)
            {
                return "epos-zeile--markiert epos-projektliste-zeile--variante";
            }
            if (markiert)
            {
                return "epos-zeile--markiert";
            }
            if (z.IstVariante)
            {
                return "epos-projektliste-zeile--variante";
            }
            return null;
        }

        private static String Eintragsklasse(ProjektKopfZeile z) => z.IstVariante
            ? "epos-projektliste-eintrag epos-projektliste-eintrag--variante"
            : "epos-projektliste-eintrag";

        /// <summary>
        /// The origin text and the Art column never show together: the origin appears only when
        /// ZeigtArt is false.
        /// </summary>
        private Boolean ZeigtHerkunft(ProjektKopfZeile z) => z.IstVariante && !ZeigtArt;

        /// <summary>
        /// Falls back to the bare variant text when the Stamm name is missing.
        /// </summary>
        private String Herkunft(ProjektKopfZeile z) => !String.IsNullOrEmpty(z.StammName)
            ? String.Format(VarianteVonFormat, z.StammName)
            : ArtVarianteText;

        /// <summary>
        /// No arrow without sorting or on any column other than the sorted one.
        /// </summary>
        private String Pfeil(Int32 spalte) => !MitSortierung || spalte != SortSpalte
            ? ""
            : (SortAbsteigend ? " ▼" : " ▲");

        /// <summary>
        /// Clicking the sorted column flips the direction; another column starts ascending. The new
        /// values are held only here, and no callback reports them.
        /// </summary>
        private Task SortierenNach(Int32 spalte)
        {
            if (spalte == SortSpalte)
            {
                SortAbsteigend = !SortAbsteigend;
            }
            else
            {
                SortSpalte = spalte;
                SortAbsteigend = false;
            }

            return Task.CompletedTask;
        }

        private async Task SucheUebernehmen(String neu)
        {
            Suche = neu ?? "";
            await SucheChanged.InvokeAsync(Suche);

            // Steht die gewaehlte Zeile nicht mehr in der Sicht, ist sie nicht mehr gewaehlt.
            if (Markiert != 0 && !Sicht.Any(z => z.Id == Markiert))
            {
                Markiert = 0;
                await MarkiertChanged.InvokeAsync(null);
            }

            // This runs after the clearing above, so a search that hides the marked row leads to
            // the first row of the new view being marked, if AutoVorauswahl and MitAuswahl allow.
            await Vorauswaehlen();
        }

        // ---- Haken ----
        private Boolean Ist(Int32 id) => Angehakt.Contains(id);

        /// <summary>
        /// Anything other than a boolean true in the change event counts as unticking.
        /// </summary>
        private Task Haken(ProjektKopfZeile z, ChangeEventArgs e) =>
            Setzen(z, e.Value is Boolean an && an);

        /// <summary>
        /// Schaltet den Haken einer Zeile um.
        /// </summary>
        public Task Umschalten(ProjektKopfZeile z) => Setzen(z, !Ist(z.Id));

        private Task Setzen(ProjektKopfZeile z, Boolean an)
        {
            // Works on a copy, so the caller receives a new set and Angehakt stays as passed in
            // until the caller supplies the update.
            HashSet<Int32> a = new(Angehakt);

            if (an)
            {
                a.Add(z.Id);
            }
            else
            {
                a.Remove(z.Id);
            }

            // Die Varianten tragen die Haken ihres Stammes mit, sichtbar oder nicht.
            foreach (ProjektKopfZeile v in Zeilen)
            {
                // Only direct variants of z follow; variants of those variants are not reached
                // from here.
                if (v.StammId == z.Id)
                {
                    if (an) a.Add(v.Id); else a.Remove(v.Id);
                }
            }

            return AngehaktChanged.InvokeAsync(a);
        }

        /// <summary>
        /// Hakt alle sichtbaren Zeilen zu den bisherigen Haken an; aus nimmt alle Haken weg.
        /// </summary>
        public Task AlleSichtbaren(Boolean an)
        {
            // Ticking starts from the current set, so ticked hidden rows stay ticked: ticks {7}
            // with view {1, 2} give {7, 1, 2}.
            HashSet<Int32> a = new(an ? Angehakt : Array.Empty<Int32>());

            if (an)
            {
                foreach (ProjektKopfZeile z in Sicht)
                {
                    a.Add(z.Id);
                }
            }

            return AngehaktChanged.InvokeAsync(a);
        }

        private async Task Markieren(ProjektKopfZeile z)
        {
            // Markiert is set before the callback, so the row shows as marked even before the
            // caller answers.
            Markiert = z.Id;
            await MarkiertChanged.InvokeAsync(z);
        }

        private async Task Uebernehmen(ProjektKopfZeile z)
        {
            // Marking first means a handler of Gewaehlt finds the row already reported as marked.
            await Markieren(z);
            await Gewaehlt.InvokeAsync(z);
        }


        /// <summary>
        /// Scrolls only when MarkierteOben is set, a row is marked and that row is in the view; the
        /// index is its position in Sicht, which matches its row in the table body.
        /// </summary>
        protected override async Task OnAfterRenderAsync(Boolean firstRender)
        {
            if (!MarkierteOben || _gerollt || Markiert == 0)
            {
                return;
            }

            IReadOnlyList<ProjektKopfZeile> sicht = Sicht;

            if (sicht is not List<ProjektKopfZeile> liste || liste.Count == 0)
            {
                return;
            }

            Int32 index = liste.FindIndex(z => z.Id == Markiert);

            if (index < 0)
            {
                return;
            }

            _gerollt = true;
            // Failures leave the row unscrolled: a lost connection, a script error, interop not
            // yet available as during prerendering, or a cancelled call.
            try
            {
                // The module is imported for this one call and disposed right after it.
                IJSObjectReference? modul = await Js.InvokeAsync<IJSObjectReference?>(
                    "import",
                    MODUL);

                if (modul is null)
                {
                    return;
                }

                await modul.InvokeVoidAsync("zeileOben", _huelle, index);
                await modul.DisposeAsync();
            }
            catch (JSDisconnectedException) { }
            catch (JSException) { }
            catch (InvalidOperationException) { }
            catch (TaskCanceledException) { }
        }

        /// <summary>
        /// Staemme must run first, because the Art column and the Stamm labels read what it
        /// collects.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            Staemme();
            await Vorauswaehlen();
        }

        /// <summary>
        /// Only variants contribute, so a project counts as Stamm only when some variant in Zeilen
        /// names it, visible or not.
        /// </summary>
        private void Staemme()
        {
            _staemme.Clear();
            _hatVarianten = false;
            foreach (ProjektKopfZeile z in Zeilen)
            {
                if (z.IstVariante)
                {
                    _hatVarianten = true;
                    _staemme.Add(z.StammId);
                }
            }
        }

        /// <summary>
        /// Die erste gezeigte Zeile wird gewaehlt, wenn noch nichts gewaehlt ist.
        /// </summary>
        private async Task Vorauswaehlen()
        {
            // Acts only while Markiert is 0; the first row is that of the filtered and sorted
            // view, so it follows the current search and sort.
            if (!AutoVorauswahl || !MitAuswahl || Markiert != 0)
            {
                return;
            }

            IReadOnlyList<ProjektKopfZeile> sicht = Sicht;

            if (sicht.Count == 0)
            {
                return;
            }

            Markiert = sicht[0].Id;
            await MarkiertChanged.InvokeAsync(sicht[0]);
        }

        /// <summary>
        /// Nummer is one of the SPALTE_ constants and selects cell content and class; Sortierbar
        /// decides whether the header becomes a button.
        /// </summary>
        private readonly record struct Spaltenkopf(int Nummer, string Titel, bool Sortierbar);

        /// <summary>
        /// Auswahl is the default; Einstieg also turns off the Art column, since ZeigtArt requires
        /// Auswahl.
        /// </summary>
        public enum Spaltensatz
        {
            Auswahl = 0,
            Einstieg = 1,
        }
    }
}
