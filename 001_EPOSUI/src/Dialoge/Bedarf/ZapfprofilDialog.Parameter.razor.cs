/*
 * Handles three ways of checking the tap profile against measured data, all supplied by the caller
 * as functions: a background comparison with a chosen measurement series, a background calibration
 * of one zone's annual measured value, and a calibration proposal that is computed at once.
 * Background runs are handed a copy of the working input. Each run owns a CancellationTokenSource
 * that is also stored in a field. A finished run applies its outcome only if that field still
 * holds its own source, so superseded or discarded runs leave no trace. Calibration and adopting a
 * proposal first ask a yes/no question. The asking method stores the zone and the kind of
 * question, and FrageBeantwortet dispatches on a yes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Eingabedialog des Zapfprofils. Daten und Texte bekommt er als
    /// Parameter, Messvergleich, Messkalibrierung und Kalibriervorschlag
    /// als Rechenfunktionen des Aufrufers.
    /// </summary>
    public partial class ZapfprofilDialog : ComponentBase, IDisposable
    {
        /// <summary>Die Daten des Dialogs (<c>ZapfprofilDaten</c>).</summary>
        [Parameter]
        public ZapfprofilDaten Daten { get; set; } = new ZapfprofilDaten();

        /// <summary>Die Texte des Dialogs (<c>ZapfprofilTexte</c>).</summary>
        [Parameter]
        public ZapfprofilTexte Texte { get; set; } = new ZapfprofilTexte();

        /// <summary>Anzeigeschlüssel des Hilfe-Knopfes.</summary>
        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_Zapfprofil.btn_Help";

        /// <summary>Ziel der Rechenweg-Schaltfläche.</summary>
        [Parameter]
        public string HilfeRechenweg { get; set; } = "Form_Zapfprofil_Berechnung";

        [Parameter]
        public bool TitelAnzeigen { get; set; } = true;

        [Parameter]
        public int EntprellungMs { get; set; } = 400;

        [Parameter]
        public string StartAnker { get; set; } = "";

        // Die Schaltflächentexte sind Parameter.
        [Parameter]
        public string OkText { get; set; } = Resource.ALLG_BTN_OK;
        [Parameter]
        public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
        [Parameter]
        public string JaText { get; set; } = Resource.ALLG_BTN_JA;
        [Parameter]
        public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;

        [Inject]
        private IJSRuntime Js { get; set; } = null!;

        // ------------------------------------------------------------------
        // Zustand
        // ------------------------------------------------------------------

        private bool _ersterAufbau = true;
        private readonly object _detailSchluessel = new object();
        /// <summary>
        /// The live input being edited. Background runs and the proposal work on copies of it, so
        /// later edits cannot change a computation that is already running.
        /// </summary>
        private ZapfprofilEingabeDaten _eingabe = new ZapfprofilEingabeDaten();
        private int _wahl = -1;
        private string _reiter = "tagesgang";

        private string _okMeldung = "";

        private string _hinweis = "";

        private bool _psZirkulation = true;
        private string _psName = "";
        private string _psTyp = "";
        private string _psBeschreibung = "";
        private string _psFehler = "";

        /// <summary>
        /// Uses reference equality, so two zone objects with equal contents are still tracked as
        /// separate rows.
        /// </summary>
        private readonly HashSet<ZapfprofilZoneDaten> _zeilenfehler =
            new HashSet<ZapfprofilZoneDaten>(ReferenceEqualityComparer.Instance);

        private string _statusGezeigt = "\x01";

        private readonly ZapfprofilGebaeudeDaten _leeresGebaeude = new ZapfprofilGebaeudeDaten();
        private readonly HashSet<string> _offeneKarten = new HashSet<string>(StringComparer.Ordinal);
        private readonly Dictionary<string, (ZapfprofilStufe, bool)> _feldart =
            new Dictionary<string, (ZapfprofilStufe, bool)>(StringComparer.Ordinal);
        private readonly ElementReference[] _weitereRefs = new ElementReference[2];
        private readonly Dictionary<(int, int), Zeichenmodell> _bandBilder =
            new Dictionary<(int, int), Zeichenmodell>();

        /// <summary>
        /// One shared empty list, so an empty choice needs no new allocation.
        /// </summary>
        private static readonly IReadOnlyList<(int Id, string Bezeichnung)> KeineEintraege = Array.Empty<(int, string)>();

        private static readonly TimeSpan ABLAGE_VERFALL = TimeSpan.FromSeconds(8);

        // ------------------------------------------------------------------
        // Messreihe und Messvergleich
        // ------------------------------------------------------------------

        private TwwMessreihenstandDaten _messreihen = new TwwMessreihenstandDaten();
        /// <summary>
        /// Empty means no series is chosen. The series is kept by its name, not by its position, so
        /// VergleichWahlId has to look the position up again.
        /// </summary>
        private string _vergleichReihe = "";
        private string _vergleichHinweis = "";

        /// <summary>
        /// Ids are 1-based positions in the series list and are rebuilt on every access. With three
        /// series the ids are 1, 2 and 3.
        /// </summary>
        private IReadOnlyList<(int Id, string Bezeichnung)> Messreihenwahl =>
            _messreihen.Reihen.Select((r, i) => (i + 1, r.Bezeichnung)).ToList();

        /// <summary>
        /// Maps the chosen series name back to its id. If the name is empty or no longer in the
        /// list, the result is null. If two series share a name, the first one wins.
        /// </summary>
        private int? VergleichWahlId
        {
            get
            {
                int i = _messreihen.Reihen.FindIndex(r => r.Bezeichnung == _vergleichReihe);
                return i >= 0 ? i + 1 : null;
            }
        }

        /// <summary>
        /// Id 2 gives index 1 and selects the second series. A null id gives -1, and any id outside
        /// the list also clears the choice. An unchanged name returns early and keeps the current
        /// result. Any real change discards the comparison and any calibration run, because both
        /// were computed for the previous series.
        /// </summary>
        private void VergleichReiheSetzen(int? id)
        {
            int i = (id ?? 0) - 1;
            string neu = i >= 0 && i < _messreihen.Reihen.Count
                ? _messreihen.Reihen[i].Bezeichnung : "";
            if (neu == _vergleichReihe)
            {
                return;
            }
            _vergleichReihe = neu;
            VergleichVerwerfen();
        }

        private bool VergleichMoeglich =>
            Messvergleich != null && AbExperte && _messreihen.Reihen.Count > 0;

        /// <summary>
        /// True only when the comparison function is present, the user is at expert level or above,
        /// a series is chosen and no run is active.
        /// </summary>
        private bool VergleichRechenbar =>
            VergleichMoeglich && !string.IsNullOrEmpty(_vergleichReihe) && !VergleichLaeuft;

        /// <summary>
        /// The checks run in order, and the first one that fails supplies the reason. The series
        /// list's own reason wins over the generic text whenever it is non-empty. The result is
        /// empty only when the comparison can be calculated.
        /// </summary>
        private string VergleichSperrgrund =>
            Messvergleich == null ? Texte.GrundNochNicht
            : !AbExperte ? Texte.VergleichNurExperte
            : _messreihen.Reihen.Count == 0
                ? (_messreihen.Grund.Length > 0 ? _messreihen.Grund : Texte.VergleichOhneReihe)
            : string.IsNullOrEmpty(_vergleichReihe) ? Texte.VergleichOhneWahl
            : VergleichLaeuft ? VergleichLaufText
            : "";

        /// <summary>True, solange der Rechenlauf nicht abgeschlossen ist.</summary>
        public bool VergleichLaeuft => _vergleichLauf != null;

        /// <summary>Das Ergebnis des letzten Messvergleichs; null ohne Lauf.</summary>
        public ZapfprofilMessvergleichDaten? Vergleichsergebnis => _vergleich;

        /// <summary>
        /// True, wenn die Eingabe nach dem Rechnen geändert wurde.
        /// </summary>
        public bool VergleichUeberholt => _vergleichUeberholt;

        private string VergleichLaufText =>
            Format(Texte.VergleichLaeuft, _vergleichReihe);

        /// <summary>
        /// Priority order: a running calculation, then a pending hint, then a successful result.
        /// Otherwise the status is empty.
        /// </summary>
        private string VergleichStatus =>
            VergleichLaeuft ? VergleichLaufText
            : !string.IsNullOrEmpty(_vergleichHinweis) ? _vergleichHinweis
            : _vergleich is { Ok: true } ? Format(Texte.VergleichStatus, _vergleich.Reihe)
            : "";

        /// <summary>
        /// Unlike VergleichSperrgrund, this does not check whether the comparison function exists.
        /// When level, series and choice are all fine, it falls back to the "empty" text.
        /// </summary>
        private string VergleichErklaerung =>
            !AbExperte ? Texte.VergleichNurExperte
            : _messreihen.Reihen.Count == 0
                ? (_messreihen.Grund.Length > 0 ? _messreihen.Grund : Texte.VergleichOhneReihe)
            : string.IsNullOrEmpty(_vergleichReihe)
                ? Texte.VergleichOhneWahl : Texte.VergleichLeer;

        /// <summary>
        /// When the comparison is blocked, the reason is shown as a hint and nothing starts. A
        /// previous run is cancelled before the new source is stored. The returned task is
        /// discarded because VergleichLaufen handles its own errors.
        /// </summary>
        private void VergleichRechnen()
        {
            if (!VergleichRechenbar)
            {
                _vergleichHinweis = VergleichSperrgrund;
                return;
            }
            _vergleichHinweis = "";
            VergleichLaufVerwerfen();
            var quelle = new CancellationTokenSource();
            _vergleichLauf = quelle;
            // Die Eingabe wird vor dem Lauf abgezogen: der Hintergrund rechnet
            // womöglich längst, wenn der Nutzer weitertippt.
            _ = VergleichLaufen(quelle, _eingabe.Kopie(), _vergleichReihe);
        }

        /// <summary>
        /// Cancellation sets the aborted flag. Any other exception becomes a result that carries
        /// the message in Abbruch, so a failure is shown like a result instead of escaping the
        /// discarded task. The outcome is applied through InvokeAsync, on the component's
        /// dispatcher.
        /// </summary>
        private async Task VergleichLaufen(CancellationTokenSource quelle, ZapfprofilEingabeDaten kopie,
            string reihe)
        {
            ZapfprofilMessvergleichDaten? ergebnis = null;
            bool abgebrochen = false;

            try
            {
                // The non-null assertion holds because VergleichRechnen only starts a run when
                // VergleichRechenbar, and therefore Messvergleich != null, is true.
                ergebnis = await Messvergleich!(kopie, reihe, quelle.Token);
            }
            catch (OperationCanceledException)
            {
                abgebrochen = true;
            }
            catch (Exception fehler)
            {
                ergebnis = new ZapfprofilMessvergleichDaten { Reihe = reihe, Abbruch = fehler.Message };
            }

            try
            {
                await InvokeAsync(() =>
                {
                    if (!ReferenceEquals(_vergleichLauf, quelle))
                    {
                        return; // überholt: neuer Lauf oder verworfen
                    }
                    // Clearing the field ends the running state before the outcome is shown.
                    _vergleichLauf = null;

                    if (abgebrochen)
                    {
                        _vergleichHinweis = Texte.VergleichAbgebrochen;
                    }
                    else
                    {
                        _vergleich = ergebnis;
                        // A fresh result is never stale, even if older results were marked stale.
                        _vergleichUeberholt = false;
                    }
                    StateHasChanged();
                });
            }
            catch (ObjectDisposedException)
            {
                // Dialogschirm schon geschlossen: keine GUI-Änderungen mehr.
            }
            finally
            {
                // This method owns the source and disposes it in every case. Because of that, the
                // Cancel calls elsewhere have to tolerate ObjectDisposedException.
                quelle.Dispose();
            }
        }

        /// <summary>
        /// Only requests cancellation and leaves the field set. The run itself then clears the
        /// field and shows the aborted text. The catch covers a run that finished and disposed its
        /// source in the meantime.
        /// </summary>
        private void VergleichAbbrechen()
        {
            try
            {
                _vergleichLauf?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// The field is cleared before cancelling, so the pending run's ReferenceEquals check fails
        /// and its outcome is dropped silently, without the aborted hint.
        /// </summary>
        private void VergleichLaufVerwerfen()
        {
            var alt = _vergleichLauf;
            _vergleichLauf = null;
            if (alt == null)
            {
                return;
            }
            try
            {
                alt.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Der Vermerk zum Formabgleich: gemessene und gerechnete Tage,
        /// dazu die Einordnung im Rahmen oder über der Formschwelle.
        /// </summary>
        private string Formvermerk(ZapfprofilFormabgleichDaten f) =>
            Format(Texte.VermerkTage, Zahl(f.TageGemessen, "N0"), Zahl(f.TageGerechnet, "N0"))
            + " · " + (f.ImRahmen
                ? Texte.FormImRahmen
                : Format(Texte.FormUeberSchwelle, Zahl(_vergleich?.Formschwelle ?? 0, "N4")));

        /// <summary>
        /// Also discards a running calibration, because it is tied to the same series. Result,
        /// stale flag and hint are all reset.
        /// </summary>
        private void VergleichVerwerfen()
        {
            VergleichLaufVerwerfen();
            KalibrierLaufVerwerfen();
            _vergleich = null;
            _vergleichUeberholt = false;
            _vergleichHinweis = "";
        }

        /// <summary>
        /// Nach einer Nutzereingabe: der laufende Vergleich wird verworfen,
        /// ein vorhandenes Ergebnis als überholt markiert.
        /// </summary>
        private void VergleichVeralten()
        {
            // Unlike VergleichVerwerfen, this keeps the last result and only marks it stale.
            // Without a result, only the running comparison is cancelled.
            VergleichLaufVerwerfen();
            ZapfprofilMessvergleichDaten? ergebnis = _vergleich;
            if (ergebnis != null)
            {
                _vergleichUeberholt = true;
            }
        }

        /// <summary>
        /// Die Zeilen des Messvergleichs: Kennzahl, Ergebnis, Vermerk und ob
        /// das Band nicht bewertbar ist.
        /// </summary>
        private IReadOnlyList<(string Kennzahl, string Ergebnis, string Merkclip, bool Abgelegen)>
            Vergleichszeilen(ZapfprofilMessvergleichDaten v)
        {
            // Builds eight rows in a fixed order. Only the band row can be flagged as not
            // evaluable. Percentile bounds are fractions shown times 100: 0.05 appears as "5" and
            // 0.975 as "97.5", with the current culture's separator. The band note shows units
            // against the required minimum when the band is not evaluable. Otherwise it shows the
            // count of duration-curve values, but only when that count is positive. The spread
            // note prefers Streubreite and otherwise names the ensemble situation, with one zone
            // or fewer counted as no ensemble.
            bool abgelegen = v.Lage == ZapfprofilSpitzenlage.NichtBewertbar;
            var zeilen =
                new List<(string, string, string, bool)>(8)
                {
                    (Texte.KzEnergie, VglZahl(v.EnergieVerhaeltnis, "N3"),
                        v.Stochastisch ? Texte.VergleichStochastisch : "", false),
                    (Texte.KzEnergieAbweichung, VglProzent(v.EnergieAbweichung), "", false),
                    (Texte.KzSpitze, VglZahl(v.Spitzenverhaeltnis, "N3"),
                        Lagetext(v.Lage), false),
                    (
                        Format(Texte.KzBand,
                            Zahl(v.PerzentilUnten * 100, "0.#"), Zahl(v.PerzentilOben * 100, "0.#")),
                        Bandtext(v),
                        abgelegen
                            ? Format(Texte.VermerkBandNichtBewertbar,
                                Zahl(v.BandEinheiten, "N0"), Zahl(v.BandMindestEinheiten, "N0"))
                            : (v.Dauerlinienwerte > 0
                                ? Format(Texte.VermerkDauerlinie, Zahl(v.Dauerlinienwerte, "N0"))
                                : ""),
                        abgelegen),
                    (
                        Format(Texte.KzSpitzenstreuung,
                            Zahl(v.StreuungPerzentilUnten * 100, "0.#"),
                            Zahl(v.StreuungPerzentilOben * 100, "0.#")),
                        Streuungstext(v),
                        v.Streubreite is double sb
                            ? Format(Texte.VermerkStreubreite,
                                Zahl(v.Realisierungen, "N0"), Zahl(sb, "N3"))
                            : (v.EnsembleZonen <= 1
                                ? Texte.VermerkOhneEnsemble
                                : Texte.VermerkEnsembleZonen),
                        false),
                    (Texte.KzWurzelN, VglZahl(v.Skalierungsmass, "N3"),
                        v.Einheiten is int ve && v.WurzelNVerhaeltnis is double wn
                            ? Format(Texte.VermerkEinheiten, Zahl(ve, "N0"), Zahl(wn, "N3"))
                            : Texte.VermerkOhneWert, false),
                    (Texte.KzForm, VglZahl(v.Formmass, "N4"),
                        v.Formmass is null ? Texte.VermerkOhneWert
                        : v.FormImRahmen ? Texte.FormImRahmen
                        : Format(Texte.FormUeberSchwelle, Zahl(v.Formschwelle, "N4")), false),
                    (Texte.KzMonate, VglProzent(v.MonateGroessteAbweichung),
                        v.MonateGroessterMonat > 0
                            ? Format(Texte.VermerkMonat, Zahl(v.MonateGroessterMonat, "N0"))
                            : "", false),
                };
            return zeilen;
        }

        /// <summary>
        /// Needs both bounds. If either is null, a dash is shown.
        /// </summary>
        private string Bandtext(ZapfprofilMessvergleichDaten v)
        {
            return v.BandUnten is double u && v.BandOben is double o
                ? Zahl(u, "N3") + " … " + Zahl(o, "N3") : "–";
        }

        private string Streuungstext(ZapfprofilMessvergleichDaten v)
        {
            return v.StreuungUnten is double u && v.StreuungOben is double o
                ? Zahl(u, "N3") + " … " + Zahl(o, "N3") : "–";
        }

        /// <summary>
        /// Any value not listed, such as a future enum member, falls back to the "undetermined"
        /// text.
        /// </summary>
        private string Lagetext(ZapfprofilSpitzenlage lage)
        {
            return lage switch
            {
                ZapfprofilSpitzenlage.ImBand => Texte.LageImBand,
                ZapfprofilSpitzenlage.Oberhalb => Texte.LageOberhalb,
                ZapfprofilSpitzenlage.Unterhalb => Texte.LageUnterhalb,
                ZapfprofilSpitzenlage.NichtBewertbar => Texte.LageNichtBewertbar,
                _ => Texte.LageUnbestimmt,
            };
        }

        /// <summary>
        /// A null value shows as a dash. Numbers use the current culture.
        /// </summary>
        private static string VglZahl(double? wert, string format) =>
            wert is double z ? z.ToString(format, CultureInfo.CurrentCulture) : "–";

        /// <summary>
        /// Converts a fraction to percent. 0.0123 gives 1.23 followed by " %", with the current
        /// culture's decimal separator. Null shows as a dash.
        /// </summary>
        private static string VglProzent(double? wert) =>
            wert is double z ? (z * 100).ToString("N2", CultureInfo.CurrentCulture) + " %" : "–";

        // ------------------------------------------------------------------
        // Messkalibrierung
        // ------------------------------------------------------------------

        private bool Kalibrierbar =>
            Messkalibrierung != null && AbExperte
            && !string.IsNullOrEmpty(_vergleichReihe) && !KalibrierungLaeuft;

        /// <summary>
        /// Mirrors VergleichSperrgrund for calibration. Kalibrierbar itself does not count the
        /// series, but an empty list leaves no chosen series name, so it is blocked there as well.
        /// </summary>
        private string Kalibriersperre =>
            Messkalibrierung == null ? Texte.GrundNochNicht
            : !AbExperte ? Texte.VergleichNurExperte
            : _messreihen.Reihen.Count == 0
                ? (_messreihen.Grund.Length > 0 ? _messreihen.Grund : Texte.VergleichOhneReihe)
            : string.IsNullOrEmpty(_vergleichReihe) ? Texte.VergleichOhneWahl
            : KalibrierungLaeuft ? KalibrierLaufText
            : "";

        /// <summary>True, solange die Messkalibrierung läuft.</summary>
        public bool KalibrierungLaeuft => _kalibrierLauf != null;

        private string KalibrierLaufText =>
            Format(Texte.KalibrierungLaeuft, _vergleichReihe);

        /// <summary>
        /// Does nothing without a calibration function. When calibration is blocked, it shows the
        /// reason. Otherwise it only records the zone and the question kind and opens the question.
        /// The calibration starts later, in FrageBeantwortet.
        /// </summary>
        private void KalibrierenFragen(ZapfprofilZoneDaten z)
        {
            if (Messkalibrierung == null) return;
            if (!Kalibrierbar) { _hinweis = Kalibriersperre; return; }
            _frageZone = z;
            _frageArt = FRAGE_KALIBRIEREN;
            _frage = Format(Texte.FrageKalibrieren, z.Name, _vergleichReihe);
            _frageOffen = true;
        }

        /// <summary>
        /// If the zone was removed while the question was open, IndexOf returns -1 and nothing
        /// happens. The function receives the copy together with the zone's position, while the
        /// original zone object is kept so the result can be written into the live input.
        /// </summary>
        private void KalibrierenAusfuehren(ZapfprofilZoneDaten z)
        {
            if (Messkalibrierung == null) return;
            int index = _eingabe.Zonen.IndexOf(z);
            if (index < 0) return;
            KalibrierLaufVerwerfen();
            var quelle = new CancellationTokenSource();
            _kalibrierLauf = quelle;
            _ = KalibrierenLaufen(quelle, _eingabe.Kopie(), _vergleichReihe, z, index);
        }

        /// <summary>
        /// Same lifecycle as VergleichLaufen: a cancellation becomes a hint, and any other
        /// exception becomes a result with Abbruch set. Only the run whose source is still stored
        /// in the field may apply its outcome.
        /// </summary>
        private async Task KalibrierenLaufen(CancellationTokenSource quelle, ZapfprofilEingabeDaten kopie,
            string reihe, ZapfprofilZoneDaten zone, int index)
        {
            ZapfprofilMesskalibrierungDaten? ergebnis = null;
            bool abgebrochen = false;

            try
            {
                ergebnis = await Messkalibrierung!(kopie, reihe, index, quelle.Token);
            }
            catch (OperationCanceledException)
            {
                abgebrochen = true;
            }
            catch (Exception fehler)
            {
                ergebnis = new ZapfprofilMesskalibrierungDaten { Reihe = reihe, Abbruch = fehler.Message };
            }

            try
            {
                await InvokeAsync(() =>
                {
                    if (!ReferenceEquals(_kalibrierLauf, quelle))
                    {
                        return; // überholt: neuer Lauf oder verworfen
                    }
                    _kalibrierLauf = null;

                    if (abgebrochen)
                    {
                        _hinweis = Texte.KalibrierungAbgebrochen;
                    }
                    else
                    {
                        // When the run was not cancelled, ergebnis holds either the function's
                        // result or the failure object built above. A failure object is not Ok, so
                        // KalibrierungUebernehmen shows its message.
                        KalibrierungUebernehmen(ergebnis!, zone);
                    }
                    StateHasChanged();
                });
            }
            catch (ObjectDisposedException)
            {
                // Dialogschirm schon geschlossen: keine GUI-Änderungen mehr.
            }
            finally
            {
                quelle.Dispose();
            }
        }

        /// <summary>
        /// The result is stored even on failure. A failure shows Abbruch and leaves the zone
        /// unchanged. On success, five annual-measurement fields are written through Angabe. The
        /// ids are cast to the enums, and a null boundary id stays null.
        /// </summary>
        private void KalibrierungUebernehmen(ZapfprofilMesskalibrierungDaten k, ZapfprofilZoneDaten z)
        {
            _kalibrierung = k;
            if (!k.Ok)
            {
                _hinweis = k.Abbruch;
                return;
            }
            Angabe(z, a =>
            {
                a.Jahresmesswert = k.Wert;
                a.JahresmesswertEinheit = (ZapfprofilMesswerteinheit)k.EinheitId;
                a.JahresmesswertBilanzgrenze = (ZapfprofilBilanzgrenze?)k.BilanzgrenzeId;
                a.JahresmesswertQuelle = k.Quelle;
                a.JahresmesswertZeitraum = k.Zeitraum;
            }, true);
            // The status names the series the calibration was based on.
            _kalibrierstatus = Format(Texte.StatusKalibriert, k.Reihe);
        }

        /// <summary>
        /// Requests cancellation only. KalibrierenLaufen then clears the field and shows the
        /// aborted hint. A source that has already been disposed is ignored.
        /// </summary>
        private void KalibrierenAbbrechen()
        {
            try
            {
                _kalibrierLauf?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Clears the field before cancelling, so the pending run's outcome is ignored without any
        /// hint.
        /// </summary>
        private void KalibrierLaufVerwerfen()
        {
            var alt = _kalibrierLauf;
            _kalibrierLauf = null;
            if (alt == null)
            {
                return;
            }
            try
            {
                alt.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        // ------------------------------------------------------------------
        // Kalibriervorschlag
        // ------------------------------------------------------------------

        private readonly List<ZapfprofilWarnDaten> _vorschlagHinweise = new List<ZapfprofilWarnDaten>();
        private string _kalibrierstatus = "";
        private string _frage = "";
        private string _frageArt = "";

        private string _editorStatus = "";
        private readonly SortedSet<string> _fehlfelder = new SortedSet<string>(StringComparer.Ordinal);

        private string _ablageMeldung = "";

        /// <summary>
        /// Unlike comparison and calibration, this requires no expert level and no running-state
        /// check, only the function and a chosen series.
        /// </summary>
        private bool Vorschlagbar => Kalibriervorschlag != null && !string.IsNullOrEmpty(_vergleichReihe);

        private readonly ZapfprofilZonenangabenDaten _leereAngaben = new ZapfprofilZonenangabenDaten();

        /// <summary>
        /// Runs synchronously. When no proposal is possible, the series list's reason or the "no
        /// choice" text is shown. The proposal and a copy of its hints are kept until the dialog is
        /// closed or the proposal is adopted.
        /// </summary>
        private void VorschlagOeffnen(ZapfprofilZoneDaten z)
        {
            if (Kalibriervorschlag == null) return;
            if (!Vorschlagbar)
            {
                _hinweis = _messreihen.Reihen.Count == 0
                    ? (_messreihen.Grund.Length > 0 ? _messreihen.Grund : Texte.VergleichOhneReihe)
                    : Texte.VergleichOhneWahl;
                return;
            }
            int index = _eingabe.Zonen.IndexOf(z);
            if (index < 0) return;
            _vorschlagZone = z;
            _vorschlag = Kalibriervorschlag(_eingabe.Kopie(), _vergleichReihe, index);
            _vorschlagHinweise.Clear();
            _vorschlagHinweise.AddRange(_vorschlag.Hinweise);
        }

        /// <summary>
        /// Leaves the shown hints in place.
        /// </summary>
        private void VorschlagSchliessen()
        {
            _vorschlag = null;
            _vorschlagZone = null;
        }

        /// <summary>
        /// Asks only for a successful proposal with a known zone, and only when an adopt function
        /// exists. The question names the series and the proposal's Kopie value.
        /// </summary>
        private void VorschlagFragen()
        {
            if (_vorschlag is not { Ok: true } v || _vorschlagZone == null || VorschlagUebernehmen == null) return;
            _frageZone = _vorschlagZone;
            _frageArt = FRAGE_VORSCHLAG;
            _frage = Format(Texte.FrageVorschlag, v.Reihe, v.Kopie);
            _frageOffen = true;
        }

        /// <summary>
        /// On failure, Abbruch is shown and the proposal stays open. On success the proposal closes
        /// and the catalog is read again. Only then does the zone get the returned usage-type id,
        /// and the adoption's hints and message replace the earlier ones.
        /// </summary>
        private void VorschlagAusfuehren(ZapfprofilZoneDaten z)
        {
            if (VorschlagUebernehmen == null) return;
            int index = _eingabe.Zonen.IndexOf(z);
            if (index < 0) return;
            var erg = VorschlagUebernehmen(_eingabe.Kopie(), _vergleichReihe, index);
            if (!erg.Ok) { _hinweis = erg.Abbruch; return; }
            VorschlagSchliessen();
            KatalogNeuLesen();
            ZonenNutzungsartSetzen(z, erg.IdNutzungsart);
            _vorschlagHinweise.Clear();
            _vorschlagHinweise.AddRange(erg.Hinweise);
            _kalibrierstatus = erg.Meldung;
        }

        /// <summary>
        /// True, wenn eine Frage gestellt ist und auf Ja/Nein wartet.
        /// </summary>
        public bool FrageOffen => _frageOffen;

        /// <summary>Der Wortlaut der offenen Frage.</summary>
        public string Fragetext => _frage;

        /// <summary>
        /// The question state is cleared before dispatching, so any question asked by the chosen
        /// action is not wiped afterwards. Only an explicit yes acts: false or null just closes the
        /// question. The stored kind decides between calibration and adoption.
        /// </summary>
        private void FrageBeantwortet(bool? antwort)
        {
            _frageOffen = false;
            var art = _frageArt;
            var z = _frageZone;
            _frageArt = "";
            _frageZone = null;
            if (antwort != true || z == null) return;
            if (art == FRAGE_KALIBRIEREN) KalibrierenAusfuehren(z);
            else if (art == FRAGE_VORSCHLAG) VorschlagAusfuehren(z);
        }

        private sealed partial record Einwert(
            string Bezeichnung,
            string Einheit,
            double? Wert,
            ZapfprofilSchaetzhilfeDaten Hilfe,
            Action<double?> Setzen,
            Action<double?> Uebernehmen,
            bool Zone,
            string AngesetztOhne,
            string Zusatz);
    }
}
