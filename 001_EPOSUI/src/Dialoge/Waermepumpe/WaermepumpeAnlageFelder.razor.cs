/*
 * Supplies the behaviour behind the plant form: cached lookups, event handlers, checks and write
 * actions. Each call into the data layer goes through a Katalogladung helper that takes the record
 * name and a fallback or error mapping, so failures come back as text. That text lands in
 * _satzFehler or in one of the banner fields the render code shows. Auffrischen is the central
 * reload: it reloads stages, charts, costs and the project-copy flag and rebuilds the master-field
 * image. OnInitialized calls it once, and the curve takeover, the editor result and the mask
 * refresh call it again. Public members let an owner check the form, ask which overlay is open,
 * and reset or keep curve edits.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using KiKern;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Waermepumpe
{
    public partial class WaermepumpeAnlageFelder
    {
        /// <summary>Die Konfiguration steht offen.</summary>
        public bool KonfigurationOffen => _konfigOffen;

        /// <summary>Der Dialog der Kennlinien steht offen.</summary>
        public bool KennlinieneditorOffen => _kennlinienZeilen != null;

        /// <summary>Der Warndialog vor „In Stamm übernehmen…" steht offen.</summary>
        public bool UebernahmeOffen => _vorschau != null;

        /// <summary>
        /// Returns the wrapper class, adding the mangel modifier only for the field key stored by
        /// the last failed check.
        /// </summary>
        private string Huelle(string schluessel) =>
            _mangel == schluessel ? "epos-feldhuelle epos-feldhuelle--mangel" : "epos-feldhuelle";

        /// <summary>
        /// Answers whether the project already holds its own copy of this plant. No delegate means
        /// yes and no id means no. Otherwise the delegate runs once per id and the answer is
        /// cached, with false as the fallback when loading fails.
        /// </summary>
        private bool Projektkopie
        {
            get
            {
                if (ProjektkopieVorhanden == null) return true;
                var wp = Daten.IdWp;
                if (wp <= 0) return false;
                if (wp != _projektkopieFuer)
                {
                    _projektkopieFuer = wp;
                    string fehler;
                    _projektkopie = Katalogladung.Wert(() => ProjektkopieVorhanden(wp), Daten.Bezeichner, false, out fehler);
                    // Only a real error replaces _satzFehler, so an earlier message survives a
                    // successful lookup.
                    if (fehler.Length > 0) _satzFehler = fehler;
                }

                return _projektkopie;
            }
        }

        /// <summary>
        /// A null title leaves the attribute out, so saved plants get no tooltip.
        /// </summary>
        private string Sperrgrund => Projektkopie ? null : MeldungNichtGespeichert;

        private string RuecklaufVorschlagszeile =>
            string.Format(RuecklaufFormat, string.Join(", ", RuecklaufVorschlaege));

        /// <summary>
        /// Example: sums (12000, 350) give "Invest 12,000 € · Betrieb 350 €/a", using the current
        /// culture's group separator.
        /// </summary>
        private string Kostensummen => _kostensummen is { } summen
            ? string.Format(TextKostenSummen, summen.Invest, summen.BetriebJ)
            : TextKostenKeine;

        private IReadOnlyList<Steckbriefzeile> Steckbriefzeilen =>
            WaermepumpeSteckbrief.Zeilen(Daten, StammfelderTexte, KonfigTexte, SteckbriefTexte, ArbeitspunktJetzt, _kostensummen);

        /// <summary>
        /// Operating point for the current plant and flow temperature. It is null without a
        /// delegate, without an id or without a positive Vorlauf. The key is stored before loading,
        /// so a failed load yields null and is not retried until id, Vorlauf, type or the curve
        /// counter change.
        /// </summary>
        private WaermepumpeArbeitspunkt ArbeitspunktJetzt
        {
            get
            {
                if (Arbeitspunkt == null || Daten.IdWp <= 0) return null;
                if (Daten.Vorlauf is not int vorlauf || vorlauf <= 0) return null;

                // A null type becomes "" so the key compares equal across renders.
                var schluessel = (Daten.IdWp, vorlauf, Daten.Typ ?? "", _kennlinienFassung);
                if (_arbeitspunktFuer is not { } bisher || bisher != schluessel)
                {
                    _arbeitspunktFuer = schluessel;
                    var weg = Arbeitspunkt;
                    string fehler;
                    _arbeitspunkt = Katalogladung.Wert(() => weg(schluessel.Item1, vorlauf, schluessel.Item3), Daten.Bezeichner, null, out fehler);
                }

                return _arbeitspunkt;
            }
        }

        /// <summary>
        /// Reloads the cost state. Both values are reset first, so any failure leaves the state not
        /// ready and without sums. The sums are only requested when the costs are ready.
        /// </summary>
        private void KostenNachziehen()
        {
            _kostenBereit = false;
            _kostensummen = null;

            string fehler;
            if (KostenBereit != null)
            {
                _kostenBereit = Katalogladung.Wert(KostenBereit, Daten.Bezeichner, false, out fehler);
                if (fehler.Length > 0) _satzFehler = fehler;
            }

            if (!_kostenBereit || Kostensumme == null) return;

            var wie = Kostensumme;
            // Cast to a nullable tuple so null can serve as the fallback.
            _kostensummen = Katalogladung.Wert(() => (ValueTuple<double, double>?)wie(), Daten.Bezeichner, null, out fehler);
            if (fehler.Length > 0) _satzFehler = fehler;
        }

        /// <summary>
        /// Vorlauf bietet die Stufen des Katalogs. Ein Wert außerhalb der Stufen
        /// bleibt als zusätzlicher Eintrag erhalten.
        /// </summary>
        private IReadOnlyList<(int Wert, string Anzeige)> Vorlaufeintraege
        {
            // Example: stages 35, 45, 55 with Vorlauf 50 give 50, 35, 45, 55; with Vorlauf 45 or
            // null the list is just the stages.
            get
            {
                var liste = new List<(int, string)>();
                if (Daten.Vorlauf is int aus && !_vorlaufstufen.Contains(aus))
                    liste.Add((aus, aus.ToString()));

                foreach (var stufe in _vorlaufstufen)
                    liste.Add((stufe, stufe.ToString()));

                return liste;
            }
        }

        /// <summary>
        /// The extrapolation state and Betriebsart are set before Auffrischen reads Daten, and the
        /// mask is registered after the first load.
        /// </summary>
        protected override void OnInitialized()
        {
            _extrapolation = ExtrapolationErlaubt;
            Daten.Betriebsart = WindowsFormsApplication1.DbWerte.BetriebsartOderDefault(Daten.Betriebsart);
            Auffrischen();

            // VorlaufWeg goes through BeiVorlauf, so a value set by the mask derives the return
            // temperature like a choice in the field. ExtrapolationSetzen uses the same write path
            // as the switch.
            _kiSicht = new WaermepumpeAnlageKiSicht
            {
                Datenquelle = () => Daten,
                VorlaufWeg = id => BeiVorlauf(id),
                ExtrapolationLesen = () => _extrapolation,
                ExtrapolationSetzen = wert => KiExtrapolationSetzen(wert),
                Kuehlgaben = () => Kuehlung,
                Kopplungsgaben = () => Kopplung,
                LadestandLesen = () => KatalogKiSperre.Ladestand(_satzFehler)
            };

            // The choice lists are passed as functions and evaluated when the mask asks, so the
            // carrier list follows the current Traegerkatalog parameter.
            _kiMaske = KiMaskenanmeldung.Fuer(
                "Form_WP_Anlage",
                () => _kiSicht,
                KiHaken(),
                ("energietraeger", Traegereintraege),
                ("betriebsart", Betriebsarteintraege),
                ("typ", () => KiMaskenanmeldung.Eintraege(WaermepumpeStammFelder.TYPEN, s => s, s => s)),
                ("leistungsstufen", () => KiMaskenanmeldung.Eintraege(WaermepumpeStammFelder.LEISTUNGSSTUFEN, s => s, s => s)),
                ("aufstellung", () => KiMaskenanmeldung.Eintraege(WaermepumpeStammFelder.AUFSTELLUNGEN, s => s, s => s)),
                ("baujahr", () => KiMaskenanmeldung.Eintraege(WaermepumpeStammFelder.BAUJAHRE, j => (object)j)));
        }

        private IReadOnlyList<KiWahleintrag> Traegereintraege() =>
            KiMaskenanmeldung.Eintraege(Traegerkatalog, e => e.Id, e => e.Name);

        private static IReadOnlyList<KiWahleintrag> Betriebsarteintraege() =>
            KiMaskenanmeldung.Eintraege(WaermepumpeKonfiguration.BETRIEBSARTEN, s => s, s => s);

        /// <summary>
        /// Returns null on success, otherwise a message: a resource text when no write delegate
        /// exists, else the extrapolation warning.
        /// </summary>
        private string KiExtrapolationSetzen(bool wert)
        {
            if (ExtrapolationSchreiben == null)
                return MyResource.Resource.KI_SIM_KEIN_SCHREIBWEG;
            return ExtrapolationUebernehmen(wert) ? null : WarnungExtrapolation;
        }

        /// <summary>
        /// Auffrischen runs through InvokeAsync so the reload and re-render happen on the
        /// renderer's context. Pruefen uses ErsterFehler, so it sets no marks, opens no overlay and
        /// returns "" when everything passes.
        /// </summary>
        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(() => { Auffrischen(); StateHasChanged(); }),
            Pruefen = () => ErsterFehler().Meldung ?? "",
            Schreibgeschuetzt = () => NurLesen
        };

        /// <summary>
        /// Ends the mask registration; the null-conditional call covers a component disposed before
        /// OnInitialized ran.
        /// </summary>
        public void Dispose()
        {
            _kiMaske?.Dispose();
        }

        /// <summary>
        /// Neu einlesen — nach einem Laden des Projekts oder von außerhalb.
        /// </summary>
        private void Auffrischen()
        {
            // Clearing first makes _satzFehler hold only errors from this reload.
            _satzFehler = "";
            var wp = Daten.IdWp;
            var bezeichner = Daten.Bezeichner;

            // No delegate or no id gives no stages; a failed load yields null and also falls back
            // to empty.
            _vorlaufstufen = Vorlaeufe == null || wp <= 0
                ? Array.Empty<int>()
                : Katalogladung.SatzDazu(() => Vorlaeufe(wp), bezeichner, ref _satzFehler) ?? Array.Empty<int>();
            // Ohne Vorlauf nimmt die Zeile die erste Stufe, die das Feld zeigt: was die Seite zeigt, speichert sie.
            if (Daten.Vorlauf is null && _vorlaufstufen.Count > 0) BeiVorlauf(_vorlaufstufen[0]);

            _bilder = Bilder == null || wp <= 0
                ? KennlinienBilder.Leer
                : Katalogladung.SatzDazu(() => Bilder(wp), bezeichner, ref _satzFehler) ?? KennlinienBilder.Leer;

            // Reloads costs, then bumps the curve counter, which invalidates the cached operating
            // point. Resetting the project-copy id and reading the property then reloads that flag
            // at once, so an error from it shows on the next render.
            KostenNachziehen();
            _kennlinienFassung++;
            _projektkopieFuer = -1;
            _ = Projektkopie;

            // Rebuilt last from the refreshed Daten; this also clears the master-field banner.
            StammabbildNachziehen();
        }

        private void StammabbildNachziehen()
        {
            // Snapshot of Daten for the master-field component; a missing cooling capacity becomes
            // 0.
            _stamm = new WaermepumpeStammDaten
            {
                Id = Daten.IdWp,
                Name = Daten.Bezeichner,
                Firma = Daten.Firma,
                Beschreibung = Daten.Beschreibung,
                Typ = Daten.Typ,
                Regelung = Daten.Regelung,
                Aufstellung = Daten.Aufstellung,
                Baujahr = Daten.Baujahr,
                Nennleistung = Daten.Nennleistung,
                Heizstab = Daten.HeizstabLeistung,
                Kuehlleistung = Daten.Kuehlleistung ?? 0,
                Kostensatz = Daten.Kostensatz,
                KostensatzEinheit = Daten.KostensatzEinheit,
                MindestleistungKw = Daten.MindestleistungKw,
                TaktverlustfaktorCd = Daten.TaktverlustfaktorCd,
                Mehrleiter = Daten.Mehrleiter
            };
            _stammMeldung = "";
        }

        /// <summary>
        /// Copies the catalogue curves into the project, with three outcomes. A write failure shows
        /// the reason as a warning. A positive count shows a hint, for example 24 gives "24
        /// Stützstellen aus dem Katalog in das Projekt übernommen.". 0 means there is no catalogue
        /// set of that name. The reload then shows the project curves.
        /// </summary>
        private void BeiKennlinienUebernehmen()
        {
            if (KennlinienUebernehmen == null || Daten.IdWp <= 0) return;
            var grund = "";
            var zahl = Katalogladung.Schreiben(() => KennlinienUebernehmen(Daten.IdWp), Daten.Bezeichner, g =>
            {
                grund = g;
                return 0;
            });

            if (grund.Length > 0)
            {
                _kennlinienStufe = WarnStufe.Warnung;
                _kennlinienMeldung = grund;
            }
            else if (zahl > 0)
            {
                _kennlinienStufe = WarnStufe.Hinweis;
                _kennlinienMeldung = string.Format(TextKennlinienUebernommen, zahl);
            }
            else
            {
                _kennlinienStufe = WarnStufe.Warnung;
                _kennlinienMeldung = TextKennlinienOhneKatalog;
            }
            Auffrischen();
        }

        private void MeldungVergessen()
        {
            _kennlinienMeldung = "";
        }

        /// <summary>
        /// Text from Daten.ZulaessigkeitRechnen for the refrigerant. It is null when there is no
        /// such delegate, its text is blank or it throws; the exception is caught so rendering
        /// continues.
        /// </summary>
        public string Zulaessigkeitszeile
        {
            get
            {
                try
                {
                    var text = Daten.ZulaessigkeitRechnen?.Invoke(Daten.Kaeltemittel);
                    return string.IsNullOrWhiteSpace(text) ? null : text;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sets the flow temperature, then re-derives the return temperature only when a derivation
        /// text exists. A typed return temperature, whose text BeiRuecklauf cleared, stays. Both
        /// values are cleared first so the delegate starts from empty.
        /// </summary>
        private void BeiVorlauf(int? wert)
        {
            Daten.Vorlauf = wert;
            if (RuecklaufVorbelegen == null || string.IsNullOrEmpty(Daten.RuecklaufHerleitung)) return;
            Daten.Ruecklauf = null;
            Daten.RuecklaufHerleitung = "";
            RuecklaufVorbelegen(Daten);
        }

        private void BeiRuecklauf(int? wert)
        {
            Daten.Ruecklauf = wert;
            Daten.RuecklaufHerleitung = "";
        }

        // --- Leiste --------------------------------------------------------

        private Func<bool, Task> KostenLeiste =>
            KostenOeffnen != null && !NurLesen && _kostenBereit ? BeiKosten : null;

        /// <summary>
        /// Same condition as KostenLeiste.
        /// </summary>
        private Func<Task> EnergieLeiste =>
            EnergiekostenOeffnen != null && !NurLesen && _kostenBereit ? BeiEnergiekosten : null;

        /// <summary>
        /// Opens the cost dialog through the write helper, which maps a failure to its text. It
        /// then reloads the sums and asks for a render so they show.
        /// </summary>
        private async Task BeiKosten(bool betrieb)
        {
            if (KostenOeffnen == null) return;
            var wie = KostenOeffnen;
            var fehler = await Katalogladung.SchreibenAsync(async () => { await wie(betrieb); return ""; },
                Daten.Bezeichner, g => g);
            if (fehler.Length > 0) _satzFehler = fehler;
            KostenNachziehen();
            StateHasChanged();
        }

        /// <summary>
        /// Unlike BeiKosten, it does not reload the sums; it only renders when the dialog reported
        /// an error.
        /// </summary>
        private async Task BeiEnergiekosten()
        {
            if (EnergiekostenOeffnen == null) return;
            var wie = EnergiekostenOeffnen;
            var fehler = await Katalogladung.SchreibenAsync(async () => { await wie(Daten); return ""; },
                Daten.Bezeichner, g => g);
            if (fehler.Length > 0)
            {
                _satzFehler = fehler;
                StateHasChanged();
            }
        }

        // --- Extrapolation -------------------------------------------------

        private void ExtrapolationGesetzt(bool wert)
        {
            ExtrapolationUebernehmen(wert);
        }

        /// <summary>
        /// Gelingt der Schreibweg nicht, wird der Schalter zurückgesetzt — der
        /// Zustand gilt nur, wenn das Projekt ihn führt.
        /// </summary>
        private bool ExtrapolationUebernehmen(bool wert)
        {
            // Without a write delegate nothing changes. On failure, the key bump rebuilds the
            // switch from the unchanged _extrapolation. The banner shows the failure reason at
            // Fehler level, or WarnungExtrapolation when no reason came back.
            if (ExtrapolationSchreiben == null) return false;
            string grund = "";
            if (Katalogladung.Schreiben(() => ExtrapolationSchreiben(wert), Daten.Bezeichner, g =>
                {
                    grund = g;
                    return false;
                }))
            {
                _extrapolation = wert;
                return true;
            }

            _extrapolationSchluessel++;
            _kennlinienMeldung = grund.Length > 0 ? grund : WarnungExtrapolation;
            _kennlinienStufe = WarnStufe.Fehler;
            return false;
        }

        // --- Konfiguration -------------------------------------------------

        private void KonfigurationOeffnen()
        {
            // The backup is taken before opening, so every later edit in the overlay can be
            // reverted.
            if (NurLesen) return;
            _konfigSicherung = Daten.Kopie();
            _konfigWarnung = "";
            _konfigOffen = true;
        }

        private void KonfigurationGeaendert()
        {
            _konfigWarnung = "";
        }

        /// <summary>
        /// OK keeps the overlay open while KonfigurationsFehler finds something, showing the
        /// message and marking the field. Only a clean check drops the backup and closes.
        /// </summary>
        private void KonfigurationErgebnis(bool ok)
        {
            if (!ok)
            {
                KonfigurationAbbrechen();
                return;
            }

            var (fehler, feld) = KonfigurationsFehler();
            if (fehler != null)
            {
                _konfigWarnung = fehler;
                _mangel = feld;
                return;
            }

            _konfigWarnung = "";
            _konfigSicherung = null;
            _konfigOffen = false;
        }

        /// <summary>Das alte „Verwerfen" — die Konfiguration wird zurückgesetzt.</summary>
        private void KonfigurationAbbrechen()
        {
            // Restores only the configuration fields from the backup. Sperrfenster rows are copied
            // so Daten does not share row objects with the backup. Without a backup it just
            // closes.
            var sicherung = _konfigSicherung;
            if (sicherung is not null)
            {
                Daten.Heizstab = sicherung.Heizstab;
                Daten.Sperrung = sicherung.Sperrung;
                Daten.SperrzeitVon = sicherung.SperrzeitVon;
                Daten.SperrzeitBis = sicherung.SperrzeitBis;
                Daten.Sperrfenster = sicherung.Sperrfenster?.Select(z => z.Kopie()).ToList();
                Daten.BivalenterBetrieb = sicherung.BivalenterBetrieb;
                Daten.Betriebsart = sicherung.Betriebsart;
                Daten.Abschaltpunkt = sicherung.Abschaltpunkt;
                Daten.CarrierId = sicherung.CarrierId;
                Daten.KuehlfelderAus(sicherung);
                Daten.KopplungAus(sicherung);
            }

            _konfigSicherung = null;
            _konfigWarnung = "";
            _konfigOffen = false;
        }

        // --- Stamm ---------------------------------------------------------

        private void StammfeldGeaendert()
        {
            // Copies edits from _stamm back into Daten, turning null texts into "" and a null year
            // or rated power into 0. Heating-rod power and cooling capacity are copied as they
            // are.
            _stammMeldung = "";
            Daten.Firma = _stamm.Firma ?? "";
            Daten.Beschreibung = _stamm.Beschreibung ?? "";
            Daten.Typ = _stamm.Typ ?? "";
            Daten.Regelung = _stamm.Regelung ?? "";
            Daten.Aufstellung = _stamm.Aufstellung ?? "";
            Daten.Baujahr = _stamm.Baujahr ?? 0;
            Daten.Nennleistung = _stamm.Nennleistung ?? 0;
            Daten.HeizstabLeistung = _stamm.Heizstab;
            Daten.Kuehlleistung = _stamm.Kuehlleistung;
            Daten.Mehrleiter = _stamm.Mehrleiter;
        }

        // --- Prüfung -------------------------------------------------------

        private (string Meldung, string Feld) ErsterFehler()
        {
            // Order of checks: a missing Betriebsart first, then the plant name, the temperatures,
            // the other configuration errors and last the heating-rod power. Example: no name and
            // a missing Sperrzeit-Von give only the name warning, with no field key.
            var (konfigFehler, konfigFeld) = KonfigurationsFehler();
            if (konfigFehler != null && konfigFeld == MANGEL_BETRIEBSART) return (konfigFehler, konfigFeld);

            if (string.IsNullOrEmpty(Daten.Bezeichner)) return (WarnungWaermepumpe, "");

            var temperatur = TemperaturenPruefen?.Invoke(Daten.Vorlauf, Daten.Ruecklauf);
            if (temperatur != null) return (temperatur, MANGEL_TEMPERATUR);

            if (konfigFehler != null) return (konfigFehler, konfigFeld);

            if (Daten.HeizstabLeistung == null)
                return (string.Format(WarnungFeldFormat, LabelPHeizstabKurz), MANGEL_HEIZSTAB);

            return (null, "");
        }

        /// <summary>
        /// Betriebsart is required only for bivalent operation. Each block window needs a start in
        /// 0..24 and a duration above 0 up to 24; for example, start 22 with duration 8 passes.
        /// Cooling, coupling and operating-time errors all carry the KUEHLUNG key.
        /// </summary>
        private (string Meldung, string Feld) KonfigurationsFehler()
        {
            if (string.IsNullOrEmpty(Daten.Betriebsart) && Daten.BivalenterBetrieb)
                return (WarnungBetriebsart, MANGEL_BETRIEBSART);
            // Von und Bis gelten nur mit eingeschalteter Sperrzeit, wie in den Betriebszeitenregeln und im Lauf.
            if (Daten.Sperrung && Daten.SperrzeitVon == null)
                return (string.Format(WarnungFeldFormat, KonfigTexte.LabelVon), MANGEL_VON);
            if (Daten.Sperrung && Daten.SperrzeitBis == null)
                return (string.Format(WarnungFeldFormat, KonfigTexte.LabelBis), MANGEL_BIS);

            foreach (var fenster in Daten.Sperrfenster ?? new List<SperrfensterZeile>())
            {
                if (fenster.VonH is not double von || von < 0 || von > 24)
                    return (string.Format(WarnungFeldFormat, KonfigTexte.LabelSperrVon), MANGEL_VON);
                if (fenster.DauerH is not double dauer || dauer <= 0 || dauer > 24)
                    return (string.Format(WarnungFeldFormat, KonfigTexte.LabelSperrDauer), MANGEL_BIS);
            }

            var kuehlFehler = WaermepumpeKonfiguration.KuehlFehler(Daten, Kuehlung, KonfigTexte);
            if (kuehlFehler != null) return (kuehlFehler, MANGEL_KUEHLUNG);

            var kopplungFehler = WaermepumpeKonfiguration.KopplungFehler(Daten, Kopplung, KonfigTexte);
            if (kopplungFehler != null) return (kopplungFehler, MANGEL_KUEHLUNG);

            var zeitenFehler = WaermepumpeKonfiguration.BetriebszeitenFehler(Daten, KonfigTexte);
            if (zeitenFehler != null) return (zeitenFehler, MANGEL_KUEHLUNG);

            return (null, "");
        }

        /// <summary>
        /// Always stores the message and field key ("" for the message when fine). Unless the form
        /// is read-only, configuration-related keys open the overlay with the message. An already
        /// open overlay keeps its backup, so cancel still returns to the state from before it was
        /// opened.
        /// </summary>
        private void MangelSetzen(string fehler, string feld)
        {
            _warnung = fehler ?? "";
            _mangel = feld;
            if (fehler == null || NurLesen) return;
            if (feld is MANGEL_BETRIEBSART or MANGEL_VON or MANGEL_BIS or MANGEL_KUEHLUNG)
            {
                if (!_konfigOffen) _konfigSicherung = Daten.Kopie();
                _konfigWarnung = fehler;
                _konfigOffen = true;
            }
        }

        /// <summary>
        /// Returns null when every check passes; otherwise the first message, after marking the
        /// field.
        /// </summary>
        public string Pruefen()
        {
            var (fehler, feld) = ErsterFehler();
            MangelSetzen(fehler, feld);
            return fehler;
        }

        // --- In Stamm übernehmen -------------------------------------------

        private void BeiInStamm()
        {
            // The project-copy check comes first, so an unsaved plant gets the hint even before
            // the delegates are checked.
            if (!Projektkopie)
            {
                NichtGespeichertMelden();
                return;
            }
            if (InStammUebernehmen == null || UebernahmeVorschau == null || NurLesen) return;

            var wp = Daten.IdWp;
            string fehler;
            // The preview decides the dialog: a load error becomes a master-field warning, and a
            // preview without a name is treated as unsaved.
            var vorschau = Katalogladung.Satz(() => UebernahmeVorschau(wp), Daten.Bezeichner, out fehler);
            if (fehler.Length > 0)
            {
                _stammMeldung = fehler;
                _stammStufe = WarnStufe.Warnung;
                return;
            }

            if (vorschau == null || string.IsNullOrEmpty(vorschau.Bezeichner))
            {
                NichtGespeichertMelden();
                return;
            }

            // Curves start unticked on each opening.
            _mitKennlinien = false;
            _vorschau = vorschau;
        }

        /// <summary>
        /// Example: preview name A, catalogue name B and 3 copies pick the renamed text with A, B
        /// and 3. The same name in both picks the overwrite text.
        /// </summary>
        private string UebernahmeWarntext(WaermepumpeUebernahmeVorschau v)
        {
            if (v.ReadOnly) return MeldungUebernahmeReadOnly;
            if (!v.KatalogsatzVorhanden) return string.Format(UebernahmeTextNeu, v.Bezeichner);
            if (!Umbenannt(v)) return string.Format(UebernahmeTextUeberschreiben, v.Bezeichner, v.AnzahlProjekteMitKopie);
            return string.Format(UebernahmeTextUmbenannt, v.Bezeichner, v.KatalogBezeichner, v.AnzahlProjekteMitKopie);
        }

        /// <summary>
        /// Counts as renamed only when the catalogue name is set and differs exactly (ordinal,
        /// case-sensitive).
        /// </summary>
        private static bool Umbenannt(WaermepumpeUebernahmeVorschau v) =>
            !string.IsNullOrEmpty(v.KatalogBezeichner) &&
            !string.Equals(v.KatalogBezeichner, v.Bezeichner, StringComparison.Ordinal);

        /// <summary>Der Warndialog schließt ohne Schreiben.</summary>
        private void UebernahmeSchliessen()
        {
            _vorschau = null;
            _mitKennlinien = false;
        }

        /// <summary>
        /// Cancel, or no writer, closes without writing. A failed write becomes a non-OK result
        /// carrying the reason. The outcome goes to the master-field banner as a hint or a warning.
        /// </summary>
        private void UebernahmeErgebnis(bool ok)
        {
            if (!ok || InStammUebernehmen == null)
            {
                UebernahmeSchliessen();
                return;
            }

            var wp = Daten.IdWp;
            var mitKennlinien = _mitKennlinien;
            var erg = Katalogladung.Schreiben(
                () => InStammUebernehmen(wp, mitKennlinien),
                Daten.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, Daten.Bezeichner));

            _stammStufe = erg.Ok ? WarnStufe.Hinweis : WarnStufe.Warnung;
            _stammMeldung = erg.Meldung ?? "";
            UebernahmeSchliessen();
        }

        private void NichtGespeichertMelden()
        {
            _stammMeldung = MeldungNichtGespeichert;
            _stammStufe = WarnStufe.Hinweis;
        }

        // --- Kennlinien

        private void BeiKenndaten()
        {
            // Loads the project rows and opens the editor on copies, so edits stay local until
            // KenndatenFertig.
            if (!Projektkopie)
            {
                NichtGespeichertMelden();
                return;
            }
            if (Kennlinien == null || Daten.IdWp <= 0) return;
            var werkid = Daten.IdWp;
            // The load error is assigned straight to _satzFehler, replacing any earlier one; a
            // null result keeps the editor closed.
            var satz = Katalogladung.Satz(() => Kennlinien(werkid), Daten.Bezeichner, out _satzFehler);
            if (satz == null) return;
            _kennlinienZeilen = satz.Select(z => z.Kopie()).ToList();
        }

        /// <summary>
        /// Der Dialog ist fertig. Vor dem ersten Abgleich merkt sich die Maske den
        /// bisherigen Stand der Kennlinien, damit er sich zurücksetzen lässt.
        /// </summary>
        private void KenndatenFertig(IReadOnlyList<KennlinienZeile> stand)
        {
            // Closes the editor first, whatever follows; a null result or a read-only form ends
            // here without writing.
            _kennlinienZeilen = null;
            if (stand == null || NurLesen) return;

            var wp = Daten.IdWp;

            // The first result of a run loads the rows still stored, before writing, and keeps
            // them as the merker; later results keep that first state. A load error stops before
            // writing. Without a Kennlinien delegate the merker holds null rows and cannot be
            // restored.
            if (_kennlinienMerker == null)
            {
                string fehler = "";
                var aus = Kennlinien == null
                    ? null
                    : Katalogladung.Satz(() => Kennlinien(wp), Daten.Bezeichner, out fehler)?.Select(z => z.Kopie()).ToList();
                if (fehler.Length > 0)
                {
                    _kennlinienMeldung = fehler;
                    _kennlinienStufe = WarnStufe.Warnung;
                    return;
                }
                _kennlinienMerker = (wp, aus);
            }

            if (KennlinienAbgleichen != null)
            {
                // A false from the delegate becomes KENNLINIEN_NICHT_GESCHRIEBEN and shows as a
                // warning.
                string fehler = Katalogladung.Schreiben(() =>
                        KennlinienAbgleichen(wp, stand) ? "" : Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN,
                    Daten.Bezeichner,
                    g => g);
                if (fehler.Length > 0)
                {
                    _kennlinienMeldung = fehler;
                    _kennlinienStufe = WarnStufe.Warnung;
                }
            }

            // Reloads the charts and bumps the curve counter, so the operating point is computed
            // again.
            Auffrischen();
        }

        /// <summary>Stellt den gemerkten Stand der Kennlinien wieder her.</summary>
        public string KennlinienZuruecksetzen()
        {
            // Clears the merker before any check, so a second call does nothing. Returns "" when
            // there is nothing to restore, the form is read-only, no writer exists or the write
            // succeeded; otherwise it returns the error text.
            var merker = _kennlinienMerker;
            _kennlinienMerker = null;
            if (merker is not { } gemerkt || gemerkt.Zeilen == null || NurLesen || KennlinienAbgleichen == null)
                return "";

            var id = gemerkt.IdWp;
            IReadOnlyList<KennlinienZeile> zeilen = gemerkt.Zeilen;
            return Katalogladung.Schreiben(() =>
                    KennlinienAbgleichen(id, zeilen) ? "" : Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN,
                Daten.Bezeichner,
                g => g);
        }

        /// <summary>Der geänderte Stand der Kennlinien bleibt; der Merker wird verworfen.</summary>
        public void KennlinienBehalten()
        {
            _kennlinienMerker = null;
        }
    }
}
