/*
 * Holds the parameters, state and event handlers of the dialog that edits a power consumer's
 * charging profile, with loading, saving, checking, preview and template work handed to delegates
 * that the caller passes in. OnInitialized builds a working record `_satz` from `Oeffnen`, aligns
 * it with the project's sources and runs a first check. Each edit goes through `Aendern`, which
 * applies the change, sets `_geaendert` and calls `Pruefe` again, so `_befunde` always belongs to
 * the current record. Most display properties (traffic lights, warning dots, blocked modes, the
 * reason Save is disabled) are recomputed on every read from `_befunde`, `_quellen` and `_satz`.
 */
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Der Dialog, mit dem ein Stromverbraucher sein Ladeprofil bekommt.
    ///
    /// Er spricht weder die Datenbank noch die Rechenkerne selbst an. Geladen wird ueber
    /// den uebergebenen `Oeffnen`, gespeichert ueber `Speichern`; geprueft wird ueber
    /// `Pruefen` und immer auf dem Satz, den du gerade siehst.
    /// </summary>
    public partial class LadeprofilDialog : ComponentBase, IDisposable
    {
        #region Parameter

        /// <summary>Der Stromverbraucher, zu dem das Profil gehoert.</summary>
        [Parameter]
        public int IdStromverbraucher { get; set; }

        /// <summary>Laedt das Profil zu einem Stromverbraucher. Liefert `null`, wenn er keins hat.</summary>
        [Parameter]
        public Func<int, LadeprofilSatz> Oeffnen { get; set; }

        /// <summary>Speichert den Satz und liefert die Speicherdaten.</summary>
        [Parameter]
        public Func<LadeprofilSatz, Ladespeicherdaten> Speichern { get; set; }

        /// <summary>Prueft den Satz, ohne ihn zu aendern. Die Ampel in den Reitern
        /// kommt aus dem Ergebnis.</summary>
        [Parameter]
        public Func<LadeprofilSatz, IReadOnlyList<Ladepruefbefund>> Pruefen { get; set; }

        /// <summary>Die Kurzvorschau des Satzes, den sie eingereicht bekommt.</summary>
        [Parameter]
        public Func<LadeprofilSatz, LadeVorschau> Vorschau { get; set; }

        /// <summary>Die Vorlagen, geliefert vom Aufrufer.</summary>
        [Parameter]
        public Func<IReadOnlyList<LadeVorlage>> Vorlagen { get; set; }

        /// <summary>Die Quellen des Projekts ‑ ob es PV-Anlagen und BHKW hat.
        /// Ohne Projekt ist das Ergebnis `null`; dann sind alle Quellen waehlbar.</summary>
        [Parameter]
        public Func<LadeProjektquellen> Projektquellen { get; set; }

        /// <summary>Skaliert den Lastgang des uebergebenen Satzes auf eine Jahressumme und gibt
        /// das Ergebnis zurueck: Satz oder Befund.</summary>
        [Parameter]
        public Func<LadeprofilSatz, double, LadeSummeergebnis> SummeAnwenden { get; set; }

        /// <summary>Legt eine neue Vorlage aus dem Profil an.</summary>
        [Parameter]
        public Func<LadeprofilSatz, string, Ladespeicherdaten> VorlageSpeichern { get; set; }

        /// <summary>Wird geloest, wenn der Dialog geschlossen wird.</summary>
        [Parameter]
        public EventCallback<Ladespeicherdaten> Geschlossen { get; set; }

        /// <summary>Wird geloest, sobald die Speicherdaten angenommen sind.</summary>
        [Parameter]
        public EventCallback<Ladespeicherdaten> Gespeichert { get; set; }

        #endregion

        #region Zustand

        /// <summary>Der Satz, den der Dialog bearbeitet. Er ist eine Kopie des geladenen Satzes.</summary>
        public LadeprofilSatz Satz => _satz;

        /// <summary>Die Befunde der letzten Pruefung.</summary>
        public IReadOnlyList<Ladepruefbefund> Befunde => _befunde;

        /// <summary>Die letzte Rueckmeldung des Dialogs ‑ Speicherfehler, Hinweis, erledigte Aktion.</summary>
        public string Meldung => _meldung;

        /// <summary>Der gerade gezeigte Reiter.</summary>
        public string AktiverReiter => _reiter;

        /// <summary>Die waehlbaren Lademodi mit ihren Texten.</summary>
        public IReadOnlyList<(int, string)> Modusstellungen => Modi;

        #endregion

        #region Start

        /// <summary>
        /// Blazor runs this once, before the first render, so every later handler can rely on
        /// `_satz` not being null and on `_befunde` having been filled once.
        /// </summary>
        protected override void OnInitialized()
        {
            // When `Oeffnen` is missing or returns null, the dialog starts from a new empty
            // `LadeprofilSatz`. In both cases it edits the result of `Kopie()`, not the returned
            // object.
            _satz = (Oeffnen?.Invoke(IdStromverbraucher) ?? new LadeprofilSatz()).Kopie();
            // A missing array or one whose length is not 12 is replaced by twelve weights of 1.0.
            // `Monatsname` and the month buttons depend on exactly twelve entries.
            if (_satz.Monatswerte == null || _satz.Monatswerte.Length != 12)
                _satz.Monatswerte = Enumerable.Repeat(1d, 12).ToArray();

            // A null result means catalog mode (see `Katalog`), and every later `_quellen` access
            // is guarded by that check.
            _quellen = Projektquellen?.Invoke();
            // When the project has exactly one source, its flag is set. Example: PV only sets
            // `QuellePv`, BHKW only sets `QuelleBhkw`. With both sources or neither, the loaded
            // flags stay as they are.
            if (_quellen is not null && _quellen.HatPv && !_quellen.HatBhkw)
                _satz.QuellePv = true;
            if (_quellen is not null && !_quellen.HatPv && _quellen.HatBhkw)
                _satz.QuelleBhkw = true;

            // The phase is kept in its own field instead of being derived each time, so a choice
            // of "frei" (3) in `PhaseWaehlen` survives even if the minimum power matches a stage.
            _phase = PhaseZu(_satz.LeistungMinKw);
            // The first check runs before any edit, so Save can already be disabled for a loaded
            // record that has errors. At this point the preview is computed only if `_reiter`
            // already holds "VORSCHAU".
            Pruefe();
            // Prefills the annual sum input from the preview. It stays null when there is no
            // `Vorschau` delegate or the preview has no result.
            _summeEingabe = SummeDerVorschau();
            // Registers the "Ladeprofil" mask with a delegate that reads `KiSicht()` lazily, the
            // result of `KiHaken()`, and an empty list of choice sources. The registration is
            // stored in `_kiMaske`.
            _kiMaske = KiMaskenanmeldung.Fuer<LadeprofilKiSicht>("Ladeprofil", () => KiSicht(), KiHaken(),
                Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        }

        #endregion

        #region Feld-Helfer

        /// <summary>Der Kontext unter der Überschrift: Katalog, neues Profil oder die Jahressumme.</summary>
        private string Kontext => Satz.Katalog ? WindowsFormsApplication1.MyResource.Resource.LAD_KONTEXT_KATALOG
            : Satz.IdStromverbraucher <= 0 ? WindowsFormsApplication1.MyResource.Resource.LAD_KONTEXT_NEU
            : String.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.LAD_KONTEXT_SUMME,
                Zahl(SummeDerVorschau() ?? 0, 0));

        /// <summary>Ob die Bezeichnung fest ist: bei einem ausgelieferten Satz.</summary>
        private bool BezeichnungFest => Satz.Ausgeliefert;

        /// <summary>Die Anzahl der Befunde je Art.</summary>
        private int FehlerZahl => _befunde.Count(b => b.Art == Ladebefundart.Fehler);
        /// <summary>
        /// Counts hints the same way `FehlerZahl` counts errors; `BefundText` shows both numbers.
        /// </summary>
        private int HinweisZahl => _befunde.Count(b => b.Art == Ladebefundart.Hinweis);

        /// <summary>Die Meldung überm Befundfenster: Zahlen plus der Reiter des ersten Fehlers.</summary>
        private string BefundText
        {
            get
            {
                // Only errors with a non-empty tab key are used to name a tab. Hints, and errors
                // without a tab, never appear in this text.
                Ladepruefbefund r = _befunde.FirstOrDefault(b => b.Art == Ladebefundart.Fehler && b.Reiter.Length > 0);
                // An unknown key also yields "", because `Reitertitel` falls back to an empty
                // string.
                string reiter = r is null ? "" : Reitertitel(r.Reiter);
                return String.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.LAD_MSG_BEFUNDE,
                    FehlerZahl, HinweisZahl, reiter);
            }
        }

        /// <summary>Alle Befunde als Liste; leer = alles klar.</summary>
        private IReadOnlyList<string> BefundListe => _befunde.Select(b => b.Text).ToList();

        /// <summary>Warum der Speichern-Knopf gesperrt ist: der erste Fehler, sonst `null`.</summary>
        public string OkSperrgrund {
            // Unlike `BefundText`, this takes the first error of any tab. Without errors it
            // returns null, and hints alone never disable Save.
            get { Ladepruefbefund b = _befunde.FirstOrDefault(b => b.Art == Ladebefundart.Fehler); return b is null ? null : String.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.LAD_OK_GESPERRT, b.Text); }
        }

        /// <summary>Der Warnpunkt eines Reiters, wenn er Befunde hat.</summary>
        private string Warnpunkt(string reiter) => _befunde.Any(b => b.Reiter == reiter) ? WindowsFormsApplication1.MyResource.Resource.LAD_REITER_WARNPUNKT : "";

        /// <summary>
        /// A tab is shown as a warning only if it has an error. Hints alone leave it Normal, while
        /// `Warnpunkt` already shows a dot for any finding on the tab.
        /// </summary>
        private Statusstufe Stufe(string reiter) => _befunde.Any(b => b.Reiter == reiter && b.Art == Ladebefundart.Fehler)
            ? Statusstufe.Warnung : Statusstufe.Normal;

        /// <summary>
        /// Turns the internal tab keys into resource titles. The keys must match the `Reiter`
        /// values that `Pruefen` returns, and any other key gives "".
        /// </summary>
        private static string Reitertitel(string reiter) => reiter switch
        {
            "FAHRZEUGE" => WindowsFormsApplication1.MyResource.Resource.LAD_REITER_FAHRZEUGE,
            "LADEN" => WindowsFormsApplication1.MyResource.Resource.LAD_REITER_LADEN,
            "STANDZEITEN" => WindowsFormsApplication1.MyResource.Resource.LAD_REITER_STANDZEITEN,
            "KALENDER" => WindowsFormsApplication1.MyResource.Resource.LAD_REITER_KALENDER,
            "VORSCHAU" => WindowsFormsApplication1.MyResource.Resource.LAD_REITER_VORSCHAU,
            _ => "",
        };

        /// <summary>Eine Rueckmeldung mit ihrer Stufe.</summary>
        private void Melden(string text, WarnStufe stufe) { _meldung = text ?? ""; _meldungStufe = stufe; }

        /// <summary>Eine Aenderung uebernehmen: das Profil ist geaendert und wird neu geprueft.</summary>
        private void Aendern(Action aenderung)
        {
            // The order matters: the change runs first, so `Pruefe` then checks the changed
            // record. If the change throws, neither `_geaendert` nor the findings are updated.
            aenderung();
            _geaendert = true;
            Pruefe();
        }

        /// <summary>Die Befunde holen; auf dem Vorschaureiter auch die Vorschau.</summary>
        private void Pruefe()
        {
            // Without a `Pruefen` delegate, or when it returns null, the list is empty. The dialog
            // then counts as error-free and `OkSperrgrund` stays null.
            _befunde = Pruefen?.Invoke(_satz) ?? Array.Empty<Ladepruefbefund>();
            // The preview is recomputed here only while the preview tab is open. On other tabs
            // `_vorschau` keeps its old value until `BeiReiter` opens the tab again.
            if (_reiter == "VORSCHAU") _vorschau = Vorschau?.Invoke(_satz);
        }

        /// <summary>Einen Reiter aufmachen. Die Vorschau wird dabei neu gerechnet.</summary>
        private void BeiReiter(string r)
        {
            _reiter = r;
            // Switching to the preview tab always recomputes it, because edits made on other tabs
            // did not refresh `_vorschau`.
            if (r == "VORSCHAU") VorschauRechnen();
        }

        /// <summary>Die Vorschau fuer den aktuellen Satz neu rechnen.</summary>
        private void VorschauRechnen()
        {
            // A missing `Vorschau` delegate sets `_vorschau` to null.
            _vorschau = Vorschau?.Invoke(_satz);
        }

        /// <summary>Die Jahressumme der Vorschau; `null`, wenn es keine Vorschau gibt.</summary>
        private double? SummeDerVorschau() => Vorschau?.Invoke(_satz)?.JahressummeKwh;

        #endregion

        #region Modus und Quellen

        /// <summary>Ohne Projektquellen wird im Katalog gearbeitet.</summary>
        private bool Katalog => _quellen is null;

        /// <summary>
        /// PV mode and MinPv need some source in the project: PV or BHKW. In catalog mode they are
        /// always allowed.
        /// </summary>
        private bool PvMoeglich => Katalog || _quellen.HatPv || _quellen.HatBhkw;

        /// <summary>
        /// NurPv needs the PV source itself; a BHKW does not count here.
        /// </summary>
        private bool NurPvMoeglich => Katalog || _quellen.HatPv;

        /// <summary>Ob der PV-Modus auf das BHKW zurueckgreift.</summary>
        private bool MitBhkwVorrang
        {
            get
            {
                // In catalog mode the plain PV text and help are always used.
                if (Katalog) return false;
                // When the project has PV and the record uses it, PV mode does not fall back.
                // Example: a project with PV and BHKW gives false while `QuellePv` is set and true
                // while it is not; a project with only BHKW always gives true.
                if (_quellen.HatPv && _satz.QuellePv) return false;
                return _quellen.HatBhkw;
            }
        }

        /// <summary>
        /// Every value other than the three PV modes, including unknown ones, is shown as Sofort.
        /// </summary>
        private string ModusText(Lademodus m) => m switch
        {
            Lademodus.Pv => MitBhkwVorrang ? WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_PV_BHKW : WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_PV,
            Lademodus.NurPv => WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_NUR_PV,
            Lademodus.MinPv => WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_MIN_PV,
            _ => WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_SOFORT,
        };

        /// <summary>Die anzeigbaren Modi; ein gesperrter Modus bleibt nur, wenn er schon gewaehlt ist.</summary>
        private IReadOnlyList<(int Wert, string Text)> Modi
        {
            get
            {
                List<(int, string)> liste = new List<(int, string)>();
                // A blocked mode stays listed only if the record already uses it, so the select
                // can still show the current value. The order is Pv, MinPv, NurPv, and Sofort is
                // always last and always present.
                if (PvMoeglich || _satz.Modus == Lademodus.Pv)
                    liste.Add(((int)Lademodus.Pv, ModusText(Lademodus.Pv)));
                if (PvMoeglich || _satz.Modus == Lademodus.MinPv)
                    liste.Add(((int)Lademodus.MinPv, ModusText(Lademodus.MinPv)));
                if (NurPvMoeglich || _satz.Modus == Lademodus.NurPv)
                    liste.Add(((int)Lademodus.NurPv, ModusText(Lademodus.NurPv)));
                liste.Add(((int)Lademodus.Sofort, ModusText(Lademodus.Sofort)));
                return liste;
            }
        }

        /// <summary>Die gesperrten Modi mit ihrem Hinweis; `null`, wenn keiner gesperrt ist.</summary>
        private IReadOnlyDictionary<int, string> ModiGesperrt
        {
            get
            {
                Dictionary<int, string> gesperrt = new Dictionary<int, string>();
                // Each blocked mode gets the same note, and the conditions mirror those in `Modi`
                // and `ModusWaehlen`.
                if (!PvMoeglich) gesperrt[(int)Lademodus.Pv] = WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_MODUS_GESPERRT;
                if (!PvMoeglich) gesperrt[(int)Lademodus.MinPv] = WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_MODUS_GESPERRT;
                if (!NurPvMoeglich) gesperrt[(int)Lademodus.NurPv] = WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_MODUS_GESPERRT;
                // Returns null rather than an empty dictionary when nothing is blocked.
                return gesperrt.Count == 0 ? null : gesperrt;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, so the PV help follows `MitBhkwVorrang` as the
        /// source flag changes.
        /// </summary>
        private IReadOnlyDictionary<int, string> ModusHilfen => new Dictionary<int, string>
        {
            [(int)Lademodus.Pv] = MitBhkwVorrang ? WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_PV_BHKW_HILFE : WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_PV_HILFE,
            [(int)Lademodus.MinPv] = WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_MIN_PV_HILFE,
            [(int)Lademodus.NurPv] = WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_NUR_PV_HILFE,
            [(int)Lademodus.Sofort] = WindowsFormsApplication1.MyResource.Resource.LAD_MODUS_SOFORT_HILFE,
        };

        /// <summary>Der Hinweis, wenn dem Projekt Quellen fehlen.</summary>
        private string ModusHinweis
        {
            get
            {
                // Catalog mode gets no note. A project with neither source gets the "no source"
                // note, one with only BHKW gets the "no PV" note, and one with PV gets none.
                if (Katalog) return null;
                if (!_quellen.HatPv && !_quellen.HatBhkw) return WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_OHNE_QUELLE;
                return _quellen.HatPv ? null : WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_OHNE_PV;
            }
        }

        private void ModusWaehlen(int? id)
        {
            // A cleared selection (null) changes nothing.
            if (id is not int wert) return;
            Lademodus modus = (Lademodus)wert;
            // `&&` binds tighter than `||`. The test therefore reads: (Pv or MinPv while
            // `PvMoeglich` is false) or (NurPv while `NurPvMoeglich` is false).
            if ((modus == Lademodus.Pv || modus == Lademodus.MinPv) && !PvMoeglich || modus == Lademodus.NurPv && !NurPvMoeglich)
            {
                // A blocked choice only shows a hint. The record, `_geaendert` and the findings
                // stay as they were.
                Melden(WindowsFormsApplication1.MyResource.Resource.LAD_HINWEIS_MODUS_GESPERRT, WarnStufe.Hinweis);
                return;
            }
            Aendern(() => _satz.Modus = modus);
        }

        /// <summary>
        /// True for Sofort, NurPv and any other value that is neither Pv nor MinPv.
        /// </summary>
        private bool NurReserveUndHoechst => _satz.Modus != Lademodus.Pv && _satz.Modus != Lademodus.MinPv;

        /// <summary>
        /// The sources can be chosen freely only in catalog mode or when the project has both. With
        /// one source, OnInitialized has already set that source's flag.
        /// </summary>
        private bool QuellenWaehlbar => Katalog || _quellen.HatPv && _quellen.HatBhkw;

        /// <summary>Die Zeile mit den Quellen des Projekts.</summary>
        private string QuellenZeile
        {
            get
            {
                // In catalog mode the fixed catalog text is used and no project sources are
                // listed.
                if (Katalog) return WindowsFormsApplication1.MyResource.Resource.LAD_QUELLE_KATALOG;
                List<string> namen = new List<string>();
                if (_quellen.HatPv) namen.Add(WindowsFormsApplication1.MyResource.Resource.LAD_QUELLE_NAME_PV);
                if (_quellen.HatBhkw) namen.Add(WindowsFormsApplication1.MyResource.Resource.LAD_QUELLE_NAME_BHKW);
                // The names are joined with ", ", and the "none" text takes their place when the
                // project has neither source.
                return String.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.LAD_QUELLEN_PROJEKT,
                    namen.Count == 0 ? WindowsFormsApplication1.MyResource.Resource.LAD_QUELLE_KEINE : String.Join(", ", namen));
            }
        }

        #endregion

        #region Phasen und Ladearten

        /// <summary>
        /// Values 0 to 2 are the indexes that `PhaseZu` returns into `LEISTUNG_MIN_STUFEN_KW`.
        /// Value 3 is "frei", which `PhaseZu` returns when nothing matches.
        /// </summary>
        private static IReadOnlyList<(int, string)> Phasen => new (int, string)[]
        {
            (0, WindowsFormsApplication1.MyResource.Resource.LAD_PHASEN_DREI),
            (1, WindowsFormsApplication1.MyResource.Resource.LAD_PHASEN_EIN),
            (2, WindowsFormsApplication1.MyResource.Resource.LAD_PHASEN_DREI_11),
            (3, WindowsFormsApplication1.MyResource.Resource.LAD_PHASEN_FREI),
        };

        /// <summary>
        /// Reads the stored field and does not derive it from `LeistungMinKw`; see `PhaseWaehlen`.
        /// </summary>
        private int? Phase => _phase;

        /// <summary>Die Phasenstufe zu einer Mindestleistung; 3 = frei.</summary>
        public static int PhaseZu(double kw)
        {
            // Compares with a tolerance of 1e-9, so stored doubles that differ only by rounding
            // still match a stage.
            for (int i = 0; i < LadeFestwerte.LEISTUNG_MIN_STUFEN_KW.Length; i++)
                if (Math.Abs(kw - LadeFestwerte.LEISTUNG_MIN_STUFEN_KW[i]) < 1e-9) return i;
            return 3;
        }

        private void PhaseWaehlen(int? p)
        {
            _phase = p;
            // Only an index of a stage writes a new minimum power. "frei" (3) or null just updates
            // `_phase` and leaves the kW value alone, so this path does not start a new check.
            if (p is int i && i >= 0 && i < LadeFestwerte.LEISTUNG_MIN_STUFEN_KW.Length)
                Aendern(() => _satz.LeistungMinKw = LadeFestwerte.LEISTUNG_MIN_STUFEN_KW[i]);
        }

        /// <summary>
        /// As with `Phasen`, 0 to 2 are indexes into `LADESTUFEN_AC_KW` and 3 is "frei".
        /// </summary>
        public static IReadOnlyList<(int, string)> Ladearten => new (int, string)[]
        {
            (0, WindowsFormsApplication1.MyResource.Resource.LAD_LADEART_AC_EIN),
            (1, WindowsFormsApplication1.MyResource.Resource.LAD_LADEART_AC_11),
            (2, WindowsFormsApplication1.MyResource.Resource.LAD_LADEART_AC_22),
            (3, WindowsFormsApplication1.MyResource.Resource.LAD_LADEART_FREI),
        };

        /// <summary>Die Ladeart zu einer Hoechstleistung; 3 = frei.</summary>
        public static int LadeartZu(double kw)
        {
            // Same 1e-9 match as `PhaseZu`, here against the AC stages for maximum power.
            for (int i = 0; i < LadeFestwerte.LADESTUFEN_AC_KW.Length; i++)
                if (Math.Abs(kw - LadeFestwerte.LADESTUFEN_AC_KW[i]) < 1e-9) return i;
            return 3;
        }

        /// <summary>
        /// Unlike `Phase`, this is derived from `LeistungMaxKw` on each read, so it shows "frei"
        /// only when the stored maximum matches no stage.
        /// </summary>
        private int? Ladeart => LadeartZu(_satz.LeistungMaxKw);

        private void LadeartWaehlen(int? art)
        {
            // A cleared selection is ignored.
            if (art is not int wahl) return;
            if (wahl >= 0 && wahl < LadeFestwerte.LADESTUFEN_AC_KW.Length)
            {
                // `kw` is taken outside the lambda, so the closure uses the chosen stage's value.
                double kw = LadeFestwerte.LADESTUFEN_AC_KW[wahl];
                Aendern(() =>
                {
                    _satz.LeistungMaxKw = kw;
                    // If the minimum power would be above the new maximum, it is reset to 1.4 and
                    // `_phase` is derived again, so the phase select follows the new minimum.
                    if (_satz.LeistungMinKw > kw)
                    {
                        _satz.LeistungMinKw = 1.4;
                        _phase = PhaseZu(_satz.LeistungMinKw);
                    }
                });
                // After a stage is chosen, the "frei" branch below must not run.
                return;
            }
            // Choosing "frei" when the maximum is already off-stage changes nothing. Otherwise the
            // maximum is set to 50, which is neither checked against `LADESTUFEN_AC_KW` nor
            // against the minimum.
            if (wahl == 3 && Ladeart != 3)
                Aendern(() => _satz.LeistungMaxKw = 50);
        }

        #endregion

        #region Standzeiten und Leistungsgrenzen

        /// <summary>
        /// The short day names come from one comma-separated resource and are split again on each
        /// read.
        /// </summary>
        private IReadOnlyList<string> Tage => WindowsFormsApplication1.MyResource.Resource.LAD_TAGE_KURZ.Split(',');

        /// <summary>
        /// Day numbers are 1-based: the first name gets 1.
        /// </summary>
        private IReadOnlyList<(int, string)> TagEintraege => Tage.Select((t, i) => (i + 1, t)).ToList();

        /// <summary>
        /// Days outside the list show as plain numbers in the invariant culture. Example: 0 or 8
        /// with seven names gives "0" or "8".
        /// </summary>
        private string TagText(int tag) => tag < 1 || tag > Tage.Count
            ? tag.ToString(CultureInfo.InvariantCulture)
            : Tage[tag - 1];

        /// <summary>Je Standzeitenzeile mit Befund: ob darunter ein Fehler ist.</summary>
        private IReadOnlyDictionary<int, bool> Zeilenbefunde
        {
            get
            {
                Dictionary<int, bool> zeilen = new Dictionary<int, bool>();
                // Only findings on the standzeiten tab count. One finding may mark two rows,
                // through `Zeile` and `ZweiteZeile`.
                foreach (Ladepruefbefund befund in _befunde.Where(b => b.Reiter == "STANDZEITEN"))
                {
                    foreach (int? zeile in new[] { befund.Zeile, befund.ZweiteZeile })
                    {
                        if (zeile is int n)
                            zeilen[n] = zeilen.TryGetValue(n, out bool fehler) && fehler || befund.Art == Ladebefundart.Fehler;
                    }
                }
                return zeilen;
            }
        }

        private string AmpelKlasse(int n)
        {
            // A row without a finding is ok, true means error and false means a hint only;
            // `AmpelText` uses the same three cases.
            if (!Zeilenbefunde.TryGetValue(n, out bool fehler)) return "epos-ladeprofil-ampel epos-ladeprofil-ampel--ok";
            return fehler ? "epos-ladeprofil-ampel epos-ladeprofil-ampel--fehler" : "epos-ladeprofil-ampel epos-ladeprofil-ampel--hinweis";
        }

        private string AmpelText(int n)
        {
            if (!Zeilenbefunde.TryGetValue(n, out bool fehler)) return WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_OK;
            return fehler ? WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_FEHLER : WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_HINWEIS;
        }

        /// <summary>Die Energie, die alle Fahrzeuge fuer die Fahrstrecke einer Zeile brauchen.</summary>
        private double Fahrenergie(StandzeitZeile z) => _satz.Anzahl * Math.Max(0, z.FahrstreckeKm) * _satz.VerbrauchKwhJe100Km / 100;

        /// <summary>Die Ladezeit fuer eine Zeile, begrenzt durch die Leistungsgrenze.</summary>
        private double Ladezeit(StandzeitZeile z)
        {
            // The combined power of all vehicles, cut to the load limit when that limit is set and
            // above 0.
            double leistung = _satz.Anzahl * _satz.LeistungMaxKw;
            if (_satz.LeistungsgrenzeKw is double grenze && grenze > 0)
                leistung = Math.Min(leistung, grenze);
            // `!(x > 0)` also catches NaN. A zero, negative or NaN power or efficiency gives 0
            // instead of dividing by it.
            if (!(leistung > 0) || !(_satz.Wirkungsgrad > 0)) return 0;
            // Example: 2 vehicles at 11 kW with a 15 kW limit give 15. With 50 km and 20 kWh per
            // 100 km, `Fahrenergie` is 2·50·20/100 = 20 kWh, and 20 / (15·0.9) ≈ 1.48.
            return Fahrenergie(z) / (leistung * _satz.Wirkungsgrad);
        }

        /// <summary>Je Leistungsgrenzenzeile mit Befund: ob darunter ein Fehler ist.</summary>
        private IReadOnlyDictionary<int, bool> Grenzbefunde
        {
            get
            {
                Dictionary<int, bool> zeilen = new Dictionary<int, bool>();
                // These rows are chosen by finding code, not by tab, and only `Zeile` is read.
                foreach (Ladepruefbefund befund in _befunde.Where(b => b.Code == Ladebefundcode.GZ_RASTER || b.Code == Ladebefundcode.GZ_UNTER_MIN))
                {
                    if (befund.Zeile is int n)
                        zeilen[n] = zeilen.TryGetValue(n, out bool fehler) && fehler || befund.Art == Ladebefundart.Fehler;
                }
                return zeilen;
            }
        }

        private string GrenzAmpelKlasse(int n)
        {
            // Same three states as `AmpelKlasse`, keyed by the load limit row.
            if (!Grenzbefunde.TryGetValue(n, out bool fehler)) return "epos-ladeprofil-ampel epos-ladeprofil-ampel--ok";
            return fehler ? "epos-ladeprofil-ampel epos-ladeprofil-ampel--fehler" : "epos-ladeprofil-ampel epos-ladeprofil-ampel--hinweis";
        }

        private string GrenzAmpelText(int n)
        {
            if (!Grenzbefunde.TryGetValue(n, out bool fehler)) return WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_OK;
            return fehler ? WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_FEHLER : WindowsFormsApplication1.MyResource.Resource.LAD_AMPEL_HINWEIS;
        }

        private void GrenzfensterHinzufuegen()
        {
            Aendern(() =>
            {
                // New windows get days 1 to 5, hours 17 to 20 and 4.2 per vehicle, with at least
                // one vehicle counted. Example: 3 vehicles give 12.6, and 0 vehicles give 4.2.
                _satz.Leistungsgrenzen.Add(new GrenzfensterZeile
                {
                    TagVon = 1,
                    TagBis = 5,
                    StundeVon = 17,
                    StundeBis = 20,
                    GrenzeKw = 4.2 * Math.Max(1, _satz.Anzahl),
                });
                // Selects the new window with its 1-based number, which equals the new count.
                _grenzZeile = _satz.Leistungsgrenzen.Count;
            });
        }

        private void GrenzfensterEntfernen()
        {
            // The selection is 1-based and must name an existing row. Otherwise nothing happens.
            if (_grenzZeile is not int n || n < 1 || n > _satz.Leistungsgrenzen.Count) return;
            Aendern(() => _satz.Leistungsgrenzen.RemoveAt(n - 1));
            // The selection is cleared because the removed number may now point to another row or
            // to none.
            _grenzZeile = null;
        }

        private void StandzeitHinzufuegen()
        {
            Aendern(() =>
            {
                // The new row's days and minutes are fixed defaults. Its distance is left at the
                // class's default.
                _satz.Standzeiten.Add(new StandzeitZeile
                {
                    AnkunftTag = 1,
                    AnkunftMinute = 1080,
                    AbfahrtTag = 2,
                    AbfahrtMinute = 420,
                });
                // As with load limits, the new row is selected by its 1-based number.
                _zeile = _satz.Standzeiten.Count;
            });
        }

        private void StandzeitEntfernen()
        {
            if (_zeile is not int n || n < 1 || n > _satz.Standzeiten.Count) return;
            Aendern(() => _satz.Standzeiten.RemoveAt(n - 1));
            _zeile = null;
        }

        /// <summary>Uebertraegt die Montagszeilen auf Dienstag bis Freitag.</summary>
        private void WieMontag()
        {
            // The day-1 rows are collected before the list changes, so the copies come from the
            // state before the call.
            List<StandzeitZeile> montag = _satz.Standzeiten.Where(s => s.AnkunftTag == 1).ToList();
            if (montag.Count == 0)
            {
                Melden(WindowsFormsApplication1.MyResource.Resource.LAD_HINW_WIE_MONTAG_LEER, WarnStufe.Hinweis);
                return;
            }
            Aendern(() =>
            {
                // Rows arriving on days 2 to 5 are removed first, so repeated calls replace those
                // days instead of adding duplicates. Day-1 rows and rows arriving on 6 or 7 are
                // kept.
                _satz.Standzeiten.RemoveAll(s => s.AnkunftTag >= 2 && s.AnkunftTag <= 5);
                for (int tag = 2; tag <= 5; tag++)
                {
                    foreach (StandzeitZeile vorbild in montag)
                    {
                        StandzeitZeile kopie = vorbild.Kopie();
                        int versatz = tag - 1;
                        // Both days are shifted by the offset and wrapped into 1 to 7. Example:
                        // arrival 1 and departure 2 at `tag` 5 become 5 and 6, and a departure of
                        // 7 shifted by 1 becomes 1.
                        kopie.AnkunftTag = (vorbild.AnkunftTag - 1 + versatz) % 7 + 1;
                        kopie.AbfahrtTag = (vorbild.AbfahrtTag - 1 + versatz) % 7 + 1;
                        _satz.Standzeiten.Add(kopie);
                    }
                }
                // The rows are sorted by `AnkunftWoche`. `List.Sort` is not stable, so rows with
                // equal keys may change order.
                _satz.Standzeiten.Sort((a, b) => a.AnkunftWoche.CompareTo(b.AnkunftWoche));
            });
            // The selection is cleared because the row numbers have moved.
            _zeile = null;
        }

        #endregion

        #region Summe und Monate

        /// <summary>Verteilt die eingegebene Fahrleistung als Jahressumme auf die Standzeiten.</summary>
        private void FahrleistungVerteilen()
        {
            // Nothing happens without an entered distance, a `SummeAnwenden` delegate or a
            // positive efficiency. The last check keeps the division below from using zero.
            if (_fahrleistung is not double km || SummeAnwenden == null || !(_satz.Wirkungsgrad > 0)) return;
            // Scaling uses a copy with all distances set to 0, and `_satz` stays as it is until
            // `Anwenden` accepts a result.
            LadeprofilSatz basis = _satz.Kopie();
            foreach (StandzeitZeile zeile in basis.Standzeiten)
                zeile.FahrstreckeKm = 0;
            // Yearly distance times vehicles times consumption, divided by efficiency. Example:
            // 10000 km, 2 vehicles, 20 kWh per 100 km and 0.9 give 10000·2·20/100 = 4000, and
            // 4000/0.9 ≈ 4444 kWh.
            double kwh = km * _satz.Anzahl * _satz.VerbrauchKwhJe100Km / 100 / _satz.Wirkungsgrad;
            Anwenden(basis, kwh);
        }

        /// <summary>Skaliert den Satz auf die eingegebene Jahressumme.</summary>
        private void SummeSkalieren()
        {
            // An empty sum input is ignored.
            if (_summeEingabe is double kwh)
                Anwenden(_satz, kwh);
        }

        private void Anwenden(LadeprofilSatz basis, double kwh)
        {
            // Without the delegate, `ergebnis` is null and the method returns without any message.
            LadeSummeergebnis ergebnis = SummeAnwenden?.Invoke(basis, kwh);
            if (ergebnis?.Satz == null)
            {
                // A result without a record leaves the record unchanged and only shows its finding
                // as a warning, if there is one.
                if (ergebnis?.Befund is not null)
                    Melden(ergebnis.Befund.Text, WarnStufe.Warnung);
                return;
            }
            // The dialog keeps a copy of the result. The swap runs inside `Aendern`, so the new
            // record is marked changed and checked again. `_phase` is not derived again here.
            Aendern(() => _satz = ergebnis.Satz.Kopie());
            // The input shows the preview's sum for the new record and falls back to the requested
            // kWh when there is no preview.
            _summeEingabe = SummeDerVorschau() ?? kwh;
            Melden(String.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.LAD_MSG_SUMME_GESETZT,
                Zahl(_summeEingabe ?? kwh, 0)), WarnStufe.Hinweis);
        }

        /// <summary>
        /// `m` is 0-based: 0 gives the first month's short name in the current culture.
        /// </summary>
        private static string Monatsname(int m) => CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(m + 1);

        private void MonateGleich()
        {
            // Resets all twelve weights to 1.0, the same as the start value in OnInitialized.
            Aendern(() => _satz.Monatswerte = Enumerable.Repeat(1d, 12).ToArray());
        }

        private void MonateWinter()
        {
            // `ToArray` gives the record a new array, so later edits to `Monatswerte` do not write
            // into `Winterzuschlag`.
            Aendern(() => _satz.Monatswerte = LadeMonatsgewichte.Winterzuschlag.ToArray());
        }

        #endregion
    }
}
