/*
 * Shows how the energy results of several project versions compare with the main project: a matrix
 * with one row per key figure and one column per version, then tiles, then the overview results.
 * The host supplies the data through delegates, `Laden` for the comparison state and
 * `ZusammenfassungLaden` to turn that state into an `EnergieZusammenfassung`. Changes the user
 * makes go back to the host through `VergleichGewaehlt` and `NurUnterschiedeGewechselt`.
 * `OnInitialized` reads the switch, loads the data and then registers the page with the KI. That
 * registration gets a lazily built view, which can read and set the switch and read the page as
 * text, and it is disposed together with the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace EPOS.UI.Seiten.Berichte
{
   /// <summary>
   /// Energie-Seite: vergleicht die Energie-Ergebnisse der Versionen mit dem Stammprojekt,
   /// als Matrix mit einer Kennzahl je Zeile und den Versionen in Spalten. Darunter stehen
   /// die Kacheln und die Übersichtsergebnisse.
   /// </summary>
   public class EnergieSeite : ComponentBase, IDisposable
   {
        [Parameter] public string HilfeSchluessel { get; set; } = "UcBkEnergie.btn_Help";
        [Parameter] public string TitelText { get; set; } = "Energie im Vergleich";
        [Parameter] public string LabelVergleich { get; set; } = "Im Vergleich:";
        [Parameter] public string StammFestTipp { get; set; } =
            "Das Stammprojekt ist die Referenz und immer enthalten.";
        [Parameter] public string LabelNurUnterschiede { get; set; } = "nur Unterschiede";
        [Parameter] public string SpalteKennzahl { get; set; } = "Kennzahl";
        [Parameter] public string WeichtAbText { get; set; } = "weicht vom Stammprojekt ab";
        /// <summary>
        /// A format string whose `{0}` is filled by `ZellTipp` with the cell's deviation text.
        /// </summary>
        [Parameter] public string AbweichungTipp { get; set; } = "weicht vom Stammprojekt ab: {0}";
        [Parameter] public string NichtSimuliertTipp { get; set; } =
            "Für diese Version liegt kein Simulationsergebnis vor.";
        [Parameter] public string KeineUnterschiedeText { get; set; } =
            "Keine Version im Vergleich weicht in den Energie-Ergebnissen vom Stammprojekt ab.";

        /// <summary>
        /// The page's root `div`, captured during rendering so it can be focused once after the
        /// first render.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// The captured `UebersichtErgebnisse` instance, which stays null until the first render;
        /// the KI view therefore reads it with a fallback to an empty string.
        /// </summary>
        private UebersichtErgebnisse _ergebnisse;
        /// <summary>
        /// Guards the one-time focus in `OnAfterRenderAsync`.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// Starts as empty objects so that `MehrereVersionen` and `HatMatrix` can be read without
        /// null checks; `Auffrischen` likewise falls back to empty objects when a delegate is
        /// missing.
        /// </summary>
        private UebersichtStand _stand = new UebersichtStand();
        private EnergieZusammenfassung _zusammenfassung = new EnergieZusammenfassung();

        /// <summary>Der zu zeigende Vergleichsstand.</summary>
        [Parameter] public Func<UebersichtStand> Laden { get; set; }

        /// <summary>
        /// „X im Vergleich vergleichen“ gewählt — die gewählten Versionen, Stammprojekt immer
        /// dabei. Danach wird der Stand neu geladen.
        /// </summary>
        [Parameter] public Action<IReadOnlyList<int>> VergleichGewaehlt { get; set; }

        /// <summary>Der Schalter „nur Unterschiede“, geladen — Zeilen, die über alle Versionen gleich sind, entfallen dann.</summary>
        [Parameter] public Func<bool> NurUnterschiedeLesen { get; set; }

        /// <summary>Der Nutzer schaltet „nur Unterschiede“ — der Gastgeber trägt den Schalter nach.</summary>
        [Parameter] public Action<bool> NurUnterschiedeGewechselt { get; set; }

        /// <summary>
        /// Die Ergebnisgaben: zusätzliche Parameter, die an die Übersichtsergebnisse unter der
        /// Matrix weitergereicht werden.
        /// </summary>
        [Parameter] public IReadOnlyDictionary<string, object> ErgebnisGaben { get; set; }

        /// <summary>
        /// Baut aus dem Stand die Energiezusammenfassung.
        /// </summary>
        [Parameter] public Func<UebersichtStand, EnergieZusammenfassung> ZusammenfassungLaden { get; set; }

        /// <summary>Leere Ergebnisgaben, wenn keine gesetzt sind.</summary>
        private static readonly IReadOnlyDictionary<string, object> s_keineGaben =
            new Dictionary<string, object>();

        /// <summary>
        /// Ensures `AddMultipleAttributes` always receives a dictionary, sharing one static empty
        /// instance when the host passes none.
        /// </summary>
        private IReadOnlyDictionary<string, object> ErgebnisGabenSatz =>
            ErgebnisGaben ?? s_keineGaben;

        /// <summary>Die zusammengefasste Energie-Sicht.</summary>
        public EnergieZusammenfassung Zusammenfassung => _zusammenfassung;

        /// <summary>Anzeigestand des Haekchens „nur Unterschiede“ — aus NurUnterschiedeLesen geladen.</summary>
        private bool _nurUnterschiede;

        /// <summary>Die Anmeldung dieser Maske bei der KI.</summary>
        private KiMaskenanmeldung _kiMaske;

        /// <summary>Die Sicht der KI auf diese Seite, einmal angelegt.</summary>
        private EnergieSeiteKiSicht _kiSicht;

        /// <summary>Anzeigestand des Schalters „nur Unterschiede“.</summary>
        public bool NurUnterschiede => _nurUnterschiede;

        /// <summary>Der geladene Vergleichsstand.</summary>
        public UebersichtStand Stand => _stand;

        /// <summary>Mehr als eine Version — nur dann gibt es etwas zu vergleichen oder abzusetzen.</summary>
        private bool MehrereVersionen => _stand.Zeilen.Count > 1;

        /// <summary>
        /// Sequence numbers are fixed per source position, and loop iterations reuse the same
        /// numbers for each row, cell or tile. The renderer's diffing relies on this, so the
        /// numbers should not be computed at runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-seite epos-energieseite");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddElementReferenceCapture(3, wert => _wurzel = wert);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-seite-kopf");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "epos-seite-titel");
            builder.AddContent(8, TitelText);
            builder.CloseElement();
            builder.CloseElement();

            // `mitWahl` already implies more than one version, so the comparison row appears
            // whenever there are several versions. The version picker inside it appears only when
            // the host also handles the selection.
            bool mitWahl = VergleichGewaehlt != null && MehrereVersionen;
            if (mitWahl || MehrereVersionen)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "epos-uebersicht-vergleichszeile");
                if (mitWahl)
                {
                    builder.OpenComponent<Vergleichswahl>(11);
                    builder.AddComponentParameter(12, "Bezeichnung", LabelVergleich);
                    builder.AddComponentParameter(13, "Eintraege", Vergleichseintraege);
                    builder.AddComponentParameter(14, "Gewaehlt", _stand.GewaehlteVarianten);
                    builder.AddComponentParameter(15, "FestTipp", StammFestTipp);
                    // The picker reports a new selection through `BeiVergleich`, which passes the
                    // ids to the host and then reloads the state and summary.
                    builder.AddComponentParameter(16, "GewaehltChanged",
                        EventCallback.Factory.Create<IReadOnlyList<int>>(this, BeiVergleich));
                    builder.CloseComponent();
                }
                builder.OpenElement(17, "span");
                builder.AddAttribute(18, "class", "epos-uebersicht-unterschiede");
                builder.OpenComponent<Schalter>(19);
                builder.AddComponentParameter(20, "Bezeichnung", LabelNurUnterschiede);
                builder.AddComponentParameter(21, "Wert", _nurUnterschiede);
                builder.AddComponentParameter(22, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, BeiNurUnterschiede));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            if (_zusammenfassung.HatMatrix)
            {
                // The getter is evaluated once per render. An empty result shows the "no
                // differences" text; this also happens when the summary has a matrix with no rows
                // at all, because the check is on the filtered list's count.
                var zeilen = MatrixZeilen;
                if (zeilen.Count == 0)
                {
                    builder.OpenElement(23, "p");
                    builder.AddAttribute(24, "class", "epos-komponenten-leer epos-ergebnis-gleich");
                    builder.AddContent(25, KeineUnterschiedeText);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", "epos-raster-huelle epos-komponenten-huelle");
                    builder.OpenElement(28, "table");
                    builder.AddAttribute(29, "class", "epos-raster epos-matrix epos-energiezusammenfassung");
                    builder.AddAttribute(30, "aria-label", TitelText);

                    builder.OpenElement(31, "thead");
                    builder.OpenElement(32, "tr");
                    builder.OpenElement(33, "th");
                    builder.AddAttribute(34, "scope", "col");
                    builder.AddContent(35, SpalteKennzahl);
                    builder.CloseElement();
                    // Header columns come from `Versionsspalten`, but each body row renders its
                    // own `Zellen`. Columns line up only when the summary builder gives every row
                    // exactly one cell per version column.
                    foreach (var spalte in _zusammenfassung.Versionsspalten)
                    {
                        builder.OpenElement(36, "th");
                        builder.AddAttribute(37, "scope", "col");
                        builder.AddContent(38, spalte.Name);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(40, "tbody");
                    foreach (var zeile in zeilen)
                    {
                        builder.OpenElement(41, "tr");
                        builder.AddAttribute(42, "data-kennzahl", zeile.Schluessel);
                        builder.OpenElement(43, "th");
                        builder.AddAttribute(44, "scope", "row");
                        builder.AddAttribute(45, "class", "epos-matrix-titel");
                        builder.AddContent(46, zeile.Titel);
                        builder.CloseElement();
                        for (int i = 0; i < zeile.Zellen.Count; i++)
                        {
                            var zelle = zeile.Zellen[i];
                            builder.OpenElement(47, "td");
                            // Only the first cell of a row (i == 0) gets the main-project class,
                            // so the main project must be the first cell.
                            builder.AddAttribute(48, "class", ZellKlasse(zelle, i == 0));
                            builder.AddAttribute(49, "title", ZellTipp(zelle));
                            builder.AddContent(50, zelle.Text);
                            // For deviating cells the tip text is also written into the cell
                            // content, so the deviation is part of the cell text and not only of
                            // its `title` attribute.
                            if (zelle.WeichtAb)
                            {
                                builder.OpenElement(51, "span");
                                builder.AddAttribute(52, "class", "epos-komponenten-sprachausgabe");
                                builder.AddContent(53, ZellTipp(zelle));
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                    builder.CloseElement();

                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            if (_zusammenfassung.Kacheln.Count > 0)
            {
                builder.OpenComponent<Kachelraster>(54);
                builder.AddComponentParameter(55, "Mindestbreite", 240);
                // The tile content is a render fragment passed to `Kachelraster`. It runs when
                // that component renders and reads `_zusammenfassung` at that moment, not when
                // this method runs.
                builder.AddAttribute(56, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    foreach (var kachel in _zusammenfassung.Kacheln)
                    {
                        inhalt.OpenComponent<Kennzahlkachel>(57);
                        inhalt.AddComponentParameter(58, "Titel", kachel.Titel);
                        inhalt.AddComponentParameter(59, "Wert", kachel.Wert);
                        inhalt.AddComponentParameter(60, "Quelle", kachel.Quelle);
                        inhalt.AddComponentParameter(61, "Vorlagenfeld", kachel.Vorlagenfeld);
                        inhalt.AddComponentParameter(62, "VorlagenfeldStufe", kachel.VorlagenfeldStufe);
                        inhalt.AddComponentParameter(63, "VorlagenfeldHinweis", kachel.VorlagenfeldHinweis);
                        inhalt.CloseComponent();
                    }
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<UebersichtErgebnisse>(64);
            // The host's extra parameters are applied before `Stand` and `NurUnterschiede`. Blazor
            // keeps the last value for a duplicated name, so those two explicit parameters take
            // precedence over any same-named entries in `ErgebnisGaben`.
            builder.AddMultipleAttributes(65, ErgebnisGabenSatz);
            builder.AddComponentParameter(66, "Stand", _stand);
            // With a single version the overview never filters, matching the matrix rule in
            // `MatrixZeilen`.
            builder.AddComponentParameter(67, "NurUnterschiede", _nurUnterschiede && MehrereVersionen);
            builder.AddComponentReferenceCapture(68, wert => _ergebnisse = (UebersichtErgebnisse)wert);
            builder.CloseComponent();

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // The switch is read before the first load, so the first render already uses the
            // host's stored setting; without a reader it starts switched off.
            _nurUnterschiede = NurUnterschiedeLesen?.Invoke() ?? false;
            Auffrischen();
            // The view factory is passed as a lambda, so `KiSicht` builds the view only when the
            // registration first asks for it.
            _kiMaske = KiMaskenanmeldung.Fuer(
                "Berichtsenergie",
                () => KiSicht(),
                KiHaken());
        }

        /// <summary>
        /// Den Stand und die Zusammenfassung neu laden — etwa nach dem Auswahlwechsel.
        /// </summary>
        public void Auffrischen()
        {
            // If a delegate is missing, or returns null, the page shows an empty state instead of
            // failing; the summary is always rebuilt from the newly loaded state.
            _stand = Laden?.Invoke() ?? new UebersichtStand();
            _zusammenfassung = ZusammenfassungLaden?.Invoke(_stand) ?? new EnergieZusammenfassung();
        }

        /// <summary>
        /// Die Matrixzeilen, die gezeigt werden — alle oder, mit dem Schalter „nur Unterschiede“,
        /// nur die abweichenden. Bei nur einer Version gibt es nichts zu vergleichen.
        /// </summary>
        private IReadOnlyList<EnergieMatrixZeile> MatrixZeilen
        {
            get
            {
                // Filtering applies only when the switch is on and there is more than one version.
                // Otherwise the summary's own list is returned as is, without copying.
                if (!_nurUnterschiede || !MehrereVersionen)
                {
                    return _zusammenfassung.Zeilen;
                }
                // Only rows flagged as deviating are kept, and a new list is built on every call.
                return _zusammenfassung.Zeilen.Where(z => z.WeichtAb).ToList();
            }
        }

        /// <summary>Zellklasse; die erste Zelle einer Zeile ist das Stammprojekt.</summary>
        private static string ZellKlasse(ErgebnisVergleichZelle c, bool stamm)
        {
            // For example, a deviating main-project cell gets "epos-matrix-zelle
            // epos-energie-stamm epos-komponenten-zelle--abweichend"; a not-simulated cell of
            // another version gets "epos-matrix-zelle epos-ergebnis-zelle--ohne".
            return "epos-matrix-zelle"
                + (stamm ? " epos-energie-stamm" : "")
                + (c.WeichtAb ? " epos-komponenten-zelle--abweichend" : "")
                + (c.NichtSimuliert ? " epos-ergebnis-zelle--ohne" : "");
        }

        /// <summary>Der Tipp einer Zelle: die Abweichung, sonst der Grund.</summary>
        private string ZellTipp(ErgebnisVergleichZelle c)
        {
            // A missing simulation result takes precedence over any deviation flag on the same
            // cell.
            if (c.NichtSimuliert)
            {
                return NichtSimuliertTipp;
            }
            if (!c.WeichtAb)
            {
                // Equal cells have no tip. Blazor leaves out an attribute whose value is null, so
                // such cells render without a `title`.
                return null;
            }
            // With deviation text "+5 %" and the default format this yields "weicht vom
            // Stammprojekt ab: +5 %"; with no deviation text only the plain `WeichtAbText` is
            // used.
            return string.IsNullOrEmpty(c.Abweichung)
                ? WeichtAbText
                : string.Format(AbweichungTipp, c.Abweichung);
        }

        /// <summary>
        /// Die Energieseite als Text: eine Zeile je Kennzahl mit den Werten der Versionen,
        /// danach die Kacheln.
        /// </summary>
        public string ZusammenfassungText()
        {
            // Unlike the rendered matrix, this text always lists every row and ignores the "only
            // differences" switch.
            var zeilen = new List<string>();
            if (_zusammenfassung.HatMatrix)
            {
                zeilen.Add("[matrix] " + TitelText);
                foreach (var zeile in _zusammenfassung.Zeilen)
                {
                    var teile = new List<string>();
                    for (int i = 0; i < zeile.Zellen.Count; i++)
                    {
                        var z = zeile.Zellen[i];
                        // Cells beyond the number of version columns get an empty column name
                        // instead of an index error.
                        var spalte = i < _zusammenfassung.Versionsspalten.Count
                            ? _zusammenfassung.Versionsspalten[i].Name : "";
                        // For example, a cell "12 kWh" with deviation "+2" that is flagged as
                        // deviating becomes "V1 = 12 kWh (+2) — weicht vom Stammprojekt ab", where
                        // V1 is the column name.
                        teile.Add(spalte + " = " + z.Text
                            + (string.IsNullOrEmpty(z.Abweichung) ? "" : " (" + z.Abweichung + ")")
                            + (z.WeichtAb ? " — " + WeichtAbText : ""));
                    }
                    zeilen.Add(zeile.Titel + ": " + string.Join("; ", teile));
                }
            }
            if (_zusammenfassung.Kacheln.Count > 0)
            {
                zeilen.Add("[kacheln]");
                foreach (var kachel in _zusammenfassung.Kacheln)
                {
                    // Tiles without a value are shown with a dash, so every tile line keeps the
                    // "title = value" shape.
                    zeilen.Add(kachel.Titel + " = " + (string.IsNullOrEmpty(kachel.Wert) ? "—" : kachel.Wert));
                }
            }
            // With neither a matrix nor tiles the result is an empty string.
            return string.Join("\n", zeilen);
        }

        /// <summary>
        /// Alle geladenen Versionen als Wahleinträge — das Stammprojekt ist fest, die übrigen
        /// sind frei wählbar.
        /// </summary>
        private IReadOnlyList<Vergleichswahl.Eintrag> Vergleichseintraege
        {
            get
            {
                // Built anew on every render from the loaded state, in the state's row order.
                var liste = new List<Vergleichswahl.Eintrag>();
                foreach (var zeile in _stand.Zeilen)
                {
                    // The main project is labelled with its `Art` and marked as fixed by the third
                    // argument. Other versions use `Bezeichner`, or `Projektname` when
                    // `Bezeichner` is empty.
                    liste.Add(new Vergleichswahl.Eintrag(
                        zeile.IdProjekt,
                        zeile.IstStamm
                            ? zeile.Art
                            : (string.IsNullOrEmpty(zeile.Bezeichner) ? zeile.Projektname : zeile.Bezeichner),
                        zeile.IstStamm));
                }
                return liste;
            }
        }

        /// <summary>
        /// The host must apply the selection before `Auffrischen` runs, because `Laden` is expected
        /// to return the state for the new selection.
        /// </summary>
        private void BeiVergleich(IReadOnlyList<int> ids)
        {
            VergleichGewaehlt?.Invoke(ids);
            Auffrischen();
        }

        /// <summary>
        /// No reload is needed here. The local value is updated first and the host is told
        /// afterwards; the filter is applied on the next render through `MatrixZeilen` and the
        /// `NurUnterschiede` parameter.
        /// </summary>
        private void BeiNurUnterschiede(bool an)
        {
            _nurUnterschiede = an;
            NurUnterschiedeGewechselt?.Invoke(an);
        }

        /// <summary>Die KI-Sicht dieser Seite — sie lebt mit dieser Komponente.</summary>
        private EnergieSeiteKiSicht KiSicht()
        {
            // Created once and cached in `_kiSicht`. The setter goes through `InvokeAsync` because
            // the KI call does not come from a UI event, so the change and the following
            // `StateHasChanged` run on the renderer's dispatcher.
            return _kiSicht ?? (_kiSicht = new EnergieSeiteKiSicht
            {
                NurUnterschiedeLesen = () => _nurUnterschiede,
                NurUnterschiedeSetzen = an => InvokeAsync(() => { BeiNurUnterschiede(an); StateHasChanged(); }),
                ErgebnisseLesen = () => _ergebnisse?.Text() ?? "",
                ZusammenfassungLesen = ZusammenfassungText,
            });
        }

        // Der Haken für die KI: nach einer Änderung wird die Seite neu gezeichnet.
        private WindowsFormsApplication1.KiMaskenhaken KiHaken()
        {
            // The hook's refresh only re-renders through the dispatcher; it does not reload the
            // state or the summary.
            return new WindowsFormsApplication1.KiMaskenhaken { Auffrischen = () => InvokeAsync(StateHasChanged) };
        }

        public void Dispose()
        {
            // Ends the KI registration made in `OnInitialized`; it is skipped if initialization
            // never created one.
            _kiMaske?.Dispose();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // `firstRender` alone already limits this to one call; the flag also keeps it from
            // running again. `preventScroll` keeps the view in place when the page takes focus.
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(preventScroll: true);
            }
        }
   }
}
