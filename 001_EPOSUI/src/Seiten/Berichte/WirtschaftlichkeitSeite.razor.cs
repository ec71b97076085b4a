/*
 * Renders the economic-evaluation page as a hand-built Blazor render tree. It holds a grid for
 * picking variants around a fixed reference, a comparison-view selector, result sections in either
 * a key-figure layout or a five-block layout, an editable list of non-monetary effects, and
 * overlay sub-dialogs. The page computes nothing itself: every load, view, calculation, save and
 * dialog setup comes from caller delegates, and without them the matching controls are hidden or
 * their handlers return early. All shown data lives in one WirtschaftlichkeitStand snapshot plus a
 * local selection list, which Auffrischen rebuilds after loading, dialog close, saving and a
 * finished run. An assistant-facing mask reads and writes the same fields through lambdas, and
 * while a run is active nearly every control is disabled and every handler refuses.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Standards;
using KiKern;
using WindowsFormsApplication1;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Wirtschaftlichkeit: Varianten auswählen, rechnen, Tafel anzeigen. Der Aufrufer gibt
    /// Laden, Anzeigen, Berechnen, Abbrechen, Speichern, Gaben und Nachlauf; ohne sie ist
    /// der Baustein bedienbar, rechnet aber nichts nach.
    /// </summary>
    public class WirtschaftlichkeitSeite : ComponentBase, IDisposable
    {
        /// <summary>
        /// Created lazily by Jahresexport on first use and then kept, so the cascaded export object
        /// is the same instance across renders; it receives the CsvSpeichern delegate that is set
        /// at the moment of creation.
        /// </summary>
        private Ganglinienexport _jahresexport;
        /// <summary>
        /// Reference to the outer page div, filled by the capture in BuildRenderTree;
        /// OnAfterRenderAsync focuses it once after the first render.
        /// </summary>
        private ElementReference _wurzel;
        // Der gerade offene Unterdialog; Keins heißt zu.
        private Unterdialog _offen = Unterdialog.Keins;
        /// <summary>
        /// The parameter set that the caller's Gaben returned for the open sub-dialog; it is spread
        /// onto the dialog component, and dialog content is only rendered while it is non-null.
        /// Oeffne sets it together with _offen, and Fertig clears both.
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, object> _gaben;
        /// <summary>
        /// True from the start of BerechnenLaufen until its finally block. It disables buttons and
        /// turns lists read-only, and it makes Oeffne, the selection handlers, WirkungSchreiben and
        /// the assistant hooks refuse.
        /// </summary>
        private bool _laeuft;
        /// <summary>
        /// Captured reference to the save marker below the effects list; it is used to clear the
        /// marker on edits and to report success or failure from WirkungSchreiben. It stays null
        /// until the open evaluation section has rendered the marker.
        /// </summary>
        private Speichervermerk _wirkungVermerk;
        /// <summary>
        /// Whether the current effects list matches the last successful save; it is passed inverted
        /// as the marker's changed flag and is reset by every edit and by each toggle of the
        /// evaluation section.
        /// </summary>
        private bool _wirkungGespeichert;
        /// <summary>
        /// Progress counters of the running calculation, drawn as a progress element with max
        /// _gesamt and value _aktuell. Melden updates both, and BerechnenLaufen resets them to 0 of
        /// 1 so each run starts with an empty bar.
        /// </summary>
        private int _aktuell;
        /// <summary>
        /// Set when the status line of the loaded snapshot contains the warning sign, and forced on
        /// after a dialog reports a save; it shows the recalculate banner, whose text follows the
        /// snapshot's NachrechnenGrund.
        /// </summary>
        private bool _nachrechnen;
        /// <summary>
        /// True when any variant in the current group is flagged Veraltet. It is recomputed only in
        /// Auffrischen, so toggles through VarianteUmschalten leave it as it was until the next
        /// refresh.
        /// </summary>
        private bool _simVeraltet;
        /// <summary>
        /// Open state of the evaluation section. While open, _wirkungen belongs to the page and
        /// Auffrischen does not overwrite it; while closed, every refresh reloads it from the
        /// snapshot.
        /// </summary>
        private bool _bewertungOffen;
        /// <summary>
        /// Counter handed to the net-present-value history sections as their Fassung. Every
        /// refresh, group toggle and accepted view switch increments it, so the sections receive a
        /// new value whenever the page's data may have changed.
        /// </summary>
        private int _verlaufFassung;
        /// <summary>
        /// Guards the one-time focus in OnAfterRenderAsync together with the firstRender flag.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// The current snapshot from the caller. It is never null, because Auffrischen falls back
        /// to a new object when Laden is missing or returns null. Auffrischen and Uebernehmen
        /// replace it as a whole, while several handlers change its fields in place.
        /// </summary>
        private WirtschaftlichkeitStand _stand = new WirtschaftlichkeitStand();
        /// <summary>
        /// Project ids in the comparison group. It is refilled from the snapshot on every refresh,
        /// where Auffrischen also adds the reference. User toggles change it directly and send a
        /// copy to VergleichGewaehlt, and it also filters the pair entries and the ids sent to
        /// Berechnen.
        /// </summary>
        private readonly List<int> _gewaehlt = new List<int>();
        private int _gesamt = 1;
        /// <summary>
        /// Footer status text. The last event that sets it wins, so a message set before
        /// Auffrischen is lost unless it is reassigned afterwards, as Fertig and WirkungSchreiben
        /// do.
        /// </summary>
        private string _status = "";
        /// <summary>
        /// Error from the last save or calculation, shown as an error banner at the top. It is
        /// cleared at the start of each run and after a successful save, and KiSpeichern reads it
        /// to decide whether to reject.
        /// </summary>
        private string _fehler = "";
        /// <summary>
        /// Warnings from the current result matrix, recomputed by WarnbandAuffrischen whenever the
        /// view or the snapshot changes; never null.
        /// </summary>
        private IReadOnlyList<string> _warnungen = Array.Empty<string>();
        /// <summary>
        /// Editable copy of the non-monetary effects. Its items come from Kopien, so edits never
        /// touch _stand.Wirkungen until a successful save replaces that list.
        /// </summary>
        private List<ProjektWirkung> _wirkungen = new List<ProjektWirkung>();

        /// <summary>Die Unterdialoge der Seite.</summary>
        public enum Unterdialog
        {
            /// <summary>
            /// Values used by Oeffne and by the Offen flags of the four overlays; both tariff
            /// values share one overlay and one dialog.
            /// </summary>
            Keins = 0,
            Photovoltaik = 1,
            Bhkw = 2,
            Parameter = 3,
            TarifBhkw = 4,
            TarifPv = 5,
        }

        // ---- Gaben des Aufrufers -----------------------------------------------------

        [Parameter] public Func<WirtschaftlichkeitStand> Laden { get; set; }

        /// <summary>
        /// Save path for yearly curves as CSV; when it is null, Jahresexport yields null and the
        /// cascaded export value is null too.
        /// </summary>
        [Parameter]
        public Func<WindowsFormsApplication1.Zeichnung.Zeichenmodell, string, Zeitraster, System.Threading.Tasks.Task> CsvSpeichern { get; set; }

        /// <summary>Der Export der Jahresverläufe; nur mit einem Speicherweg.</summary>
        private Ganglinienexport Jahresexport
            => CsvSpeichern is null
                ? null
                : _jahresexport ??= new Ganglinienexport(CsvSpeichern, Zeitraster.Jahr);

        /// <summary>
        /// Produces a result view for a scenario id. After a group toggle the whole view is
        /// replaced, and the old one is kept when the delegate returns null; after a scenario
        /// change only the scenario-dependent parts are taken over.
        /// </summary>
        [Parameter] public Func<int, ErgebnisAnsicht> Anzeigen { get; set; }

        /// <summary>
        /// Runs the calculation for the given project ids and reports progress through the
        /// callback; the result says whether the run was cancelled and carries an error text and a
        /// status line. Without this delegate the band's recalculate button is hidden and the main
        /// button does nothing.
        /// </summary>
        [Parameter]
        public Func<IReadOnlyList<int>, Action<Laufschritt>, System.Threading.Tasks.Task<LaufErgebnis>> Berechnen { get; set; }

        /// <summary>
        /// Called by the cancel button shown during a run; the run itself ends only when the
        /// Berechnen task completes.
        /// </summary>
        [Parameter] public Action Abbrechen { get; set; }
        /// <summary>
        /// Receives a new list copied from the selection after each toggle, so the caller cannot
        /// alter the page's own list through it.
        /// </summary>
        [Parameter] public Action<IReadOnlyList<int>> VergleichGewaehlt { get; set; }
        /// <summary>
        /// This and the next three delegates return a complete new snapshot for a reference, a
        /// view, a pair or a pair swap. Uebernehmen replaces _stand with it, and a null return
        /// leaves everything as it was. The reference column and the view row are rendered only
        /// when their delegate is given.
        /// </summary>
        [Parameter] public Func<int, WirtschaftlichkeitStand> ReferenzGewaehlt { get; set; }
        [Parameter] public Func<int, WirtschaftlichkeitStand> SichtGewaehlt { get; set; }
        [Parameter] public Func<int, int, WirtschaftlichkeitStand> PaarGewaehlt { get; set; }
        [Parameter] public Func<WirtschaftlichkeitStand> PaarTauschen { get; set; }
        /// <summary>
        /// Returns the parameters for a sub-dialog, or null when it cannot be opened. Without this
        /// delegate the parameter, photovoltaic and BHKW buttons are not rendered.
        /// </summary>
        [Parameter] public Func<Unterdialog, IReadOnlyDictionary<string, object>> Gaben { get; set; }
        /// <summary>
        /// Called with the dialog kind and a saved flag. Its text becomes the status line both when
        /// a dialog cannot open (flag false) and after a dialog closes.
        /// </summary>
        [Parameter] public Func<Unterdialog, bool, string> Nachlauf { get; set; }
        /// <summary>
        /// Persists the effects list and reports success. When it is null the assistant sees the
        /// page as read-only, KiSpeichern rejects, and the editing list is not rendered.
        /// </summary>
        [Parameter] public Func<IReadOnlyList<ProjektWirkung>, bool> WirkungSpeichern { get; set; }
        /// <summary>
        /// Optional extra reason after a failed save; it is shown in the status line only when it
        /// is non-empty.
        /// </summary>
        [Parameter] public Func<string> Speicherfehlerzeile { get; set; }
        /// <summary>
        /// Told of a layout switch with 0 or 1, and only when the value actually changes.
        /// </summary>
        [Parameter] public Action<int> DarstellungGewaehlt { get; set; }
        /// <summary>
        /// When no delegate is bound, the report button is hidden and ZumBerichtWechseln returns at
        /// once.
        /// </summary>
        [Parameter] public EventCallback<BerichtVorbelegung> ZumBericht { get; set; }
        /// <summary>
        /// Passed through unchanged to the annex E checklist button in the footer strip.
        /// </summary>
        [Parameter] public Func<AnhangEStellen> AnhangEStellenLaden { get; set; }
        /// <summary>
        /// Services handed to both net-present-value history sections, in either layout.
        /// </summary>
        [Parameter] public VerlaufDienste Verlauf { get; set; }

        // ---- Texte -------------------------------------------------------------------

        [Parameter] public WirtschaftlichkeitSeiteTexte Texte { get; set; } = new WirtschaftlichkeitSeiteTexte();
        /// <summary>
        /// Defaults for the visible texts are literals or Resource entries read when the component
        /// is constructed; the caller may override each one as a parameter.
        /// </summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "UcWirtschaftlichkeit.btn_Help";
        [Parameter] public string WirkungenHilfeSchluessel { get; set; } = "UcWirtschaftlichkeit.btn_Help_Wirkungen";
        [Parameter] public string TitelText { get; set; } = Resource.WIRT_TITEL;
        [Parameter] public string LabelVarianten { get; set; } = Resource.WIRT_LBL_GRUPPE;
        [Parameter] public string LabelSzenario { get; set; } = Resource.WIRT_LBL_EINZELHEITEN;
        [Parameter] public string LabelFortschritt { get; set; } = "Fortschritt";
        [Parameter] public string SpalteArt { get; set; } = "Art";
        [Parameter] public string SpalteBezeichner { get; set; } = "Bezeichner";
        [Parameter] public string SpalteProjektname { get; set; } = "Projektname";
        [Parameter] public string SpalteSpeicher { get; set; } = "Stromspeicher";
        [Parameter] public string SpalteSimulation { get; set; } = "Simulation";
        [Parameter] public string SpalteReferenz { get; set; } = Resource.WIRT_SICHT_REF_SPALTE;
        [Parameter] public string LabelSicht { get; set; } = Resource.WIRT_SICHT_ALLE;
        [Parameter] public string SichtAlleText { get; set; } = Resource.WIRT_SICHT_ALLE;
        [Parameter] public string SichtPaarText { get; set; } = Resource.WIRT_SICHT_PAAR;
        [Parameter] public string LabelSichtA { get; set; } = Resource.WIRT_SICHT_A;
        [Parameter] public string LabelSichtB { get; set; } = Resource.WIRT_SICHT_B;
        [Parameter] public string TauschTipp { get; set; } = Resource.WIRT_SICHT_TAUSCH;
        [Parameter] public string SichtGesperrtText { get; set; } = Resource.WIRT_SICHT_GESPERRT;
        [Parameter] public string PhotovoltaikText { get; set; } = "Photovoltaik…";
        [Parameter] public string BhkwText { get; set; } = "BHKW-Wirtschaftlichkeit…";
        [Parameter] public string TarifBhkwText { get; set; } = Resource.TARIF_TITEL_BHKW;
        [Parameter] public string TarifPvText { get; set; } = Resource.TARIF_TITEL_PV;
        [Parameter] public string ParameterText { get; set; } = "Parameter…";
        [Parameter] public string BerechnenText { get; set; } = "Berechnen";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string NeuBerechnenText { get; set; } = Resource.WIRT_BTN_NEU_BERECHNEN;
        [Parameter] public string NachrechnenText { get; set; } = Resource.WIRT_BAND_NACHRECHNEN;
        [Parameter] public string NachrechnenKostenText { get; set; } = Resource.WIRT_BAND_NACHRECHNEN_KOSTEN;
        [Parameter] public string NachrechnenKatalogText { get; set; } = Resource.WIRT_BAND_NACHRECHNEN_KATALOG;
        [Parameter] public string SimulationVeraltetText { get; set; } = Resource.WIRT_BAND_SIMULATION_VERALTET;
        [Parameter] public string GruppenregelVeraltetText { get; set; } = Resource.WIRT_BAND_GRUPPENREGEL_VERALTET;
        [Parameter] public string BewertungTitel { get; set; } = BhwTexte.T("WPAR_G_BEWERTUNG", "Bewertung nach DIN EN 17463");
        [Parameter] public string NichtMonetaerText { get; set; } = BhwTexte.T("WPAR_NICHT_MONETAER", "Nicht monetäre Wirkungen:");
        [Parameter]
        public string NichtMonetaerPlatz { get; set; } = BhwTexte.T("WPAR_NICHT_MONETAER_PLATZ",
            "z. B. Versorgungssicherheit, Arbeitssicherheit, Komfort, Außenwirkung, Erfüllung einer Auflage");
        [Parameter] public string NichtMonetaerHinweis { get; set; } = Resource.WIRT_NM_LISTE_HINWEIS;
        [Parameter] public string BewertungSpeichernText { get; set; } = BhwTexte.T("ADM_BTN_SPEICHERN", "Speichern");
        [Parameter]
        public string BewertungGespeichertText { get; set; } = BhwTexte.T("WIRT_NM_GESPEICHERT", "Nicht monetäre Wirkungen gespeichert.");
        [Parameter]
        public string BewertungFehlerText { get; set; } = BhwTexte.T("WPAR_MSG_SPEICHERFEHLER", "Der Parametersatz konnte nicht gespeichert werden.");
        [Parameter] public string MeldungStammReferenz { get; set; } = Resource.BK_BER_MSG_STAMM_REFERENZ;
        [Parameter] public string StatusAbgebrochen { get; set; } = Resource.BK_BER_STATUS_ABGEBROCHEN;

        /// <summary>Der Text im Warnband, je nach Grund für das Nachrechnen.</summary>
        private string NachrechnenBandText => _stand.NachrechnenGrund switch
        {
            Ergebnisveraltung.Katalog => NachrechnenKatalogText,
            Ergebnisveraltung.Kosten => NachrechnenKostenText,
            _ => NachrechnenText
        };

        /// <summary>Die Darstellung, die die Seite zuletzt zeigte.</summary>
        public int Darstellung => _stand.Darstellung;

        /// <summary>Ob die Bewertung offen steht (nicht-monetäre und andere Wirkungen, DIN EN 17463).</summary>
        public bool BewertungOffen => _bewertungOffen;

        /// <summary>Die einzeilige nicht-monetäre Wirkung; "" ohne Bewertung.</summary>
        public string NichtMonetaer => NichtMonetaereWirkungen.Kurztext(_wirkungen);

        /// <summary>Die angezeigte Wirkungsliste. Die Seite besitzt sie nach dem Öffnen; der
        /// Aufrufer liest sie bei Ein- und Ausklappen.</summary>
        public System.Collections.Generic.IReadOnlyList<ProjektWirkung> Wirkungen => _wirkungen;

        /// <summary>Die Warnungen von der Knotentafel, wie sie das Warnband zeigt.</summary>
        public System.Collections.Generic.IReadOnlyList<string> Warnungen => _warnungen;

        /// <summary>Die Merkliste der zugeklappten Hinweisklappen; der Aufrufer hält sie.</summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public System.Collections.Generic.IDictionary<string, bool> HinweisGedaechtnis { get; set; }

        // Mit diesem Schlüssel merkt sich das Projektfenster die Hinweisklappe (je Seite eine).
        public const string HINWEISKLAPPE_SCHLUESSEL = "Wirtschaftlichkeit";
        /// <summary>Veraltete Simulationen in der gewählten Gruppe.</summary>
        public bool SimulationVeraltet => _simVeraltet;
        /// <summary>Verbrauch oder Erzeugung nach dem letzten Lauf geändert.</summary>
        public bool GruppenregelVeraltet => (_stand.Ansicht?.GruppenregelVeraltet ?? false);
        /// <summary>Ob ein Lauf läuft; dann ist alles, was offen steht, gesperrt.</summary>
        public bool Beschaeftigt => _laeuft;
        /// <summary>Die Textzeile am Seitenfuß.</summary>
        public string Status => _status;
        /// <summary>Der gerade offene Unterdialog (oder <see cref="Unterdialog.Keins"/>).</summary>
        public Unterdialog OffenerUnterdialog => _offen;
        /// <summary>Gewählte und Bezugsvariante; Ansicht, noch kein Auftrag.</summary>
        public System.Collections.Generic.IReadOnlyList<int> Gewaehlte => _gewaehlt;

        // Die Eingabe-Seite der KI (Schlüssel „Wirtschaftlichkeitsseite“): Szenario, Sicht und
        // Referenz aus den Auswahlfeldern, die Wirkungsliste und die Verlaufsauswahl.
        private EPOS.UI.Dienste.KiMaskenanmeldung _kiMaske;

        /// <summary>
        /// Loads the snapshot before the first render, then registers the assistant mask under the
        /// key "Wirtschaftlichkeitsseite"; Dispose releases that registration.
        /// </summary>
        protected override void OnInitialized()
        {
            Auffrischen();
            // KiSicht is handed over as a delegate, while KiHaken is called now and its hooks
            // object is passed in.
            _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<WirtschaftlichkeitSeiteKiSicht>(
                "Wirtschaftlichkeitsseite", KiSicht, KiHaken());
        }

        // Die KI-Sicht wird einmal gebaut und danach behalten.
        private WirtschaftlichkeitSeiteKiSicht _kiSicht;
        /// <summary>
        /// Set only by the reference capture in the key-figure layout, because the history section
        /// of the block layout is not captured. While it is null, the assistant's period setter
        /// throws and its readers return null or an empty list.
        /// </summary>
        private KapitalwertVerlaufAbschnitt _verlauf;

        /// <summary>
        /// Builds the assistant view once and keeps it. Every member is a lambda over live fields,
        /// so later reads see the current snapshot and selection rather than values from the time
        /// of building, and the setters go through the same handlers as the UI.
        /// </summary>
        private WirtschaftlichkeitSeiteKiSicht KiSicht()
        {
            // The entry lists map each (id, text) tuple to a boxed id and a label. Sichten,
            // EintraegeA and EintraegeB are recomputed on each call. WirkungenLesen numbers the
            // rows from 1, and each row gets a callback that schedules a re-render on the
            // renderer's context.
            return _kiSicht ?? (_kiSicht = new WirtschaftlichkeitSeiteKiSicht
            {
                SzenarioLesen = () => _stand.SzenarioId,
                SzenarioSetzen = BeiSzenario,
                SzenarioEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Szenarien, z => (object)z.Item1, z => z.Item2),
                SichtLesen = () => _stand.Sicht,
                SichtSetzen = BeiSicht,
                SichtEintraege = () => KiMaskenanmeldung.Eintraege(Sichten, z => (object)z.Item1, z => z.Item2),
                ReferenzLesen = () => _stand.IdReferenz,
                ReferenzSetzen = BeiReferenz,
                StandEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Staende, z => (object)z.Item1, z => z.Item2),
                ALesen = () => _stand.SichtA,
                ASetzen = BeiA,
                AEintraege = () => KiMaskenanmeldung.Eintraege(EintraegeA, z => (object)z.Item1, z => z.Item2),
                BLesen = () => _stand.SichtB,
                BSetzen = BeiB,
                BEintraege = () => KiMaskenanmeldung.Eintraege(EintraegeB, z => (object)z.Item1, z => z.Item2),
                WirkungenLesen = () => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(
                    _wirkungen, (z, i) => new WirkungKiZeile(z, i + 1, () => InvokeAsync(StateHasChanged)))),
                WirkungsanzahlSetzen = KiWirkungsanzahl,
                ZahlungsstandLesen = () => Zahlungsreihe?.IdStand,
                ZahlungsstandSetzen = BeiZahlungsstand,
                ZahlungsstandEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Ansicht.Zahlungsstaende,
                    z => (object)z.Item1, z => z.Item2),
                ZahlungsszenarioLesen = () => Zahlungsreihe?.Szenario,
                ZahlungsszenarioSetzen = BeiZahlungsszenario,
                ZahlungsszenarioEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Szenarien, z => (object)z.Item1, z => z.Item2),
                VerlaufZeitraumLesen = () => _verlauf?.KiZeitraum,
                VerlaufZeitraumSetzen = wert =>
                {
                    // Guarded because the history section exists only after the key-figure layout
                    // has rendered and captured it; the exception carries a resource text.
                    if (_verlauf is null)
                        throw new System.InvalidOperationException(
                            Resource.KI_DLG_WIRT_VERLAUF_GESPERRT);
                    _verlauf.KiZeitraum = wert;
                },
                VerlaufschalterLesen = () => _verlauf?.KiSchalter
                                             ?? System.Array.Empty<Anzeigeschalter>(),
            });
        }

        /// <summary>Setzt die Zahl der Wirkungen; öffnet die Bewertung, wenn sie zu ist.</summary>
        private void KiWirkungsanzahl(int anzahl)
        {
            // Refuses when there is no save path or a run is active, using the same text that
            // KiSpeichern uses for its rejection.
            if (WirkungSpeichern is null || _laeuft)
                throw new System.InvalidOperationException(Resource
                    .KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", BewertungTitel));
            // If the section is closed, opening it first replaces the list with copies of the
            // stored effects; if it is already open, the current edits are resized as they are.
            if (!_bewertungOffen)
                BewertungUmschalten();
            // Pads with blank rows of category "SONSTIG", or trims rows from the end. Example:
            // with 2 rows, anzahl 4 adds two blank rows, and anzahl 1 removes the second row.
            while (_wirkungen.Count < anzahl)
                _wirkungen.Add(new ProjektWirkung { Kategorie = "SONSTIG" });
            while (_wirkungen.Count > anzahl)
                _wirkungen.RemoveAt(_wirkungen.Count - 1);
            // Called from assistant code rather than from a UI event, so the re-render is
            // scheduled explicitly through InvokeAsync on the renderer's context.
            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Hooks for the assistant: refresh re-renders the page, the page counts as read-only
        /// whenever no save path is given, and save runs KiSpeichern synchronously and wraps its
        /// result in a completed task.
        /// </summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new WindowsFormsApplication1.KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Schreibgeschuetzt = () => WirkungSpeichern is null,
            Speichern = () => System.Threading.Tasks.Task.FromResult(KiSpeichern())
        };

        /// <summary>Speichern über die KI schreibt die Bewertung; ohne Speicherweg wird abgelehnt.</summary>
        private KiKern.KiErgebnis KiSpeichern()
        {
            // Same conditions under which WirkungSchreiben returns silently; checking them here
            // turns those cases into an explicit rejection.
            if (WirkungSpeichern is null || _laeuft)
                return KiKern.KiErgebnis.Abgelehnt(
                    Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", BewertungTitel));
            // WirkungSchreiben reports failure only through _fehler, so the result is derived from
            // that field afterwards. Success returns Ok with the evaluation title and a count of
            // 1.
            WirkungSchreiben();
            if (!string.IsNullOrEmpty(_fehler))
                return KiKern.KiErgebnis.Abgelehnt(_fehler);
            return KiKern.KiErgebnis.Ok(BewertungTitel, null, 1);
        }

        /// <summary>
        /// Releases the assistant mask registration; the null check covers a component that never
        /// reached the registration.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Moves keyboard focus to the page container once, after the first render. The tabindex of
        /// -1 on the div makes it focusable without adding a tab stop, and the argument true asks
        /// the browser not to scroll.
        /// </summary>
        protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }

        // ---- Aufbau der Seite --------------------------------------------------------

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers here are fixed literals, unique within each fragment, and Blazor's
            // diffing relies on them staying constant. New elements need new numbers rather than a
            // renumbering of existing ones. Fragments such as Empfehlungsteil start again at 0
            // because each added content fragment forms its own region.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-seite");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddElementReferenceCapture(3, r => _wurzel = r);

            // Kopf: Umschalter Kennzahlen / Valeri
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-wirt-kopf");
            // Two toggle buttons form the layout switch. aria-pressed and the active class both
            // follow IstValeri, and each click goes through DarstellungWaehlen.
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "epos-wirt-umschalter");
            builder.AddAttribute(8, "role", "group");
            builder.AddAttribute(9, "aria-label", Texte.UmschalterTitel);
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "type", "button");
            builder.AddAttribute(12, "class", Umschalterklasse(0));
            builder.AddAttribute(13, "aria-pressed", IstValeri ? "false" : "true");
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DarstellungWaehlen(0)));
            builder.AddContent(15, Texte.UmschalterKennzahlen);
            builder.CloseElement();
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", Umschalterklasse(1));
            builder.AddAttribute(19, "aria-pressed", IstValeri ? "true" : "false");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DarstellungWaehlen(1)));
            builder.AddContent(21, Texte.UmschalterValeri);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The error banner sits above the warning band and shows whenever the last save or run
            // left an error text.
            if (!string.IsNullOrEmpty(_fehler))
            {
                builder.OpenComponent<Warnbanner>(22);
                builder.AddComponentParameter(23, "Stufe", WarnStufe.Fehler);
                builder.AddComponentParameter(24, "Text", _fehler);
                builder.CloseComponent();
            }

            // Warnband
            if (_warnungen.Count > 0 || _nachrechnen || _simVeraltet || GruppenregelVeraltet)
            {
                // The band appears when any of four conditions hold: matrix warnings, a pending
                // recalculation, outdated simulations in the group, or the group-rule flag of the
                // view.
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "epos-wirt-warnband");
                if (_nachrechnen)
                {
                    builder.OpenComponent<Warnbanner>(27);
                    builder.AddComponentParameter(28, "Stufe", WarnStufe.Warnung);
                    // NachrechnenBandText picks the banner text from the snapshot's
                    // NachrechnenGrund: the catalogue text, the cost text, or the general text for
                    // every other reason.
                    builder.AddComponentParameter(29, "Text", NachrechnenBandText);
                    builder.CloseComponent();
                }
                if (GruppenregelVeraltet)
                {
                    builder.OpenComponent<Warnbanner>(30);
                    builder.AddComponentParameter(31, "Stufe", WarnStufe.Warnung);
                    builder.AddComponentParameter(32, "Text", GruppenregelVeraltetText);
                    builder.CloseComponent();
                }
                if (_simVeraltet)
                {
                    builder.OpenComponent<Warnbanner>(33);
                    builder.AddComponentParameter(34, "Stufe", WarnStufe.Warnung);
                    builder.AddComponentParameter(35, "Text", SimulationVeraltetText);
                    builder.CloseComponent();
                }
                // The individual matrix warnings sit inside a collapsible hint that shows their
                // count. Its collapsed state is stored in the caller's HinweisGedaechtnis under
                // HINWEISKLAPPE_SCHLUESSEL, so that state lives in the caller's dictionary rather
                // than in this component.
                builder.OpenComponent<Hinweisklappe>(36);
                builder.AddComponentParameter(37, "Anzahl", _warnungen.Count);
                builder.AddComponentParameter(38, "Stufe", (WarnStufe?)WarnStufe.Warnung);
                builder.AddComponentParameter(39, "Klasse", "epos-wirt-hinweisklappe");
                builder.AddComponentParameter(40, "TextEiner", Resource.WIRT_HINWEISE_EINER);
                builder.AddComponentParameter(41, "TextMehrere", Resource.WIRT_HINWEISE_MEHRERE);
                builder.AddComponentParameter(42, "Schluessel", HINWEISKLAPPE_SCHLUESSEL);
                builder.AddComponentParameter(43, "Gedaechtnis", HinweisGedaechtnis);
                builder.AddAttribute(44, "ChildContent", (RenderFragment)(b2 =>
                {
                    b2.OpenElement(45, "div");
                    b2.AddAttribute(46, "class", "epos-wirt-hinweisliste");
                    foreach (var warnung in _warnungen)
                    {
                        b2.OpenComponent<Warnbanner>(47);
                        b2.AddComponentParameter(48, "Stufe", WarnStufe.Warnung);
                        b2.AddComponentParameter(49, "Text", warnung);
                        b2.CloseComponent();
                    }
                    b2.CloseElement();
                }));
                builder.CloseComponent();
                // A second recalculate button inside the band, rendered only when a calculation
                // delegate exists; it calls the same BerechnenLaufen as the main button.
                if (Berechnen != null)
                {
                    builder.OpenElement(50, "div");
                    builder.AddAttribute(51, "class", "epos-leiste");
                    builder.OpenElement(52, "button");
                    builder.AddAttribute(53, "type", "button");
                    builder.AddAttribute(54, "class", "epos-knopf epos-knopf--primaer");
                    builder.AddAttribute(55, "disabled", _laeuft);
                    builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BerechnenLaufen));
                    builder.AddContent(57, NeuBerechnenText);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            // Variantenraster
            builder.AddContent(58, Untertitel(LabelVarianten, "tabelle.varianten", Vorlagenfeldstufe.Aehnlich,
                Resource.VF_ORT_VARIANTEN, "", null));
            // The grid is fed an IQueryable over the snapshot's variant list; toggles do not
            // change that list, only _gewaehlt.
            builder.OpenComponent<Raster<VarianteZeile>>(59);
            builder.AddComponentParameter(60, "Zeilen", System.Linq.Queryable.AsQueryable(_stand.Varianten));
            builder.AddComponentParameter(61, "Bearbeitbar", true);
            builder.AddAttribute(62, "KindInhalt", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<TemplateColumn<VarianteZeile>>(63);
                b2.AddComponentParameter(64, "Title", "");
                b2.AddAttribute(65, "ChildContent", (RenderFragment<VarianteZeile>)(zeile => b3 =>
                {
                    b3.OpenComponent<Schalter>(66);
                    b3.AddComponentParameter(67, "Bezeichnung", "");
                    b3.AddComponentParameter(68, "Wert", Gewaehlt(zeile.IdProjekt));
                    // Active is false for the reference row and during a run, so a click cannot
                    // reach the reference branch of VarianteUmschalten through this switch.
                    b3.AddComponentParameter(69, "Aktiv", !IstReferenz(zeile) && !_laeuft);
                    b3.AddComponentParameter(70, "WertChanged",
                        EventCallback.Factory.Create<bool>(this, w => VarianteUmschalten(zeile, w)));
                    b3.CloseComponent();
                }));
                b2.CloseComponent();
                // Reference column, rendered only with a handler. Every row's radio group shares
                // one group name, and NurEintrag restricts each to the row's own id; the selected
                // entry is _stand.IdReferenz, and a change goes to BeiReferenz.
                if (ReferenzGewaehlt != null)
                {
                    b2.OpenComponent<TemplateColumn<VarianteZeile>>(71);
                    b2.AddComponentParameter(72, "Title", SpalteReferenz);
                    b2.AddAttribute(73, "ChildContent", (RenderFragment<VarianteZeile>)(zeile => b3 =>
                    {
                        b3.OpenComponent<Optionsgruppe>(74);
                        b3.AddComponentParameter(75, "Bezeichnung", SpalteReferenz);
                        b3.AddComponentParameter(76, "Gruppenname", "epos-wirt-referenz");
                        b3.AddComponentParameter(77, "Eintraege", _stand.Staende);
                        b3.AddComponentParameter(78, "NurEintrag", (int?)zeile.IdProjekt);
                        b3.AddComponentParameter(79, "Auswahl", (int?)_stand.IdReferenz);
                        b3.AddComponentParameter(80, "Aktiv", !_laeuft);
                        b3.AddComponentParameter(81, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiReferenz));
                        b3.CloseComponent();
                    }));
                    b2.CloseComponent();
                }
                b2.OpenComponent<PropertyColumn<VarianteZeile, string>>(82);
                b2.AddComponentParameter(83, "Property",
                    (System.Linq.Expressions.Expression<Func<VarianteZeile, string>>)(z => z.Art));
                b2.AddComponentParameter(84, "Title", SpalteArt);
                b2.CloseComponent();
                b2.OpenComponent<PropertyColumn<VarianteZeile, string>>(85);
                b2.AddComponentParameter(86, "Property",
                    (System.Linq.Expressions.Expression<Func<VarianteZeile, string>>)(z => z.Bezeichner));
                b2.AddComponentParameter(87, "Title", SpalteBezeichner);
                b2.CloseComponent();
                b2.OpenComponent<PropertyColumn<VarianteZeile, string>>(88);
                b2.AddComponentParameter(89, "Property",
                    (System.Linq.Expressions.Expression<Func<VarianteZeile, string>>)(z => z.Projektname));
                b2.AddComponentParameter(90, "Title", SpalteProjektname);
                b2.CloseComponent();
                b2.OpenComponent<PropertyColumn<VarianteZeile, string>>(91);
                b2.AddComponentParameter(92, "Property",
                    (System.Linq.Expressions.Expression<Func<VarianteZeile, string>>)(z => z.Speicher));
                b2.AddComponentParameter(93, "Title", SpalteSpeicher);
                b2.CloseComponent();
                b2.OpenComponent<TemplateColumn<VarianteZeile>>(94);
                b2.AddComponentParameter(95, "Title", SpalteSimulation);
                // Simulation column: the stand text, marked with the outdated class when the row
                // is flagged Auffaellig.
                b2.AddAttribute(96, "ChildContent", (RenderFragment<VarianteZeile>)(zeile => b3 =>
                {
                    b3.OpenElement(97, "span");
                    b3.AddAttribute(98, "class", zeile.Auffaellig ? "epos-veraltet" : "");
                    b3.AddContent(99, zeile.SimStand);
                    b3.CloseElement();
                }));
                b2.CloseComponent();
            }));
            builder.CloseComponent();

            // Vergleichssicht
            if (SichtGewaehlt != null)
            {
                // The view row appears only when SichtGewaehlt is given. The pair option is
                // soft-locked through SichtGesperrt when the snapshot says no pair is possible;
                // choosing it then raises Verweigert, which only sets a status text.
                builder.OpenElement(100, "div");
                builder.AddAttribute(101, "class", "epos-seite-zeile");
                builder.OpenComponent<Optionsgruppe>(102);
                builder.AddComponentParameter(103, "Bezeichnung", LabelSicht);
                builder.AddComponentParameter(104, "Eintraege", Sichten);
                builder.AddComponentParameter(105, "Auswahl", (int?)_stand.Sicht);
                builder.AddComponentParameter(106, "Aktiv", !_laeuft);
                builder.AddComponentParameter(107, "WeichGesperrt", SichtGesperrt);
                builder.AddComponentParameter(108, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiSicht));
                builder.AddComponentParameter(109, "Verweigert", EventCallback.Factory.Create<int>(this, BeiSichtVerweigert));
                builder.CloseComponent();
                builder.OpenComponent<Auswahlfeld>(110);
                builder.AddComponentParameter(111, "Bezeichnung", LabelSichtA);
                builder.AddComponentParameter(112, "Eintraege", EintraegeA);
                builder.AddComponentParameter(113, "Auswahl", (int?)_stand.SichtA);
                // A and B are editable only in pair view with a possible pair. Each list leaves
                // out the other side's current pick, so the lists offer no way to choose the same
                // stand on both sides.
                builder.AddComponentParameter(114, "Aktiv", !_laeuft && PaarOffen);
                builder.AddComponentParameter(115, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiA));
                builder.CloseComponent();
                builder.OpenElement(116, "button");
                builder.AddAttribute(117, "type", "button");
                builder.AddAttribute(118, "class", "epos-knopf");
                builder.AddAttribute(119, "title", TauschTipp);
                builder.AddAttribute(120, "aria-label", TauschTipp);
                // The swap button follows the same rule, and BeiTausch repeats the check before
                // calling the caller.
                builder.AddAttribute(121, "disabled", _laeuft || !PaarOffen);
                builder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiTausch));
                builder.AddMarkupContent(123, "⇄");
                builder.CloseElement();
                builder.OpenComponent<Auswahlfeld>(124);
                builder.AddComponentParameter(125, "Bezeichnung", LabelSichtB);
                builder.AddComponentParameter(126, "Eintraege", EintraegeB);
                builder.AddComponentParameter(127, "Auswahl", (int?)_stand.SichtB);
                builder.AddComponentParameter(128, "Aktiv", !_laeuft && PaarOffen);
                builder.AddComponentParameter(129, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiB));
                builder.CloseComponent();
                builder.CloseElement();
                // The reference derivation line is shown only when the snapshot carries one.
                if (!string.IsNullOrEmpty(_stand.Referenzzeile))
                {
                    builder.OpenComponent<Herleitungszeile>(130);
                    builder.AddComponentParameter(131, "Text", _stand.Referenzzeile);
                    builder.CloseComponent();
                }
            }

            // Key-figure layout (Darstellung 0) with four headed groups; the else branch renders
            // the five-block layout for Darstellung 1.
            if (!IstValeri)
            {
                // Lohnt es sich?
                builder.OpenComponent<Gruppenkopf>(132);
                builder.AddComponentParameter(133, "Titel", Texte.AbsLohnt);
                builder.AddAttribute(134, "KindInhalt", (RenderFragment)(b2 =>
                {
                    b2.OpenComponent<Kachelraster>(135);
                    b2.AddComponentParameter(136, "Mindestbreite", 240);
                    b2.AddAttribute(137, "KindInhalt", (RenderFragment)(b3 =>
                    {
                        // One tile per entry in the view's Kacheln list; each tile carries its own
                        // Vorlagenfeld data for its button.
                        foreach (var kachel in _stand.Ansicht.Kacheln)
                        {
                            b3.OpenComponent<Kennzahlkachel>(138);
                            b3.AddComponentParameter(139, "Titel", kachel.Titel);
                            b3.AddComponentParameter(140, "Wert", kachel.Wert);
                            b3.AddComponentParameter(141, "Quelle", kachel.Quelle);
                            b3.AddComponentParameter(142, "Kennzeichen", kachel.Kennzeichen);
                            b3.AddComponentParameter(143, "Warnung", kachel.Warnung);
                            b3.AddComponentParameter(144, "Vorlagenfeld", kachel.Vorlagenfeld);
                            b3.AddComponentParameter(145, "VorlagenfeldStufe", kachel.VorlagenfeldStufe);
                            b3.AddComponentParameter(146, "VorlagenfeldHinweis", kachel.VorlagenfeldHinweis);
                            b3.CloseComponent();
                        }
                    }));
                    b2.CloseComponent();
                    b2.AddContent(147, Empfehlungsteil);
                    b2.AddContent(148, Kennzahlteil);
                }));
                builder.CloseComponent();

                // Wie sicher ist das?
                builder.OpenComponent<Gruppenkopf>(149);
                builder.AddComponentParameter(150, "Titel", Texte.AbsSicher);
                builder.AddAttribute(151, "KindInhalt", (RenderFragment)(b2 =>
                {
                    b2.AddContent(152, Bandbreitenteil);
                    b2.AddContent(153, Spannenteil);
                    // The yearly export is cascaded to the history section and is null without a
                    // CSV save path. The capture stores the section in _verlauf for the assistant
                    // hooks.
                    b2.OpenComponent<CascadingValue<Ganglinienexport>>(154);
                    b2.AddComponentParameter(155, "Value", Jahresexport);
                    b2.AddComponentParameter(156, "ChildContent", (RenderFragment)(b3 =>
                    {
                        b3.OpenComponent<KapitalwertVerlaufAbschnitt>(157);
                        b3.AddComponentParameter(158, "Dienste", Verlauf);
                        b3.AddComponentParameter(159, "Fassung", _verlaufFassung);
                        b3.AddComponentParameter(160, "Gesperrt", _laeuft);
                        b3.AddComponentParameter(161, "Gerechnet", EventCallback.Factory.Create<VerlaufAnsicht>(this, VerlaufGerechnet));
                        b3.AddComponentReferenceCapture(162, r => _verlauf = (KapitalwertVerlaufAbschnitt)r);
                        b3.CloseComponent();
                    }));
                    b2.CloseComponent();
                    b2.AddContent(163, Sensitivitaetsteil);
                    b2.OpenElement(164, "div");
                    b2.AddAttribute(165, "class", "epos-seite-zeile epos-wirt-szenariozeile");
                    // Scenario selector; a change goes to BeiSzenario, which refreshes only the
                    // scenario-dependent view parts. The parameter button beside it needs Gaben
                    // and opens the parameter dialog.
                    b2.OpenComponent<Auswahlfeld>(166);
                    b2.AddComponentParameter(167, "Bezeichnung", LabelSzenario);
                    b2.AddComponentParameter(168, "Eintraege", _stand.Szenarien);
                    b2.AddComponentParameter(169, "Auswahl", (int?)_stand.SzenarioId);
                    b2.AddComponentParameter(170, "Aktiv", !_laeuft);
                    b2.AddComponentParameter(171, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiSzenario));
                    b2.CloseComponent();
                    if (Gaben != null)
                    {
                        b2.OpenElement(172, "button");
                        b2.AddAttribute(173, "type", "button");
                        b2.AddAttribute(174, "class", "epos-knopf");
                        b2.AddAttribute(175, "disabled", _laeuft);
                        b2.AddAttribute(176, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffne(Unterdialog.Parameter)));
                        b2.AddContent(177, ParameterText);
                        b2.CloseElement();
                    }
                    b2.CloseElement();
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Szenariozeile))
                    {
                        b2.OpenComponent<Herleitungszeile>(178);
                        b2.AddComponentParameter(179, "Text", _stand.Ansicht.Szenariozeile);
                        b2.CloseComponent();
                    }
                }));
                builder.CloseComponent();

                // Woraus setzt es sich zusammen?
                builder.OpenComponent<Gruppenkopf>(180);
                builder.AddComponentParameter(181, "Titel", Texte.AbsWoraus);
                builder.AddAttribute(182, "KindInhalt", (RenderFragment)(b2 =>
                {
                    b2.AddContent(183, Bestandteilteil);
                    // Ohne("KENNZAHL") derives a second matrix from the view's matrix. The
                    // breakdown table and its Vorlagenfeld button appear only when that derived
                    // matrix still has rows.
                    var gliederung = _stand.Ansicht.Matrix.Ohne("KENNZAHL");
                    if (gliederung.Zeilen.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(_stand.Ansicht.GliederungVorlagenfeld))
                        {
                            b2.OpenElement(184, "div");
                            b2.AddAttribute(185, "class", "epos-vorlagenfeld-zeile epos-vorlagenfeld-zeile--rechts");
                            b2.OpenComponent<Vorlagenfeldknopf>(186);
                            b2.AddComponentParameter(187, "Vorlagenfeld", _stand.Ansicht.GliederungVorlagenfeld);
                            b2.AddComponentParameter(188, "Stufe", Vorlagenfeldstufe.Aehnlich);
                            b2.AddComponentParameter(189, "StufenHinweis", Resource.VF_ORT_KENNZAHLTAFEL);
                            b2.AddComponentParameter(190, "Zusatz", "stand.wirtschaft.<zeile>");
                            b2.CloseComponent();
                            b2.CloseElement();
                        }
                        b2.AddContent(191, Matrixtafel(gliederung, "epos-raster epos-matrix epos-wirt-gliederung"));
                    }
                }));
                builder.CloseComponent();

                // Annahmen und Bewertung
                builder.OpenComponent<Gruppenkopf>(192);
                builder.AddComponentParameter(193, "Titel", Texte.AbsAnnahmen);
                builder.AddAttribute(194, "KindInhalt", (RenderFragment)(b2 =>
                {
                    // The assumptions table renders the data cell at index 3, the fourth after the
                    // row title, as a text cell instead of a number cell.
                    if (_stand.Annahmen.Zeilen.Count > 0)
                    {
                        b2.OpenElement(195, "p");
                        b2.AddAttribute(196, "class", "epos-untergruppe");
                        b2.AddContent(197, Texte.AnnahmenTitel);
                        b2.CloseElement();
                        b2.AddContent(198, Tafel(_stand.Annahmen, "epos-raster epos-wirt-tafel epos-wirt-annahmen", false, 3));
                    }
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Szenarioabdeckung))
                    {
                        b2.OpenElement(199, "div");
                        b2.AddAttribute(200, "class", "epos-wirt-szenarioabdeckung");
                        b2.OpenComponent<Herleitungszeile>(201);
                        b2.AddComponentParameter(202, "Text", _stand.Ansicht.Szenarioabdeckung);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    b2.AddContent(203, Laufwirkungsteil);
                    if (!string.IsNullOrEmpty(_stand.Parameterzeile))
                    {
                        b2.OpenElement(204, "div");
                        b2.AddAttribute(205, "class", "epos-vorlagenfeld-zeile");
                        b2.OpenComponent<Herleitungszeile>(206);
                        b2.AddComponentParameter(207, "Text", _stand.Parameterzeile);
                        b2.CloseComponent();
                        b2.OpenComponent<Vorlagenfeldknopf>(208);
                        b2.AddComponentParameter(209, "Vorlagenfeld", "tabelle.wirtschaft.parameter");
                        b2.AddComponentParameter(210, "Stufe", Vorlagenfeldstufe.Aehnlich);
                        b2.AddComponentParameter(211, "StufenHinweis", Resource.VF_ORT_NUR_EXCEL_PARAMETER);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    if (!string.IsNullOrEmpty(_stand.Zeitraumzeile))
                    {
                        b2.OpenComponent<Herleitungszeile>(212);
                        b2.AddComponentParameter(213, "Text", _stand.Zeitraumzeile);
                        b2.CloseComponent();
                    }
                    foreach (var hinweis in _stand.Nutzungsdauerhinweise)
                    {
                        b2.OpenElement(214, "div");
                        b2.AddAttribute(215, "class", "epos-wirt-pruefauftrag");
                        b2.OpenComponent<Herleitungszeile>(216);
                        b2.AddComponentParameter(217, "Text", hinweis);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    if (!string.IsNullOrEmpty(_stand.Vereinfachungszeile))
                    {
                        b2.OpenComponent<Herleitungszeile>(218);
                        b2.AddComponentParameter(219, "Text", _stand.Vereinfachungszeile);
                        b2.CloseComponent();
                    }
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Nachweiszeile))
                    {
                        b2.OpenElement(220, "div");
                        b2.AddAttribute(221, "class", "epos-wirt-nachweis");
                        b2.OpenComponent<Herleitungszeile>(222);
                        b2.AddComponentParameter(223, "Text", _stand.Ansicht.Nachweiszeile);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    // The evaluation toggle appears when effects can be saved or declarations
                    // exist. Its badge and tooltip show the short text of the stored effects, not
                    // of the edited list, and only while the section is collapsed.
                    if (WirkungSpeichern != null || _stand.Deklarationen.Count > 0)
                    {
                        var kurz = NichtMonetaereWirkungen.Kurztext(_stand.Wirkungen);
                        bool ausweis = !_bewertungOffen && kurz.Length > 0;
                        string tipp = ausweis ? kurz : null;
                        b2.OpenElement(224, "button");
                        b2.AddAttribute(225, "type", "button");
                        b2.AddAttribute(226, "class", "epos-modulparameter-knopf");
                        b2.AddAttribute(227, "aria-expanded", _bewertungOffen ? "true" : "false");
                        b2.AddAttribute(228, "title", tipp);
                        b2.AddAttribute(229, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BewertungUmschalten));
                        b2.OpenElement(230, "span");
                        b2.AddAttribute(231, "class", "epos-modulparameter-pfeil");
                        b2.AddAttribute(232, "aria-hidden", "true");
                        b2.AddContent(233, _bewertungOffen ? "▾" : "▸");
                        b2.CloseElement();
                        b2.OpenElement(234, "span");
                        b2.AddContent(235, BewertungTitel);
                        b2.CloseElement();
                        if (ausweis)
                        {
                            b2.OpenElement(236, "span");
                            b2.AddAttribute(237, "class", "epos-modulparameter-ausweis");
                            b2.AddContent(238, tipp);
                            b2.CloseElement();
                        }
                        b2.CloseElement();
                        // When open, the section shows the declarations first. Only with a save
                        // path does it add the editable list, the hint, any old free-text field
                        // from _stand.NichtMonetaer, and the save marker.
                        if (_bewertungOffen)
                        {
                            if (_stand.Deklarationen.Count > 0)
                            {
                                b2.OpenElement(239, "div");
                                b2.AddAttribute(240, "class", "epos-wirt-deklarationen");
                                foreach (var deklaration in _stand.Deklarationen)
                                {
                                    b2.OpenComponent<Herleitungszeile>(241);
                                    b2.AddComponentParameter(242, "Text", deklaration);
                                    b2.CloseComponent();
                                }
                                b2.CloseElement();
                            }
                            if (WirkungSpeichern != null)
                            {
                                b2.OpenElement(243, "p");
                                b2.AddAttribute(244, "class", "epos-feld-text");
                                b2.AddContent(245, NichtMonetaerText);
                                b2.OpenComponent<InfoKnopf>(246);
                                b2.AddComponentParameter(247, "Schluessel", WirkungenHilfeSchluessel);
                                b2.AddComponentParameter(248, "MitAssistent", false);
                                b2.CloseComponent();
                                b2.OpenComponent<Vorlagenfeldknopf>(249);
                                b2.AddComponentParameter(250, "Vorlagenfeld", "tabelle.wirtschaft.nicht_monetaer");
                                b2.AddComponentParameter(251, "Stufe", Vorlagenfeldstufe.Aehnlich);
                                b2.AddComponentParameter(252, "StufenHinweis", Resource.VF_ORT_WIRKUNGEN);
                                b2.CloseComponent();
                                b2.CloseElement();
                                b2.OpenComponent<WirkungenListe>(253);
                                b2.AddComponentParameter(254, "Zeilen", _wirkungen);
                                // The list turns read-only during a run, and every edit calls
                                // WirkungGeaendert, which drops the saved confirmation.
                                b2.AddComponentParameter(255, "NurLesen", _laeuft);
                                b2.AddComponentParameter(256, "Platzhalter", NichtMonetaerPlatz);
                                b2.AddComponentParameter(257, "Geaendert", EventCallback.Factory.Create(this, WirkungGeaendert));
                                b2.CloseComponent();
                                b2.OpenComponent<Herleitungszeile>(258);
                                b2.AddComponentParameter(259, "Text", NichtMonetaerHinweis);
                                b2.CloseComponent();
                                // The old single-text field is shown trimmed inside the resource
                                // format whenever it is not blank, so its content stays visible
                                // next to the structured list.
                                if (!string.IsNullOrWhiteSpace(_stand.NichtMonetaer))
                                {
                                    b2.OpenComponent<Herleitungszeile>(260);
                                    b2.AddComponentParameter(261, "Text",
                                        string.Format(Resource.WIRT_NM_ALTFELD, _stand.NichtMonetaer.Trim()));
                                    b2.CloseComponent();
                                }
                                // The save marker shows a changed state until a save succeeds. Its
                                // click runs WirkungSchreiben, and its captured reference lets
                                // that method report the outcome on it.
                                b2.OpenComponent<Speichervermerk>(262);
                                b2.AddComponentParameter(263, "Text", BewertungSpeichernText);
                                b2.AddComponentParameter(264, "Gesperrt", _laeuft);
                                b2.AddComponentParameter(265, "Geaendert", !_wirkungGespeichert);
                                b2.AddComponentParameter(266, "Speichern", EventCallback.Factory.Create(this, WirkungSchreiben));
                                b2.AddComponentReferenceCapture(267, r => _wirkungVermerk = (Speichervermerk)r);
                                b2.CloseComponent();
                            }
                        }
                    }
                    // In this layout the footer strip gets the scenario footer text; the block
                    // layout passes an empty string.
                    b2.AddContent(268, Fussreihe(_stand.Ansicht.Szenariofuss));
                }));
                builder.CloseComponent();
            }
            else
            {
                // Block layout: five headed groups, each with a title and a norm line from Texte.
                // Unlike the history section in the key-figure layout, the one in block 4 here has
                // no reference capture.
                builder.OpenComponent<Gruppenkopf>(269);
                builder.AddComponentParameter(270, "Titel", Texte.Block1);
                builder.AddComponentParameter(271, "Summe", Texte.Norm1);
                builder.AddAttribute(272, "KindInhalt", (RenderFragment)(b2 =>
                {
                    if (_stand.Ansicht.Rahmen.Zeilen.Count > 0)
                        b2.AddContent(273, Tafel(_stand.Ansicht.Rahmen, "epos-raster epos-wirt-tafel epos-wirt-rahmen", false, 0));
                    b2.OpenComponent<Herleitungszeile>(274);
                    b2.AddComponentParameter(275, "Text", Texte.RechnungNominal);
                    b2.CloseComponent();
                }));
                builder.CloseComponent();

                builder.OpenComponent<Gruppenkopf>(276);
                builder.AddComponentParameter(277, "Titel", Texte.Block2);
                builder.AddComponentParameter(278, "Summe", Texte.Norm2);
                // Block 2 is the payment-series part, which has its own stand and scenario
                // selectors.
                builder.AddAttribute(279, "KindInhalt", (RenderFragment)(b2 => b2.AddContent(280, Zahlungsreihenteil)));
                builder.CloseComponent();

                builder.OpenComponent<Gruppenkopf>(281);
                builder.AddComponentParameter(282, "Titel", Texte.Block3);
                builder.AddComponentParameter(283, "Summe", Texte.Norm3);
                builder.AddAttribute(284, "KindInhalt", (RenderFragment)(b2 =>
                {
                    b2.AddContent(285, Kennzahlteil);
                    b2.OpenComponent<Herleitungszeile>(286);
                    b2.AddComponentParameter(287, "Text", Texte.KennzahlHinweis);
                    b2.CloseComponent();
                }));
                builder.CloseComponent();

                builder.OpenComponent<Gruppenkopf>(288);
                builder.AddComponentParameter(289, "Titel", Texte.Block4);
                builder.AddComponentParameter(290, "Summe", Texte.Norm4);
                builder.AddAttribute(291, "KindInhalt", (RenderFragment)(b2 =>
                {
                    b2.AddContent(292, Bandbreitenteil);
                    b2.AddContent(293, Spannenteil);
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Empfehlungszeile))
                    {
                        b2.OpenElement(294, "div");
                        b2.AddAttribute(295, "class", "epos-wirt-vorschlag");
                        b2.OpenComponent<Herleitungszeile>(296);
                        b2.AddComponentParameter(297, "Text", _stand.Ansicht.Empfehlungszeile);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Szenarioabdeckung))
                    {
                        b2.OpenElement(298, "div");
                        b2.AddAttribute(299, "class", "epos-wirt-szenarioabdeckung");
                        b2.OpenComponent<Herleitungszeile>(300);
                        b2.AddComponentParameter(301, "Text", _stand.Ansicht.Szenarioabdeckung);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    b2.OpenComponent<KapitalwertVerlaufAbschnitt>(302);
                    b2.AddComponentParameter(303, "Dienste", Verlauf);
                    b2.AddComponentParameter(304, "Fassung", _verlaufFassung);
                    b2.AddComponentParameter(305, "Gesperrt", _laeuft);
                    b2.AddComponentParameter(306, "Gerechnet", EventCallback.Factory.Create<VerlaufAnsicht>(this, VerlaufGerechnet));
                    b2.CloseComponent();
                    b2.AddContent(307, Sensitivitaetsteil);
                }));
                builder.CloseComponent();

                builder.OpenComponent<Gruppenkopf>(308);
                builder.AddComponentParameter(309, "Titel", Texte.Block5);
                builder.AddComponentParameter(310, "Summe", Texte.Norm5);
                builder.AddAttribute(311, "KindInhalt", (RenderFragment)(b2 =>
                {
                    // Block 5 lists the declarations without a toggle. The effects line appears
                    // only when NichtMonetaereWirkungen.Benannt is true for the stored list.
                    b2.OpenElement(312, "div");
                    b2.AddAttribute(313, "class", "epos-wirt-deklarationen");
                    foreach (var deklaration in _stand.Deklarationen)
                    {
                        b2.OpenComponent<Herleitungszeile>(314);
                        b2.AddComponentParameter(315, "Text", deklaration);
                        b2.CloseComponent();
                    }
                    b2.CloseElement();
                    if (NichtMonetaereWirkungen.Benannt(_stand.Wirkungen))
                    {
                        b2.OpenComponent<Herleitungszeile>(316);
                        b2.AddComponentParameter(317, "Text",
                            string.Format(Texte.NichtMonetaerZeile, NichtMonetaereWirkungen.Kurztext(_stand.Wirkungen)));
                        b2.CloseComponent();
                    }
                    if (!string.IsNullOrEmpty(_stand.Ansicht.Nachweiszeile))
                    {
                        b2.OpenElement(318, "div");
                        b2.AddAttribute(319, "class", "epos-wirt-nachweis");
                        b2.OpenComponent<Herleitungszeile>(320);
                        b2.AddComponentParameter(321, "Text", _stand.Ansicht.Nachweiszeile);
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                    b2.AddContent(322, Fussreihe(""));
                }));
                builder.CloseComponent();
            }

            // Fortschritt und Statuszeile
            if (_laeuft)
            {
                // During a run, the progress bar and the live status replace the plain status
                // line; afterwards the status paragraph appears only when it is non-empty.
                builder.OpenElement(323, "div");
                builder.AddAttribute(324, "class", "epos-fortschritt");
                builder.OpenElement(325, "progress");
                builder.AddAttribute(326, "class", "epos-fortschritt-balken");
                builder.AddAttribute(327, "max", _gesamt);
                builder.AddAttribute(328, "value", _aktuell);
                builder.AddAttribute(329, "aria-label", LabelFortschritt);
                builder.CloseElement();
                builder.OpenElement(330, "span");
                builder.AddAttribute(331, "class", "epos-status");
                builder.AddContent(332, _status);
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (!string.IsNullOrEmpty(_status))
            {
                builder.OpenElement(333, "p");
                builder.AddAttribute(334, "class", "epos-status");
                builder.AddContent(335, _status);
                builder.CloseElement();
            }

            // Knopfleiste
            builder.OpenElement(336, "div");
            builder.AddAttribute(337, "class", "epos-leiste");
            // The photovoltaic and BHKW buttons need both the snapshot's flag and Gaben. The main
            // calculate button is always rendered and is disabled only during a run.
            if (_stand.MitPhotovoltaik && Gaben != null)
            {
                builder.OpenElement(338, "button");
                builder.AddAttribute(339, "type", "button");
                builder.AddAttribute(340, "class", "epos-knopf");
                builder.AddAttribute(341, "disabled", _laeuft);
                builder.AddAttribute(342, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffne(Unterdialog.Photovoltaik)));
                builder.AddContent(343, PhotovoltaikText);
                builder.CloseElement();
            }
            if (_stand.MitBhkw && Gaben != null)
            {
                builder.OpenElement(344, "button");
                builder.AddAttribute(345, "type", "button");
                builder.AddAttribute(346, "class", "epos-knopf");
                builder.AddAttribute(347, "disabled", _laeuft);
                builder.AddAttribute(348, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffne(Unterdialog.Bhkw)));
                builder.AddContent(349, BhkwText);
                builder.CloseElement();
            }
            builder.OpenElement(350, "button");
            builder.AddAttribute(351, "type", "button");
            builder.AddAttribute(352, "class", "epos-knopf epos-knopf--primaer");
            builder.AddAttribute(353, "disabled", _laeuft);
            builder.AddAttribute(354, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BerechnenLaufen));
            builder.AddContent(355, BerechnenText);
            builder.CloseElement();
            // The cancel button exists only during a run and is never disabled, so it stays usable
            // while everything else is locked.
            if (_laeuft)
            {
                builder.OpenElement(356, "button");
                builder.AddAttribute(357, "type", "button");
                builder.AddAttribute(358, "class", "epos-knopf");
                builder.AddAttribute(359, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LaufAbbrechen));
                builder.AddContent(360, AbbrechenText);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Unterdialoge
            builder.OpenComponent<Ueberlagerung>(361);
            builder.AddComponentParameter(362, "Offen", _offen == Unterdialog.Photovoltaik);
            builder.AddComponentParameter(363, "Titel", PhotovoltaikText);
            builder.AddComponentParameter(364, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddAttribute(365, "KindInhalt", (RenderFragment)(b2 =>
            {
                if (_gaben != null)
                {
                    b2.OpenComponent<PhotovoltaikVerguetungDialog>(366);
                    // AddMultipleAttributes spreads the caller's dictionary onto the dialog as
                    // named parameters; TitelAnzeigen and Geschlossen are added after it.
                    b2.AddMultipleAttributes(367, _gaben);
                    b2.AddComponentParameter(368, "TitelAnzeigen", false);
                    // The PV result goes to PvFertig, which may chain into the PV tariff dialog.
                    b2.AddComponentParameter(369, "Geschlossen", EventCallback.Factory.Create<PvVerguetungErgebnis>(this, PvFertig));
                    b2.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Ueberlagerung>(370);
            builder.AddComponentParameter(371, "Offen", _offen == Unterdialog.Bhkw);
            builder.AddComponentParameter(372, "Titel", BhkwText);
            builder.AddComponentParameter(373, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddAttribute(374, "KindInhalt", (RenderFragment)(b2 =>
            {
                if (_gaben != null)
                {
                    b2.OpenComponent<BhkwWirtschaftlichkeitDialog>(375);
                    b2.AddMultipleAttributes(376, _gaben);
                    b2.AddComponentParameter(377, "TitelAnzeigen", false);
                    b2.AddComponentParameter(378, "Geschlossen", EventCallback.Factory.Create<BhkwWirtschaftlichkeitErgebnis>(this, BhkwFertig));
                    b2.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Ueberlagerung>(379);
            // One tariff overlay serves both the BHKW and the PV tariff dialogs. Its title comes
            // from TarifTitel, and the dialog's boolean result is the saved flag.
            builder.AddComponentParameter(380, "Offen", _offen is Unterdialog.TarifBhkw or Unterdialog.TarifPv);
            builder.AddComponentParameter(381, "Titel", TarifTitel);
            builder.AddComponentParameter(382, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddAttribute(383, "KindInhalt", (RenderFragment)(b2 =>
            {
                if (_gaben != null)
                {
                    b2.OpenComponent<TarifstrukturDialog>(384);
                    b2.AddMultipleAttributes(385, _gaben);
                    b2.AddComponentParameter(386, "TitelAnzeigen", false);
                    b2.AddComponentParameter(387, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => Fertig(ok)));
                    b2.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Ueberlagerung>(388);
            builder.AddComponentParameter(389, "Offen", _offen == Unterdialog.Parameter);
            builder.AddComponentParameter(390, "Titel", ParameterText);
            builder.AddComponentParameter(391, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
            builder.AddAttribute(392, "KindInhalt", (RenderFragment)(b2 =>
            {
                if (_gaben != null)
                {
                    b2.OpenComponent<WirtschaftlichkeitParameterDialog>(393);
                    b2.AddMultipleAttributes(394, _gaben);
                    b2.AddComponentParameter(395, "TitelAnzeigen", false);
                    // The parameter dialog counts any non-null result as saved.
                    b2.AddComponentParameter(396, "Geschlossen",
                        EventCallback.Factory.Create<WirtParameterErgebnis>(this, e => Fertig(e is not null)));
                    b2.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Reloads everything from Laden and rebuilds the derived page state, then calls
        /// StateHasChanged. It is public, and it is also called internally after a dialog closes, a
        /// save succeeds, a run finishes and a history section re-simulates.
        /// </summary>
        public void Auffrischen()
        {
            // A missing Laden or a null result yields an empty snapshot, so the page still
            // renders, only empty.
            _stand = Laden?.Invoke() ?? new WirtschaftlichkeitStand();

            // The selection is rebuilt from the snapshot, so any local toggle that the snapshot
            // does not carry is discarded here.
            _gewaehlt.Clear();
            foreach (var id in _stand.GewaehlteVarianten)
                _gewaehlt.Add(id);
            // Die Referenz ist immer dabei.
            foreach (var z in _stand.Varianten)
                if (IstReferenz(z) && !_gewaehlt.Contains(z.IdProjekt)) _gewaehlt.Add(z.IdProjekt);

            // A null status becomes empty so that the Contains check below always has a string.
            _status = _stand.Statuszeile ?? "";
            // Solange die Bewertung zu ist, folgt die Wirkungsliste dem gemerkten Stand im Projekt.
            if (!_bewertungOffen) _wirkungen = Kopien(_stand.Wirkungen);
            WarnbandAuffrischen();
            // Eine Warnung in der Statuszeile heißt: nachrechnen.
            _nachrechnen = _status.Contains("⚠ ".Trim());
            // Example: with group {4, 9} and only variant 9 flagged Veraltet, this gives true. An
            // outdated variant outside the group does not count.
            _simVeraltet = System.Linq.Enumerable.Any(_stand.Varianten,
                z => z.Veraltet && _gewaehlt.Contains(z.IdProjekt));
            _verlaufFassung++;   // gerechnete Verläufe verwerfen und Kurven neu holen
            // Explicit because this method is also called from outside a UI event, for example by
            // the caller.
            StateHasChanged();
        }

        // Hat die Ganglinie neu simuliert, frischt die Seite Tafel und Band auf; ihre
        // Meldung erscheint am Seitenfuß.
        private void VerlaufGerechnet(VerlaufAnsicht ansicht)
        {
            // A null view is ignored. The message is applied after any refresh, so Auffrischen
            // cannot overwrite it.
            if (ansicht is null) return;
            if (ansicht.NeuSimuliert) Auffrischen();
            if (!string.IsNullOrEmpty(ansicht.Meldung)) _status = ansicht.Meldung;
        }

        /// <summary>
        /// Warnings come from the view's matrix; a missing view or matrix yields an empty array,
        /// which keeps the band hidden unless another flag shows it.
        /// </summary>
        private void WarnbandAuffrischen()
            => _warnungen = _stand.Ansicht?.Matrix?.Warnungen() ?? System.Array.Empty<string>();

        private bool Gewaehlt(int id) => _gewaehlt.Contains(id);
        // Die Referenz ist am Haken und gesperrt.
        // Der Stammlauf gilt als Referenz, wenn noch keine gewählt ist.
        private bool IstReferenz(VarianteZeile z) =>
            _stand.IdReferenz > 0 ? z.IdProjekt == _stand.IdReferenz : z.IstStamm;

        // An: zur Gruppe; aus: wieder raus.
        private void VarianteUmschalten(VarianteZeile z, bool an)
        {
            // IstReferenz decides which row is the reference: with IdReferenz 7 only project 7 is,
            // and with IdReferenz 0 the row flagged IstStamm is. Toggling the reference row is
            // refused with a status message, and nothing is sent to the caller.
            if (IstReferenz(z))
            {
                _status = MeldungStammReferenz;
                return;
            }
            // Adding checks for the id first; removing an absent id changes nothing.
            if (an)
            {
                if (!_gewaehlt.Contains(z.IdProjekt)) _gewaehlt.Add(z.IdProjekt);
            }
            else _gewaehlt.Remove(z.IdProjekt);
            // Jede Änderung der Gruppe geht an den Aufrufer.
            VergleichGewaehlt?.Invoke(new System.Collections.Generic.List<int>(_gewaehlt));
            // Die Ansicht passt sich der neuen Gruppe an.
            if (Anzeigen != null) _stand.Ansicht = Anzeigen(_stand.SzenarioId) ?? _stand.Ansicht;
            // Warnings follow the view that may just have been replaced, and the version bump
            // makes the history section reload for the new group.
            WarnbandAuffrischen();
            _verlaufFassung++;
        }

        private void BeiSzenario(System.Nullable<int> id)
        {
            // A cleared selection (null) becomes scenario 0.
            _stand.SzenarioId = id.GetValueOrDefault();
            // Die szenarioabhängigen Teile folgen dem gewählten Szenario.
            if (Anzeigen != null)
                SzenarioTeileUebernehmen(Anzeigen(_stand.SzenarioId));
            // WarnbandAuffrischen reads the matrix that SzenarioTeileUebernehmen has just
            // replaced.
            WarnbandAuffrischen();
        }

        /// <summary>Übernimmt die szenarioabhängigen Teile der Ansicht; der Rest bleibt.</summary>
        private void SzenarioTeileUebernehmen(ErgebnisAnsicht neu)
        {
            // A null view leaves the old parts untouched. Only the matrix, the scenario line, the
            // components with their title and subline, and the bridge chart are replaced, and
            // tiles, recommendations, band and the rest stay from the previous view. Null members
            // fall back to empty objects, except Bruecke, which may become null and then hides the
            // bridge chart.
            if (neu == null) return;
            _stand.Ansicht.Matrix = neu.Matrix ?? new ErgebnisMatrix();
            _stand.Ansicht.Szenariozeile = neu.Szenariozeile ?? "";
            _stand.Ansicht.Bestandteile = neu.Bestandteile ?? new ErgebnisMatrix();
            _stand.Ansicht.BestandteileTitel = neu.BestandteileTitel ?? "";
            _stand.Ansicht.BestandteileUnterzeile = neu.BestandteileUnterzeile ?? "";
            _stand.Ansicht.Bruecke = neu.Bruecke;
        }

        // ---- Darstellung Kennzahlen / Valeri -----------------------------------------

        private bool IstValeri => _stand.Darstellung == 1;

        /// <summary>
        /// A button is active when its own value matches the layout. Example: in the block layout
        /// (IstValeri true) button 1 compares true != true, which is false, and gets the active
        /// class, while button 0 compares false != true and stays plain.
        /// </summary>
        private string Umschalterklasse(int darstellung)
            => (darstellung == 1) != IstValeri
                ? "epos-wirt-umschalter-knopf"
                : "epos-wirt-umschalter-knopf epos-wirt-umschalter-knopf--aktiv";

        private void DarstellungWaehlen(int darstellung)
        {
            // Any value other than 1 maps to 0. A repeat click on the current layout neither
            // changes the snapshot nor notifies the caller.
            var neu = darstellung == 1 ? 1 : 0;
            if (neu == _stand.Darstellung)
                return;
            // The snapshot field changes in place, so the next render switches layout at once; the
            // caller only learns the new value.
            _stand.Darstellung = neu;
            DarstellungGewaehlt?.Invoke(neu);
        }

        // ---- Valeri-Vorschlag: Karten je Zeitkonzept ---------------------------------

        private static string Kartenklasse(EmpfehlungKarte karte)
            => $"epos-wirt-karte epos-wirt-karte--{Stufenform(karte.Stufe)}";

        /// <summary>
        /// Stufenform maps the card level to a class suffix: "BEDINGT" gives
        /// "epos-wirt-stufe--bedingt", and an unknown or null level gives the "offen" suffix.
        /// </summary>
        private static string Stufenklasse(EmpfehlungKarte karte)
            => $"epos-wirt-stufe epos-wirt-stufe--{Stufenform(karte.Stufe)}";

        private static string Stufenform(string stufe) => stufe switch
        {
            "JA" => "ja",
            "BEDINGT" => "bedingt",
            "NEIN" => "nein",
            _ => "offen"
        };

        // ---- Kennzahltafel: Kennzeichnungen und Warnungen je Zelle -------------------

        /// <summary>Die Zellwarnungen der Kennzahltafel als Textzeilen, je mit Spalte und
        /// Zeile; doppelte nur einmal.</summary>
        private static System.Collections.Generic.IReadOnlyList<string> Zellwarnungstexte(ErgebnisMatrix tafel)
        {
            // Collects one line per warned cell. The cell index is shifted by one to find the
            // column header, because the first header belongs to the row-title column. Example:
            // with headers ["Name", "A", "B"], a warning on cell 1 yields "⚠ B — <row title>:
            // <message>", and cells beyond the headers get no column part.
            var liste = new System.Collections.Generic.List<string>();
            foreach (var zeile in tafel.Zeilen)
                for (int i = 0; i < zeile.Zellen.Count; i++)
                {
                    var meldung = zeile.Zellwarnung(i);
                    if (meldung.Length == 0) continue;
                    var ort = i + 1 < tafel.Spalten.Count ? tafel.Spalten[i + 1] : "";
                    var je = "⚠ " + (ort.Length > 0 ? ort + " — " : "") + zeile.Titel + ": " + meldung;
                    // A text produced by several cells is kept only once, and the order in which
                    // texts first appear is preserved.
                    if (!liste.Contains(je)) liste.Add(je);
                }
            return liste;
        }

        // ---- Bausteine: die Tafelteile mit ihren Herleitungszeilen -------------------

        private RenderFragment Empfehlungsteil => b =>
        {
            // Recommendation block: cards when there are any, the recommendation line if present,
            // and the rule text only when cards exist. The outer div is always emitted, even when
            // it ends up empty.
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-empfehlung");
            if (_stand.Ansicht.Empfehlungen.Count > 0)
            {
                b.OpenElement(2, "div");
                b.AddAttribute(3, "class", "epos-wirt-karten");
                foreach (var karte in _stand.Ansicht.Empfehlungen)
                {
                    // The card class suffix comes from Kartenklasse; for example, level "JA"
                    // yields "epos-wirt-karte--ja".
                    b.OpenElement(4, "div");
                    b.AddAttribute(5, "class", Kartenklasse(karte));
                    b.OpenElement(6, "span");
                    b.AddAttribute(7, "class", "epos-wirt-karte-name");
                    b.AddContent(8, karte.Name);
                    b.CloseElement();
                    b.OpenElement(9, "span");
                    b.AddAttribute(10, "class", "epos-wirt-karte-wert");
                    b.AddContent(11, karte.Differenz);
                    b.CloseElement();
                    b.OpenElement(12, "span");
                    b.AddAttribute(13, "class", "epos-wirt-karte-unter");
                    b.AddContent(14, Texte.KarteUnter);
                    b.CloseElement();
                    b.OpenElement(15, "span");
                    b.AddAttribute(16, "class", Stufenklasse(karte));
                    b.AddContent(17, karte.StufeText);
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();
            }
            if (!string.IsNullOrEmpty(_stand.Ansicht.Empfehlungszeile))
            {
                b.OpenElement(18, "div");
                b.AddAttribute(19, "class", "epos-wirt-vorschlag");
                b.OpenComponent<Herleitungszeile>(20);
                b.AddComponentParameter(21, "Text", _stand.Ansicht.Empfehlungszeile);
                b.CloseComponent();
                b.CloseElement();
            }
            if (_stand.Ansicht.Empfehlungen.Count > 0)
            {
                b.OpenComponent<Herleitungszeile>(22);
                b.AddComponentParameter(23, "Text", Texte.EmpfehlungRegel);
                b.CloseComponent();
            }
            b.CloseElement();
        };

        // ---- Die Kennzahlen hinter der Einstufung ------------------------------------

        private RenderFragment Kennzahlteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-kennzahlen");
            // The key-figure table is drawn here instead of through Tafel. Each cell can carry a
            // warning icon whose message serves as tooltip and accessible label, and row headers
            // carry Kennzeichen badges and Kurztext tooltips.
            if (_stand.Ansicht.Kennzahltafel.Zeilen.Count > 0)
            {
                var m = _stand.Ansicht.Kennzahltafel;
                b.AddContent(2, Untertitel(Texte.KennzahltafelTitel, "tabelle.wirtschaft.kennzahlen",
                    Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_KENNZAHLTAFEL,
                    "stand.wirtschaft.<zeile>"));
                b.OpenElement(3, "div");
                b.AddAttribute(4, "class", "epos-raster-huelle");
                b.OpenElement(5, "table");
                b.AddAttribute(6, "class", "epos-raster epos-matrix epos-wirt-kennzahltafel");
                b.OpenElement(7, "thead");
                b.OpenElement(8, "tr");
                foreach (var h in m.Spalten)
                {
                    b.OpenElement(9, "th");
                    b.AddAttribute(10, "scope", "col");
                    b.AddContent(11, h);
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
                b.OpenElement(12, "tbody");
                foreach (var zeile in m.Zeilen)
                {
                    b.OpenElement(13, "tr");
                    b.OpenElement(14, "th");
                    b.AddAttribute(15, "scope", "row");
                    b.AddAttribute(16, "class", "epos-matrix-titel");
                    b.AddAttribute(17, "title", Kurztitel(zeile));
                    b.AddContent(18, zeile.Titel);
                    if (!string.IsNullOrEmpty(zeile.Kennzeichen))
                    {
                        b.OpenElement(19, "span");
                        b.AddAttribute(20, "class", "epos-wirt-kennzeichen");
                        b.AddContent(21, zeile.Kennzeichen);
                        b.CloseElement();
                    }
                    b.CloseElement();
                    for (int i = 0; i < zeile.Zellen.Count; i++)
                    {
                        var meldung = zeile.Zellwarnung(i);
                        b.OpenElement(22, "td");
                        b.AddAttribute(23, "class", "epos-matrix-zelle");
                        b.AddContent(24, zeile.Zellen[i]);
                        if (meldung.Length > 0)
                        {
                            b.OpenElement(25, "span");
                            b.AddAttribute(26, "class", "epos-wirt-zellwarnung");
                            b.AddAttribute(27, "title", meldung);
                            b.AddAttribute(28, "aria-label", meldung);
                            b.AddMarkupContent(29, "⚠");
                            b.CloseElement();
                        }
                        b.CloseElement();
                    }
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
                b.CloseElement();
                // Below the table, the same cell warnings are repeated as text lines, already
                // deduplicated by Zellwarnungstexte.
                foreach (var meldung in Zellwarnungstexte(m))
                {
                    b.OpenComponent<Herleitungszeile>(30);
                    b.AddComponentParameter(31, "Text", meldung);
                    b.CloseComponent();
                }
            }
            b.CloseElement();
        };

        // ---- Die Bandbreite über die Szenarien ---------------------------------------

        private RenderFragment Bandbreitenteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-bandbreite-teil");
            // The band table marks its first row as the reference row and renders the data cell at
            // index 4 as text; the footer line follows only when it is non-empty.
            if (_stand.Ansicht.Bandbreite.Zeilen.Count > 0)
            {
                b.AddContent(2, Untertitel(Texte.BandbreiteTitel, "tabelle.wirtschaft.szenarien",
                    Vorlagenfeldstufe.Entspricht, "",
                    "stand.bandbreite.unguenstig · .erwartet · .guenstig · .spanne · .amortisation · .einstufung"));
                b.AddContent(3, Tafel(_stand.Ansicht.Bandbreite, "epos-raster epos-wirt-tafel epos-wirt-bandbreite", true, 4));
                if (!string.IsNullOrEmpty(_stand.Ansicht.Bandbreitenfuss))
                {
                    b.OpenComponent<Herleitungszeile>(4);
                    b.AddComponentParameter(5, "Text", _stand.Ansicht.Bandbreitenfuss);
                    b.CloseComponent();
                }
            }
            b.CloseElement();
        };

        // ---- Die Spannweite ----------------------------------------------------------

        private RenderFragment Spannenteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-spanne-teil");
            // The spread diagram appears only when the view has one, with zoom off and a legend
            // that cannot be switched.
            if (_stand.Ansicht.Spannenbild != null)
            {
                b.OpenComponent<DiagrammSvg>(2);
                b.AddComponentParameter(3, "Modell", _stand.Ansicht.Spannenbild);
                b.AddComponentParameter(4, "Kennung", "kapitalwert-spanne");
                b.AddComponentParameter(5, "Bezeichnung", Texte.SpanneBild);
                b.AddComponentParameter(6, "OhneZoom", true);
                b.AddComponentParameter(7, "LegendeSchaltbar", false);
                b.AddComponentParameter(8, "Vorlagenfeld", "bild.wirtschaft.spanne");
                b.CloseComponent();
            }
            b.CloseElement();
        };

        // ---- Sensitivität ------------------------------------------------------------

        private RenderFragment Sensitivitaetsteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-sensitivitaet-teil");
            // Sensitivity table; the view's SensitivitaetPositionen go to the Vorlagenfeld button
            // of its subtitle.
            if (_stand.Ansicht.Sensitivitaet.Zeilen.Count > 0)
            {
                b.AddContent(2, Untertitel(Texte.SensitivitaetTitel, "stand.tabelle.sensitivitaet",
                    Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_SENSITIVITAET, "",
                    _stand.Ansicht.SensitivitaetPositionen));
                b.AddContent(3, Tafel(_stand.Ansicht.Sensitivitaet, "epos-raster epos-wirt-tafel epos-wirt-sensitivitaet", false, 0));
            }
            b.CloseElement();
        };

        // ---- Die Bestandteile des Sparens --------------------------------------------

        private RenderFragment Bestandteilteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-bestandteile-teil");
            // Components table: each cell may carry a secondary Unterwert span, whose tooltip is
            // TitelZuUnterwert when non-empty, and Zeilenklasse highlights sum rows. Without rows
            // a not-calculated hint appears instead, while the bridge chart and the payment hint
            // can still be shown.
            if (_stand.Ansicht.Bestandteile.Zeilen.Count > 0)
            {
                var m = _stand.Ansicht.Bestandteile;
                b.OpenElement(2, "p");
                b.AddAttribute(3, "class", "epos-untergruppe");
                b.AddContent(4, _stand.Ansicht.BestandteileTitel);
                b.CloseElement();
                if (!string.IsNullOrEmpty(_stand.Ansicht.BestandteileUnterzeile))
                {
                    b.OpenComponent<Herleitungszeile>(5);
                    b.AddComponentParameter(6, "Text", _stand.Ansicht.BestandteileUnterzeile);
                    b.CloseComponent();
                }
                b.OpenElement(7, "div");
                b.AddAttribute(8, "class", "epos-raster-huelle");
                b.OpenElement(9, "table");
                b.AddAttribute(10, "class", "epos-raster epos-matrix epos-wirt-bestandteile");
                b.OpenElement(11, "thead");
                b.OpenElement(12, "tr");
                foreach (var h in m.Spalten)
                {
                    b.OpenElement(13, "th");
                    b.AddAttribute(14, "scope", "col");
                    b.AddContent(15, h);
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
                b.OpenElement(16, "tbody");
                foreach (var zeile in m.Zeilen)
                {
                    b.OpenElement(17, "tr");
                    b.AddAttribute(18, "class", Zeilenklasse(zeile, false));
                    b.OpenElement(19, "th");
                    b.AddAttribute(20, "scope", "row");
                    b.AddAttribute(21, "class", "epos-matrix-titel");
                    b.AddContent(22, zeile.Titel);
                    if (!string.IsNullOrEmpty(zeile.Kennzeichen))
                    {
                        b.OpenElement(23, "span");
                        b.AddAttribute(24, "class", "epos-wirt-kennzeichen");
                        b.AddContent(25, zeile.Kennzeichen);
                        b.CloseElement();
                    }
                    b.CloseElement();
                    for (int i = 0; i < zeile.Zellen.Count; i++)
                    {
                        var nominal = zeile.Unterwert(i);
                        var ohnePuffer = zeile.TitelZuUnterwert(i);
                        b.OpenElement(26, "td");
                        b.AddAttribute(27, "class", "epos-matrix-zelle");
                        b.AddContent(28, zeile.Zellen[i]);
                        if (nominal.Length > 0)
                        {
                            b.OpenElement(29, "span");
                            b.AddAttribute(30, "class", "epos-wirt-nominal");
                            // An empty tooltip becomes null, so no empty title attribute is
                            // written.
                            b.AddAttribute(31, "title", ohnePuffer.Length > 0 ? ohnePuffer : null);
                            b.AddContent(32, nominal);
                            b.CloseElement();
                        }
                        b.CloseElement();
                    }
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
                b.CloseElement();
            }
            else
            {
                b.OpenComponent<Herleitungszeile>(33);
                b.AddComponentParameter(34, "Text", Texte.GliederungNichtGerechnet);
                b.CloseComponent();
            }
            if (_stand.Ansicht.Bruecke != null)
            {
                b.OpenElement(35, "div");
                b.AddAttribute(36, "class", "epos-wirt-bruecke-teil");
                b.OpenComponent<DiagrammSvg>(37);
                b.AddComponentParameter(38, "Modell", _stand.Ansicht.Bruecke);
                b.AddComponentParameter(39, "Kennung", "kapitalwert-bruecke");
                b.AddComponentParameter(40, "Bezeichnung", Texte.BrueckeBild);
                b.AddComponentParameter(41, "OhneZoom", true);
                b.AddComponentParameter(42, "LegendeSchaltbar", false);
                b.AddComponentParameter(43, "Vorlagenfeld", "bild.wirtschaft.bruecke");
                b.CloseComponent();
                b.CloseElement();
            }
            if (!string.IsNullOrEmpty(_stand.Ansicht.Zahlungshinweis))
            {
                b.OpenComponent<Herleitungszeile>(44);
                b.AddComponentParameter(45, "Text", _stand.Ansicht.Zahlungshinweis);
                b.CloseComponent();
            }
            b.CloseElement();
        };

        // ---- Laufwirkung -------------------------------------------------------------

        private RenderFragment Laufwirkungsteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-laufwirkung-teil");
            // Run-effect table rendered with the Tafel defaults: no reference row and no text
            // cells.
            if (_stand.Ansicht.Laufwirkung.Zeilen.Count > 0)
            {
                b.OpenElement(2, "p");
                b.AddAttribute(3, "class", "epos-untergruppe");
                b.AddContent(4, Texte.LaufwirkungTitel);
                b.CloseElement();
                b.AddContent(5, Tafel(_stand.Ansicht.Laufwirkung, "epos-raster epos-wirt-tafel epos-wirt-laufwirkung"));
            }
            b.CloseElement();
        };

        // ---- Block 2: Auswahl des Zahlungsstands, danach Tabelle und Bild ------------

        private RenderFragment Zahlungsreihenteil => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-zahlungsreihen-teil");
            // Zahlungsreihe is read once into a local, so the selectors, table, caption and chart
            // of this render all refer to the same series.
            var tafel = Zahlungsreihe;
            if (tafel != null)
            {
                b.OpenComponent<CascadingValue<Vorlagenfeldposition>>(2);
                // The stand's position from the snapshot is cascaded to the nested Vorlagenfeld
                // buttons; it is null when none is stored for that stand.
                b.AddComponentParameter(3, "Value", Standposition(tafel.IdStand));
                b.AddComponentParameter(4, "ChildContent", (RenderFragment)(b2 =>
                {
                    b2.OpenElement(5, "div");
                    b2.AddAttribute(6, "class", "epos-seite-zeile epos-wirt-zahlungsreihen-wahl");
                    b2.OpenComponent<Auswahlfeld>(7);
                    b2.AddComponentParameter(8, "Bezeichnung", Texte.ZrStand);
                    b2.AddComponentParameter(9, "Eintraege", _stand.Ansicht.Zahlungsstaende);
                    b2.AddComponentParameter(10, "Auswahl", (int?)tafel.IdStand);
                    b2.AddComponentParameter(11, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiZahlungsstand));
                    b2.CloseComponent();
                    b2.OpenComponent<Auswahlfeld>(12);
                    b2.AddComponentParameter(13, "Bezeichnung", Texte.ZrSzenario);
                    b2.AddComponentParameter(14, "Eintraege", _stand.Szenarien);
                    b2.AddComponentParameter(15, "Auswahl", (int?)tafel.Szenario);
                    b2.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiZahlungsszenario));
                    b2.CloseComponent();
                    b2.OpenComponent<Vorlagenfeldknopf>(17);
                    b2.AddComponentParameter(18, "Vorlagenfeld", "stand.tabelle.mehrjahres");
                    b2.AddComponentParameter(19, "Stufe", Vorlagenfeldstufe.Aehnlich);
                    b2.AddComponentParameter(20, "StufenHinweis", Resource.VF_ORT_ZAHLUNGSREIHEN);
                    b2.CloseComponent();
                    b2.CloseElement();
                    b2.AddContent(21, Tafel(tafel.Tafel, "epos-raster epos-wirt-tafel epos-wirt-zahlungsreihen"));
                    if (!string.IsNullOrEmpty(tafel.Unterzeile))
                    {
                        b2.OpenComponent<Herleitungszeile>(22);
                        b2.AddComponentParameter(23, "Text", tafel.Unterzeile);
                        b2.CloseComponent();
                    }
                    if (tafel.Bild != null)
                    {
                        b2.OpenElement(24, "div");
                        b2.AddAttribute(25, "class", "epos-wirt-zahlungsstrom-teil");
                        b2.OpenComponent<CascadingValue<Ganglinienexport>>(26);
                        b2.AddComponentParameter(27, "Value", Jahresexport);
                        b2.AddComponentParameter(28, "ChildContent", (RenderFragment)(b3 =>
                        {
                            b3.OpenComponent<DiagrammSvg>(29);
                            b3.AddComponentParameter(30, "Modell", tafel.Bild);
                            // The chart id combines stand and scenario, for example
                            // "zahlungsstrom-5-2", so each combination has its own id.
                            b3.AddComponentParameter(31, "Kennung", $"zahlungsstrom-{tafel.IdStand}-{tafel.Szenario}");
                            b3.AddComponentParameter(32, "Bezeichnung", Texte.ZahlungsstromBild);
                            b3.AddComponentParameter(33, "OhneZoom", true);
                            b3.AddComponentParameter(34, "LegendeSchaltbar", false);
                            b3.AddComponentParameter(35, "Vorlagenfeld", "stand.bild.zahlungsstrom");
                            b3.AddComponentParameter(36, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
                            b3.AddComponentParameter(37, "VorlagenfeldHinweis", Resource.VF_ORT_ZAHLUNGSREIHEN);
                            b3.CloseComponent();
                        }));
                        b2.CloseComponent();
                        b2.CloseElement();
                    }
                }));
                b.CloseComponent();
                // With a series shown, the payment hint follows below it. Without any series the
                // hint replaces the block, and Block2Hinweis is used when the hint is empty.
                if (!string.IsNullOrEmpty(_stand.Ansicht.Zahlungshinweis))
                {
                    b.OpenComponent<Herleitungszeile>(38);
                    b.AddComponentParameter(39, "Text", _stand.Ansicht.Zahlungshinweis);
                    b.CloseComponent();
                }
            }
            else
            {
                b.OpenElement(40, "div");
                b.AddAttribute(41, "class", "epos-wirt-block-luecke");
                b.OpenComponent<Herleitungszeile>(42);
                b.AddComponentParameter(43, "Text",
                    string.IsNullOrEmpty(_stand.Ansicht.Zahlungshinweis) ? Texte.Block2Hinweis : _stand.Ansicht.Zahlungshinweis);
                b.CloseComponent();
                b.CloseElement();
            }
            b.CloseElement();
        };

        // ---- Bausteine: Abschlussstreifen, Zwischenkopf und Tafeln --------------------

        // Der Abschlussstreifen: Szenariofuß, Knopf zur Checkliste nach Anhang E und der
        // Wechsel zum Bericht.
        private RenderFragment Fussreihe(string fusszeile) => b =>
        {
            // Footer strip: the checklist button is always present, and the report button appears
            // only with a bound ZumBericht.
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-wirt-abschnitt-fuss");
            if (!string.IsNullOrEmpty(fusszeile))
            {
                b.OpenElement(2, "p");
                b.AddAttribute(3, "class", "epos-status epos-wirt-szenariofuss");
                b.AddContent(4, fusszeile);
                b.CloseElement();
            }
            b.OpenComponent<AnhangEChecklisteKnopf>(5);
            b.AddComponentParameter(6, "Stand", _stand);
            b.AddComponentParameter(7, "Gesperrt", _laeuft);
            b.AddComponentParameter(8, "StellenLaden", AnhangEStellenLaden);
            b.CloseComponent();
            if (ZumBericht.HasDelegate)
            {
                b.OpenElement(9, "button");
                b.AddAttribute(10, "type", "button");
                b.AddAttribute(11, "class", "epos-knopf epos-wirt-berichtknopf");
                b.AddAttribute(12, "disabled", _laeuft);
                // Before there are any results, the button stays clickable but is marked
                // aria-disabled and shows the reason as tooltip. Only a run disables it for real,
                // and ZumBerichtWechseln answers a click while locked with a status text.
                b.AddAttribute(13, "aria-disabled", ZumBerichtGesperrt ? "true" : null);
                b.AddAttribute(14, "title", ZumBerichtGesperrt ? Texte.ZumBerichtGesperrt : Texte.ZumBerichtKurztext);
                b.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZumBerichtWechseln));
                b.AddContent(16, Texte.ZumBerichtKnopf);
                b.CloseElement();
            }
            b.CloseElement();
        };

        /// <summary>Die Untertitelzeile mit ihrem Vorlagenfeldknopf.</summary>
        private static RenderFragment Untertitel(string titel, string vorlagenfeld,
            Vorlagenfeldstufe stufe, string hinweis, string zusatz = "",
            System.Collections.Generic.IReadOnlyList<Vorlagenfeldposition> positionen = null) => b =>
        {
            // Static, so it captures only its arguments. The Vorlagenfeld button next to the title
            // receives the stage, hint, extra text and optional positions.
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-vorlagenfeld-zeile");
            b.OpenElement(2, "p");
            b.AddAttribute(3, "class", "epos-untergruppe");
            b.AddContent(4, titel);
            b.CloseElement();
            b.OpenComponent<Vorlagenfeldknopf>(5);
            b.AddComponentParameter(6, "Vorlagenfeld", vorlagenfeld);
            b.AddComponentParameter(7, "Stufe", stufe);
            b.AddComponentParameter(8, "StufenHinweis", hinweis);
            b.AddComponentParameter(9, "Zusatz", zusatz);
            b.AddComponentParameter(10, "Positionen", positionen);
            b.CloseComponent();
            b.CloseElement();
        };

        /// <summary>Die Standposition einer Zeile der Zahlungsreihe; null, wo keine
        /// hinterlegt ist.</summary>
        private Vorlagenfeldposition Standposition(int idStand)
            => _stand.Vorlagenfeldpositionen != null
               && _stand.Vorlagenfeldpositionen.TryGetValue(idStand, out var p) ? p : null;

        /// <summary>Die Tabellentafel mit Kopfzeile; ersteIstReferenz markiert die erste
        /// Zeile als Referenz (Bandbreite), textspalten die Spalten mit Text statt Zahlen.</summary>
        private RenderFragment Tafel(ErgebnisMatrix m, string klasse, bool ersteIstReferenz = false,
            params int[] textspalten) => b =>
        {
            // Generic table that writes a header row only when the matrix has columns. textspalten
            // holds data-cell indices counted without the title column. Example: Tafel(m, k, true,
            // 4) makes the first row the reference row and the fifth data cell a text cell.
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-raster-huelle");
            b.OpenElement(2, "table");
            b.AddAttribute(3, "class", klasse);
            if (m.Spalten.Count > 0)
            {
                b.OpenElement(4, "thead");
                b.OpenElement(5, "tr");
                foreach (var h in m.Spalten)
                {
                    b.OpenElement(6, "th");
                    b.AddAttribute(7, "scope", "col");
                    b.AddContent(8, h);
                    b.CloseElement();
                }
                b.CloseElement();
                b.CloseElement();
            }
            b.OpenElement(9, "tbody");
            for (int z = 0; z < m.Zeilen.Count; z++)
            {
                var zeile = m.Zeilen[z];
                b.OpenElement(10, "tr");
                // Zeilenklasse gives the reference class precedence over the sum class, and
                // returns null, meaning no class attribute, for plain rows.
                b.AddAttribute(11, "class", Zeilenklasse(zeile, ersteIstReferenz && z == 0));
                b.OpenElement(12, "th");
                b.AddAttribute(13, "scope", "row");
                b.AddAttribute(14, "class", "epos-matrix-titel");
                b.AddContent(15, zeile.Titel);
                b.CloseElement();
                for (int i = 0; i < zeile.Zellen.Count; i++)
                {
                    b.OpenElement(16, "td");
                    b.AddAttribute(17, "class", Array.IndexOf(textspalten, i) >= 0 ? "epos-wirt-textzelle" : "epos-matrix-zelle");
                    b.AddContent(18, zeile.Zellen[i]);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
        };

        /// <summary>
        /// Works like Tafel, but always writes the header and has no text columns or reference row.
        /// It marks Leise rows with the derivation-line class and puts each row's Kurztext as
        /// tooltip on its title; Kurztitel yields null for empty text, which omits the attribute.
        /// </summary>
        private RenderFragment Matrixtafel(ErgebnisMatrix m, string klasse) => b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-raster-huelle");
            b.OpenElement(2, "table");
            b.AddAttribute(3, "class", klasse);
            b.OpenElement(4, "thead");
            b.OpenElement(5, "tr");
            foreach (var h in m.Spalten)
            {
                b.OpenElement(6, "th");
                b.AddAttribute(7, "scope", "col");
                b.AddContent(8, h);
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.OpenElement(9, "tbody");
            foreach (var zeile in m.Zeilen)
            {
                b.OpenElement(10, "tr");
                b.AddAttribute(11, "class", zeile.Leise ? "epos-wirt-herleitungszeile" : null);
                b.OpenElement(12, "th");
                b.AddAttribute(13, "scope", "row");
                b.AddAttribute(14, "class", "epos-matrix-titel");
                b.AddAttribute(15, "title", Kurztitel(zeile));
                b.AddContent(16, zeile.Titel);
                b.CloseElement();
                foreach (var wert in zeile.Zellen)
                {
                    b.OpenElement(17, "td");
                    b.AddAttribute(18, "class", "epos-matrix-zelle");
                    b.AddContent(19, wert);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
        };

        /// <summary>Der Kurztext der Zeile als Hilfstext; null ohne Kurztext.</summary>
        private static string? Kurztitel(MatrixZeile z)
            => string.IsNullOrEmpty(z.Kurztext) ? null : z.Kurztext;

        /// <summary>Zeilenklasse: referenz markiert die Zeile als Referenz, sonst
        /// Summenzeilen als Summe.</summary>
        private static string? Zeilenklasse(MatrixZeile z, bool referenz)
            => referenz ? "epos-wirt-referenzzeile" : (z.IstSumme ? "epos-wirt-summenzeile" : null);

        /// <summary>Die gezeigte Fassung: die gewählte, sonst die Leitversion, sonst der
        /// erste Stand.</summary>
        private ZahlungsreihenTafel? Zahlungsreihe
        {
            // Picks the stand first: the user's choice if a series with that stand exists, else
            // the Leitversion if present, else the first series. Then it picks the scenario: the
            // chosen one, else 0, else any series of that stand. Example: with series (5,0),
            // (5,2), (7,0), no stand choice, Leitversion 7 and scenario 2 chosen, the stand is 7,
            // no (7,2) exists, so (7,0) is returned. Because the stand always comes from the list,
            // the final First always finds a match.
            get
            {
                // A null or empty list means no series; block 2 then shows its hint instead.
                var tafeln = _stand.Ansicht.Zahlungsreihen;
                if (tafeln is null || tafeln.Count == 0)
                    return null;
                int stand = tafeln[0].IdStand;
                if (_zahlungsstand is int s && System.Linq.Enumerable.Any(tafeln, t => t.IdStand == s))
                    stand = s;
                else if (System.Linq.Enumerable.Any(tafeln, t => t.IdStand == _stand.Ansicht.Leitversion))
                    stand = _stand.Ansicht.Leitversion;
                int szenario = _zahlungsszenario ?? 0;
                return System.Linq.Enumerable.FirstOrDefault(tafeln, t => t.IdStand == stand && t.Szenario == szenario)
                       ?? System.Linq.Enumerable.FirstOrDefault(tafeln, t => t.IdStand == stand && t.Szenario == 0)
                       ?? System.Linq.Enumerable.First(tafeln, t => t.IdStand == stand);
            }
        }

        /// <summary>Die gerade gezeigte Zahlungsreihenfassung; für den Anhang E.</summary>
        public ZahlungsreihenTafel GezeigteZahlungsreihe => Zahlungsreihe;

        // Die Auswahl am Auswahlfeld Zahlungsstand; null folgt der Standardwahl.
        private int? _zahlungsstand;
        /// <summary>
        /// Scenario choice for the payment series, where null falls back to scenario 0. Neither
        /// choice is reset on refresh; a choice that no longer exists falls through the checks in
        /// Zahlungsreihe.
        /// </summary>
        private int? _zahlungsszenario;

        /// <summary>
        /// Only stores the choice; Zahlungsreihe resolves it on the next render.
        /// </summary>
        private void BeiZahlungsstand(System.Nullable<int> id) => _zahlungsstand = id;
        private void BeiZahlungsszenario(System.Nullable<int> id) => _zahlungsszenario = id;

        /// <summary>Noch kein Lauf: der Knopf bleibt grau und zeigt die Begründung im Mouseover.</summary>
        private bool ZumBerichtGesperrt => !_stand.HatErgebnisse;

        /// <summary>Wechselt zum Bericht, vorbelegt mit der Gruppe und dem gewählten Szenario.</summary>
        private async System.Threading.Tasks.Task ZumBerichtWechseln()
        {
            // Returns silently during a run or without a handler; without results it only reports
            // the reason for the lock.
            if (_laeuft || !ZumBericht.HasDelegate) return;
            if (ZumBerichtGesperrt)
            {
                _status = Texte.ZumBerichtGesperrt;
                return;
            }
            // Looks up the scenario name by id; an unknown id leaves the name empty.
            var name = "";
            foreach (var eintrag in _stand.Szenarien)
                if (eintrag.Item1 == _stand.SzenarioId) { name = eintrag.Item2; break; }
            bool valeri = IstValeri;
            // In the block layout the call passes 3 in place of the scenario id and
            // Texte.ZumBerichtValeri as the name; otherwise it passes the current scenario id and
            // its name. The group is handed over as a new list.
            await ZumBericht.InvokeAsync(new BerichtVorbelegung(
                true, new System.Collections.Generic.List<int>(_gewaehlt),
                valeri ? 3 : _stand.SzenarioId,
                valeri ? Texte.ZumBerichtValeri : name));
        }

        // ---- Vergleichssichten -------------------------------------------------------

        /// <summary>Alle ausgewählten im Vergleich oder ein Paar.</summary>
        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>> Sichten =>
            new[]
            {
                new System.ValueTuple<int, string>(0, SichtAlleText),
                new System.ValueTuple<int, string>(1, SichtPaarText),
            };

        /// <summary>
        /// Null means no view is locked; otherwise entry 1, the pair view, is soft-locked with its
        /// reason text.
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<int, string> SichtGesperrt =>
            _stand.PaarMoeglich ? null
            : new System.Collections.Generic.Dictionary<int, string> { [1] = SichtGesperrtText };

        /// <summary>
        /// The pair controls work only when the pair view is chosen and the snapshot allows a pair.
        /// </summary>
        private bool PaarOffen => _stand.Sicht == 1 && _stand.PaarMoeglich;

        /// <summary>
        /// Each side offers the stands that the other side has not taken.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>> EintraegeA
            => Staende(_stand.SichtB);

        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>> EintraegeB
            => Staende(_stand.SichtA);

        /// <summary>Die ausgewählten Stände außer dem der anderen Seite (einmalige Paare).</summary>
        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>> Staende(int ohne)
        {
            // Keeps the snapshot's order and only stands in the current group. Example: with group
            // {3, 5, 8}, stands 3, 5, 8 and 11, and ohne 5, the result is 3 and 8.
            var liste = new System.Collections.Generic.List<System.ValueTuple<int, string>>();
            foreach (var eintrag in _stand.Staende)
                if (eintrag.Item1 != ohne && _gewaehlt.Contains(eintrag.Item1))
                    liste.Add(eintrag);
            return liste;
        }

        /// <summary>Übernimmt den frischen Stand einer Umschaltung und zeichnet neu.</summary>
        private void Uebernehmen(WirtschaftlichkeitStand neu)
        {
            // A null snapshot from the caller leaves the page unchanged. Unlike Auffrischen, this
            // does not add the reference to the selection, does not recompute the recalculate and
            // outdated flags, and does not touch the effects list.
            if (neu == null) return;
            _stand = neu;
            _gewaehlt.Clear();
            foreach (var id in _stand.GewaehlteVarianten)
                _gewaehlt.Add(id);
            _status = _stand.Statuszeile ?? "";
            WarnbandAuffrischen();
            _verlaufFassung++;
            StateHasChanged();
        }

        private void BeiReferenz(System.Nullable<int> id)
        {
            // Each switch handler ignores calls during a run, without a delegate or with a cleared
            // choice, and otherwise hands the caller's new snapshot to Uebernehmen.
            if (_laeuft || ReferenzGewaehlt == null || id is null) return;
            Uebernehmen(ReferenzGewaehlt(id.Value));
        }

        private void BeiSicht(System.Nullable<int> id)
        {
            if (_laeuft || SichtGewaehlt == null || id is null) return;
            Uebernehmen(SichtGewaehlt(id.Value));
        }

        /// <summary>Gesperrte Sicht: nur die Meldung, die Wahl bleibt, was sie ist.</summary>
        private void BeiSichtVerweigert(int id)
        {
            // The view choice itself stays unchanged; only the status line changes.
            _status = SichtGesperrtText;
        }

        private void BeiA(System.Nullable<int> id)
        {
            if (_laeuft || PaarGewaehlt == null || id is null) return;
            // Changing A keeps the current B, and BeiB likewise keeps the current A.
            Uebernehmen(PaarGewaehlt(id.Value, _stand.SichtB));
        }

        private void BeiB(System.Nullable<int> id)
        {
            if (_laeuft || PaarGewaehlt == null || id is null) return;
            Uebernehmen(PaarGewaehlt(_stand.SichtA, id.Value));
        }

        private void BeiTausch()
        {
            // A swap also requires the pair view to be open.
            if (_laeuft || PaarTauschen == null || !PaarOffen) return;
            Uebernehmen(PaarTauschen());
        }

        // ---- DIN-Bewertung -----------------------------------------------------------

        /// <summary>Schaltet die Bewertung um. Beim Öffnen übernimmt die Liste die gemerkten
        /// Wirkungen; beim Zuklappen bleibt die Liste, wie sie ist.</summary>
        private void BewertungUmschalten()
        {
            // Opening replaces the list with fresh copies of the stored effects, discarding edits
            // from an earlier open. Closing keeps the list, but the next Auffrischen while closed
            // reloads it from the snapshot. Either way the saved confirmation is cleared.
            _bewertungOffen = !_bewertungOffen;
            if (_bewertungOffen) _wirkungen = Kopien(_stand.Wirkungen);
            _wirkungGespeichert = false;
        }

        /// <summary>Eine Änderung hebt die Bestätigung auf und leert die Meldung am Knopf.</summary>
        private void WirkungGeaendert()
        {
            // Leeren clears the marker's message; the null check covers the time before the marker
            // is rendered and captured.
            _wirkungGespeichert = false;
            _wirkungVermerk?.Leeren();
        }

        /// <summary>Schreibt die nicht-monetären Wirkungen in den Parametersatz.</summary>
        private void WirkungSchreiben()
        {
            // Returns silently during a run or without a save path; KiSpeichern checks the same
            // conditions beforehand.
            if (_laeuft || WirkungSpeichern == null) return;
            // The caller receives the live edit list itself, not a copy.
            var uebergabe = _wirkungen;
            // On failure it sets the error banner text, puts the optional reason into the status
            // line and reports failure on the marker; the list and the stored snapshot stay
            // unchanged.
            if (!WirkungSpeichern(uebergabe))
            {
                _fehler = BewertungFehlerText;
                var grund = Speicherfehlerzeile?.Invoke() ?? "";
                if (!string.IsNullOrEmpty(grund)) _status = grund;
                _wirkungVermerk?.Fehler(BewertungFehlerText);
                return;
            }
            _fehler = "";
            // Leere Zeilen gehören nicht in den gemerkten Stand.
            var gespeichert = new System.Collections.Generic.List<ProjektWirkung>();
            // Rows for which IstLeer is true are dropped, and the rest are copied. Example: three
            // rows with a blank middle row store two.
            foreach (var z in uebergabe)
                if (!NichtMonetaereWirkungen.IstLeer(z)) gespeichert.Add(z.Kopie());
            // Stored on the current snapshot before Auffrischen, which then replaces the snapshot
            // from Laden when that delegate exists.
            _stand.Wirkungen = gespeichert;
            // Kurztext und Ausweis bezogen sich auf den alten Stand: neu auffrischen.
            Auffrischen();
            // Set after the refresh, so the open list shows the saved rows without blanks even
            // though Auffrischen leaves it alone while open; the status then overrides the one
            // that Auffrischen loaded.
            _wirkungen = Kopien(gespeichert);
            _status = BewertungGespeichertText;
            _wirkungGespeichert = true;
            _wirkungVermerk?.Gespeichert();
        }

        /// <summary>
        /// Null input yields an empty list; otherwise each item is copied with Kopie, so the edit
        /// list and the snapshot never share items.
        /// </summary>
        private static System.Collections.Generic.List<ProjektWirkung> Kopien(System.Collections.Generic.IEnumerable<ProjektWirkung> zeilen)
            => zeilen is null ? new System.Collections.Generic.List<ProjektWirkung>()
                              : new System.Collections.Generic.List<ProjektWirkung>(System.Linq.Enumerable.Select(zeilen, z => z.Kopie()));

        /// <summary>
        /// The BHKW title is used for every state except TarifPv.
        /// </summary>
        private string TarifTitel => _offen == Unterdialog.TarifPv ? TarifPvText : TarifBhkwText;

        /// <summary>
        /// Closes first and counts as saved only when the result says so. A jump then opens the
        /// BHKW tariff dialog, which works because Fertig has already reset _offen and _gaben.
        /// </summary>
        private void BhkwFertig(EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwWirtschaftlichkeitErgebnis ergebnis)
        {
            Fertig(ergebnis is not null && ergebnis.Gespeichert);
            if (ergebnis is null || ergebnis.Sprung == EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwSprung.Keiner)
                return;
            Oeffne(Unterdialog.TarifBhkw);
        }

        /// <summary>
        /// Any non-null PV result counts as saved, and a jump opens the PV tariff dialog.
        /// </summary>
        private void PvFertig(EPOS.UI.Dialoge.Wirtschaftlichkeit.PvVerguetungErgebnis ergebnis)
        {
            Fertig(ergebnis is not null);
            if (ergebnis is null || ergebnis.Sprung == EPOS.UI.Dialoge.Wirtschaftlichkeit.PvSprung.Keiner)
                return;
            Oeffne(Unterdialog.TarifPv);
        }

        // ---- Dialoge -----------------------------------------------------------------

        /// <summary>Öffnet einen Unterdialog mit den Gaben des Aufrufers. Ohne Gaben meldet
        /// der Nachlauf den Grund in der Statuszeile.</summary>
        private void Oeffne(Unterdialog art)
        {
            // Returns silently during a run or without Gaben.
            if (_laeuft || Gaben is null) return;
            var bestueckung = Gaben(art);
            if (bestueckung is null)
            {
                // The caller's reason text, obtained with saved false, goes to the status line,
                // and no dialog opens.
                _status = Nachlauf?.Invoke(art, false) ?? "";
                return;
            }
            // Parameters and kind are set together, and the next render opens the matching
            // overlay.
            _gaben = bestueckung;
            _offen = art;
        }

        /// <summary>Der Unterdialog ist zu; die Rechnung wartet, bis der nächste Lauf sie holt.</summary>
        private void Fertig(bool gespeichert)
        {
            // The kind is captured before the reset, so Nachlauf learns which dialog closed.
            var eben = _offen;
            _offen = Unterdialog.Keins;
            _gaben = null;
            // Erst meldet der Aufrufer, dann frischt die Seite ihren Stand auf; die Meldung
            // überlebt den frischen Stand.
            var meldung = Nachlauf?.Invoke(eben, gespeichert) ?? "";
            // Auffrischen reloads the state and recomputes _nachrechnen, so the caller's message
            // and the recalculate flag are applied after it.
            Auffrischen();
            if (!string.IsNullOrEmpty(meldung)) _status = meldung;
            // Gespeichert: die Ergebnisse sind nachzurechnen.
            if (gespeichert) _nachrechnen = true;
        }

        // ---- Lauf --------------------------------------------------------------------

        private async System.Threading.Tasks.Task BerechnenLaufen()
        {
            // Ignored during a run or without a delegate. Only selected variants that are not
            // IstStamm are sent. Example: group {1 (Stamm), 4, 6} sends 4 and 6, and an empty list
            // is still passed to Berechnen.
            if (_laeuft || Berechnen is null) return;
            var nachrechnen = new System.Collections.Generic.List<int>();
            foreach (var z in _stand.Varianten)
                if (!z.IstStamm && _gewaehlt.Contains(z.IdProjekt)) nachrechnen.Add(z.IdProjekt);

            // The page is locked and the counters reset before the first await, and one render
            // makes the buttons disable immediately.
            _laeuft = true;
            _aktuell = 0;
            _gesamt = 1;
            _fehler = "";
            StateHasChanged();
            try
            {
                // Progress arrives through Melden while the task is awaited.
                var ergebnis = await Berechnen(nachrechnen, Melden);
                // Abgebrochen: der Stand bleibt, nur die Statuszeile meldet es.
                if (ergebnis.Abgebrochen) { _status = StatusAbgebrochen; return; }
                // On success the snapshot is reloaded before the result's error and status are
                // applied, because the reload would otherwise overwrite them.
                Auffrischen();
                _fehler = ergebnis.Fehler ?? "";
                if (!string.IsNullOrEmpty(ergebnis.Statuszeile)) _status = ergebnis.Statuszeile;
            }
            finally
            {
                // The finally block unlocks the page on cancel, on early return and on exceptions;
                // an exception from Berechnen still propagates after it.
                _laeuft = false;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Progress may be reported from outside the renderer's context, so the update is queued
        /// through InvokeAsync. Example: step 7 of 5 sets the bar to 5 of 5, but the text reads
        /// "(7/5) ..."; a Gesamt of 0 keeps the previous bar and shows only the text.
        /// </summary>
        private void Melden(Laufschritt s)
            => InvokeAsync(() =>
            {
                if (s.Gesamt > 0) { _gesamt = s.Gesamt; _aktuell = Math.Min(s.Aktuell, s.Gesamt); }
                _status = s.Gesamt > 0 ? $"({s.Aktuell}/{s.Gesamt}) {s.Text}" : s.Text;
                StateHasChanged();
            });

        /// <summary>
        /// Only forwards to the caller; the page state resets when BerechnenLaufen finishes.
        /// </summary>
        private void LaufAbbrechen() => Abbrechen?.Invoke();
    }
}
