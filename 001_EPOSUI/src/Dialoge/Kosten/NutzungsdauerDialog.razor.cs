/*
 * Shows an editable table of service-life rows grouped by technology and lets the user filter
 * them, edit four numeric rates and a source text per row, add, delete or restore entries, and
 * close with OK or cancel. Uebernehmen copies rows in from the Zeilen parameter and takes a per-Id
 * snapshot of them. Edits change the rows in place, and comparing each row with its snapshot
 * decides what SpeichernKlick hands to Speichern and what Geaendert reports. Every write goes
 * through one of the caller's delegates and is followed by Nachladen, which takes over a fresh
 * list and snapshot. Deleting and restoring first store a pending action, which FrageBeantwortet
 * runs only on a yes, while KiSicht exposes the same fields to an AI registration whose changes
 * trigger a redraw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>Dialog zur Pflege der Nutzungsdauern je Technik und Positionsart.</summary>
    public class NutzungsdauerDialog : ComponentBase, IDisposable
    {
        /// <summary>Der Fokus wird nur beim ersten Aufbau gesetzt.</summary>
        private bool _ersterAufbau = true;

        /// <summary>
        /// Root div of the dialog, captured during rendering and focused after the first render so
        /// that its keydown handler receives Escape.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Working list shown in the table; field edits write straight into these row objects,
        /// which are then compared with _stand to find changes.
        /// </summary>
        private List<NutzungsdauerZeileAnzeige> _zeilen = new List<NutzungsdauerZeileAnzeige>();

        /// <summary>Die ungeänderte Fassung je Zeile (<c>Id</c>); eine Zeile gilt als geändert, wenn sie davon abweicht.</summary>
        private Dictionary<int, NutzungsdauerZeileAnzeige> _stand = new Dictionary<int, NutzungsdauerZeileAnzeige>();

        /// <summary>
        /// Filter text; an empty string shows every row, and SucheSetzen keeps it non-null.
        /// </summary>
        private string _suche = "";
        /// <summary>
        /// Banner text; an empty string hides the banner. Beenden also reads it to tell whether the
        /// save it triggers on OK failed.
        /// </summary>
        private string _meldung = "";
        private WarnStufe _meldungStufe;
        /// <summary>
        /// Set once any write has succeeded (save, create, delete or restore); it decides whether
        /// closing reports a result or null.
        /// </summary>
        private bool _geschrieben;

        // Die Anlageleiste der neuen Position (Technik, Positionsart, die vier Sätze).
        private int? _neuTechnik;
        private string _neuArt = "";
        private double? _neuWert;
        private double? _neuAfa;
        private double? _neuInstandsetzung;
        private double? _neuWartung;

        /// <summary>
        /// Text of the open confirmation; a non-empty value opens the Rueckfrage component, and
        /// _frageJa holds the action to run on yes.
        /// </summary>
        private string _frage = "";
        private Func<Task> _frageJa;
        /// <summary>
        /// Captured save bar; it stays null until the bar has rendered, which is why every call to
        /// it is null-conditional.
        /// </summary>
        private SpeichernLeiste _leiste;

        /// <summary>Datensicht für die KI-Bedienung.</summary>
        private NutzungsdauerKiSicht _kiSicht;

        /// <summary>Anmeldung der Maske bei der KI; Abmeldung in <see cref="Dispose"/>.</summary>
        private KiMaskenanmeldung _kiMaske;

        /// <summary>Texte der Maske.</summary>
        [Parameter] public NutzungsdauerTexte Texte { get; set; } = new NutzungsdauerTexte();

        /// <summary>Die anzuzeigenden Zeilen.</summary>
        [Parameter] public IReadOnlyList<NutzungsdauerZeileAnzeige> Zeilen { get; set; } = Array.Empty<NutzungsdauerZeileAnzeige>();

        /// <summary>Technikauswahl für die Anlage.</summary>
        [Parameter] public IReadOnlyList<(int Id, string Name)> Techniken { get; set; } = Array.Empty<(int, string)>();

        /// <summary>Schlüssel der Hilfe zum Dialog.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Nutzungsdauer.btn_Help";

        /// <summary>Holt den Stand nach einem Wegschreiben nach. Null = kein Nachholen.</summary>
        [Parameter] public Func<IReadOnlyList<NutzungsdauerZeileAnzeige>> Neuladen { get; set; }

        /// <summary>Schreibt die geänderten Zeilen; Rückgabe ist ein Fehlertext oder leer. Null = Zurückschreiben folgenlos.</summary>
        [Parameter] public Func<IReadOnlyList<NutzungsdauerZeileAnzeige>, string> Speichern { get; set; }

        /// <summary>Legt den neuen Eintrag an; Rückgabe ist ein Fehlertext oder leer.</summary>
        [Parameter] public Func<NutzungsdauerNeuEingabe, string> AnlegenDelegat { get; set; }

        /// <summary>Entfernt den Eintrag (erst nach Bestätigung).</summary>
        [Parameter] public Func<int, string> LoeschenDelegat { get; set; }

        /// <summary>Stellt den Vorlagenstand wieder her (erst nach Bestätigung).</summary>
        [Parameter] public Func<int> WiederherstellenDelegat { get; set; }

        /// <summary><c>OK</c> speichert die geänderten Zeilen und schließt; <c>null</c> = ohne Wegschreiben verworfen.</summary>
        [Parameter] public EventCallback<NutzungsdauerErgebnis?> Geschlossen { get; set; }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            // OnInitialized runs once per instance, so later changes to the Zeilen parameter are
            // not taken over here; only Nachladen refreshes the rows afterwards.
            Uebernehmen(Zeilen);
            // The registration gets a factory instead of a built view; KiSicht builds the view on
            // first call and caches it in _kiSicht, and its delegates read and write the same
            // fields as the form.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_Nutzungsdauer",
                () => KiSicht(), KiHaken());
        }

        /// <summary>Die Datenbrücke des Fensters zur KI.</summary>
        private NutzungsdauerKiSicht KiSicht() => _kiSicht ?? (_kiSicht = new NutzungsdauerKiSicht
        {
            SucheLesen = () => _suche,
            SucheSetzen = SucheSetzen,
            TechnikLesen = () => _neuTechnik,
            TechnikSetzen = id => _neuTechnik = id,
            TechnikEintraege = () => KiMaskenanmeldung.Eintraege(
                Techniken, z => z.Id, z => z.Name),
            ArtLesen = () => _neuArt,
            ArtSetzen = w => _neuArt = w,
            WertLesen = () => _neuWert,
            WertSetzen = w => _neuWert = w,
            AfaLesen = () => _neuAfa,
            AfaSetzen = w => _neuAfa = w,
            InstandsetzungLesen = () => _neuInstandsetzung,
            InstandsetzungSetzen = w => _neuInstandsetzung = w,
            WartungLesen = () => _neuWartung,
            WartungSetzen = w => _neuWartung = w,
            ZeilenLesen = () => _zeilen,
        });

        /// <summary>Auffrischungshaken: die Maske nach einer KI-Änderung neu zeichnen.</summary>
        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
        };

        /// <inheritdoc />
        public void Dispose() => _kiMaske?.Dispose();

        /// <inheritdoc />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Both firstRender and the flag must allow it. Focusing the root div, which has
            // tabindex -1, lets its onkeydown handler see Escape without a prior click, and
            // preventScroll keeps the view in place.
            if (!firstRender || !_ersterAufbau) { return; }
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }

        private void Uebernehmen(IReadOnlyList<NutzungsdauerZeileAnzeige> neu)
        {
            // A null list counts as empty. The snapshot is rebuilt from scratch, so rows that are
            // missing from the new list leave no stale entries behind.
            _zeilen = new List<NutzungsdauerZeileAnzeige>(neu ?? Array.Empty<NutzungsdauerZeileAnzeige>());
            _stand = new Dictionary<int, NutzungsdauerZeileAnzeige>();
            foreach (NutzungsdauerZeileAnzeige z in _zeilen)
            {
                // Kopie keeps an unchanged version apart from the row that the table edits. If two
                // rows share an Id, the later row's copy wins.
                _stand[z.Id] = z.Kopie();
            }
        }

        private void Nachladen()
        {
            // Without Neuladen, the current rows and snapshot stay as they are after a write.
            if (Neuladen is null) { return; }
            Uebernehmen(Neuladen());
        }

        //── Aufbau ─────────────────────────────────────────────────────────

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            // Sequence numbers are fixed literals per call site, as the render-tree diff expects;
            // loops reuse the same numbers, and the table rows rely on SetKey to stay apart.
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-dialog");
            b.AddAttribute(2, "tabindex", "-1");
            // Key handling on the root covers Escape for the whole dialog; see BeiTaste.
            b.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            b.AddElementReferenceCapture(4, r => _wurzel = r);

            // Kopf mit Titel, Hilfe und Schließkreuz
            b.OpenElement(5, "div");
            b.AddAttribute(6, "class", "epos-dialog-kopf");
            b.OpenElement(7, "h1");
            b.AddAttribute(8, "class", "epos-dialog-titel");
            b.AddContent(9, Texte.Titel);
            b.CloseElement();
            b.OpenComponent<InfoKnopf>(10);
            b.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            b.AddComponentParameter(12, "Dialogname", Texte.Titel);
            b.CloseComponent();
            b.OpenComponent<Schliesskreuz>(13);
            // The close cross cancels just like Escape, and Beenden(false) writes no pending
            // edits.
            b.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, () => Beenden(false)));
            b.CloseComponent();
            b.CloseElement();

            b.OpenElement(15, "p");
            b.AddAttribute(16, "class", "epos-kontextzeile");
            b.AddContent(17, Texte.Kontext);
            b.CloseElement();

            // The banner shows only while a message is set; Melden fills it, and any field edit
            // clears it.
            if (!string.IsNullOrEmpty(_meldung))
            {
                b.OpenComponent<Warnbanner>(18);
                b.AddComponentParameter(19, "Stufe", _meldungStufe);
                b.AddComponentParameter(20, "Text", _meldung);
                b.CloseComponent();
            }

            // Suche und Vorlagenstand
            b.OpenElement(21, "div");
            b.AddAttribute(22, "class", "epos-kontextleiste");
            b.OpenComponent<Textfeld>(23);
            b.AddComponentParameter(24, "Bezeichnung", Texte.Suche);
            b.AddComponentParameter(25, "Wert", _suche);
            b.AddComponentParameter(26, "WertChanged", EventCallback.Factory.Create<string>(this, SucheSetzen));
            b.AddComponentParameter(27, "Platzhalter", Texte.SuchePlatzhalter);
            b.AddComponentParameter(28, "Kurz", true);
            b.CloseComponent();
            b.OpenElement(29, "button");
            b.AddAttribute(30, "type", "button");
            b.AddAttribute(31, "class", "epos-knopf");
            // This button only asks first; the restore itself runs in FrageBeantwortet after a
            // yes.
            b.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WiederherstellenFragen));
            b.AddContent(33, Texte.Wiederherstellen);
            b.CloseElement();
            b.CloseElement();

            b.OpenElement(34, "p");
            b.AddAttribute(35, "class", "epos-leisezeile");
            b.AddContent(36, Texte.LeerHinweis);
            b.CloseElement();
            b.OpenElement(37, "p");
            b.AddAttribute(38, "class", "epos-leisezeile epos-nd-saetze");
            b.AddContent(39, Texte.SaetzeHinweis);
            b.CloseElement();

            // Tabelle
            b.OpenElement(40, "div");
            b.AddAttribute(41, "class", "epos-raster-huelle");
            b.OpenElement(42, "table");
            b.AddAttribute(43, "class", "epos-raster");
            b.OpenElement(44, "thead");
            b.OpenElement(45, "tr");
            Kopfzelle(b, 46, Texte.SpalteTechnik);
            Kopfzelle(b, 47, Texte.SpaltePositionsart);
            Kopfzelle(b, 48, Texte.SpalteNutzungsdauer);
            Kopfzelle(b, 49, Texte.SpalteAfa);
            Kopfzelle(b, 50, Texte.SpalteInstandsetzung);
            Kopfzelle(b, 51, Texte.SpalteWartung);
            Kopfzelle(b, 52, Texte.SpalteQuelle);
            Kopfzelle(b, 53, Texte.SpalteAktionen);
            b.CloseElement();
            b.CloseElement();

            b.OpenElement(54, "tbody");
            // Each group gets a header row spanning all eight columns, followed by its rows.
            // Groups appear in the order in which their first row occurs in the filtered list.
            foreach (string gruppe in Gruppen())
            {
                b.OpenElement(55, "tr");
                b.AddAttribute(56, "class", "epos-raster-gruppe");
                b.OpenElement(57, "th");
                b.AddAttribute(58, "colspan", "8");
                b.AddAttribute(59, "scope", "colgroup");
                b.AddContent(60, gruppe);
                b.CloseElement();
                b.CloseElement();

                foreach (NutzungsdauerZeileAnzeige zeile in ZeilenDerGruppe(gruppe))
                {
                    b.OpenElement(61, "tr");
                    // Keying by Id lets the diff match each row to its inputs when filtering or
                    // reloading changes the row order.
                    b.SetKey(zeile.Id);

                    b.OpenElement(62, "td");
                    // Shows the group name, so a row without a technology shows the
                    // cross-technology text.
                    b.AddContent(63, Gruppenname(zeile));
                    b.CloseElement();

                    b.OpenElement(64, "td");
                    b.AddContent(65, zeile.Positionsart);
                    // The standard marker and the delivery marker are independent, so a row may
                    // show both.
                    if (zeile.IstStandard)
                    {
                        b.OpenElement(66, "span");
                        b.AddAttribute(67, "class", "epos-kennzeichen");
                        b.AddAttribute(68, "title", Texte.TipStandard);
                        b.AddContent(69, Texte.KennzeichenStandard);
                        b.CloseElement();
                    }
                    if (zeile.Auslieferung)
                    {
                        b.OpenElement(70, "span");
                        b.AddAttribute(71, "class", "epos-kennzeichen");
                        b.AddAttribute(72, "title", Texte.TipAuslieferung);
                        b.AddMarkupContent(73, "◆");
                        b.CloseElement();
                    }
                    b.CloseElement();

                    b.OpenElement(74, "td");
                    // Service life and tax depreciation accept 0 to 200 with one decimal. Each
                    // change runs through Feld, so the banner and the save bar reset.
                    ZahlenfeldEinfuegen(b, 75, null, zeile.Nutzungsdauer, 200, 1, w => Feld(zeile, () => zeile.Nutzungsdauer = w));
                    b.CloseElement();
                    b.OpenElement(76, "td");
                    ZahlenfeldEinfuegen(b, 77, null, zeile.AfaSteuerlich, 200, 1, w => Feld(zeile, () => zeile.AfaSteuerlich = w));
                    b.CloseElement();
                    b.OpenElement(78, "td");
                    // The two percentage rates accept 0 to 100 with two decimals.
                    ZahlenfeldEinfuegen(b, 79, null, zeile.InstandsetzungProzent, 100, 2, w => Feld(zeile, () => zeile.InstandsetzungProzent = w));
                    b.CloseElement();
                    b.OpenElement(80, "td");
                    ZahlenfeldEinfuegen(b, 81, null, zeile.WartungProzent, 100, 2, w => Feld(zeile, () => zeile.WartungProzent = w));
                    b.CloseElement();

                    b.OpenElement(82, "td");
                    b.OpenComponent<Textfeld>(83);
                    b.AddComponentParameter(84, "Wert", zeile.Quelle);
                    // A null value from the field is stored as an empty string, which keeps the
                    // Contains call on Quelle in Passt away from a null set by editing.
                    b.AddComponentParameter(85, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(zeile, () => zeile.Quelle = w ?? "")));
                    b.CloseComponent();
                    b.CloseElement();

                    b.OpenElement(86, "td");
                    b.OpenElement(87, "div");
                    b.AddAttribute(88, "class", "epos-zeilenknoepfe");
                    // Delivered rows get a button marked aria-disabled whose click only shows the
                    // hint. All other rows get a button that opens a delete confirmation.
                    if (zeile.Auslieferung)
                    {
                        b.OpenElement(89, "button");
                        b.AddAttribute(90, "type", "button");
                        b.AddAttribute(91, "class", "epos-knopf epos-zr-knopf");
                        b.AddAttribute(92, "aria-disabled", "true");
                        b.AddAttribute(93, "title", Texte.TipAuslieferung);
                        b.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AuslieferungMelden()));
                        b.AddContent(95, Texte.Loeschen);
                        b.CloseElement();
                    }
                    else
                    {
                        b.OpenElement(96, "button");
                        b.AddAttribute(97, "type", "button");
                        b.AddAttribute(98, "class", "epos-knopf epos-zr-knopf");
                        b.AddAttribute(99, "title", Texte.Loeschen);
                        b.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoeschenFragen(zeile)));
                        b.AddContent(101, Texte.Loeschen);
                        b.CloseElement();
                    }
                    b.CloseElement();
                    b.CloseElement();

                    b.CloseElement();
                }
            }
            // Runs the filter once more. An empty result, whether there are no rows or no row
            // matches, shows a single placeholder row.
            if (Gefiltert().Count == 0)
            {
                b.OpenElement(102, "tr");
                b.AddAttribute(103, "class", "epos-raster-leer");
                b.OpenElement(104, "td");
                b.AddAttribute(105, "colspan", "8");
                b.AddContent(106, Texte.LeereListe);
                b.CloseElement();
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();

            // Anlageleiste
            b.OpenElement(107, "div");
            b.AddAttribute(108, "class", "epos-kontextleiste");
            b.OpenComponent<Auswahlfeld>(109);
            b.AddComponentParameter(110, "Bezeichnung", Texte.SpalteTechnik);
            // A null selection shows the cross-technology placeholder; the selected value goes to
            // AnlegenDelegat as is.
            b.AddComponentParameter(111, "Eintraege", TechnikEintraege());
            b.AddComponentParameter(112, "Auswahl", _neuTechnik);
            b.AddComponentParameter(113, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => _neuTechnik = w));
            b.AddComponentParameter(114, "Platzhalter", Texte.Technikuebergreifend);
            b.CloseComponent();
            b.OpenComponent<Textfeld>(115);
            b.AddComponentParameter(116, "Bezeichnung", Texte.SpaltePositionsart);
            b.AddComponentParameter(117, "Wert", _neuArt);
            b.AddComponentParameter(118, "WertChanged", EventCallback.Factory.Create<string>(this, w => _neuArt = w ?? ""));
            b.CloseComponent();
            // The entry fields use the same ranges as the table columns but only set the entry-bar
            // fields, without going through Feld.
            ZahlenfeldEinfuegen(b, 119, Texte.SpalteNutzungsdauer, _neuWert, 200, 1, w => _neuWert = w);
            ZahlenfeldEinfuegen(b, 120, Texte.SpalteAfa, _neuAfa, 200, 1, w => _neuAfa = w);
            ZahlenfeldEinfuegen(b, 121, Texte.SpalteInstandsetzung, _neuInstandsetzung, 100, 2, w => _neuInstandsetzung = w);
            ZahlenfeldEinfuegen(b, 122, Texte.SpalteWartung, _neuWartung, 100, 2, w => _neuWartung = w);
            b.OpenElement(123, "button");
            b.AddAttribute(124, "type", "button");
            b.AddAttribute(125, "class", "epos-knopf");
            b.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
            b.AddContent(127, Texte.Neu);
            b.CloseElement();
            b.CloseElement();

            // Speichern / OK / Abbrechen
            b.OpenComponent<SpeichernLeiste>(128);
            b.AddComponentParameter(129, "MitSpeichern", true);
            b.AddComponentParameter(130, "SatzMarkiert", true);
            // Geaendert is evaluated on every render, so the bar sees an edit as soon as the
            // dialog redraws.
            b.AddComponentParameter(131, "Geaendert", Geaendert);
            b.AddComponentParameter(132, "Gespeichertwerden", EventCallback.Factory.Create(this, SpeichernKlick));
            b.AddComponentParameter(133, "OkText", Texte.Ok);
            b.AddComponentParameter(134, "AbbrechenText", Texte.Abbrechen);
            b.AddComponentParameter(135, "SpeichernText", Texte.Speichern);
            // The bar's OK or cancel result goes to Beenden, with true for OK.
            b.AddComponentParameter(136, "Ergebnis", EventCallback.Factory.Create<bool>(this, Beenden));
            // This reference is needed for the Leeren, Fehler and Gespeichert calls from Feld and
            // SpeichernKlick.
            b.AddComponentReferenceCapture(137, r => _leiste = (SpeichernLeiste)r);
            b.CloseComponent();

            // Rückfrage
            b.OpenComponent<Rueckfrage>(138);
            // The confirmation is open exactly while _frage is non-empty.
            b.AddComponentParameter(139, "Offen", _frage.Length > 0);
            b.AddComponentParameter(140, "Frage", _frage);
            b.AddComponentParameter(141, "TitelText", Texte.Titel);
            b.AddComponentParameter(142, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
            b.CloseComponent();

            b.CloseElement();
        }

        private static void Kopfzelle(RenderTreeBuilder b, int folge, string text)
        {
            // The region gives the helper its own sequence space starting at 0, so several calls
            // with different folge values don't clash.
            b.OpenRegion(folge);
            b.OpenElement(0, "th");
            b.AddContent(1, text);
            b.CloseElement();
            b.CloseRegion();
        }

        private void ZahlenfeldEinfuegen(RenderTreeBuilder b, int folge, string bezeichnung, double? wert, double max, int nachkommastellen, Action<double?> geaendert)
        {
            // Same region scheme as in Kopfzelle, so the four table cells and four entry fields
            // can share this helper.
            b.OpenRegion(folge);
            b.OpenComponent<Zahlenfeld>(0);
            // Table cells pass null and get no label; the entry bar passes the column heading.
            if (bezeichnung is not null)
            {
                b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            }
            b.AddComponentParameter(2, "Wert", wert);
            // The lower bound is 0 for every field; only the upper bound and the number of
            // decimals vary per call.
            b.AddComponentParameter(3, "Min", (double?)0d);
            b.AddComponentParameter(4, "Max", (double?)max);
            b.AddComponentParameter(5, "Nachkommastellen", (int?)nachkommastellen);
            b.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<double?>(this, geaendert));
            b.CloseComponent();
            b.CloseRegion();
        }

        //── Anzeige ────────────────────────────────────────────────────────

        private void SucheSetzen(string wert) => _suche = wert ?? "";

        /// <summary>
        /// An empty or null technology maps to the cross-technology text. The same name serves for
        /// display, grouping and search.
        /// </summary>
        private string Gruppenname(NutzungsdauerZeileAnzeige z) => string.IsNullOrEmpty(z.Technik) ? Texte.Technikuebergreifend : z.Technik;

        private List<NutzungsdauerZeileAnzeige> Gefiltert()
        {
            // An empty filter returns the working list itself rather than a new list.
            if (_suche.Length == 0) { return _zeilen; }
            List<NutzungsdauerZeileAnzeige> ergebnis = new List<NutzungsdauerZeileAnzeige>();
            foreach (NutzungsdauerZeileAnzeige z in _zeilen)
            {
                if (Passt(z)) { ergebnis.Add(z); }
            }
            return ergebnis;
        }

        private bool Passt(NutzungsdauerZeileAnzeige z)
        {
            // The filter is trimmed here, so a filter of only spaces matches every row. Matching
            // is case-insensitive on the group name, position type and source; for example,
            // "PUMPE" matches the position type "Wärmepumpe".
            string suche = _suche.Trim();
            if (suche.Length == 0) { return true; }
            return Gruppenname(z).Contains(suche, StringComparison.OrdinalIgnoreCase)
                || z.Positionsart.Contains(suche, StringComparison.OrdinalIgnoreCase)
                || z.Quelle.Contains(suche, StringComparison.OrdinalIgnoreCase);
        }

        private List<string> Gruppen()
        {
            List<string> ergebnis = new List<string>();
            foreach (NutzungsdauerZeileAnzeige z in Gefiltert())
            {
                string g = Gruppenname(z);
                // Keeps the order of first appearance and drops repeats; for example, the
                // technologies A, empty, A, B yield the groups A, the cross-technology text, B.
                if (!ergebnis.Contains(g)) { ergebnis.Add(g); }
            }
            return ergebnis;
        }

        private List<NutzungsdauerZeileAnzeige> ZeilenDerGruppe(string gruppe)
        {
            List<NutzungsdauerZeileAnzeige> ergebnis = new List<NutzungsdauerZeileAnzeige>();
            // An ordinal comparison on the same Gruppenname puts each row into exactly the group
            // that Gruppen produced for it.
            foreach (NutzungsdauerZeileAnzeige z in Gefiltert()) { if (string.Equals(Gruppenname(z), gruppe, StringComparison.Ordinal)) { ergebnis.Add(z); } }
            return ergebnis;
        }

        private IReadOnlyList<(int Id, string Name)> TechnikEintraege() => Techniken;

        //── Eingabe ────────────────────────────────────────────────────────

        private void Feld(NutzungsdauerZeileAnzeige zeile, Action setzen)
        {
            // The setter changes the row in _zeilen; that row is compared with _stand on the next
            // save.
            setzen();
            // Any edit clears a stale banner and then resets the save bar through Leeren.
            _meldung = "";
            _leiste?.Leeren();
        }

        private void SpeichernKlick()
        {
            // Without a Speichern delegate, nothing is written and all state stays as it is.
            if (Speichern is null) { return; }
            List<NutzungsdauerZeileAnzeige> geaenderte = new List<NutzungsdauerZeileAnzeige>();
            foreach (NutzungsdauerZeileAnzeige z in _zeilen)
            {
                // A row whose Id is missing from the snapshot gets null as stand, and WeichtAb
                // decides what that means.
                _stand.TryGetValue(z.Id, out NutzungsdauerZeileAnzeige stand);
                if (z.WeichtAb(stand)) { geaenderte.Add(z); }
            }
            // No changes means no call to Speichern and no update of the bar. For example, editing
            // one of three rows from 10 to 12 years hands over a list of one row.
            if (geaenderte.Count == 0) { return; }
            string fehler = Speichern(geaenderte);
            if (!string.IsNullOrEmpty(fehler))
            {
                Melden(fehler, WarnStufe.Warnung);
                // On failure the snapshot stays, so the rows remain marked as changed and can be
                // saved again.
                _leiste?.Fehler();
                return;
            }
            _geschrieben = true;
            _meldung = "";
            // When Neuladen is set, reloading rebuilds the snapshot, after which Geaendert stays
            // false until the next edit.
            Nachladen();
            _leiste?.Gespeichert();
        }

        private bool Geaendert
        {
            get
            {
                // Uses the same comparison as SpeichernKlick but stops at the first row that
                // differs.
                foreach (NutzungsdauerZeileAnzeige z in _zeilen)
                {
                    _stand.TryGetValue(z.Id, out NutzungsdauerZeileAnzeige stand);
                    if (z.WeichtAb(stand)) { return true; }
                }
                return false;
            }
        }

        //── Anlegen ────────────────────────────────────────────────────────

        private void Anlegen()
        {
            // Without a delegate the button does nothing and no message appears.
            if (AnlegenDelegat is null) { return; }
            // The position type is the only required field; the technology and the rates may stay
            // null.
            if (string.IsNullOrWhiteSpace(_neuArt))
            {
                Melden(Texte.MeldungArtLeer, WarnStufe.Warnung);
                return;
            }
            // The position type is trimmed before it is handed over; the numbers go as entered,
            // null included.
            string fehler = AnlegenDelegat(new NutzungsdauerNeuEingabe(_neuTechnik, _neuArt.Trim(), _neuWert, _neuAfa, _neuInstandsetzung, _neuWartung));
            if (!string.IsNullOrEmpty(fehler))
            {
                Melden(fehler, WarnStufe.Warnung);
                return;
            }
            _geschrieben = true;
            _meldung = "";
            // After success the entry bar is cleared, but the technology choice stays selected.
            _neuArt = "";
            _neuWert = null;
            _neuAfa = null;
            _neuInstandsetzung = null;
            _neuWartung = null;
            Nachladen();
        }

        /// <summary>Ausgelieferte Zeilen sind nicht löschbar; der Knopf meldet nur den Hinweis.</summary>
        private void AuslieferungMelden() => Melden(Texte.TipAuslieferung, WarnStufe.Hinweis);

        //── Löschen ────────────────────────────────────────────────────────

        private void LoeschenFragen(NutzungsdauerZeileAnzeige zeile)
        {
            // The row's position type is inserted as argument 0 of the question template,
            // formatted with the current culture.
            _frage = string.Format(CultureInfo.CurrentCulture, Texte.FrageLoeschen, zeile.Positionsart);
            // The action captures this row and reads its Id only when the user confirms.
            _frageJa = () =>
            {
                if (LoeschenDelegat is not null)
                {
                    string fehler = LoeschenDelegat(zeile.Id);
                    if (!string.IsNullOrEmpty(fehler))
                    {
                        // A failed delete leaves the rows and snapshot as they were and shows the
                        // error.
                        Melden(fehler, WarnStufe.Warnung);
                    }
                    else
                    {
                        _geschrieben = true;
                        Nachladen();
                    }
                }
                return Task.CompletedTask;
            };
        }

        //── Vorlagenstand ──────────────────────────────────────────────────

        private void WiederherstellenFragen()
        {
            _frage = Texte.FrageWiederherstellen;
            _frageJa = () =>
            {
                // Without a delegate a yes does nothing. Otherwise the session is marked as
                // written, the banner is cleared and the rows are reloaded.
                if (WiederherstellenDelegat is not null)
                {
                    WiederherstellenDelegat();
                    _geschrieben = true;
                    _meldung = "";
                    Nachladen();
                }
                return Task.CompletedTask;
            };
        }

        private async Task FrageBeantwortet(bool? antwort)
        {
            // The pending action is taken out and both fields are cleared before it runs, so the
            // question closes whatever the answer. Only an explicit yes runs it; no or a dismissal
            // (null) drops it.
            Func<Task> ja = _frageJa;
            _frage = "";
            _frageJa = null;
            if (antwort == true && ja is not null) { await ja(); }
        }

        private void Melden(string text, WarnStufe stufe)
        {
            // A null text becomes empty, which hides the banner.
            _meldung = text ?? "";
            _meldungStufe = stufe;
        }

        //── Rahmen OK / Esc ──────────────────────────────────────────────

        private async Task Beenden(bool ok)
        {
            if (!ok)
            {
                // Cancel writes no pending edits. It reports a result only when something was
                // already written, and null otherwise.
                await Geschlossen.InvokeAsync(_geschrieben ? new NutzungsdauerErgebnis(true) : null);
                return;
            }
            // OK first writes pending changes. If that write fails, the dialog stays open and
            // shows the error banner set by SpeichernKlick.
            _meldung = "";
            SpeichernKlick();
            if (_meldung.Length > 0) { return; }
            // Also reached when Speichern is null or nothing changed; the result then only carries
            // whether earlier actions wrote anything.
            await Geschlossen.InvokeAsync(new NutzungsdauerErgebnis(_geschrieben));
        }

        private async Task BeiTaste(KeyboardEventArgs e)
        {
            // Only Escape is handled; every other key is ignored.
            if (!string.Equals(e.Key, "Escape", StringComparison.Ordinal)) { return; }
            // Escape with an open question only closes the question and drops the pending action;
            // a second Escape cancels the dialog.
            if (_frage.Length > 0)
            {
                _frage = "";
                _frageJa = null;
                return;
            }
            await Beenden(false);
        }

        /// <summary>Aktueller Suchtext.</summary>
        public string Suchtext => _suche;

        /// <summary>Aktuelle Meldung.</summary>
        public string Meldung => _meldung;

        /// <summary>Offene Rückfrage.</summary>
        public string OffeneFrage => _frage;
    }
}
