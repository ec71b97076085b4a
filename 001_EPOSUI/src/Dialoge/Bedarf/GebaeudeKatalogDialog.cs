using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using static EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichDaten;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
    {
        private System.Threading.Tasks.TaskCompletionSource<bool>? _kopieFrage;
        private IReadOnlyList<int>? _kopieZiele;
        private string? _kopieAbdruck;
        private bool _fahrplanGelesen;
        private FahrplanKarteDaten? _fahrplan;
        private bool _anlProjektGelesen;
        private System.Threading.Tasks.TaskCompletionSource<bool>? _anlFrage;
        private Aufheizvorgabe? _aufhEntwurf;
        private int _aufhNeuaufbau;
        private BlattDSitzung? _blattDEntwurf;
        private KiMaskenanmeldung? _blattDKi;
        private BlattDKiSicht? _blattDKiSicht;
        private BrauchwasserstandDaten _bwStand;
        private bool _bwGelesen;
        private bool _bwVerwaltungOffen;
        private System.Threading.Tasks.TaskCompletionSource<bool>? _bwFrage;
        private bool _nutzungsblatt;
        private long? _nutzungsblattWahl;
        private RaumnutzungBlatt? _nutzungsblattRef;
        private IJSObjectReference? _nutzungsblattModul;
        private bool _nutzungsblattFokusGemerkt;
        private string? _sammelblatt;
        public const string REITER_ZONEN = "ZONEN";
        private bool _entsperrt;
        private bool _sprungAusstehend;
        private BereichAnlage? _anlageBereich;
        private ElementReference _wurzel;
        private KonditionierungBearbeitung _kond;
        private IReadOnlyDictionary<string, object>? _brauchwasserGaben;
        private bool _geschrieben;
        private ZonenuebernahmeDaten _vorschlag;
        private bool _uebernahmeLaeuft;
        private int? _entfernId;
        private bool _luftOffen;
        private Action? _nachFrage;
        private bool _speichernUnterFrage;
        private string? _speichernUnterText;
        private string? _abdruckGeschrieben;
        private IReadOnlyDictionary<string, object>? _mehrzonenGaben;
        private bool _mehrzonenLaeuft;
        private bool _zonenwahlOffen;
        private AufbauSchnellzuordnungWeg _blattB;
        private FehlendeBauteileWeg _blattC;
        private IReadOnlyDictionary<string, object>? _blattD;
        private string? _blattDKennung;
        private BauteilDaten? _blattDBauteil;
        private FehlendeBauteileWeg _fehlendWeg;
        private FehlendeBauteileWeg _fehlendBasis;
        private int _fehlendLesestand;
        private int _blattCZiel;
        private const string REITER_BAUSTOFF = "baustoff";
        private bool _stillVersucht;
        private KiMaskenanmeldung? _kiMaske;
        private GebaeudeKatalogKiSicht _kiSicht;
        private IReadOnlyDictionary<string, object>? _anteileGaben;
        private bool _neuAngelegt;
        private bool _vorgabenOffen;
        private KonditionierungProfilwahl _vorgabenProfil;
        private bool _neuLesenBlatt;
        public const string BEREICH_IMPORT = "import";
        private (string, IReadOnlyList<int>, string)? _importAufbauNach;
        private bool _blattA;
        private bool _ablaufZu;
        private int? _ablaufSchritt;
        private const string ANKER_BAUTEILEBENE = "huelle.bauteile";
        private Regelkopffrage _regelkopfFrage;
        private List<ZoneDaten>? _importZonenGeladen;
        private IReadOnlyList<ZonenRaumsumme.Raumwert>? _importRaeumeGeladen;
        private int _importFassungGeladen;
        private int _importLesungGeladen;
        private GebaeudeKatalogDaten _importSatzGeladen;
        private BereichHuelle? _huelleBereich;
        private KonditionierungGroesse? _vorlagenBlatt;
        private bool _fokusNachBlatt;
        private KonditionierungGroesse _kondVorn;
        private KonditionierungGroesse? _kondAufgeklappt;
        private IReadOnlyDictionary<string, object>? _baustoffzuordnungenGaben;
        private ModellpruefungStand _pruefstand;
        private string? _feiertagslandGelesen;
        private ElementReference _inhaltRef;
        private bool _mehrOffen;
        private bool _rollAnfang;
        private int _nutzungFassung;
        public const string ANKER_ZONENEBENE = "huelle.zonen";
        private const string MELDUNGEN_ZONEN = "huelle:zonen";
        private string? _huelleStartebene;
        private GebaeudeSprung _sprung;
        private int _sprungNummer;
        private string? _ankerAusstehend;
        private GebaeudeAnsichtDaten? _ansicht;

        /// <summary>Liefert die Herleitungszeilen der Aufheiz-Bilanz.</summary>
        [Parameter] public Func<IReadOnlyList<string>?>? AufheizHerleitung { get; set; }
        /// <summary>"Kopie …"-Schritt: Vorschau der verfügbaren Ziele; leere Auswahl = alle Ziele.</summary>
        [Parameter] public Func<AnlageKopieQuelle, IReadOnlyList<int>, Uebertragungsplan>? AnlageKopieVorschau { get; set; }
        /// <summary>"Kopie …"-Schritt: schreibt die Quelle auf ein vorgesehenes Ziel (null = Erfolg).</summary>
        [Parameter] public Func<AnlageKopieQuelle, Zielgebaeudeplan, string>? AnlageKopieSchreiben { get; set; }
        /// <summary>Zielbestand des Projekts.</summary>
        [Parameter] public int AnlageKopieZiele { get; set; }
        /// <summary>Der "Kopie …"-Schritt ist in diesem Aufruf verfügbar.</summary>
        public bool AnlageKopieDa =>
            Modus == GebaeudeKatalogModus.Projekt && AnlageKopieVorschau != null && AnlageKopieSchreiben != null;

        /// <summary>Sperre des Kopie-Schritts: bei gesperrtem Gebäude dessen Sperrgrund, ohne Ziel ein Hinweis;
        /// null = freigeschaltet.</summary>
        public string? AnlageKopieSperre => !AnlageKopieDa
            ? null
            : IstGesperrt
                ? SperrGrund
                : AnlageKopieZiele > 0
                    ? null
                    : Resource.GBB_ANL_KOPIE_SPERRE_KEIN_ZIEL;

        /// <summary>Bestätigter Vorgang: vorgesehene Ziele, null = noch nicht bestätigt.</summary>
        public IReadOnlyList<int>? AnlageKopieVorgemerkt => _kopieZiele;

        /// <summary>Text der Rückfrage mit Vorschau oder null, wenn keine Rückfrage offen ist.</summary>
        public string? AnlageKopieFrage => _kopieFrage != null ? _kopieFrageText : null;

        /// <summary>Zeile für die Zielzeile ("für X Gebäude vorgemerkt").</summary>
        private string? AnlageKopieZeile =>
            _kopieZiele is { Count: > 0 }
                ? string.Format(
                    System.Globalization.CultureInfo.CurrentCulture, Resource.GBB_ANL_KOPIE_VORGEMERKT, _kopieZiele.Count)
                : null;

        private AnlageKopieQuelle AnlageKopieQuelleBilden() =>
            new(IdGebaeude, _arbeit.Stand.Name ?? "", _arbeit.Stand, _arbeit.Zonen.ToList());

        /// <summary>Schaltfläche "Kopie …" im Anlagenbild: liest die Vorschau aller Ziele, fragt nach und merkt bei
        /// Bestätigung die Ziele samt Vergleichsstempel vor.</summary>
        private async Task AnlageKopieOeffnen()
        {
            // Returns quietly when the copy step is not offered in this call; only a blocked but
            // available step reports its reason.
            if (!AnlageKopieDa) return;
            if (AnlageKopieSperre is { } sperr) { Melden(sperr, WarnStufe.Hinweis); return; }
            Uebertragungsplan plan;
            // An empty target list asks the preview for all targets of the project, so this first
            // preview decides which buildings are offered.
            try { plan = AnlageKopieVorschau!(AnlageKopieQuelleBilden(), []); }
            catch (Exception ausnahme) { Melden(ausnahme.Message, WarnStufe.Warnung); return; }
            // A preview without targets ends here with the same hint as a project without targets,
            // and no question is asked.
            if (plan.Ziele.Count == 0) { Melden(Resource.GBB_ANL_KOPIE_SPERRE_KEIN_ZIEL, WarnStufe.Hinweis); return; }
            bool bestaetigt = await KopieFragen(plan);
            // A refusal clears any earlier selection, so the copy step is either confirmed with
            // its stamp or not selected at all.
            _kopieZiele = bestaetigt ? plan.Ziele.Select(z => z.IdZ).ToList() : null;
            _kopieAbdruck = bestaetigt ? Abdruck(plan) : null;
            // Written targets are reset on every new decision, so after a new confirmation every
            // selected target is written again on save.
            _kopieGeschrieben.Clear();
            BereichGeaendert();
        }

        /// <summary>Zähler der gestellten Kopie-Rückfragen.</summary>
        public int AnlageKopieFragen { get; private set; }

        /// <summary>Stellt die Rückfrage mit dem Vorschautext; true = bestätigt.</summary>
        private async Task<bool> KopieFragen(Uebertragungsplan plan)
        {
            // The counter rises before the question is shown, so it also counts questions that are
            // never answered.
            AnlageKopieFragen++;
            _kopieFrageText = AnlageKopietexte.Vorschau(plan);
            // The dialog waits on this source until the answer handler sets its result; the
            // question text is shown as long as the source is set.
            _kopieFrage = new System.Threading.Tasks.TaskCompletionSource<bool>();
            StateHasChanged();
            bool ok = await _kopieFrage.Task;
            // Cleared after the answer so that the question closes and a later question gets a
            // fresh source.
            _kopieFrage = null;
            return ok;
        }

        /// <summary>Vergleichsstempel der bestätigten Vorschau.</summary>
        private static string Abdruck(Uebertragungsplan plan) =>
            AnlageKopietexte.Vorschau(plan) + "|" + string.Join(",", plan.Ziele.Select(z =>
                z.IdZ + ":" + string.Join(";", z.Paare.Select(p =>
                    p.IdQuelle.ToString(System.Globalization.CultureInfo.InvariantCulture) + ">" +
                    p.IdZiel.ToString(System.Globalization.CultureInfo.InvariantCulture) + (p.WieGebaeude ? "w" : "")))));

        /// <summary>Rückfrage vor "Weiter": liest die Vorschau der vorgemerkten Ziele neu; weicht sie von der bestätigten ab,
        /// wird erneut gefragt, eine Ablehnung verwirft die Vormerkung. false nur, wenn die Vorschau scheitert.
        /// Ohne vorgemerkte Ziele: durchlassen.</summary>
        private async Task<bool> AnlageKopieVorOkAsync()
        {
            // Read once into a local so the checks and the preview use the same selection even if
            // the field changes during the await.
            IReadOnlyList<int>? ziele = _kopieZiele;
            if (ziele is not { Count: > 0 } || AnlageKopieVorschau == null || AnlageKopieSchreiben == null)
                return true;
            Uebertragungsplan plan;
            // The preview is built again from the current working state, because zones or plant
            // data may have changed since the confirmation.
            try { plan = AnlageKopieVorschau(AnlageKopieQuelleBilden(), ziele); }
            catch (Exception ausnahme) { Melden(ausnahme.Message, WarnStufe.Warnung); return false; }
            // Same stamp as the confirmed one: nothing relevant changed, so no new question.
            if (Abdruck(plan) == _kopieAbdruck)
                return true;                                   // bestätigte Vorschau: ohne Neufrage weiter
            // When the selected targets no longer appear in the preview, no question is asked and
            // the selection is dropped.
            bool ok = plan.Ziele.Count > 0;
            if (ok)
                ok = await KopieFragen(plan);
            // A new confirmation replaces the stamp but keeps the selected ids from the first
            // confirmation.
            if (ok) { _kopieAbdruck = Abdruck(plan); _kopieGeschrieben.Clear(); return true; }
            if (plan.Ziele.Count == 0)
                Melden(Resource.GBB_ANL_KOPIE_SPERRE_KEIN_ZIEL, WarnStufe.Hinweis);
            // A refusal or an empty preview drops the selection and still lets "Weiter" continue,
            // only without the copy step.
            _kopieZiele = null;
            _kopieAbdruck = null;
            StateHasChanged();
            return true;
        }

        /// <summary>Antwort auf die Kopie-Rückfrage; nur "ja" bestätigt.</summary>
        private void AnlageKopieBeantwortet(bool? ja) => _kopieFrage?.TrySetResult(ja == true);

        /// <summary>"Kopie …" beim Speichern: schreibt die Quelle auf die noch nicht geschriebenen vorgemerkten Ziele;
        /// true = weiter. Ohne vorgemerkte Ziele: durchlassen.</summary>
        private bool AnlageKopieSchritte()
        {
            IReadOnlyList<int>? ziele = _kopieZiele;
            if (ziele is not { Count: > 0 } || AnlageKopieVorschau == null || AnlageKopieSchreiben == null)
                return true;
            AnlageKopieQuelle quelle = AnlageKopieQuelleBilden();
            Uebertragungsplan plan;
            // The plan is read once more at save time so the written pairs match the current
            // state; a failing preview stops saving.
            try { plan = AnlageKopieVorschau(quelle, ziele); }
            catch (Exception ausnahme) { Melden(ausnahme.Message, WarnStufe.Warnung); return false; }
            foreach (Zielgebaeudeplan z in plan.Ziele)
            {
                // Targets already written in an earlier, partly failed run are skipped, so a retry
                // does not write them twice.
                if (_kopieGeschrieben.Contains(z.IdZ)) continue;
                string fehler;
                // A null return counts as success, the same as an empty text; an exception is
                // treated like an error text.
                try { fehler = AnlageKopieSchreiben(quelle, z) ?? ""; }
                catch (Exception ausnahme) { fehler = ausnahme.Message; }
                if (fehler.Length > 0)
                {
                    Melden(string.Format(
                        System.Globalization.CultureInfo.CurrentCulture, Resource.GBB_ANL_KOPIE_MSG,
                        quelle.Name, z.Name, fehler), WarnStufe.Warnung);
                    // Stops at the first failing target; targets written before it stay marked as
                    // written.
                    return false;
                }
                _kopieGeschrieben.Add(z.IdZ);
                // Records that something was saved, even when a later target fails.
                _geschrieben = true;
            }
            return true;
        }

        // ---------- Projektkonfiguration ----------

    /// <summary>Projektkonfiguration für das Anlagenbild lesen; fehlt der Weg, ist die Kopplung gesperrt.</summary>
    [Parameter] public Func<int, GebaeudeProjektkonfiguration?>? ProjektkonfigurationLaden { get; set; }
    [Parameter] public Func<int, GebaeudeProjektkonfiguration, string>? ProjektkonfigurationSchreiben { get; set; }
    /// <summary>Fahrplan der Projektkarte; absent: kein Fahrplan bekannt.</summary>
    [Parameter] public Func<int, FahrplanKarteDaten?>? FahrplanLesen { get; set; }
    /// <summary>Erzeugerdialog aus dem Kopplungsknopf (Projekt, Art).</summary>
    [Parameter] public Func<int, string, string>? ErzeugerOeffnen { get; set; }
    /// <summary>Fahrplankarte zum Aufruf — einmalig gelesen.</summary>
    private FahrplanKarteDaten? FahrplanDerKarte()
    {
        // The schedule is read at most once per dialog; without a reading function the cached null
        // is returned and nothing is marked as read.
        if (_fahrplanGelesen || FahrplanLesen == null) return _fahrplan;
        _fahrplanGelesen = true;
        return _fahrplan = FahrplanLesen(IdProjekt);
    }
    /// <summary>Zähler der Lesungen der Projektkonfiguration.</summary>
    public int ProjektkonfigurationLesungen { get; private set; }

    /// <summary>Rückfrage vor dem Schreiben der Projektkonfiguration offen?</summary>
    public bool AnlageFrageOffen => _anlFrage != null;
    /// <summary>Ansicht des Anlagenprojektarbeitsstands.</summary>
    public AnlageProjektArbeitsstand Anlageprojekt => AnlageProjektArbeitsstand.Zu(_arbeit);

    /// <summary>Die Projektkonfiguration des Anlagenbilds: Arbeitsstand, Sperre und Fahrplan — je fehlendem Teil mit
    /// Grund: ohne Projekt, ohne Konfigurationsweg oder bei unlesbarer Konfiguration.</summary>
    private AnlageProjektgaben AnlageProjekt
    {
        get
        {
            AnlageProjektArbeitsstand arb = AnlageProjektArbeitsstand.Zu(_arbeit);
            // Checks run in a fixed order, and the first missing part gives the blocking reason:
            // no project, then no read/write path, then an unreadable configuration.
            if (Modus != GebaeudeKatalogModus.Projekt)
                return new AnlageProjektgaben { Arbeit = arb, Sperre = Resource.GBB_ANL_KOPPLUNG_SPERRE_OHNE_PROJEKT };
            if (ProjektkonfigurationLaden == null || ProjektkonfigurationSchreiben == null)
                return new AnlageProjektgaben { Arbeit = arb, Sperre = Resource.GBB_ANL_KOPPLUNG_SPERRE_OHNE_WEG };
            // The configuration is loaded only once; later calls use the working state even if
            // loading returned null.
            if (!_anlProjektGelesen)
            {
                _anlProjektGelesen = true;
                ProjektkonfigurationLesungen++;
                GebaeudeProjektkonfiguration? geladen = ProjektkonfigurationLaden(IdProjekt);
                if (geladen != null) arb.Laden(geladen);
            }
            // A null load leaves nothing loaded, and this is shown with the same reason as a
            // missing path.
            if (arb.Geladen == null)
                return new AnlageProjektgaben { Arbeit = arb, Sperre = Resource.GBB_ANL_KOPPLUNG_SPERRE_OHNE_WEG };
            // The schedule is fetched only for stage "AK2"; other stages get no schedule.
            bool gesperrt = arb.Konfig.Stufe == "AK2";
            // Copied to a local so the lambda uses the delegate present at this moment and a later
            // null parameter does not matter.
            var oeffnen = ErzeugerOeffnen;
            return new AnlageProjektgaben
            {
                Arbeit = arb,
                Sperre = arb.Konfig.AlleTagesbilanz ? Resource.GBB_ANL_KOPPLUNG_SPERRE_TAGESBILANZ : null,
                Fahrplan = gesperrt ? FahrplanDerKarte() : null,
                ErzeugerOeffnen = oeffnen == null ? null : art => oeffnen(IdProjekt, art),
            };
        }
    }

    /// <summary>Gekoppelt laut geladener Projektkonfiguration, sonst laut Zonenweg; null wenn beides fehlt.</summary>
    private bool? AnlageKoppelt
    {
        get
        {
            AnlageProjektArbeitsstand arb = AnlageProjektArbeitsstand.Zu(_arbeit);
            // The loaded configuration takes precedence; the zone path is used only when nothing
            // has been loaded.
            return arb.Geladen != null ? arb.Konfig.Koppelt : Zonen?.ProjektKoppelt;
        }
    }

    /// <summary>Rückfragetext der offenen Arbeitsfassung.</summary>
    private string? AnlageFrage => AnlageSchreibweg.Fragetext(AnlageProjektArbeitsstand.Zu(_arbeit));

    /// <summary>Rückfrage vor "Weiter" im Anlagenbild: außerhalb des Projekts oder ohne nötige Rückfrage durchlassen;
    /// "Nein" bricht ab, "Ja" merkt das Schreiben der Konfiguration nach dem Gebäude vor.</summary>
    private async Task<bool> AnlageVorSchreibenAsync()
    {
        // The pending write is reset first, so an earlier "Ja" never remains after a refusal or a
        // skipped question.
        _anlWeg.Vormerken(false);
        if (Modus != GebaeudeKatalogModus.Projekt
            || !AnlageSchreibweg.BrauchtRueckfrage(AnlageProjektArbeitsstand.Zu(_arbeit), ProjektkonfigurationSchreiben!))
            return true;
        // Waits for the answer in the same way as the copy question; only AnlageBeantwortet
        // completes it.
        _anlFrage = new System.Threading.Tasks.TaskCompletionSource<bool>();
        StateHasChanged();
        bool ok = await _anlFrage.Task;
        _anlFrage = null;
        // "Nein" blocks "Weiter" and redraws so the question closes.
        if (!ok) { StateHasChanged(); return false; }
        _anlWeg.Vormerken(true);
        return true;
    }

    /// <summary>Projektkonfiguration nach dem Gebäude schreiben. Fehler melden; true = gelungen.</summary>
    private bool AnlageNachGebaeudeSchreiben()
    {
        // An empty error text means success, and any other text is reported inside the message.
        string fehler = _anlWeg.Projektteil(
            IdProjekt, AnlageProjektArbeitsstand.Zu(_arbeit), ProjektkonfigurationSchreiben!);
        if (fehler.Length == 0) return true;
        Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Resource.GBB_ANL_MSG_NACH_GEBAEUDE, fehler), WarnStufe.Warnung);
        return false;
    }

    /// <summary>Schritte beim Klick auf "weiter": Projekt, Brauchwasser, Projektkonfiguration, Kopie — Reihenfolge im
    /// Baustein (<see cref="AnlageSchreibweg.Schritte"/>).</summary>
    private bool AnlageSchritteSchreiben() => AnlageSchreibweg.Schritte(() => SchreibenProjekt(), BrauchwasserNachGebaeudeSchreiben,
        AnlageNachGebaeudeSchreiben, () => AnlageKopieSchritte());

    /// <summary>Antwort auf die Rückfrage der Projektkonfiguration; nur "ja" bestätigt.</summary>
    private void AnlageBeantwortet(bool? ja) => _anlFrage?.TrySetResult(ja == true);

    // ---------- Aufheiz-Bilanz-Konfiguration ----------

    /// <summary>Die Aufheiz-Bilanz-Maske ist offen.</summary>
    public bool AufheizblattOffen => _aufhEntwurf != null;

    /// <summary>Warum die Aufheiz-Bilanz-Maske gesperrt ist (null = nicht gesperrt).</summary>
    private string? AufheizblattSperre => AnlageProjekt.Sperre;

    /// <summary>Die Aufheiz-Bilanz ist an das Projekt gekoppelt (Stufe "AK1").</summary>
    private bool AufheizblattGekoppelt => AnlageProjektArbeitsstand.Zu(_arbeit).Konfig.Stufe == "AK1";

    /// <summary>Aufheiz-Bilanz-Maske öffnen: Projektkonfiguration lesen, Herleitung holen und die Vorgabe als Entwurf übernehmen.</summary>
    private void AufheizblattOeffnen()
    {
        // Reading the property loads the project configuration once, so the draft below starts
        // from loaded values.
        _ = AnlageProjekt;
        // A failing or missing derivation source gives empty lines, so the sheet still opens.
        try { _aufhHerleitungszeilen = AufheizHerleitung?.Invoke() ?? Array.Empty<string>(); }
        catch (Exception) { _aufhHerleitungszeilen = Array.Empty<string>(); }
        _aufhEntwurf = AnlageProjektArbeitsstand.Zu(_arbeit).Konfig.Aufheizen;
        StateHasChanged();
    }

    /// <summary>Vorgabe geändert: übernimmt sie in den Entwurf, solange die Maske offen und ungesperrt ist.</summary>
    private void AufheizblattGeaendert(Aufheizvorgabe neu)
    {
        // Changes are ignored when no draft is open or while blocked, so a blocked sheet can only
        // be viewed.
        if (_aufhEntwurf == null || AufheizblattSperre != null) return;
        _aufhEntwurf = neu;
    }

    /// <summary>Aufheiz-Bilanz-Maske geschlossen: übernehmen ("weiter") oder verwerfen ("abbrechen"); bei Sperre bleibt
    /// die Konfiguration unverändert.</summary>
    private void AufheizblattFertig(bool uebernehmen)
    {
        if (_aufhEntwurf == null) return;
        if (uebernehmen && AufheizblattSperre == null)
        {
            AnlageProjektArbeitsstand arb = AnlageProjektArbeitsstand.Zu(_arbeit);
            // Writes only on a real change, so an unchanged draft leaves the configuration
            // instance as it is.
            if (!Equals(arb.Konfig.Aufheizen, _aufhEntwurf))
                arb.Konfig = arb.Konfig with { Aufheizen = _aufhEntwurf };
        }
        // The draft is always cleared, so the sheet closes for both "weiter" and "abbrechen".
        _aufhEntwurf = null;
        BereichGeaendert();
    }

    // ---------- Blatt D (Bauteil-Detailblatt) ----------

    /// <summary>Ein Bauteilentwurf ist offen.</summary>
    public bool BlattDImEntwurf => _blattDEntwurf != null;

    /// <summary>Gaben des offenen Bauteil-Detailblatts.</summary>
    public IReadOnlyDictionary<string, object>? BlattDGaben => _blattD;

    /// <summary>
    /// Null when no editor host is registered.
    /// </summary>
    private BauteileditorWirt? EditorWirt => Dienstanbieter.GetService(typeof(BauteileditorWirt)) as BauteileditorWirt;

    /// <summary>Meldet die KI-Sicht des Bauteil-Detailblatts an (null meldet ab).</summary>
    private void BlattDKiMelden(BlattDKiSicht? sicht)
    {
        // The previous registration is always removed first, so at most one AI view of the detail
        // sheet is active.
        _blattDKi?.Dispose();
        _blattDKi = null;
        _blattDKiSicht = sicht;
        if (sicht != null)
            _blattDKi = KiMaskenanmeldung.Fuer<BlattDKiSicht>("Bauteil", () => _blattDKiSicht!,
                BauteilEditor.KiHaken(() => _blattDKiSicht!),
                Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    /// <summary>Neues Bauteil aus einer Fläche: vorbelegt, in der angegebenen oder ersten Zone; false bei gesperrten Zonen.</summary>
    public bool BlattDNeuAusFlaeche(Bauteilvorbelegung vorbelegung, Flaechenzuordnung? flaeche = null, int? idAufbau = null)
    {
        ArgumentNullException.ThrowIfNull(vorbelegung);
        // Blocked zones stop creation before a component id is used.
        if (Zonensperre is { } sperre) { Melden(sperre, WarnStufe.Hinweis); return false; }
        // An unknown zone id falls back to the first zone, and to 0 when there are no zones.
        int idZone = _arbeit.ZoneMitId(vorbelegung.IdZone) == null
            ? _arbeit.Zonen.FirstOrDefault()?.Id ?? 0
            : vorbelegung.IdZone;
        var bauteil = new BauteilDaten { Id = NeueBauteilId(), Herkunft = "MANUELL" };
        Vorbelegen(bauteil, vorbelegung);
        if (idAufbau is int aufbau)
            bauteil.IdAufbau = aufbau;
        // The flags note which fields came from the surface: given angles, a given type, and a
        // given build-up.
        var marken = new BauteilFlaechenmarken(vorbelegung.Flaeche, vorbelegung.Neigung.HasValue, vorbelegung.Azimut.HasValue,
            !string.IsNullOrEmpty(vorbelegung.Bauteilart), true, idAufbau.HasValue);
        // Index -1 marks a new component that is not yet in the zone list.
        return BlattDOeffnen(idZone, -1, bauteil, marken, flaeche);
    }

    private bool BlattDNeu(int idZone) =>
        BlattDOeffnen(idZone, -1, new BauteilDaten { Id = NeueBauteilId(), Herkunft = "MANUELL" }, null, null);

    /// <summary>Entwurfsgaben zum Bauteil mit der Kennung; null wenn es nicht gefunden wird.</summary>
    private IReadOnlyDictionary<string, object>? BlattDEntwurfsgaben(string kennung)
    {
        // Null for an unknown id, so callers can ignore stale ids.
        if (GebaeudebereichDaten.Aufloesen(_arbeit, kennung) is not { } treffer) return null;
        var (zone, _, bauteil) = treffer;
        return Entwurfsgaben(zone.Id, zone.Bauteile.IndexOf(bauteil), bauteil, null, null);
    }

    private bool BlattDOeffnen(int idZone, int platz, BauteilDaten bauteil, BauteilFlaechenmarken? marken = null, Flaechenzuordnung? flaeche = null)
    {
        IReadOnlyDictionary<string, object>? gaben = Entwurfsgaben(idZone, platz, bauteil, marken, flaeche);
        if (gaben == null) return false;
        _blattD = gaben;
        // The id is cleared, so the open sheet belongs to a new draft and not to an existing
        // resolved component.
        _blattDKennung = null;
        _blattDBauteil = bauteil;
        return true;
    }
}
}
