/*
 * Part of a Blazor dialog component that drives sizing input, stochastic runs, a cancellable
 * year-series preview, peak-load bands for the daily-profile drawing, and measured-data
 * comparison. StochastikRechnen is the main entry point: it can start a year-series task, reopen
 * the sizing view in stochastic mode, or both. Results come back through JahresreiheLaufen and
 * LastspitzenAngekommen. The shared fields _jahresreihe, _stochastik, _lastspitzen,
 * _lastspitzenLaeuft and the _bandBilder drawing cache are reset together whenever a result is
 * replaced, so cached drawings never outlive the data they were drawn from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf {
    public partial class ZapfprofilDialog : ComponentBase, IDisposable {

        // -- Auslegungsangaben -----------------------------------------------

        private string AuslegungTitel {
            get {
                // Prefers the title carried in the sizing parameters' "Texte" entry; otherwise the
                // button label without its trailing ellipsis is used.
                if ((_auslegungGaben != null) && _auslegungGaben.TryGetValue("Texte", out var wert) && (wert is ZapfprofilAuslegungTexte texte)) {
                    return texte.Titel;
                }
                return Texte.KnopfAuslegung.TrimEnd('…');
            }
        }

        private string Auslegungspunkt {
            get {
                var a = _eingabe.Auslegung;
                // A volume point shows any power after it, e.g. 300 l with 12.5 kW gives "300 l ·
                // 12.5 kW" in Zahl's N0 and N1 formats; a power-only point shows just the kW
                // value.
                if (a?.PunktVolumenL is { } volumen) {
                    return Zahl(volumen, "N0") + " l" + (a.PunktLeistungKw is { } kw ? " · " + Zahl(kw, "N1") + " kW" : "");
                }
                if (a?.PunktLeistungKw is { } leistung) { return Zahl(leistung, "N1") + " kW"; }
                return Texte.AuslegungOhnePunkt;
            }
        }

        private ZapfprofilEingabeDaten MitStufe() {
            // The stage is set on a copy so the stored input stays unchanged when parameters are
            // built.
            var kopie = _eingabe.Kopie();
            kopie.Stufe = _stufe;
            return kopie;
        }

        private void AuslegungOeffnen() {
            if (AuslegungGaben == null) { return; }
            _hinweis = "";
            // Opening always starts in deterministic mode; the stochastic path is
            // StochastikRechnen.
            _auslegungStochastisch = false;
            _auslegungGaben = AuslegungGaben(MitStufe(), false);
        }

        // -- Rechnen ----------------------------------------------------------

        private bool StochastikMoeglich {
            get { return (AuslegungGaben != null) || (Jahresreihe != null); }
        }

        private void StochastikRechnen() {
            if (!StochastikMoeglich) { return; }
            _hinweis = "";
            // The year series runs only when the input asks for stochastic years and a delegate
            // exists.
            var jahre = _eingabe.JahresreiheStochastisch && (Jahresreihe != null);
            if (jahre) { JahresreiheStarten(); }
            if (AuslegungGaben != null) {
                // Reopens the sizing in stochastic mode and marks peak-load results as pending;
                // old results and cached band drawings are dropped until LastspitzenAngekommen
                // delivers.
                _auslegungStochastisch = true;
                _auslegungGaben = AuslegungGaben(MitStufe(), true);
                _lastspitzen = null;
                _lastspitzenLaeuft = true;
                _bandBilder.Clear();
                return;
            }
            // Only reached without a sizing delegate, so the hint is shown when nothing was
            // started.
            if (!jahre) { _hinweis = Texte.HinweisJahresreiheDeterministisch; }
        }

        // -- Jahresvorschau und Abbruch ------------------------------

        private void JahresreiheStarten() {
            // Cancels and clears any earlier run first, so only one token source is ever current.
            JahresreiheVerwerfen();
            var quelle = new CancellationTokenSource();
            _jahresreihe = quelle;
            // Not awaited; the task works on a copy so later edits do not affect it, and the
            // source stored in _jahresreihe identifies this run.
            _ = JahresreiheLaufen(quelle, _eingabe.Kopie());
        }

        private async Task JahresreiheLaufen(CancellationTokenSource quelle, ZapfprofilEingabeDaten kopie) {
            ZapfprofilVorschauDaten? ergebnis = null;
            var abgebrochen = false;
            try {
                ergebnis = await Jahresreihe!(kopie, quelle.Token);
            } catch (OperationCanceledException) {
                abgebrochen = true;
            } catch (Exception ex) {
                ergebnis = new ZapfprofilVorschauDaten {
                    Zustand = ZapfprofilVorschauZustand.Abgebrochen,
                    Grund = ex.Message,
                    Status = Format(Texte.StatusOhneVorschau, ex.Message),
                };
            }
            try {
                // Results are applied on the component's render context.
                await InvokeAsync(() => {
                    // A run that was replaced or discarded meanwhile no longer matches
                    // _jahresreihe, so its result is ignored.
                    if (_jahresreihe != quelle) { return; }
                    _jahresreihe = null;
                    if (abgebrochen) { _hinweis = Texte.HinweisJahresreiheAbgebrochen; } else { _stochastik = ergebnis; _bandBilder.Clear(); }
                    StateHasChanged();
                });
            } catch (ObjectDisposedException) {
            } finally {
                // This method owns the token source and disposes it in every case, which is why
                // Cancel calls elsewhere tolerate ObjectDisposedException.
                quelle.Dispose();
            }
        }

        private void JahresreiheAbbrechen() {
            // Only requests cancellation; JahresreiheLaufen then clears the run and sets the
            // aborted hint.
            try { _jahresreihe?.Cancel(); } catch (ObjectDisposedException) { }
        }

        private void JahresreiheVerwerfen() {
            var quelle = _jahresreihe;
            // Clearing the field before cancelling makes the running task's identity check fail,
            // so even a result that completes anyway is dropped.
            _jahresreihe = null;
            _stochastik = null;
            _lastspitzen = null;
            _bandBilder.Clear();
            if (quelle == null) { return; }
            try { quelle.Cancel(); } catch (ObjectDisposedException) { }
        }

        // -- Lastspitzenprüfung ------------------------

        public ZapfprofilAuslegungDaten? LastspitzenErgebnis { get { return Lastspitzen; } }
        public bool LastspitzenLaeuft { get { return _lastspitzenLaeuft; } }

        private ZapfprofilAuslegungDaten? Lastspitzen {
            get {
                var e = _lastspitzen;
                // Exposes the result only if it was computed and at least one group has hourly P95
                // data.
                return ((e != null) && (e.Zustand == ZapfprofilAuslegungZustand.Gerechnet) && (Bandgruppen.Count > 0)) ? e : null;
            }
        }

        private IReadOnlyList<(ZapfprofilPerzentilDaten Erg, List<string> Zonen)> Bandgruppen {
            get {
                if (_lastspitzen != null) {
                    // Keeps only groups with a percentile result that has hourly P95 values, e.g.
                    // three groups with one lacking a result yield two.
                    return _lastspitzen.Gruppen.Where(g => { var v = g.PerzentilErgebnis; return (v != null) && (v.StundeP95 != null); })
                        .Select(g => (g.PerzentilErgebnis!, g.Zonen)).ToArray();
                }
                return Array.Empty<(ZapfprofilPerzentilDaten, List<string>)>();
            }
        }

        private ZapfprofilPerzentilDaten? BandGruppe(ZapfprofilAnsichtDaten a) {
            if (Lastspitzen == null) { return null; }
            var gruppen = Bandgruppen;
            // A view with zone id 0 gets a band only when exactly one group exists; other views
            // match a group whose single zone equals the view title, so multi-zone groups never
            // match.
            if (a.IdZone == 0) { return (gruppen.Count == 1) ? gruppen[0].Erg : null; }
            foreach (var (erg, zonen) in gruppen) {
                if ((zonen.Count == 1) && (zonen[0] == a.Titel)) { return erg; }
            }
            return null;
        }

        private ZapfprofilPerzentilDaten? GegenGruppe(ZapfprofilAnsichtDaten a) {
            return BandGruppe(a);
        }

        private string VorschauKopf {
            // Realisations and seed are taken from the first band group.
            get { return (Lastspitzen == null) || (Bandgruppen.Count <= 0) ? Texte.VorschauLive : Format(Texte.VorschauLastspitzen, Ganz(Bandgruppen[0].Erg.Realisierungen), Bandgruppen[0].Erg.Seed.ToString(System.Globalization.CultureInfo.CurrentCulture)); }
        }

        private string SimulationsZeile {
            get {
                if (!_eingabe.JahresreiheStochastisch) { return Texte.SimulationMittelwert; }
                // Without a seed in the input the default seed is shown.
                return Format(Texte.SimulationZapfereignisse, Ganz(_eingabe.Seed ?? Daten.SeedVorgabe));
            }
        }

        private string LastspitzenStatus {
            get {
                if (Lastspitzen == null) { return ""; }
                var p = Bandgruppen[0].Erg;
                var text = Format(Texte.StatusLastspitzen, Ganz(p.Realisierungen),
                    p.Seed.ToString(System.Globalization.CultureInfo.CurrentCulture),
                    p.Perzentil.ToString(System.Globalization.CultureInfo.CurrentCulture),
                    Zahl(p.StundenspitzeKw, "N1"));
                // When StochastikGerechnet holds, the year-series realisation count is appended to
                // the peak-load text.
                return StochastikGerechnet ? Format(Texte.StatusLastspitzenJahre, text, Ganz(_stochastik!.Realisierungen)) : text;
            }
        }

        // -- Ansichtsauswahl ---------------------------------------------------

        private IReadOnlyList<(int Id, string Text)> Bandwahl {
            get { return new[] { (0, Texte.BandP5P95), (1, Texte.BandMinMax), (2, Texte.BandAus) }; }
        }

        private void BandWaehlen(int? id) {
            // Null or out-of-range choices fall back to 0, e.g. 3 becomes P5–P95.
            _band = (id is >= 0 and <= 2) ? id.Value : 0;
        }

        private Zeichenmodell TagesgangBild(ZapfprofilAnsichtDaten a) {
            var p = BandGruppe(a);
            if (p == null) { return a.TagesgangModell; }
            // Drawings are cached per view and band choice; the cache is cleared whenever results
            // change.
            if (_bandBilder.TryGetValue((_ansicht, _band), out var bild)) { return bild; }        // im Lauf nicht neu zeichnen
            // Choice 0 uses P5/P95, 1 uses minimum/maximum, 2 draws no limits but still shows the
            // representative day.
            var band = new Lastspitzenband {
                UntenKw = _band == 0 ? p.StundeP5 : (_band == 1 ? p.StundeMinimum : null),
                ObenKw = _band == 0 ? p.StundeP95 : (_band == 1 ? p.StundeMaximum : null),
                Grenzen = _band == 1 ? Texte.BandMinMax : Texte.BandP5P95,
                GezogenerTagKw = p.VertreterKw, GezogenerTagNummer = p.VertreterNummer,
            };
            bild = TagesgangModell(a.TagesgangMonat, a.WerktagKw, a.SamstagKw, a.SonnFeiertagKw,
                a.ZirkulationTagKw, a.Bildtexte ?? new WindowsFormsApplication1.ZapfprofilBildtexte(), band);
            _bandBilder[(_ansicht, _band)] = bild;
            return bild;
        }

        private IEnumerable<(string Titel, string Simulation, string Aktion)> Gegenzeilen(ZapfprofilAnsichtDaten a, ZapfprofilPerzentilDaten p) {
            // Prefix such as "P95 " built from the percentile.
            var pp = "P" + p.Perzentil.ToString(System.Globalization.CultureInfo.CurrentCulture) + " ";
            yield return (Texte.GegenStunde, a.Kennzahlen.GroessterStundenwertKw is { } s ? Zahl(s, "N1") + " kW" : "—", pp + Zahl(p.StundenspitzeKw, "N1") + " kW");
            yield return (Texte.GegenMinute, Texte.GegenNichtAufgeloest, pp + Zahl(p.MinutenspitzeKw, "N1") + " kW");
            yield return (Texte.GegenGleichzeitigkeit, "—", p.Gleichzeitigkeit is { } gg ? Zahl(gg, "N2") : "—");
            yield return (Texte.GegenZiehung, "—", Ganz(p.Realisierungen) + " · " + p.Seed.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        private void LastspitzenAngekommen(ZapfprofilAuslegungDaten? ergebnis) {
            _lastspitzenLaeuft = false;
            // Only computed stochastic results are kept; anything else clears the peak-load state,
            // and the running flag ends either way.
            _lastspitzen = (ergebnis != null) && (ergebnis.Zustand == ZapfprofilAuslegungZustand.Gerechnet) && ergebnis.Stochastisch ? ergebnis : null;
            _bandBilder.Clear();
        }

        private void AuslegungZu() {
            _auslegungGaben = null;
            // Closing without a result keeps any peak-load result already received.
            _lastspitzenLaeuft = false;
        }

        private void AuslegungGeschlossen(ZapfprofilAuslegungEingabeDaten? auslegung) {
            _auslegungGaben = null;
            _lastspitzenLaeuft = false;
            if (auslegung == null) { return; }
            _eingabe.Auslegung = auslegung.Kopie();
            // The stored sizing is always saved as deterministic, then pushed into the building
            // data; the point counts as current again and any OK message is cleared.
            _eingabe.Auslegung.Stochastisch = false;
            _eingabe.Gebaeude?.AusAuslegung(_eingabe.Auslegung);
            _eingabe.PunktUeberholt = false;
            _okMeldung = ""; _okKennung = null;
        }

        // -- Messdaten-Vergleich ----------------------------------------------

        private void MessdatenOeffnen() {
            if (MessreihenGaben == null) { return; }
            _messreihenGaben = MessreihenGaben();
        }

        private void MessdatenGeschlossen(bool geaendert) {
            _messreihenGaben = null;
            // Nothing is reloaded when the measured data did not change.
            if (!geaendert) { return; }
            MessreihenLaden();
            // If the selected comparison series vanished after reloading, the selection and
            // comparison are reset; _messreihen is non-null here because MessreihenLaden always
            // sets it.
            if ((_vergleichReihe.Length > 0) && !_messreihen!.Reihen.Any(r => r.Bezeichnung == _vergleichReihe)) {
                _vergleichReihe = ""; VergleichVerwerfen();
            }
        }

        private void MessreihenLaden() {
            // A missing delegate or null result yields an empty state carrying the no-series
            // reason.
            _messreihen = Messreihen?.Invoke() ?? new TwwMessreihenstandDaten { Grund = Texte.VergleichOhneReihe };
        }
    }
}
