/*
 * Adds catalog editing, catalog comparison and working-copy editing to the demand-profile dialog
 * component. A selected row's catalog state is loaded once through KatalogstandLaden and compared
 * with its content to report deviations. Edits go to working copies (content, temperatures,
 * coverage, month, week and type-day input) that are set up when the record is enlarged and
 * written back to the row only through InhaltAnwenden. A load-profile template editor is opened
 * with delegate-supplied parameters, and its save delegate is wrapped so that a shared copy is
 * detached before saving.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class BedarfsProfileDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Does nothing when there are no targets; otherwise edits the first unprotected target, or
        /// the first target if every one is protected.
        /// </summary>
        private Task BeiKatalogBearbeiten()
        {
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return Task.CompletedTask;
            return BeiKatalogStift(ziele.FirstOrDefault(z => !z.Geschuetzt) ?? ziele[0]);
        }
        private void BeiWahlGeaendert(Auswahlbereich bereich) { }
        /// <summary>
        /// Keeps the checked keys locally and passes them to the catalog selection so both stay in
        /// step.
        /// </summary>
        private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
        {
            _katalogKaestchen = gewaehlt;
            _katalogWahl.Setzen(gewaehlt);
        }
        /// <summary>
        /// Reports the reason as a warning and queues a re-render on the component's dispatcher;
        /// the returned task is not awaited.
        /// </summary>
        private void VergleichsfehlerMelden(string grund)
        {
            Melden(grund, WarnStufe.Warnung);
            _ = InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Returns null if no row has the key or no project parameter delegate is set. A non-empty
        /// reason from SatzDazu is reported as a warning, but the comparison record is still built
        /// from whatever was returned.
        /// </summary>
        private Vergleichssatz? VergleichProjektsatz(string schluessel)
        {
            var z = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
            if (z == null || VergleichsparameterProjekt == null) return null;
            var grund = "";
            var suppe = Katalogladung.SatzDazu(() => VergleichsparameterProjekt(z), z.Name, ref grund);
            if (grund.Length > 0) VergleichsfehlerMelden(grund);
            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, z.Name, suppe);
        }

        /// <summary>
        /// Without a _vergleichsgabe delegate the record is built from the catalog row's columns
        /// under Katalogprofil; otherwise from the parameters the delegate returns for the row's
        /// Bezeichner.
        /// </summary>
        private Vergleichssatz? VergleichKatalogsatz(string schluessel)
        {
            var z = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
            if (z == null) return null;
            return _vergleichsgabe == null
                ? Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, z)
                : Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, z.Bezeichner, _vergleichsgabe(z.Bezeichner));
        }

        /// <summary>
        /// A non-empty KopfbandText overrides the per-kind text; any kind other than cooling,
        /// electrical consumer or hot water gets the process text.
        /// </summary>
        private string Kopfband => !string.IsNullOrEmpty(KopfbandText) ? KopfbandText : Art switch
        {
            BedarfsArt.Kaelte => BPF_KOPFBAND_KAELTE,
            BedarfsArt.Stromverbraucher => BPF_KOPFBAND_STROM,
            BedarfsArt.Brauchwasser => BPF_KOPFBAND_BW,
            _ => BPF_KOPFBAND_PROZ
        };
        private string Wirttitel => !string.IsNullOrEmpty(TitelText) ? TitelText : Art switch
        {
            BedarfsArt.Kaelte => BPF_TITEL_KAELTE,
            BedarfsArt.Stromverbraucher => BPF_TITEL_STROM,
            BedarfsArt.Brauchwasser => BPF_TITEL_BW,
            _ => BPF_TITEL_PROZ
        };

        private void KatalogKaestchenLeeren()
        {
            _katalogWahl.Leeren();
            _katalogKaestchen = new List<string>();
        }

        /// <summary>
        /// Converts MWh into the selected display unit first, then formats it as an annual value.
        /// </summary>
        internal string SummeText(double mwh) => _einheit.FormatiereJahreswert(_einheit.AusMWh(mwh));

        /// <summary>
        /// Null when no record is selected. Otherwise joins type (if any), annual consumption and a
        /// read-only marker for protected catalog rows, e.g. "Type · 12 MWh".
        /// </summary>
        private string? SatzKenndaten
        {
            get
            {
                if (SatzArt == Satzmarke.Keiner) return null;
                var teile = new List<string>();
                if (_infoTyp.Length > 0) teile.Add(_infoTyp);
                teile.Add(JahresverbrauchSatz);
                if (_katalogzeile?.Geschuetzt == true) teile.Add(MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
                return string.Join(" · ", teile);
            }
        }

        /// <summary>Die Zusammenfassung: Typ - Jahressumme - Temperaturen - Kalender - Deckungsarten - Beschreibung.</summary>
        private IReadOnlyList<Satzangabe> Zusammenfassung()
        {
            // A missing KalenderId is looked up as 0, and a null calendar name falls back to
            // TextOhneKalender. Descriptions over 60 characters are cut to 57, trimmed and given
            // an ellipsis, e.g. 80 characters become at most 58.
            var kk = new List<Satzangabe>();
            if (SatzArt == Satzmarke.Keiner) return kk;
            if (_infoTyp.Length > 0) kk.Add(new(BPF_ZF_TYP, _infoTyp));
            kk.Add(new(BPF_ZF_JAHRESSUMME, JahresverbrauchSatz));
            if (MitTemperatur && _infoTemperatur.Length > 0 && _infoTemperatur != TextOhneTemperatur) kk.Add(new(AUSWAHL_ZF_VORLAUF_RUECKLAUF, _infoTemperatur));
            if (_gewaehlt != null && Betriebskalender != null)
                kk.Add(new(BPF_ZF_KALENDER, KalenderWahlEintraege.FirstOrDefault(e => e.Id == _gewaehlt.KalenderId.GetValueOrDefault()).Name ?? TextOhneKalender));
            if (DeckungSichtbar) kk.Add(new(DECK_GRUPPE, _gewaehlt!.Deckung.Zusammenfassung()));
            if (_infoBeschreibung.Length > 0) kk.Add(new(BPF_ZF_BESCHREIBUNG, _infoBeschreibung.Length > 60 ? _infoBeschreibung[..57].TrimEnd() + "…" : _infoBeschreibung));
            return kk;
        }

        [Parameter] public Action<BedarfsProfilZeile>? KatalogstandLaden { get; set; }
        [Parameter] public Func<IReadOnlyList<string>>? ProjektTypen { get; set; }
        [Parameter] public Func<string, IReadOnlyDictionary<string, object>>? LadeprofilKatalogGaben { get; set; }
        [Parameter] public Action? KatalogauswahlAuffrischen { get; set; }
        /// <summary>
        /// Content can be edited only while a working copy exists.
        /// </summary>
        public bool InhaltBearbeitbar => _inhaltArbeit != null;
        /// <summary>
        /// Flow and return temperatures take part in the catalog comparison only for process heat
        /// and cooling.
        /// </summary>
        private bool TemperaturImVergleich => Art is BedarfsArt.Prozesswaerme or BedarfsArt.Kaelte;

        /// <summary>
        /// Loads the catalog state at most once per row. The flag is set before the call, so a
        /// failing load is not retried; the exception clears Stamminhalt, and Abweichung then
        /// reports no deviation.
        /// </summary>
        private void KatalogstandSichern(BedarfsProfilZeile z)
        {
            if (z.KatalogstandGeladen || KatalogstandLaden == null || Wizard) return;
            z.KatalogstandGeladen = true;
            try { KatalogstandLaden(z); }
            catch (Exception) { z.Stamminhalt = null; }
        }

        /// <summary>
        /// No comparison in wizard mode or without a loader; otherwise makes sure the catalog state
        /// is loaded and compares the row's saved values.
        /// </summary>
        public Katalogabweichung AbweichungVon(BedarfsProfilZeile z)
        {
            if (Wizard || KatalogstandLaden == null) return Katalogabweichung.Keine;
            KatalogstandSichern(z);
            return Abweichung(z, z.Inhalt, z.Vorlauf, z.Ruecklauf, z.LadeprofilErneuern);
        }
        /// <summary>
        /// Compares a copy, so the given temperatures never change the passed content. If the load
        /// profile is being renewed, the row's load deviation is left out; otherwise it is merged
        /// into the result.
        /// </summary>
        private Katalogabweichung Abweichung(BedarfsProfilZeile z, Bedarfsinhalt? inhalt, double? vorlauf, double? ruecklauf, bool ladeprofilErneuert)
        {
            if (z.Stamminhalt == null || inhalt == null) return Katalogabweichung.Keine;
            var so = inhalt.Kopie();
            so.Vorlauf = vorlauf;
            so.Ruecklauf = ruecklauf;
            var a = Katalogabweichung.Vergleichen(z.Stamminhalt, so, TemperaturImVergleich, z.Ladeprofil);
            return ladeprofilErneuert ? a : a.Mit(z.Ladeabweichung);
        }

        public bool MonateGesperrt => _gewaehlt?.Ladeprofil == true;
        public bool KopieGeteiltGewaehlt => _gewaehlt != null && _inhaltArbeit != null && BedarfsProfilZeile.KopieGeteilt(_gewaehlt, Zeilen, _gewaehlt.ZuordnungenDerKopie);

        [Parameter] public Func<BedarfsProfilZeile, int>? KopieAbtrennen { get; set; }
        /// <summary>
        /// Returns the parameters unchanged unless a detach delegate exists, the row's copy is
        /// shared and "Speichern" holds a save delegate of the expected type. A new dictionary
        /// replaces only that entry.
        /// </summary>
        private IReadOnlyDictionary<string, object>? LadeblattMitAbtrennung(BedarfsProfilZeile z, IReadOnlyDictionary<string, object> gaben)
        {
            if (KopieAbtrennen == null || !BedarfsProfilZeile.KopieGeteilt(z, Zeilen, z.ZuordnungenDerKopie)
                || !gaben.TryGetValue("Speichern", out var f) || f is not Func<LadeprofilSatz, Ladespeicherdaten?> speichern) return gaben;
            // Sharing is checked again at save time. A new id is accepted only if it is positive
            // and differs from the current one; the row then takes it, drops its copy assignments
            // and saves under the new id.
            return new Dictionary<string, object>(gaben) { ["Speichern"] = new Func<LadeprofilSatz, Ladespeicherdaten?>(satz =>
            {
                if (satz.IdStromverbraucher == z.IdStamm && BedarfsProfilZeile.KopieGeteilt(z, Zeilen, z.ZuordnungenDerKopie))
                {
                    var neu = KopieAbtrennen(z);
                    if (neu > 0 && neu != z.IdStamm) { z.IdStamm = neu; z.ZuordnungenDerKopie = Array.Empty<int>(); satz.IdStromverbraucher = neu; Geaendert?.Invoke(); }
                }
                return speichern(satz);
            }) };
        }

        /// <summary>
        /// With MitTemperatur the edited temperatures are compared, otherwise the row's. Either the
        /// working or the row's renewal flag suppresses the load deviation.
        /// </summary>
        private Katalogabweichung ArbeitsAbweichung() => _gewaehlt != null && _inhaltArbeit != null
            ? Abweichung(_gewaehlt, _inhaltArbeit, MitTemperatur ? _neuVorlauf : _gewaehlt.Vorlauf,
                MitTemperatur ? _neuRuecklauf : _gewaehlt.Ruecklauf, _erneuernArbeit || _gewaehlt.LadeprofilErneuern)
            : Katalogabweichung.Keine;
        private string? SatzAbweichungstext
        {
            get
            {
                if (_gewaehlt == null) return null;
                // While editing, the deviation of the working copy is shown; otherwise that of the
                // saved row.
                var a = _inhaltArbeit != null ? ArbeitsAbweichung() : AbweichungVon(_gewaehlt);
                return a.Weicht ? a.Hinweis : null;
            }
        }
        private string FeldKlasse(string schluessel) => ArbeitsAbweichung().Betrifft(schluessel)
            ? "epos-katalogabweichung-feld epos-katalogabweichung-feld--abweichend" : "epos-katalogabweichung-feld";
        /// <summary>
        /// Month is zero-based while GetMonthName expects 1 to 12, so 0 gives January's name in the
        /// UI culture.
        /// </summary>
        private static string KatabMonatsname(int monat) => System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(monat + 1);

        /// <summary>
        /// The list position doubles as the id, matching TypIndex and TypGewaehlt.
        /// </summary>
        private IReadOnlyList<(int Id, string Name)> TypEintraege => _typliste.Select((t, i) => (Id: i, Name: t)).ToList();
        private int? TypIndex
        {
            get
            {
                if (_inhaltArbeit == null) return null;
                for (int i = 0; i < _typliste.Count; i++) if (_typliste[i] == _inhaltArbeit.Typ) return i;
                return null;
            }
        }
        /// <summary>
        /// Indices outside the list, null, or no working copy are ignored.
        /// </summary>
        private void TypGewaehlt(int? index)
        {
            if (_inhaltArbeit != null && index is int he && he >= 0 && he < _typliste.Count) _inhaltArbeit.Typ = _typliste[he];
        }
        /// <summary>
        /// The current type is put in front if the project types lack it, so it stays selectable:
        /// types [A, B] with "C" give [C, A, B].
        /// </summary>
        private void TyplisteSetzen(string? typ)
        {
            var a = (ProjektTypen?.Invoke() ?? Array.Empty<string>()).ToList();
            if (!string.IsNullOrEmpty(typ) && !a.Contains(typ)) a.Insert(0, typ);
            _typliste = a;
        }

        /// <summary>
        /// Always discards the old working state first, so wizard mode, a missing loader or missing
        /// content leave no working copy.
        /// </summary>
        private void InhaltArbeitsstandSetzen()
        {
            InhaltArbeitsstandVerwerfen();
            if (_gewaehlt == null || Wizard || KatalogstandLaden == null) return;
            KatalogstandSichern(_gewaehlt);
            if (_gewaehlt.Inhalt == null) return;
            _inhaltArbeit = _gewaehlt.Inhalt.Kopie();
            TyplisteSetzen(_inhaltArbeit.Typ);
        }
        private void InhaltArbeitsstandVerwerfen()
        {
            _inhaltArbeit = null;
            _erneuernArbeit = false;
            _erneuernFrage = false;
        }
        private string ErneuernFrageText(Katalogabweichung a) => string.Format(System.Globalization.CultureInfo.CurrentCulture, KATAB_FRAGE_ERNEUERN,
            _gewaehlt?.Name ?? "", string.Join(", ", a.Anzeigenamen));
        /// <summary>
        /// Replaces the working content with the catalog content (and temperatures when shown).
        /// _erneuernArbeit then also drops the load deviation from ArbeitsAbweichung and lets
        /// InhaltAnwenden mark the row for renewal.
        /// </summary>
        private void ErneuernBestaetigt()
        {
            _erneuernFrage = false;
            var stand = _gewaehlt?.Stamminhalt;
            if (stand == null || _inhaltArbeit == null) return;
            _inhaltArbeit = stand.Kopie();
            TyplisteSetzen(_inhaltArbeit.Typ);
            if (MitTemperatur) { _neuVorlauf = stand.Vorlauf; _neuRuecklauf = stand.Ruecklauf; }
            _erneuernArbeit = true;
            Melden(KATAB_MSG_ERNEUERT, WarnStufe.Hinweis);
        }

        /// <summary>
        /// Returns an error text, or "" on success or when nothing is being edited. Content is
        /// written only if the row has none or it differs, ignoring temperatures and load profile.
        /// </summary>
        private string InhaltAnwenden(BedarfsProfilZeile z)
        {
            if (_inhaltArbeit == null) return "";
            if (z.Inhalt == null || Katalogabweichung.Vergleichen(z.Inhalt, _inhaltArbeit, false, false).Weicht)
            {
                // An empty type is rejected only when there are types to choose from; each of the
                // 12 months must be a finite number, and the first failing month is named.
                if (_inhaltArbeit.Typ.Trim().Length == 0 && _typliste.Count > 0) return KATAB_MSG_TYP_FEHLT;
                for (int m = 0; m < 12; m++) if (_inhaltArbeit.Monat[m] is not double v || double.IsNaN(v) || double.IsInfinity(v)) return string.Format(System.Globalization.CultureInfo.CurrentCulture, KATAB_MSG_MONAT_FEHLT, KatabMonatsname(m));
                z.Inhalt = _inhaltArbeit.Kopie();
                z.InhaltGeaendert = true;
                _infoTyp = z.Inhalt.Typ;
                _infoBeschreibung = z.Inhalt.Beschreibung;
                Geaendert?.Invoke();
            }
            // Renewal is recorded only when a load deviation exists and the row is not already
            // marked.
            if (_erneuernArbeit && z.Ladeabweichung.Count > 0 && !z.LadeprofilErneuern)
            {
                z.LadeprofilErneuern = true;
                Geaendert?.Invoke();
            }
            return "";
        }

        private bool LadevorlagenPflege => this.Art == BedarfsArt.Stromverbraucher && this.Stromsicht == Stromsicht.Ladeprofil && this.LadeprofilKatalogGaben != null && !this.Wizard;
        /// <summary>
        /// In load-template maintenance a new entry opens the template editor with an empty name;
        /// otherwise the name prompt is shown.
        /// </summary>
        private void BeiKatalogNeu()
        {
            if (LadevorlagenPflege) LadevorlageOeffnen(""); else _namensfrage = true;
        }

        private void LadevorlageOeffnen(string bezeichner)
        {
            _meldung = "";
            _ladeprofilKatalog = true;
            _ladevorlageName = "";
            _ladeprofilGespeichert.Clear();
            // LadeprofilKatalogGaben must be set here; the only caller shown reaches this through
            // LadevorlagenPflege, which checks it.
            _ladeprofilGaben = LadeprofilKatalogGaben!(bezeichner ?? "");
        }

        /// <summary>
        /// The catalog is reloaded if anything was saved during the session or the editor closed
        /// with Ok. The name is taken before it is reset, and the entry is selected only if the
        /// reloaded catalog contains it.
        /// </summary>
        private void LadevorlageGeschlossen(Ladespeicherdaten? e)
        {
            _ladeprofilKatalog = false;
            if (e != null && e.Ok && !string.IsNullOrEmpty(e.Bezeichnung)) _ladevorlageName = e.Bezeichnung;
            var sparen = _ladeprofilGespeichert.Count > 0 || (e != null && e.Ok);
            _ladeprofilGespeichert.Clear();
            var neu = _ladevorlageName;
            _ladevorlageName = "";
            if (!sparen) return;
            KatalogLaden();
            if (neu.Length > 0 && Katalogsatz(neu) != null) KatalogzeileWaehlen(neu);
        }

        public bool LadevorlageOffen => _ladeprofilGaben != null && _ladeprofilKatalog;

        /// <summary>
        /// When returning from an overlay the existing working state is kept. Otherwise the row is
        /// snapshotted and temperatures, coverage and input are copied into fresh working state.
        /// </summary>
        private void BeiSatzVergroessert()
        {
            _satzGross = true;
            _satzUeberlagerungFehler = null;
            if (_satzRueckkehr)
            {
                _satzRueckkehr = false;
                return;
            }
            _merker = _gewaehlt == null ? null : Satzmerker.Von(_gewaehlt);
            if (_gewaehlt != null) { _neuVorlauf = _gewaehlt.Vorlauf; _neuRuecklauf = _gewaehlt.Ruecklauf; }
            _deckungArbeit = DeckungSichtbar ? _gewaehlt!.Deckung.Kopie() : null;
            EingabeArbeitsstandSetzen();
        }
        public KaeltetyptagEingabe? TyptageArbeitsstand => _typtageArbeit;
        /// <summary>
        /// Option index 3 is locked unless type days are offered or it is already the current mode.
        /// </summary>
        private IReadOnlyCollection<int> EingabeartGesperrt => TyptageAngeboten || _eingabeartArbeit == "typtag" ? Array.Empty<int>() : new[] { 3 };
        /// <summary>Typtag-Eingabe nur bei Kältebedarf mit vorhandenen Typtagen.</summary>
        private bool TyptageAngeboten => Art == BedarfsArt.Kaelte && TyptageVerfuegbar;
        private string TyptagSperrgrund => Art != BedarfsArt.Kaelte ? KBP_HINW_TYPTAG_NUR_KAELTE : KBP_HINW_TYPTAG_FOLGT;
        /// <summary>
        /// An unknown mode maps to index 0, since IndexOf returns -1.
        /// </summary>
        private int? EingabeartIndex => _eingabeartArbeit is null ? null : Math.Max(0, Array.IndexOf(EINGABEARTEN, _eingabeartArbeit));
        private bool EingabeartAngeboten => _eingabeartArbeit != null && !Zapfprofilweg;

        /// <summary>
        /// Null without a positive standard day count. With a calendar id above 0 it names the
        /// calendar, falling back to a generated nationwide name; otherwise a default note with the
        /// day count.
        /// </summary>
        public string? HinweisNormkalender
        {
            get
            {
                if (_gewaehlt?.Normtage is not int tage || tage <= 0) return null;
                if (_gewaehlt.KalenderId > 0)
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, KBP_HINW_NORMKALENDER, tage,
                        string.IsNullOrWhiteSpace(_gewaehlt.Normkalender)
                            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, KBP_KALENDER_NORM_NAME, tage, KBP_KALENDER_NORM_BUNDESWEIT)
                            : _gewaehlt.Normkalender);
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, KBP_HINW_NORMKALENDER_VORGABE, tage);
            }
        }

        private bool VerbrauchSichtbar => !EingabeartAngeboten || _eingabeartArbeit != "monat" || _monateProzent;
        /// <summary>
        /// A non-negative entered value is converted to MWh; a null or negative one falls back to
        /// the row's sum, or 0 without a row.
        /// </summary>
        private double AktuelleSummeMwh => _neuerWert is >= 0 and var mwh ? _einheit.NachMWh(mwh) : _gewaehlt?.Summe ?? 0;

        /// <summary>
        /// Month shares are turned into MWh using the row's sum. Missing arrays become 12 and 168
        /// zeros, and the week is cloned so edits do not reach the row before applying.
        /// </summary>
        private void EingabeArbeitsstandSetzen()
        {
            InhaltArbeitsstandSetzen();
            _eingabeartArbeit = _gewaehlt?.Eingabeart;
            _monateProzent = false;
            _monateBearbeitet = false; _wocheBearbeitet = false; _typtageBearbeitet = false; _typtageVorbelegt = false;
            _typtageArbeit = null;
            if (_eingabeartArbeit == null) { _monateArbeit = null; _wocheArbeit = null; return; }
            if (Art == BedarfsArt.Kaelte) _typtageArbeit = Kaeltetyptageingabe.Kopie(_gewaehlt!.Typtage);
            _monateArbeit = Kaelteprofileingabe.NachMwh(_gewaehlt!.Monatsanteile ?? new double[12], _gewaehlt.Summe);
            _wocheArbeit = (double[])(_gewaehlt.Wochenprofil ?? new double[168]).Clone();
            _wocheDreiTage = Kaelteprofileingabe.WerktageGleich(_wocheArbeit);
        }
        private void EingabeArbeitsstandVerwerfen()
        {
            InhaltArbeitsstandVerwerfen();
            _eingabeartArbeit = null;
            _monateArbeit = null; _wocheArbeit = null; _typtageArbeit = null;
            _monateBearbeitet = false; _wocheBearbeitet = false; _typtageBearbeitet = false; _typtageVorbelegt = false;
        }
        /// <summary>
        /// Switching to type days is refused unless offered. Empty type days are prefilled from the
        /// working week if PruefeWoche returns null for it, else from the row's week, with day
        /// kinds split from the resource at ';'.
        /// </summary>
        private void EingabeartGewaehlt(int? index)
        {
            if (_gewaehlt == null || !EingabeartAngeboten || index is not int n || n < 0 || n >= EINGABEARTEN.Length) return;
            if (EINGABEARTEN[n] == "typtag" && _eingabeartArbeit != "typtag")
            {
                if (!TyptageAngeboten) return;
                _typtageArbeit ??= new KaeltetyptagEingabe();
                if (_typtageArbeit.Typtage.Count == 0)
                {
                    var v = _wocheArbeit is { } wa && Kaelteprofileingabe.PruefeWoche(wa) == null ? wa : _gewaehlt!.Wochenprofil;
                    _typtageArbeit = Kaeltetyptageingabe.AusWoche(v, (MyResource.Resource.KBP_TYPTAG_TAGESARTEN ?? "").Split(';'));
                    _typtageBearbeitet = true; _typtageVorbelegt = true;
                }
            }
            _eingabeartArbeit = EINGABEARTEN[n];
        }
        /// <summary>
        /// Nothing happens if there are no month values or the unit does not change. Going back to
        /// MWh uses the current sum, with missing values taken as 0.
        /// </summary>
        private void MonatseinheitGewaehlt(bool prozent)
        {
            if (_monateArbeit == null || prozent == _monateProzent) return;
            _monateArbeit = prozent
                ? Kaelteprofileingabe.AusMwh(_monateArbeit).prozent.Select(a => (double?)a).ToArray()
                : Kaelteprofileingabe.NachMwh(_monateArbeit.Select(a => a ?? 0).ToArray(), AktuelleSummeMwh);
            _monateProzent = prozent;
        }
    }
}
