/*
 * Backs a Blazor dialog that edits a project's chillers together with the heat pumps that also
 * cool, each chosen from a catalog. All data comes from and goes back through the host's delegate
 * parameters. OnInitialized loads chiller rows as working copies, the heat pumps, ranks and side
 * data, and gathers every load error into one message. It then reloads the catalog, which needs
 * the loaded rows to mark which entries are in use. Both row kinds share the single selection key
 * _gewaehlt. Chiller keys come from a counter and heat-pump keys are "W" plus the id, so the two
 * kinds never collide.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using MR = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    // "Anlage": die mehreren Kaelteerzeuger eines Projekts.
    public partial class KaeltemaschineAnlageDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Called once, in OnInitialized. Each returned object is kept as Gelesen, and Original and
        /// Arbeit are separate Kopie() copies of it. A null delegate gives no rows.
        /// </summary>
        [Parameter]
        public Func<IReadOnlyList<KaeltemaschineAnlageDaten>> Anlagen { get; set; }

        [Parameter]
        public Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; set; }

        [Parameter]
        public bool KatalogOhneDirektverdampfer { get; set; }

        /// <summary>
        /// Returns null when the flag is off, so nothing is rendered. The sequence numbers 0 to 3
        /// are fixed literals, as the render tree diff expects.
        /// </summary>
        RenderFragment KatalogWerkzeug
        {
            get
            {
                if (!KatalogOhneDirektverdampfer) return null;
                return builder =>
                {
                    builder.OpenElement(0, "span");
                    builder.AddAttribute(1, "class", "epos-katalog-filterhinweis");
                    builder.AddAttribute(2, "title", MR.KMA_KATALOG_OHNE_DX_HINWEIS);
                    builder.AddContent(3, MR.KMA_KATALOG_OHNE_DX);
                    builder.CloseElement();
                };
            }
        }

        [Parameter]
        public Katalogfilterprofil Katalogprofil { get; set; }

        [Parameter]
        public Func<int, KaeltemaschineGeraetwerte> Katalogwerte { get; set; }

        [Parameter]
        public int ProjektStromtraeger { get; set; }

        [Parameter]
        public Func<KaeltemaschineAnlageDaten, string> Pruefen { get; set; }

        [Parameter]
        public int? KuehltraegerVorauswahl { get; set; }

        [Parameter]
        public Func<int, string, int> Anlegen { get; set; }

        [Parameter]
        public Func<KaeltemaschineAnlageDaten, string> Speichern { get; set; }

        [Parameter]
        public Action<int> Loeschen { get; set; }

        [Parameter]
        public Func<KaeltemaschineTypkennfelderErgebnis> TypkennfelderLaden { get; set; }

        [Parameter]
        public Func<int> TypkennfelderFehlend { get; set; }

        [Parameter]
        public Func<IReadOnlyList<KuehlWaermepumpeZeile>> KuehlWaermepumpen { get; set; }

        [Parameter]
        public Func<int, WaermepumpeAnlagegaben> WaermepumpeAnlageGaben { get; set; }

        [Parameter]
        public WaermepumpeStammgaben WaermepumpeStammGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyList<string>> WaermepumpeKopien { get; set; }

        [Parameter]
        public Func<int, KuehlWpUebernahme> WaermepumpeUebernehmen { get; set; }

        [Parameter]
        public Func<int, bool, string> WpKuehlbetriebSetzen { get; set; }

        [Parameter]
        public Action<object> WpUebernahmeZuruecknehmen { get; set; }

        /// <summary>
        /// Read once when the dialog opens. The result is kept both as the opening state and as the
        /// live ranks that RangKm looks up.
        /// </summary>
        [Parameter]
        public Func<IReadOnlyDictionary<int, int>> KaelteRaenge { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<int, int>, string> KaelteRaengeWiederherstellen { get; set; }

        [Parameter]
        public Schlossweg SchlossWaermepumpe { get; set; }

        [Parameter]
        public Func<int, string> WpKatalogLoeschen { get; set; }

        [Parameter]
        public Func<string, IReadOnlyList<Parameterwert>> VergleichsparameterWp { get; set; }

        [Parameter]
        public Func<int, IReadOnlyList<Parameterwert>> VergleichsparameterWpProjekt { get; set; }

        [Parameter]
        public Func<string, IReadOnlyList<Parameterwert>> Vergleichsparameter { get; set; }

        [Parameter]
        public Func<int, IReadOnlyList<Parameterwert>> VergleichsparameterProjekt { get; set; }

        [Parameter]
        public Schlossweg Schloss { get; set; }

        [Parameter]
        public Func<int, string> KatalogLoeschen { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>> KatalogGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>> RueckkuehlwerkGaben { get; set; }

        [Parameter]
        public Func<int, (double Summe, double Summe2)> Kostensumme { get; set; }

        [Parameter]
        public Func<int, bool, System.Threading.Tasks.Task> KostenOeffnen { get; set; }

        [Parameter]
        public Func<int, int, IReadOnlyDictionary<string, object>> EnergietraegerGaben { get; set; }

        [Parameter]
        public Func<RueckkuehlungGaben> Rueckkuehlung { get; set; }

        [Parameter]
        public Func<KopplungGaben> Kopplung { get; set; }

        [Parameter]
        public Func<SorptionAnlageGaben> Sorption { get; set; }

        [Parameter]
        public Func<int, bool, KaeltemaschineKennlinienbilder> Kennlinienbilder { get; set; }

        [Parameter]
        public Func<int, bool, WindowsFormsApplication1.Zeichnung.Zeichenmodell> Teillastbild { get; set; }

        [Parameter]
        public Func<int?> Inbetriebnahmejahr { get; set; }

        [Parameter]
        public Func<int?, string> InbetriebnahmejahrSetzen { get; set; }

        [Parameter]
        public EventCallback<bool> Geschlossen { get; set; }

        // Sichtbar ist, was nicht weggeworfen ist - auch eine im Dialog angelegte Anlage.
        List<Zeile> Sichtbare => _zeilen.Where(z => !z.Entfernt).ToList();

        /// <summary>
        /// Finds a chiller row only. Heat-pump keys start with "W" and never match here, so at most
        /// one of Aktuell and AktuellWp is non-null.
        /// </summary>
        Zeile Aktuell => _zeilen.FirstOrDefault(z => !z.Entfernt && z.Schluessel == _gewaehlt);

        List<WpEintrag> SichtbareWp => _wp.Where(w => !w.Entfernt).ToList();

        WpEintrag AktuellWp => _wp.FirstOrDefault(w => !w.Entfernt && w.Schluessel == _gewaehlt);

        /// <summary>
        /// For example, id 12 gives "W12".
        /// </summary>
        static string WpSchluessel(int idWp) => "W" + idWp.ToString(CultureInfo.InvariantCulture);

        static bool KatalogIstWp(string schluessel) => KuehlerzeugerKatalogCtrl.IstWaermepumpe(schluessel, out _);

        bool KatalogsatzIstWaermepumpe => KatalogIstWp(_katalogZeile?.Schluessel);

        /// <summary>
        /// &amp;&amp; binds tighter than ||. So a selected heat-pump row wins; otherwise the
        /// catalog line decides, but only when no chiller row is selected.
        /// </summary>
        bool SatzIstWaermepumpe => AktuellWp != null || Aktuell == null && KatalogsatzIstWaermepumpe;

        /// <summary>
        /// Built on first access and cached in _profil. An injected Katalogprofil takes precedence.
        /// The default profile resolves resource keys and falls back to the key itself when no text
        /// is found.
        /// </summary>
        Katalogfilterprofil Profil =>
            _profil ??= Katalogprofil ?? Katalogfilterprofil.MitVerwendung(Anlagenart.Kaeltemaschine,
                s => MR.ResourceManager.GetString(s) ?? s);

        public IReadOnlyList<string> Namensliste => Sichtbare.Select(z => z.Arbeit.Bezeichner).ToList();

        public string Gewaehlt => _gewaehlt;

        public KaeltemaschineAnlageDaten Arbeitsstand => Aktuell?.Arbeit;

        public string Meldung => _meldung;

        public Katalogfilterzeile Katalogzeile => _katalogZeile;

        public bool SatzUeberlagerungOffen => _satzGross;

        public bool EditorOffen => _editorGaben != null;

        public int EditorVorwahl => _editorVorwahl;

        public bool Loeschfrage => _loeschfrage;

        public Bereichswahl ProjektWahl => _projektWahl;

        public Bereichswahl KatalogWahl => _katalogWahl;

        /// <summary>
        /// Only rows flagged Neu that got a positive id from the host count. The Entfernt flag is
        /// not checked here.
        /// </summary>
        public IReadOnlyList<int> Angelegte =>
            _zeilen.Where(z => z.Neu && z.Arbeit.AnlagenId > 0).Select(z => z.Arbeit.AnlagenId).ToList();

        public IReadOnlyList<int> WaermepumpenImProjekt =>
            _wp.Where(w => !w.Entfernt).Select(w => w.Daten.IdWp).ToList();

        public IReadOnlyList<int> WaermepumpenEntfernt =>
            _wp.Where(w => w.Entfernt).Select(w => w.Daten.IdWp).ToList();

        /// <summary>
        /// Each capacity is multiplied by its count, with a floor of 1. A missing device or
        /// capacity counts as 0. Example: a 100 kW chiller with Anzahl 3 gives 300, a 20 kW heat
        /// pump with Anlagen 0 counts once as 20, and the total is 320.
        /// </summary>
        public string Summentext => Zahl(
            Sichtbare.Sum(z => (z.Arbeit.Geraet?.Nennkaelteleistung ?? 0) * Math.Max(1, z.Arbeit.Anzahl ?? 1))
            + SichtbareWp.Sum(w => (w.Daten.KuehlleistungKw ?? 0) * Math.Max(1, w.Daten.Anlagen)), 1);

        /// <summary>
        /// Each load step has its own try, so one failure still lets the others run. Their messages
        /// are joined with spaces into _meldung.
        /// </summary>
        protected override void OnInitialized()
        {
            var fehler = new List<string>();
            try
            {
                foreach (var d in Anlagen?.Invoke() ?? Array.Empty<KaeltemaschineAnlageDaten>())
                    _zeilen.Add(new Zeile { Schluessel = NeuerSchluessel(), Original = d.Kopie(), Gelesen = d, Arbeit = d.Kopie() });
            }
            catch (Exception e)
            {
                // A failure partway through the loop would leave a partial list, so the whole list
                // is dropped instead.
                _zeilen.Clear();
                fehler.Add(string.Format(CultureInfo.CurrentCulture, Texte.LadenFehler, e.Message));
            }
            try
            {
                // Rows and heat pumps must be loaded before KatalogNeuLaden, because
                // VerwendungStempeln reads their names.
                WpNeuLesen();
                _raengeBeimOeffnen = KaelteRaenge?.Invoke() ?? new Dictionary<int, int>();
                _raenge = _raengeBeimOeffnen;
            }
            catch (Exception e)
            {
                _wp.Clear();
                fehler.Add(string.Format(CultureInfo.CurrentCulture, Texte.WaermepumpenLadenFehler, e.Message));
            }
            RueckkuehlungLesen(fehler);
            KopplungLesen(fehler);
            SorptionLesen(fehler);
            JahrLesen(fehler);
            _meldung = string.Join(" ", fehler);
            // Profiles whose key starts with "ANLAGE_" take the filter state by their Art, and all
            // others by their own key.
            _filterstand = Profil.Schluessel.StartsWith("ANLAGE_", StringComparison.Ordinal)
                ? Katalogfilterregister.Stand(Profil.Art)
                : Katalogfilterregister.Stand(Profil.Schluessel);
            KatalogNeuLaden();
            TypkennfelderFehlendLesen();
            // Only a chiller row is selected at start. Without one, nothing is selected.
            var erste = _zeilen.FirstOrDefault();
            if (erste != null) ProjektZeileWaehlen(erste);
            _kiMaske = KiMaskenanmeldung.Fuer<KaeltemaschineAnlageKiSicht>("KaeltemaschineAnlage", () => KiSicht(), KiHaken(),
                Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        }

        /// <summary>
        /// At most one action runs per render, checked in this order: reopening the record overlay
        /// once the cooling-tower sheet has closed, refocusing the root once the heat-pump sheet
        /// has closed, and focusing on the first render. _ersterAufbau makes that last one happen
        /// once only.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_rkwSatzWiederOeffnen && !RkwBlattOffen && _zweispalten != null)
            {
                _rkwSatzWiederOeffnen = false;
                await _zweispalten.SatzUeberlagerungOeffnen();
                return;
            }
            if (_fokusNachBlatt && !WpBlattOffen)
            {
                _fokusNachBlatt = false;
                await _wurzel.FocusAsync(true);
                return;
            }
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }

        /// <summary>
        /// The post-increment returns the current value and then advances it, so every key is
        /// unique within this dialog instance.
        /// </summary>
        string NeuerSchluessel() => (_naechsterSchluessel++).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Reselects the catalog line by its key. If that key is gone after the reload, the
        /// selection is cleared to "". The multi-selection keeps only keys still present, and
        /// _bilder is emptied on every reload.
        /// </summary>
        void KatalogNeuLaden()
        {
            _katalog = Katalogladung.Lesen(Katalogzeilen, Texte.Titel, out _listeFehler);
            VerwendungStempeln();
            _katalogZeile = _katalog.FirstOrDefault(z => z.Schluessel == _katalogGewaehlt);
            if (_katalogZeile == null) _katalogGewaehlt = "";
            _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
            _bilder.Clear();
        }

        void VerwendungStempeln()
        {
            // A chiller counts under its device name, or under its own name when it has no device.
            var namen = Sichtbare.Select(z => z.Arbeit.Geraet?.Bezeichner ?? z.Arbeit.Bezeichner)
                .Concat(SichtbareWp.Select(w => w.Daten.Bezeichner));
            Katalogverwendung.Stempeln(_katalog, namen.Concat(Kopienamen()));
        }

        IReadOnlyList<string> Kopienamen()
        {
            // Any exception from the delegate becomes an empty list, so a failing copy lookup does
            // not stop the usage marks.
            try { return WaermepumpeKopien?.Invoke() ?? Array.Empty<string>(); }
            catch { return Array.Empty<string>(); }
        }

        /// <summary>
        /// Removal marks survive a reload because they are matched by IdWp. If wiederAn is given,
        /// that id is taken out of the set and shows again. Heat pumps the host no longer returns
        /// simply drop out. Keys derive from IdWp, so the selection stays valid.
        /// </summary>
        void WpNeuLesen(int? wiederAn = null)
        {
            var weggelegt = new HashSet<int>(_wp.Where(w => w.Entfernt).Select(w => w.Daten.IdWp));
            if (wiederAn.HasValue) weggelegt.Remove(wiederAn.Value);
            _wp.Clear();
            foreach (var w in KuehlWaermepumpen?.Invoke() ?? Array.Empty<KuehlWaermepumpeZeile>())
                _wp.Add(new WpEintrag { Schluessel = WpSchluessel(w.IdWp), Daten = w, Entfernt = weggelegt.Contains(w.IdWp) });
        }

        /// <summary>
        /// A missing rank shows as an empty cell.
        /// </summary>
        static string RangText(int? rang) => rang == null ? "" : rang.Value.ToString(CultureInfo.CurrentCulture);

        /// <summary>
        /// Only chillers the host has saved, with AnlagenId &gt; 0, can hold a rank. Unsaved or
        /// unranked rows show "".
        /// </summary>
        string RangKm(Zeile z)
        {
            return z.Arbeit.AnlagenId > 0 && _raenge.TryGetValue(z.Arbeit.AnlagenId, out int r)
                ? r.ToString(CultureInfo.CurrentCulture) : "";
        }

        // Kaelteanlagen und Waermepumpen in einer Liste.
        List<Listenzeile> Projektzeilen()
        {
            // Chillers come first, then heat pumps. The last two arguments carry the source row,
            // and the one for the other kind is null.
            var zeilen = Sichtbare.Select(z => new Listenzeile(
                z.Schluessel, MR.KMA_ART_KAELTEMASCHINE, z.Arbeit.Bezeichner,
                Zahl(z.Arbeit.Geraet?.Nennkaelteleistung, 1), EerText(z.Arbeit.Geraet), z.Arbeit.Geraet?.Rueckkuehlart ?? "",
                AnzahlText(z.Arbeit), TraegerText(z.Arbeit), z.Arbeit.KuehlEigenerZaehler ? Texte.Ja : Texte.Nein,
                RangKm(z), z, null)).ToList();
            // Heat pumps leave the recooling column empty and show their plant count as the
            // quantity.
            zeilen.AddRange(SichtbareWp.Select(w => new Listenzeile(
                w.Schluessel, MR.KMA_ART_WAERMEPUMPE, w.Daten.Bezeichner,
                Zahl(w.Daten.KuehlleistungKw, 1), Zahl(w.Daten.Eer, 2), "", w.Daten.Anlagen.ToString(CultureInfo.CurrentCulture),
                w.Daten.Kuehltraeger, w.Daten.EigenerZaehler ? Texte.Ja : Texte.Nein, RangText(w.Daten.Rang), null, w)));
            return zeilen;
        }

        IReadOnlyList<string> ProjektSchluessel() => Projektzeilen().Select(z => z.Schluessel).ToList();

        /// <summary>
        /// Uses the rows the list component currently shows when it is attached, else the whole
        /// loaded catalog.
        /// </summary>
        IReadOnlyList<string> KatalogSichtbar() => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

        /// <summary>
        /// A multi-selection wins over the current row. Keys with no visible chiller row, such as
        /// heat-pump or removed keys, are dropped by OfType. With no multi-selection the result is
        /// the current row alone, or an empty list.
        /// </summary>
        List<Zeile> ProjektZiele() =>
            _projektWahl.Anzahl > 0
                ? _projektWahl.Gewaehlte.Select(s => Sichtbare.FirstOrDefault(z => z.Schluessel == s)).OfType<Zeile>().ToList()
                : Aktuell == null ? new List<Zeile>() : new List<Zeile> { Aktuell };
    }
}
