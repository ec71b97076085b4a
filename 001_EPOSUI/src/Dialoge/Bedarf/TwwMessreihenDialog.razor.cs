/*
 * Blazor dialog for maintaining measurement series. It shows the inventory returned by the Stand
 * callback and lets the user pick a file and set input options. A cancellable background check
 * produces the report that decides whether an import may start. Import and delete run through
 * caller callbacks, each behind a yes/no question where needed, and end in Uebernehmen, which
 * replaces the inventory with the one the callback returns. Only the newest check's token source
 * is held in _pruefLauf, and older runs recognise by reference that they were replaced. On close,
 * Geschlossen receives whether any import or deletion succeeded.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Wartung der Messreihen. Die Dateiauswahl wird vom Aufrufer gereicht; Einlesen und Löschen
    /// gehen über Rueckgaben.
    /// </summary>
    public partial class TwwMessreihenDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Has the same value as the Id of the header option in Groessen.
        /// </summary>
        private const int GROESSE_AUS_KOPF = 0;

        /// <summary>
        /// Every callback is nullable, and each use checks for null first. A missing Stand yields
        /// an empty inventory. A missing Pruefen yields no report. A missing Einspielen, Loeschen
        /// or DateiWaehlen makes the action do nothing.
        /// </summary>
        [Parameter] public Func<TwwMessreihenstandDaten>? Stand { get; set; }
        [Parameter] public Func<string, Task<string?>>? DateiWaehlen { get; set; }
        /// <summary>
        /// Gets the path, a copy of the input and a token. Cancellation must surface as
        /// OperationCanceledException. Any other exception becomes an aborted report.
        /// </summary>
        [Parameter] public Func<string, TwwMessreiheneingabeDaten, CancellationToken,
            Task<TwwMessreihenpruefungDaten>>? Pruefen { get; set; }
        [Parameter] public Func<string, TwwMessreiheneingabeDaten, TwwMessreihenergebnisDaten>? Einspielen { get; set; }
        [Parameter] public Func<string, TwwMessreihenergebnisDaten>? Loeschen { get; set; }
        [Parameter] public GanglinienFormatwege Formatwege { get; set; } = null!;
        [Parameter] public Func<TwwMessreiheneingabeDaten, GanglinienImportFormat>? Messformat { get; set; }
        /// <summary>
        /// Receives _geaendert, which is true once any import or deletion came back with Ok.
        /// </summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        [Parameter] public TwwMessreihenTexte Texte { get; set; } = new();

        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Brauchwasser_Messreihen.btn_Help";
        [Parameter] public bool TitelAnzeigen { get; set; } = true;

        [Parameter] public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;
        [Parameter] public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;

        /// <summary>
        /// Together with firstRender, this makes the focus call in OnAfterRenderAsync run at most
        /// once.
        /// </summary>
        private bool _ersterAufbau = true;
        private ElementReference _wurzel;

        private TwwMessreihenstandDaten _stand = new();
        private TwwMessreiheneingabeDaten _eingabe = new();
        /// <summary>
        /// Null means there is no usable check result. It is set by PruefungLaufen, or rebuilt by
        /// Uebernehmen to keep hints visible after an import.
        /// </summary>
        private TwwMessreihenpruefungDaten? _bericht;
        private bool _geaendert;
        /// <summary>
        /// When present and Bereit, BeiDatei reads a format preview through it. OptionenOffen also
        /// derives from it, which blocks Escape.
        /// </summary>
        private GanglinienFormatLauf? _formatLauf;

        /// <summary>
        /// Empty means no file is chosen. It is cleared after a successful import and when the
        /// format is rejected.
        /// </summary>
        private string _pfad = "";
        private string _meldung = "";
        private WarnStufe _stufe = WarnStufe.Warnung;
        private string _status = "";
        /// <summary>
        /// Holds the Bezeichnung of the selected series, or empty for none. Comparison is ordinal,
        /// and it is reset whenever the inventory no longer contains that name.
        /// </summary>
        private string _gewaehlt = "";
        private string _vorschau = "";

        private bool _frageOffen;
        private string _frage = "";
        /// <summary>
        /// Non-empty means the open question is about deleting this series. Empty means it asks
        /// about replacing an existing series on import.
        /// </summary>
        private string _frageLoeschen = "";

        /// <summary>
        /// Non-null while a check runs. It also serves as the identity of the newest run.
        /// </summary>
        private CancellationTokenSource? _pruefLauf;
        /// <summary>
        /// Set true when a text-field edit leaves an existing report standing instead of starting a
        /// new check.
        /// </summary>
        private bool _berichtOffen;

        private KiMaskenanmeldung? _kiMaske;
        private TwwMessreihenKiSicht? _kiSicht;

        public string Vorschau => _vorschau;
        public bool OptionenOffen => _formatLauf?.EtwasOffen == true;
        public bool PruefungLaeuft => _pruefLauf != null;

        public TwwMessreihenstandDaten Standanzeige => _stand;
        public TwwMessreihenpruefungDaten? Bericht => _bericht;

        public string Status => _status;
        public string Meldung => _meldung;
        public bool FrageOffen => _frageOffen;
        public string Fragetext => _frage;
        public string Gewaehlte => _gewaehlt;

        /// <summary>Einspielen läuft los: eine Datei, keine laufende Prüfung, ein Bericht ohne Abbruch.</summary>
        private bool Einspielbar => _pfad.Length > 0 && !PruefungLaeuft && _bericht != null && !_bericht.Abgebrochen;
        /// <summary>
        /// Checked in the same order as Einspielbar. A missing report falls back to
        /// PruefungAbgebrochen, while an aborted report shows its own Abbruch text.
        /// </summary>
        private string Einspielgrund =>
            _pfad.Length == 0 ? Texte.KeineDatei
            : PruefungLaeuft ? Texte.PruefungLaeuft
            : _bericht?.Abbruch ?? Texte.PruefungAbgebrochen;

        /// <summary>Die Bezeichnung, unter der eingespielt würde.</summary>
        private string Zielbezeichnung => _eingabe.Bezeichnung.Trim().Length > 0
            ? _eingabe.Bezeichnung.Trim()
            : _bericht?.Bezeichnung ?? "";

        /// <summary>Wird unter der Zielbezeichnung überschrieben — für die Frage vor dem Einspielen.</summary>
        private bool ErsetztVorhandene
        {
            // If the user typed a different target name than the report's, the inventory is
            // searched for that name directly. Otherwise the report's own flag is trusted.
            // Example: the report says "X", the user typed "Y", and the inventory contains "Y", so
            // the result is true.
            get
            {
                if (_bericht == null) return false;
                if (!string.Equals(Zielbezeichnung, _bericht.Bezeichnung, StringComparison.Ordinal))
                    return Zielbezeichnung.Length > 0 && _stand.Reihen
                        .Any(r => string.Equals(r.Bezeichnung, Zielbezeichnung, StringComparison.Ordinal));
                return _bericht.ErsetztVorhandene;
            }
        }

        private bool Gewaehlt(TwwMessreiheDaten r) => string.Equals(r.Bezeichnung, _gewaehlt, StringComparison.Ordinal);

        /// <summary>Die Optionen mit ihren festen Kennzahlen.</summary>
        private IReadOnlyList<(int Id, string Bezeichnung)> Groessen =>
        [
            (0, Texte.GroesseKopf),
            (1, Texte.GroesseEnergie),
            (2, Texte.GroesseVolumen),
            (3, Texte.GroesseLeistung)
        ];

        /// <summary>Die Optionen mit ihren festen Kennzahlen.</summary>
        private IReadOnlyList<(int Id, string Bezeichnung)> Zeitrechnungen =>
        [
            (0, Texte.ZeitOrtszeit),
            (1, Texte.ZeitNormalzeit)
        ];

        // -----------------------------------------------------------------
        // Lebenszyklus
        // -----------------------------------------------------------------

        protected override void OnInitialized()
        {
            // Loads the inventory before registration, so the AI view reads current data from the
            // start.
            StandLaden();

            // The view is built lazily on first request. The hook lets the registration trigger a
            // re-render on the renderer's context.
            _kiMaske = KiMaskenanmeldung.Fuer<TwwMessreihenKiSicht>(
                "Form_Brauchwasser_Messreihen", () => KiSicht(), KiHaken());
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            // Gives the root element focus once after the first render so keyboard handling works
            // at once. preventScroll keeps the page position.
            await _wurzel.FocusAsync(preventScroll: true);
        }

        public void Dispose()
        {
            // Unregisters the AI view and abandons any running check. Disposing its token source
            // is left to PruefungLaufen.
            _kiMaske?.Dispose();
            PruefungVerwerfen();
        }

        /// <summary>Vorgabe des Bestands holen. Die angezeigte Reihe bleibt, solange sie noch da ist.</summary>
        private void StandLaden()
        {
            _stand = Stand?.Invoke() ?? new TwwMessreihenstandDaten();
            // Keeps the selection only while a series of that name still exists.
            if (_gewaehlt.Length > 0 && !_stand.Reihen.Any(Gewaehlt)) _gewaehlt = "";
        }

        // -----------------------------------------------------------------
        // Eingabe
        // -----------------------------------------------------------------

        /// <summary>Die Eingabe ändern. <paramref name="neuPruefen"/> bei Textfeldern aus —
        /// keine Prüfung je Tastenschlag; Kombifeld, Zahlfeld und Optionsfeld prüfen neu.</summary>
        private void EingabeSetzen(Action<TwwMessreiheneingabeDaten> setzen, bool neuPruefen = true)
        {
            setzen(_eingabe);
            // Any edit clears the current message.
            _meldung = "";
            // Without a new check the old report stays, and _berichtOffen records whether there is
            // one.
            if (neuPruefen) Pruefung(); else _berichtOffen = _bericht != null;
        }

        private async Task<string?> DateiWahl(string filter)
            => DateiWaehlen == null ? null : await DateiWaehlen(filter);

        /// <summary>Neue Datei, darum neu prüfen — auch hier im Hintergrund, damit Optionen und
        /// Schritt derweil erreichbar bleiben. Ein leerer Pfad leert die Vorschau.</summary>
        private async Task BeiDatei(string? pfad)
        {
            // Treats a null path from the file picker like an empty one.
            pfad ??= "";
            // A preview is read only if a path, a format callback and a ready format run all
            // exist. In every other case the preview is emptied.
            if (pfad.Length > 0 && Messformat != null && _formatLauf != null && _formatLauf.Bereit)
            {
                // Passes a copy so later edits of _eingabe do not affect the read.
                var ergebnis = await _formatLauf.Lesen(pfad, Messformat(_eingabe.Kopie()));
                // Returns without touching any state, so the newer run's result wins.
                if (ergebnis == null) return;          // ein zweiter Lauf kam dazwischen
                if (!ergebnis.Erfolgreich)
                {
                    // A rejected format discards the file completely: the running check, path,
                    // report and preview are cleared, and an error is shown with the reason.
                    PruefungVerwerfen();
                    _pfad = "";
                    _bericht = null;
                    _vorschau = "";
                    _meldung = string.Format(MyResource.Resource.IMPORT_MSG_FORMAT_ABGELEHNT, ergebnis.Grund);
                    _stufe = WarnStufe.Fehler;
                    return;
                }
                _vorschau = ergebnis.Probe?.Kennzahlen ?? "";
            }
            else
            {
                _vorschau = "";
            }

            _pfad = pfad;
            _meldung = "";
            // A new file always triggers a fresh check, even when no preview was read.
            Pruefung();
        }

        // -----------------------------------------------------------------
        // Prüfung — ein Hintergrundlauf, abbrechbar
        // -----------------------------------------------------------------

        /// <summary>Eine neue Prüfung anstoßen. Die eben laufende wird aufgegeben.</summary>
        private void Pruefung()
        {
            // Abandons the previous run first, so its late result is ignored by the reference
            // check in PruefungLaufen.
            PruefungVerwerfen();
            _berichtOffen = false;
            // Without a file or check callback there is nothing to check, so the old report is
            // dropped.
            if (_pfad.Length == 0 || Pruefen == null)
            {
                _bericht = null;
                return;
            }

            var quelle = new CancellationTokenSource();
            _pruefLauf = quelle;
            // Fire-and-forget. The path and a copy of the input are fixed now, so later edits do
            // not change what this run checks.
            _ = PruefungLaufen(quelle, _pfad, _eingabe.Kopie());
        }

        private async Task PruefungLaufen(CancellationTokenSource quelle, string pfad, TwwMessreiheneingabeDaten kopie)
        {
            TwwMessreihenpruefungDaten? ergebnis = null;
            bool abgebrochen = false;
            try
            {
                // Pruefung starts this method only when Pruefen is set.
                ergebnis = await Pruefen!(pfad, kopie, quelle.Token);
            }
            catch (OperationCanceledException)
            {
                abgebrochen = true;
            }
            catch (Exception ex)
            {
                // The exception message becomes an aborted report. Einspielbar then stays false
                // and Einspielgrund shows this text.
                ergebnis = new TwwMessreihenpruefungDaten { Abgebrochen = true, Abbruch = Format(Texte.Abbruch, ex.Message) };
            }

            try
            {
                // Returns to the renderer's context before touching component state.
                await InvokeAsync(() =>
                {
                    // A replaced run leaves all state alone. A run still current clears _pruefLauf
                    // and stores its outcome.
                    if (!ReferenceEquals(_pruefLauf, quelle)) return;       // von neuerer Prüfung abgelöst
                    _pruefLauf = null;
                    if (abgebrochen)
                    {
                        _bericht = null;
                        _meldung = Texte.PruefungAbgebrochen;
                        _stufe = WarnStufe.Warnung;
                    }
                    else
                    {
                        _bericht = ergebnis;
                    }
                    StateHasChanged();
                });
            }
            catch (ObjectDisposedException) { }
            finally { quelle.Dispose(); }
        }

        private void PruefungAbbrechen()
        {
            // Unlike PruefungVerwerfen, this keeps _pruefLauf, so the run still counts as current
            // and reports PruefungAbgebrochen as a warning.
            try { _pruefLauf?.Cancel(); } catch (ObjectDisposedException) { }
        }

        private void PruefungVerwerfen()
        {
            var laufend = _pruefLauf;
            // Clears the reference before cancelling, so the cancelled run finds itself replaced
            // and reports nothing.
            _pruefLauf = null;
            if (laufend == null) return;
            try { laufend.Cancel(); } catch (ObjectDisposedException) { }
            // Dispose übernimmt PruefungLaufen, sobald der Lauf zurückkommt.
        }

        // -----------------------------------------------------------------
        // Liste
        // -----------------------------------------------------------------

        private void Waehlen(TwwMessreiheDaten r)
        {
            // Clicking the selected series again deselects it.
            _gewaehlt = Gewaehlt(r) ? "" : r.Bezeichnung;
            _meldung = "";
        }

        // -----------------------------------------------------------------
        // Einspielen — fragt nach, wenn die Bezeichnung schon vergeben ist
        // -----------------------------------------------------------------

        private void EinspielenFragen()
        {
            if (Einspielen == null) return;
            // When import is not possible, the reason is shown as a warning instead of starting
            // anything.
            if (!Einspielbar)
            {
                _meldung = Einspielgrund;
                _stufe = WarnStufe.Warnung;
                return;
            }
            if (ErsetztVorhandene)
            {
                // An empty delete name marks the question as an import confirmation for
                // FrageBeantwortet.
                _frageLoeschen = "";
                _frage = Format(Texte.FrageErsetzen, Zielbezeichnung.Length > 0 ? Zielbezeichnung : _bericht?.Bezeichnung ?? "");
                _frageOffen = true;
                return;
            }
            EinspielenAusfuehren();
        }

        private void LoeschenFragen(TwwMessreiheDaten r)
        {
            if (Loeschen == null) return;
            // Deleting also selects the row, so the question and the list point at the same
            // series.
            _gewaehlt = r.Bezeichnung;
            _frageLoeschen = r.Bezeichnung;
            _frage = Format(Texte.FrageLoeschen, r.Bezeichnung);
            _frageOffen = true;
        }

        private void FrageBeantwortet(bool? antwort)
        {
            _frageOffen = false;
            // Reads the delete name before clearing it, so both branches below see which question
            // was asked.
            var loeschen = _frageLoeschen;
            _frageLoeschen = "";
            // Only an explicit yes continues; no or a dismissed question (null) does nothing.
            if (antwort != true) return;
            if (loeschen.Length > 0) LoeschenAusfuehren(loeschen);
            else EinspielenAusfuehren();
        }

        /// <summary>Die Datei ins Messreihenarchiv übernehmen.</summary>
        private void EinspielenAusfuehren()
        {
            if (Einspielen == null) return;
            // Uebernehmen applies the returned inventory and message whether or not the import
            // succeeded.
            var ergebnis = Einspielen(_pfad, _eingabe.Kopie());
            Uebernehmen(ergebnis);
            if (!ergebnis.Ok) return;

            _gewaehlt = ergebnis.Bezeichnung;   // gerade eingespielt — die Reihe bleibt markiert
            _pfad = "";                          // verbraucht
            _berichtOffen = false;
            // The report survives only if Uebernehmen rebuilt it from hints.
            if (ergebnis.Hinweise.Count == 0) _bericht = null;
        }

        private void LoeschenAusfuehren(string bezeichnung)
        {
            if (Loeschen == null) return;
            var ergebnis = Loeschen(bezeichnung);
            Uebernehmen(ergebnis);
            // Clears the selection only when the deleted series was the selected one.
            if (ergebnis.Ok && string.Equals(_gewaehlt, bezeichnung, StringComparison.Ordinal)) _gewaehlt = "";
        }

        private void Uebernehmen(TwwMessreihenergebnisDaten e)
        {
            // The callback's inventory replaces the local one, and a missing one becomes empty.
            _stand = e.Stand ?? new TwwMessreihenstandDaten();
            if (e.Ok)
            {
                _geaendert = true;
                _status = e.Meldung;
                _meldung = "";
                // Hinweise bleiben stehen, auch nach erfolgreichem Einspielen
                if (e.Hinweise.Count > 0)
                {
                    // Builds a new report holding only the summary, name and hints, so the hints
                    // stay visible after import.
                    _bericht = new TwwMessreihenpruefungDaten
                    {
                        Zusammenfassung = e.Meldung,
                        Bezeichnung = e.Bezeichnung
                    };
                    _bericht.Hinweise.AddRange(e.Hinweise);
                }
            }
            else
            {
                _meldung = e.Meldung;
                _stufe = WarnStufe.Fehler;
            }
            // Drops a selection whose series vanished, for example after deletion.
            if (_gewaehlt.Length > 0 && !_stand.Reihen.Any(Gewaehlt)) _gewaehlt = "";
        }

        // -----------------------------------------------------------------
        // KI-Sicht
        // -----------------------------------------------------------------

        private TwwMessreihenKiSicht KiSicht() => _kiSicht ??= new TwwMessreihenKiSicht
        {
            AnzahlLesen = () => _stand.Reihen.Count,
            ReihenLesen = () => string.Join(", ", _stand.Reihen.Select(r => r.Bezeichnung)),
            GewaehltLesen = () => _gewaehlt,
            GroesseLesen = () => Wahl?.Groesse ?? "",
            AufloesungLesen = () => Wahl?.AufloesungMin ?? 0,
            BeginnLesen = () => Wahl?.Beginn ?? "",
            TageLesen = () => Wahl?.Tage ?? 0,
            NulllaeufeLesen = () => Wahl?.Nulllaeufe ?? 0,
            QuelleLesen = () => Wahl?.Quelle ?? "",
            ImportdatumLesen = () => Wahl?.DatumImport ?? "",
            GrundLesen = () => _stand.Reihen.Count > 0 ? "" : _stand.Grund.Length > 0 ? _stand.Grund : Texte.Leer,
            BerichtLesen = () => _bericht == null ? "" : _bericht.Abgebrochen ? _bericht.Abbruch : _bericht.Zusammenfassung,
            VorschauLesen = () => _vorschau
        };

        /// <summary>
        /// Returns the selected series, or null when nothing is selected or its name is gone.
        /// </summary>
        private TwwMessreiheDaten? Wahl => _stand.Reihen.FirstOrDefault(Gewaehlt);

        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged)
        };

        // -----------------------------------------------------------------
        // Anzeigeregeln
        // -----------------------------------------------------------------

        private static string Ganz(int i) => i.ToString("N0", CultureInfo.CurrentCulture);

        private static string Zahl(double d, string format) => d.ToString(format, CultureInfo.CurrentCulture);

        /// <summary>Die Meldung mit ihren Zugaben. Bei einem fehlerhaften Muster kehrt
        /// das Muster unverändert zurück.</summary>
        private static string Format(string muster, params object[] werte)
        {
            // Example: "{0} x" with "A" gives "A x". "{1}" with a single value throws
            // FormatException, so the pattern is returned unchanged.
            try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte); }
            catch (FormatException) { return muster ?? ""; }
        }

        // -----------------------------------------------------------------
        // Schließverhalten
        // -----------------------------------------------------------------

        private Task Beenden() => Geschlossen.InvokeAsync(_geaendert);

        /// <summary>Escape schließt nur, wenn gerade keine Frage und keine Option offen ist.</summary>
        private Task BeiTaste(KeyboardEventArgs e)
        {
            // All other keys are ignored. Escape while a question or option is open is left to
            // that element.
            if (_frageOffen || OptionenOffen || e.Key != "Escape") return Task.CompletedTask;
            return Beenden();
        }
    }
}
