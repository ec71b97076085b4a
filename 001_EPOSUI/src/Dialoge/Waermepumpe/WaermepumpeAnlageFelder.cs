/*
 * Renders the heat-pump plant form directly through RenderTreeBuilder. It shows three sections:
 * design temperatures with the device profile, key data with the cost bar and master fields, and
 * the characteristic curves. Warning banners and three overlays follow: configuration, the curve
 * editor and the transfer into the master catalogue. The render code only reads state; the
 * handlers in the partial part set the fields, edit Daten in place and call into the data layer
 * through the delegate parameters. Each overlay is open exactly while its field says so:
 * _konfigOffen for configuration, a non-null _kennlinienZeilen for the editor and a non-null
 * _vorschau for the transfer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Waermepumpe
{
    /// <summary>
    /// Anlagenmaske der Wärmepumpe.
    /// Komponente, kein Dialog — sie steht im Anlagefenster für die Wärmepumpentechnik.
    /// </summary>
    public partial class WaermepumpeAnlageFelder : Farbwahlwirt, IDisposable
    {
        /// <summary>
        /// Help keys handed to the three InfoKnopf instances in the key-data section; they are
        /// public, so other code can refer to the same keys.
        /// </summary>
        public const string HILFE_FENSTER = "Wizard_WPItem.btn_Help";
        public const string HILFE_GRUNDLAGEN = "Form_WP.Grundlagen";
        public const string HILFE_BERECHNUNG = "Form_WP.Berechnung";
        /// <summary>
        /// Render key of the div around the extrapolation switch. ExtrapolationUebernehmen
        /// increments it after a failed write, so the diff treats the div as new. The Schalter
        /// instance holding the user's click is discarded and built again from _extrapolation,
        /// which still holds the last stored value.
        /// </summary>
        private int _extrapolationSchluessel;

        /// <summary>
        /// Result of the KostenBereit delegate, refreshed by KostenNachziehen. False keeps the cost
        /// and energy-cost buttons from getting a handler, shows the TipKostenNeu hint when
        /// KostenOeffnen is set, and stops the sums from being loaded.
        /// </summary>
        private bool _kostenBereit;
        /// <summary>
        /// True while the configuration overlay is shown. KonfigurationOeffnen and MangelSetzen
        /// open it; it closes only through KonfigurationErgebnis with OK and no remaining error, or
        /// through KonfigurationAbbrechen.
        /// </summary>
        private bool _konfigOffen;
        /// <summary>
        /// Copy of Daten taken when the configuration opens, so KonfigurationAbbrechen can put the
        /// configuration fields back; null while no configuration session is running.
        /// </summary>
        private WaermepumpeAnlageDaten _konfigSicherung;
        /// <summary>
        /// Severity for the banner under the master fields; set together with each non-empty
        /// _stammMeldung.
        /// </summary>
        private WarnStufe _stammStufe;

        /// <summary>
        /// Die Vorschau zum Knopf „In Stamm übernehmen…" — gesetzt, solange der
        /// Warndialog offen ist.
        /// </summary>
        private WaermepumpeUebernahmeVorschau _vorschau;

        /// <summary>Die Kennlinien werden — solange der Warndialog offen ist — ebenfalls mit übernommen.</summary>
        private bool _mitKennlinien;
        /// <summary>
        /// Working copy of the curve rows for the editor overlay; non-null means the editor is
        /// open. BeiKenndaten fills it with copies of the loaded rows, and KenndatenFertig sets it
        /// back to null before anything is written.
        /// </summary>
        private List<KennlinienZeile> _kennlinienZeilen;
        /// <summary>
        /// Severity of the _kennlinienMeldung banner: Hinweis after a successful takeover, Warnung
        /// for failures to load or write, Fehler when the extrapolation setting could not be
        /// stored.
        /// </summary>
        private WarnStufe _kennlinienStufe;

        /// <summary>
        /// Field keys returned by the checks together with a message. Huelle compares them with
        /// _mangel to mark a field wrapper. For BETRIEBSART, VON, BIS and KUEHLUNG, MangelSetzen
        /// opens the configuration overlay with the message; TEMPERATUR and HEIZSTAB mark wrappers
        /// in the main form.
        /// </summary>
        private const string MANGEL_BETRIEBSART = "BETRIEBSART";
        private const string MANGEL_TEMPERATUR = "TEMPERATUR";
        private const string MANGEL_VON = "VON";
        private const string MANGEL_BIS = "BIS";
        private const string MANGEL_KUEHLUNG = "KUEHLUNG";
        private const string MANGEL_HEIZSTAB = "HEIZSTAB";

        /// <summary>
        /// Cached answer of ProjektkopieVorhanden for the plant id in _projektkopieFuer. The
        /// Projektkopie property reloads it only when the id changes or when Auffrischen resets
        /// that id.
        /// </summary>
        private bool _projektkopie;
        /// <summary>
        /// Investment and yearly operating sums. It is null when costs are not ready, when no
        /// Kostensumme delegate exists or when loading failed; TextKostenKeine is shown then.
        /// </summary>
        private (double Invest, double BetriebJ)? _kostensummen;
        /// <summary>
        /// Counter increased by each Auffrischen. It is part of the operating-point cache key, so a
        /// reload forces a new operating point even when id, flow temperature and type stay the
        /// same.
        /// </summary>
        private int _kennlinienFassung;
        /// <summary>
        /// Key (plant id, flow temperature, type, curve counter) for which _arbeitspunkt was
        /// loaded.
        /// </summary>
        private (int Wp, int Vorlauf, string Typ, int Fassung)? _arbeitspunktFuer;
        private WaermepumpeArbeitspunkt _arbeitspunkt;
        /// <summary>
        /// Registration returned by KiMaskenanmeldung.Fuer; created in OnInitialized and disposed
        /// in Dispose.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        /// <summary>
        /// View handed to the mask registration; its delegates read and write this form's state.
        /// </summary>
        private WaermepumpeAnlageKiSicht _kiSicht;
        /// <summary>
        /// Curve rows as they were before the first editor result was written, with the plant id
        /// they belong to. KenndatenFertig sets it once per editing run; KennlinienZuruecksetzen or
        /// KennlinienBehalten clears it.
        /// </summary>
        private (int IdWp, List<KennlinienZeile> Zeilen)? _kennlinienMerker;

        /// <summary>
        /// Flow temperature stages offered in the selection; empty until Auffrischen loads them,
        /// and empty for a plant without id.
        /// </summary>
        private IReadOnlyList<int> _vorlaufstufen = Array.Empty<int>();
        /// <summary>
        /// Curve charts with their origin and takeover flags; KennlinienBilder.Leer when nothing
        /// could be loaded.
        /// </summary>
        private KennlinienBilder _bilder = KennlinienBilder.Leer;
        /// <summary>
        /// Shown state of the project-wide extrapolation switch. It is taken from
        /// ExtrapolationErlaubt once in OnInitialized and afterwards changes only when
        /// ExtrapolationSchreiben reports success.
        /// </summary>
        private bool _extrapolation = true;
        /// <summary>
        /// Key of the active tab; it must match a Reiterblatt Schluessel, "COP" or "LEISTUNG".
        /// </summary>
        private string _blatt = "COP";
        /// <summary>
        /// Message of the last Pruefen, empty when it found nothing; shown as a warning below the
        /// curves.
        /// </summary>
        private string _warnung = "";
        /// <summary>
        /// Last error from loading or writing through Katalogladung. Auffrischen clears it at its
        /// start, and the mask view reads its loading state from it.
        /// </summary>
        private string _satzFehler = "";
        /// <summary>
        /// Warning inside the configuration overlay; any change there clears it.
        /// </summary>
        private string _konfigWarnung = "";
        private WaermepumpeStammDaten _stamm = new WaermepumpeStammDaten();
        private string _stammMeldung = "";
        /// <summary>
        /// Banner text in the curves section; MeldungVergessen clears it when the banner expires.
        /// </summary>
        private string _kennlinienMeldung = "";
        /// <summary>
        /// Key of the field marked as faulty; empty when none is marked.
        /// </summary>
        private string _mangel = "";
        /// <summary>
        /// Projektkopie returns false for ids up to 0 before comparing, so -1 never matches and the
        /// first read with a real id always loads.
        /// </summary>
        private int _projektkopieFuer = -1;

        /// <summary>
        /// Delegates into the data layer; several are called with Daten.IdWp. In the code here, a
        /// null delegate makes its value fall back to empty, hides the button that uses it, or
        /// skips its check.
        /// </summary>
        [Parameter] public Func<int, IReadOnlyList<int>> Vorlaeufe { get; set; }
        [Parameter] public Func<int, KennlinienBilder> Bilder { get; set; }
        [Parameter] public Func<int, int> KennlinienUebernehmen { get; set; }
        [Parameter] public Func<int, WaermepumpeStammDaten> Stammdaten { get; set; }
        /// <summary>
        /// Called by ErsterFehler with flow and return temperature; a non-null result is the
        /// message and marks both temperature fields.
        /// </summary>
        [Parameter] public Func<int?, int?, string> TemperaturenPruefen { get; set; }
        /// <summary>
        /// Fills the return temperature and its derivation text in Daten; BeiVorlauf calls it only
        /// after clearing both.
        /// </summary>
        [Parameter] public Action<WaermepumpeAnlageDaten> RuecklaufVorbelegen { get; set; }
        [Parameter] public Func<bool> KostenBereit { get; set; }
        [Parameter] public Func<(double, double)> Kostensumme { get; set; }
        /// <summary>
        /// Opens the cost dialog; BeiKosten passes its betrieb flag through.
        /// </summary>
        [Parameter] public Func<bool, Task> KostenOeffnen { get; set; }
        [Parameter] public Func<WaermepumpeAnlageDaten, Task> EnergiekostenOeffnen { get; set; }
        /// <summary>
        /// Without this delegate, Projektkopie treats every plant as already saved.
        /// </summary>
        [Parameter] public Func<int, bool> ProjektkopieVorhanden { get; set; }
        [Parameter] public Func<int, WaermepumpeUebernahmeVorschau> UebernahmeVorschau { get; set; }
        /// <summary>
        /// Writes the plant into the master catalogue; the bool says whether curves go along.
        /// </summary>
        [Parameter] public Func<int, bool, KatalogSpeicherErgebnis> InStammUebernehmen { get; set; }
        [Parameter] public Func<int, IReadOnlyList<KennlinienZeile>> Kennlinien { get; set; }
        /// <summary>
        /// Writes edited curve rows for a plant; a false result is turned into
        /// Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN.
        /// </summary>
        [Parameter] public Func<int, IReadOnlyList<KennlinienZeile>, bool> KennlinienAbgleichen { get; set; }
        [Parameter] public WaermepumpeKuehlGaben Kuehlung { get; set; }
        [Parameter] public KopplungGaben Kopplung { get; set; }
        /// <summary>
        /// Turns off the inputs and hides the write buttons. The curve editor still opens, with
        /// NurLesen passed on.
        /// </summary>
        [Parameter] public bool NurLesen { get; set; }
        /// <summary>
        /// In wizard mode the cost buttons are not rendered.
        /// </summary>
        [Parameter] public bool Wizard { get; set; }
        /// <summary>
        /// Stores the extrapolation setting and reports success; without it the switch is inactive.
        /// </summary>
        [Parameter] public Func<bool, bool> ExtrapolationSchreiben { get; set; }
        [Parameter] public Func<string, bool> Abweichend { get; set; }
        /// <summary>
        /// Loads the operating point for (plant id, flow temperature, type); ArbeitspunktJetzt
        /// caches the result.
        /// </summary>
        [Parameter] public Func<int, int, string, WaermepumpeArbeitspunkt> Arbeitspunkt { get; set; }

        /// <summary>
        /// The plant being edited; handlers and child components change this object in place.
        /// </summary>
        [Parameter] public WaermepumpeAnlageDaten Daten { get; set; } = new WaermepumpeAnlageDaten();
        [Parameter] public bool KostenleisteAnzeigen { get; set; } = true;
        [Parameter] public IReadOnlyList<EnergietraegerWahl.Eintrag> Traegerkatalog { get; set; } = Array.Empty<EnergietraegerWahl.Eintrag>();
        /// <summary>
        /// Read only once, in OnInitialized.
        /// </summary>
        [Parameter] public bool ExtrapolationErlaubt { get; set; } = true;
        /// <summary>
        /// Shown as one hint line; with the defaults the line reads "Übliche Werte: 20, 22, 25, 28,
        /// 30, 32, 35, 40, 45 °C".
        /// </summary>
        [Parameter] public IReadOnlyList<int> RuecklaufVorschlaege { get; set; } = new[] { 20, 22, 25, 28, 30, 32, 35, 40, 45 };
        [Parameter] public string GruppeKenndaten { get; set; } = "Wärmepumpen Kenndaten";
        [Parameter] public string GruppeAuslegung { get; set; } = "Auslegung für Verteilung";
        [Parameter] public string GruppeKonfiguration { get; set; } = "Konfiguration";
        [Parameter] public string LabelPHeizstabKurz { get; set; } = "Leistung Heizstab";
        [Parameter] public string LabelVorlauf { get; set; } = "Vorlauf";
        [Parameter] public string LabelRuecklauf { get; set; } = "Rücklauf";
        [Parameter] public string LabelRuecklaufKurz { get; set; } = "Rücklauf";
        [Parameter] public string LabelKennlinien { get; set; } = "Kenndaten Kennlinien:";
        [Parameter] public string LabelExtrapolation { get; set; } = "Extrapolation der WP-Kennlinie erlauben";
        [Parameter] public string HinweisExtrapolation { get; set; } = "Projekteinstellung — gilt für alle Wärmepumpen des Projekts und wird sofort gespeichert.";
        [Parameter] public string WarnungExtrapolation { get; set; } = "Die Einstellung „Extrapolation der WP-Kennlinie erlauben“ ließ sich nicht speichern.";
        [Parameter] public string SenkenText { get; set; } = "";
        [Parameter] public string ReiterCop { get; set; } = "COP";
        [Parameter] public string ReiterLeistung { get; set; } = "Leistung";
        [Parameter] public string PlatzhalterBild { get; set; } = "Keine Kennlinien vorhanden";
        [Parameter] public string HerleitungKatalog { get; set; } = "Gezeigt sind die Kennlinien des Katalogsatzes gleichen Namens — für dieses Gerät führt das Projekt keine eigenen. Gerechnet wird ausschließlich mit den Projektkennlinien.";
        [Parameter] public string BtnKennlinienText { get; set; } = "Kennlinien aus dem Katalog übernehmen";
        [Parameter] public string HerleitungKuehlKatalog { get; set; } = "Für dieses Gerät führt das Projekt keine Kühlkennlinie; der Katalogsatz hat eine. Gerechnet wird ausschließlich mit den Projektkennlinien — ohne Kühlkennlinie im Projekt bleibt der Kühlbetrieb gesperrt.";
        [Parameter] public string BtnKuehlKennlinieText { get; set; } = "Kühlkennlinie aus dem Katalog übernehmen";
        /// <summary>
        /// {0} takes the number of rows returned by KennlinienUebernehmen.
        /// </summary>
        [Parameter] public string TextKennlinienUebernommen { get; set; } = "{0} Stützstellen aus dem Katalog in das Projekt übernommen.";
        [Parameter] public string TextKennlinienOhneKatalog { get; set; } = "Es gibt keinen Katalogsatz gleichen Namens — die Kennlinien lassen sich nicht übernehmen.";
        [Parameter] public string EinheitKw { get; set; } = "kW";
        [Parameter] public string EinheitGrad { get; set; } = "°C";
        [Parameter] public string BtnKonfigurationText { get; set; } = "Konfiguration…";
        [Parameter] public string BtnKenndatenText { get; set; } = "Kennliniendaten Ansicht/Bearbeiten...";
        [Parameter] public string BtnInStammText { get; set; } = "In Stamm übernehmen…";
        [Parameter] public string UebernahmeTitel { get; set; } = "In Stamm übernehmen";
        /// <summary>
        /// {0} is the record name and {1} the number of other projects holding a copy. The renamed
        /// variant below adds the catalogue name as {1} and moves the count to {2}.
        /// </summary>
        [Parameter] public string UebernahmeTextUeberschreiben { get; set; } = "Der Katalogsatz „{0}“ wird mit den Werten dieser Anlage überschrieben. {1} weitere Projekte führen bereits eine Kopie — sie ändern sich nicht.";
        [Parameter] public string UebernahmeTextNeu { get; set; } = "Es gibt keinen Katalogsatz „{0}“. Er wird neu angelegt.";
        [Parameter] public string UebernahmeTextUmbenannt { get; set; } = "Der Katalogsatz „{0}“ (jetzt „{1}“) wird mit den Werten dieser Anlage überschrieben. {2} weitere Projekte führen bereits eine Kopie — sie ändern sich nicht.";
        [Parameter] public string UebernahmeSchalterKennlinien { get; set; } = "Kennlinien mitübernehmen (ersetzt Wärme- und Kühlkennlinien des Katalogsatzes)";
        [Parameter] public string UebernahmeOkText { get; set; } = "Übernehmen";
        [Parameter] public string MeldungNichtGespeichert { get; set; } = "Die Anlage ist noch nicht gespeichert; die Projektdaten entstehen mit dem ersten Speichern.";
        [Parameter] public string MeldungUebernahmeReadOnly { get; set; } = "Auslieferungssätze werden nicht überschrieben.";
        [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
        [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
        [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";
        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string SchliessenText { get; set; } = "Schließen";
        [Parameter] public string RuecklaufFormat { get; set; } = "Übliche Werte: {0} °C";
        [Parameter] public string TipKostenNeu { get; set; } = "Kosten werden je ANLAGE gepflegt — die Wärmepumpe zuerst mit OK anlegen und speichern; danach über „Ändern..“ die Kosten bearbeiten.";
        [Parameter] public string TextKostenKeine { get; set; } = "Invest — · Betrieb —";
        /// <summary>
        /// {0} and {1} are the investment and yearly operating sums, formatted without decimals.
        /// </summary>
        [Parameter] public string TextKostenSummen { get; set; } = "Invest {0:N0} € · Betrieb {1:N0} €/a";
        [Parameter] public string WarnungBetriebsart { get; set; } = "Bitte Betriebsart auswählen!";
        [Parameter] public string WarnungWaermepumpe { get; set; } = "Bitte Wärmepumpe auswählen!";
        /// <summary>
        /// {0} takes the label of the missing field.
        /// </summary>
        [Parameter] public string WarnungFeldFormat { get; set; } = "Bitte {0} eingeben.";
        [Parameter] public WaermepumpeKonfigurationTexte KonfigTexte { get; set; } = new WaermepumpeKonfigurationTexte();
        [Parameter] public WaermepumpeStammFelderTexte StammfelderTexte { get; set; } = new WaermepumpeStammFelderTexte();
        [Parameter] public WaermepumpeSteckbriefTexte SteckbriefTexte { get; set; } = new WaermepumpeSteckbriefTexte();

        /// <summary>
        /// Sequence numbers are fixed literals, one per source position, which Blazor uses to
        /// compare renders. Keep each one constant for its position when editing, including inside
        /// branches.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer wrapper, closed only after the banners and overlays.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-wp-anlagefelder");
            // Holds the three sections; the banners and overlays follow outside it.
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "epos-wp-abschnitte");

            // Auslegung und Gerät
            builder.OpenElement(4, "section");
            builder.AddAttribute(5, "class", "epos-wp-abschnitt epos-wp-abschnitt--auslegung");
            builder.OpenComponent<Gruppenkopf>(6);
            builder.AddComponentParameter(7, "Titel", GruppeAuslegung);
            // Child fragments are lambdas run during rendering, so they read the fields as they
            // are at that moment.
            builder.AddAttribute(8, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Formularraster>(9);
                gruppe.AddComponentParameter(10, "Einspaltig", true);
                gruppe.AddAttribute(11, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenElement(12, "span");
                    // Both temperature wrappers share the TEMPERATUR key, so a failed temperature
                    // check marks flow and return together.
                    raster.AddAttribute(13, "class", Huelle(MANGEL_TEMPERATUR));
                    raster.OpenComponent<Auswahlfeld>(14);
                    raster.AddComponentParameter(15, "Bezeichnung", LabelVorlauf);
                    // Includes the current value as an extra first entry when it is not one of the
                    // loaded stages.
                    raster.AddComponentParameter(16, "Eintraege", Vorlaufeintraege);
                    raster.AddComponentParameter(17, "Auswahl", Daten.Vorlauf);
                    // BeiVorlauf may also replace the return temperature when it was derived
                    // rather than typed.
                    raster.AddComponentParameter(18, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVorlauf));
                    raster.AddComponentParameter(19, "Aktiv", !NurLesen);
                    raster.CloseComponent();
                    raster.CloseElement();

                    raster.OpenElement(21, "span");
                    raster.AddAttribute(22, "class", Huelle(MANGEL_TEMPERATUR));
                    raster.OpenComponent<Ganzzahlfeld>(23);
                    raster.AddComponentParameter(24, "Bezeichnung", LabelRuecklauf);
                    raster.AddComponentParameter(25, "Einheit", EinheitGrad);
                    raster.AddComponentParameter(26, "Feldname", LabelRuecklaufKurz);
                    raster.AddComponentParameter(27, "Wert", Daten.Ruecklauf);
                    // BeiRuecklauf clears the derivation text, which stops later flow changes from
                    // overwriting a typed value.
                    raster.AddComponentParameter(28, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiRuecklauf));
                    raster.AddComponentParameter(29, "Aktiv", !NurLesen);
                    raster.CloseComponent();
                    raster.CloseElement();

                    // Shown only while the return temperature carries a derivation.
                    if (!string.IsNullOrEmpty(Daten.RuecklaufHerleitung))
                    {
                        raster.OpenComponent<Herleitungszeile>(30);
                        raster.AddComponentParameter(31, "Text", Daten.RuecklaufHerleitung);
                        raster.CloseComponent();
                    }

                    raster.OpenComponent<Herleitungszeile>(32);
                    raster.AddComponentParameter(33, "Text", RuecklaufVorschlagszeile);
                    raster.CloseComponent();

                    if (!string.IsNullOrEmpty(SenkenText))
                    {
                        raster.OpenComponent<Herleitungszeile>(34);
                        raster.AddComponentParameter(35, "Text", SenkenText);
                        raster.CloseComponent();
                    }

                    // Read once into a local, since the property calls a delegate on Daten each
                    // time it is read.
                    var zulaessigkeit = Zulaessigkeitszeile;
                    if (zulaessigkeit != null)
                    {
                        raster.OpenComponent<Herleitungszeile>(36);
                        raster.AddComponentParameter(37, "Text", zulaessigkeit);
                        raster.CloseComponent();
                    }
                }));
                gruppe.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Gruppenkopf>(39);
            builder.AddComponentParameter(40, "Titel", SteckbriefTexte.GruppeGeraet);
            builder.AddAttribute(41, "KindInhalt", (RenderFragment)(geraet =>
            {
                // Steckbriefzeilen reads ArbeitspunktJetzt, so rendering may load the operating
                // point when its key has changed.
                geraet.OpenComponent<Geraetesteckbrief>(42);
                geraet.AddComponentParameter(43, "Titel", SteckbriefTexte.GruppeGeraet);
                geraet.AddComponentParameter(44, "TitelAnzeigen", false);
                geraet.AddComponentParameter(45, "Klasse", "epos-wp-steckbrief");
                geraet.AddComponentParameter(46, "Zeilen", Steckbriefzeilen);
                geraet.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // Kenndaten
            builder.OpenElement(48, "section");
            builder.AddAttribute(49, "class", "epos-wp-abschnitt epos-wp-abschnitt--kenndaten");
            builder.OpenComponent<Gruppenkopf>(50);
            builder.AddComponentParameter(51, "Titel", GruppeKenndaten);
            builder.AddAttribute(52, "KindInhalt", (RenderFragment)(kenndaten =>
            {
                kenndaten.OpenElement(53, "div");
                kenndaten.AddAttribute(54, "class", "epos-leiste");
                // Hidden in wizard mode or when the owner turns the bar off.
                if (!Wizard && KostenleisteAnzeigen)
                {
                    kenndaten.OpenComponent<KostenKnoepfeLeiste>(55);
                    // KostenLeiste and EnergieLeiste are null unless an opener exists, the form is
                    // writable and costs are ready.
                    kenndaten.AddComponentParameter(56, "KostenOeffnen", KostenLeiste);
                    kenndaten.AddComponentParameter(57, "EnergiekostenOeffnen", EnergieLeiste);
                    kenndaten.AddComponentParameter(58, "InvestText", KostenInvestText);
                    kenndaten.AddComponentParameter(59, "BetriebText", KostenBetriebText);
                    kenndaten.AddComponentParameter(60, "EnergieText", KostenEnergieText);
                    kenndaten.CloseComponent();
                }

                kenndaten.OpenElement(61, "button");
                kenndaten.AddAttribute(62, "type", "button");
                kenndaten.AddAttribute(63, "class", "epos-knopf");
                // Read-only forms cannot open the configuration; KonfigurationOeffnen checks
                // NurLesen as well.
                kenndaten.AddAttribute(64, "disabled", NurLesen);
                kenndaten.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KonfigurationOeffnen));
                kenndaten.AddContent(66, BtnKonfigurationText);
                kenndaten.CloseElement();
                kenndaten.AddMarkupContent(67, "<span class=\"epos-leiste-fueller\"></span>");

                if (Kennlinien != null)
                {
                    kenndaten.OpenElement(68, "button");
                    kenndaten.AddAttribute(69, "type", "button");
                    kenndaten.AddAttribute(70, "class", "epos-knopf");
                    // Sperrgrund is null once a project copy exists; reading it may call
                    // ProjektkopieVorhanden for a new plant id.
                    kenndaten.AddAttribute(71, "title", Sperrgrund);
                    // aria-disabled instead of disabled keeps the click working, so BeiKenndaten
                    // can report that the plant is not saved yet.
                    kenndaten.AddAttribute(72, "aria-disabled", (!Projektkopie).ToString().ToLowerInvariant());
                    kenndaten.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKenndaten));
                    kenndaten.AddContent(74, BtnKenndatenText);
                    kenndaten.CloseElement();
                }

                // Not offered in read-only forms or without a transfer delegate; the click follows
                // the same unsaved-plant path as the curve button.
                if (InStammUebernehmen != null && !NurLesen)
                {
                    kenndaten.OpenElement(75, "button");
                    kenndaten.AddAttribute(76, "type", "button");
                    kenndaten.AddAttribute(77, "class", "epos-knopf");
                    kenndaten.AddAttribute(78, "title", Sperrgrund);
                    kenndaten.AddAttribute(79, "aria-disabled", (!Projektkopie).ToString().ToLowerInvariant());
                    kenndaten.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiInStamm));
                    kenndaten.AddContent(81, BtnInStammText);
                    kenndaten.CloseElement();
                }
                kenndaten.CloseElement();

                kenndaten.OpenElement(83, "div");
                kenndaten.AddAttribute(84, "class", "epos-berechnungshilfe");
                kenndaten.OpenComponent<InfoKnopf>(85);
                kenndaten.AddComponentParameter(86, "Schluessel", HILFE_FENSTER);
                kenndaten.AddComponentParameter(87, "MitAssistent", false);
                kenndaten.CloseComponent();
                kenndaten.OpenComponent<InfoKnopf>(89);
                kenndaten.AddComponentParameter(90, "Schluessel", HILFE_GRUNDLAGEN);
                // Default short text from the resources; the other help buttons use a literal or
                // none.
                kenndaten.AddComponentParameter(91, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
                kenndaten.AddComponentParameter(92, "MitAssistent", false);
                kenndaten.CloseComponent();
                kenndaten.OpenComponent<InfoKnopf>(94);
                kenndaten.AddComponentParameter(95, "Schluessel", HILFE_BERECHNUNG);
                kenndaten.AddComponentParameter(96, "StandardKurztext", "Berechnungsweg Wärmepumpe");
                kenndaten.AddComponentParameter(97, "MitAssistent", false);
                kenndaten.CloseComponent();
                kenndaten.CloseElement();

                kenndaten.OpenElement(99, "div");
                kenndaten.AddAttribute(100, "class", "epos-kostenleiste");
                kenndaten.OpenElement(101, "span");
                kenndaten.AddAttribute(102, "class", "epos-kostenleiste-hinweis");
                kenndaten.AddContent(103, Kostensummen);
                kenndaten.CloseElement();
                kenndaten.CloseElement();

                // Shown while the cost buttons have no handler because costs are not ready.
                if (!_kostenBereit && KostenOeffnen != null)
                {
                    kenndaten.OpenComponent<Herleitungszeile>(104);
                    kenndaten.AddComponentParameter(105, "Text", TipKostenNeu);
                    kenndaten.CloseComponent();
                }

                kenndaten.OpenElement(106, "span");
                kenndaten.AddAttribute(107, "class", Huelle(MANGEL_HEIZSTAB));
                kenndaten.OpenComponent<WaermepumpeStammFelder>(108);
                // _stamm is a separate object built from Daten; the child edits it, and
                // StammfeldGeaendert copies the changes back into Daten.
                kenndaten.AddComponentParameter(109, "Daten", _stamm);
                kenndaten.AddComponentParameter(110, "Texte", StammfelderTexte);
                kenndaten.AddComponentParameter(111, "Abweichend", Abweichend);
                kenndaten.AddComponentParameter(112, "Aktiv", !NurLesen);
                // Name and part load stay fixed here; of these three flags, only cooling capacity
                // is editable.
                kenndaten.AddComponentParameter(113, "BezeichnerAenderbar", false);
                kenndaten.AddComponentParameter(114, "KuehlleistungAenderbar", true);
                kenndaten.AddComponentParameter(115, "TeillastAenderbar", false);
                kenndaten.AddComponentParameter(116, "Geaendert", EventCallback.Factory.Create(this, StammfeldGeaendert));
                kenndaten.CloseComponent();
                kenndaten.CloseElement();

                // R744Zeile must not be null; an empty string hides the line.
                if (Daten.R744Zeile.Length > 0)
                {
                    kenndaten.OpenElement(117, "div");
                    kenndaten.AddAttribute(118, "class", "epos-r744-lesezeile");
                    kenndaten.OpenComponent<Herleitungszeile>(119);
                    kenndaten.AddComponentParameter(120, "Text", Daten.R744Zeile);
                    kenndaten.CloseComponent();
                    kenndaten.CloseElement();
                }

                if (_stammMeldung.Length > 0)
                {
                    kenndaten.OpenComponent<Warnbanner>(121);
                    kenndaten.AddComponentParameter(122, "Stufe", _stammStufe);
                    kenndaten.AddComponentParameter(123, "Text", _stammMeldung);
                    kenndaten.CloseComponent();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // Kennlinien
            builder.OpenElement(125, "section");
            builder.AddAttribute(126, "class", "epos-wp-abschnitt epos-wp-abschnitt--kennlinien");
            builder.OpenElement(127, "h2");
            builder.AddAttribute(128, "class", "epos-untergruppe");
            builder.AddContent(129, LabelKennlinien);
            builder.CloseElement();

            builder.OpenElement(131, "div");
            builder.AddAttribute(132, "class", "epos-wp-extrapolation");
            builder.AddAttribute(133, "title", HinweisExtrapolation);
            // Keyed by _extrapolationSchluessel, so a failed write rebuilds the switch from the
            // stored value.
            builder.SetKey(_extrapolationSchluessel);
            builder.OpenComponent<Schalter>(134);
            builder.AddComponentParameter(135, "Bezeichnung", LabelExtrapolation);
            builder.AddComponentParameter(136, "Wert", _extrapolation);
            builder.AddComponentParameter(137, "WertChanged", EventCallback.Factory.Create<bool>(this, ExtrapolationGesetzt));
            // Inactive without a write delegate, since the setting only counts when the project
            // stores it.
            builder.AddComponentParameter(138, "Aktiv", !NurLesen && ExtrapolationSchreiben != null);
            builder.CloseComponent();
            builder.CloseElement();

            // Catalogue origin means the charts show the catalogue set of the same name. The
            // takeover button appears only when the charts say it can be done, a takeover delegate
            // exists and the form is writable.
            if (_bilder.Herkunft == Kennlinienherkunft.Katalog)
            {
                builder.OpenElement(139, "div");
                builder.AddAttribute(140, "class", "epos-wp-kennlinienquelle");
                builder.OpenComponent<Herleitungszeile>(141);
                builder.AddComponentParameter(142, "Text", HerleitungKatalog);
                builder.CloseComponent();
                if (_bilder.Nachholbar && KennlinienUebernehmen != null && !NurLesen)
                {
                    builder.OpenElement(143, "div");
                    builder.AddAttribute(144, "class", "epos-leiste");
                    builder.OpenElement(145, "button");
                    builder.AddAttribute(146, "type", "button");
                    builder.AddAttribute(147, "class", "epos-knopf");
                    builder.AddAttribute(148, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKennlinienUebernehmen));
                    builder.AddContent(149, BtnKennlinienText);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            else if (_bilder.KuehlNachholbar)
            {
                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "epos-wp-kennlinienquelle");
                builder.OpenComponent<Herleitungszeile>(152);
                builder.AddComponentParameter(153, "Text", HerleitungKuehlKatalog);
                builder.CloseComponent();
                if (KennlinienUebernehmen != null && !NurLesen)
                {
                    builder.OpenElement(154, "div");
                    builder.AddAttribute(155, "class", "epos-leiste");
                    builder.OpenElement(156, "button");
                    builder.AddAttribute(157, "type", "button");
                    builder.AddAttribute(158, "class", "epos-knopf");
                    builder.AddAttribute(159, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKennlinienUebernehmen));
                    builder.AddContent(160, BtnKuehlKennlinieText);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            if (_kennlinienMeldung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(161);
                builder.AddComponentParameter(162, "Stufe", _kennlinienStufe);
                builder.AddComponentParameter(163, "Text", _kennlinienMeldung);
                // The banner expires after six seconds; MeldungVergessen then clears the text so
                // the next render does not bring it back.
                builder.AddComponentParameter(164, "Verfaellt", (TimeSpan?)TimeSpan.FromSeconds(6));
                builder.AddComponentParameter(165, "Verfallen", EventCallback.Factory.Create(this, MeldungVergessen));
                builder.CloseComponent();
            }

            builder.OpenComponent<Reiter>(166);
            builder.AddComponentParameter(167, "Bezeichnung", LabelKennlinien);
            builder.AddComponentParameter(168, "Aktiv", _blatt);
            // Stores the chosen tab so re-renders keep it.
            builder.AddComponentParameter(169, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => { _blatt = wert; }));
            builder.AddAttribute(170, "KindInhalt", (RenderFragment)(reiter =>
            {
                reiter.OpenComponent<Reiterblatt>(171);
                reiter.AddComponentParameter(172, "Schluessel", "COP");
                reiter.AddComponentParameter(173, "Titel", ReiterCop);
                reiter.AddAttribute(174, "KindInhalt", (RenderFragment)(blatt =>
                {
                    blatt.OpenComponent<DiagrammSvg>(175);
                    // Both tabs share the colour-choice callbacks; only the model and ids differ.
                    blatt.AddComponentParameter(176, "Modell", _bilder.Cop);
                    blatt.AddComponentParameter(177, "Kennung", "wp-kennlinie-cop");
                    blatt.AddComponentParameter(178, "Bezeichnung", ReiterCop);
                    blatt.AddComponentParameter(179, "PlatzhalterText", PlatzhalterBild);
                    blatt.AddComponentParameter(180, "FarbwahlErlaubt", Farbwahl);
                    blatt.AddComponentParameter(181, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                    blatt.AddComponentParameter(182, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                    blatt.CloseComponent();
                }));
                reiter.CloseComponent();

                reiter.OpenComponent<Reiterblatt>(184);
                reiter.AddComponentParameter(185, "Schluessel", "LEISTUNG");
                reiter.AddComponentParameter(186, "Titel", ReiterLeistung);
                reiter.AddAttribute(187, "KindInhalt", (RenderFragment)(blatt =>
                {
                    blatt.OpenComponent<DiagrammSvg>(188);
                    blatt.AddComponentParameter(189, "Modell", _bilder.Leistung);
                    blatt.AddComponentParameter(190, "Kennung", "wp-kennlinie-leistung");
                    blatt.AddComponentParameter(191, "Bezeichnung", ReiterLeistung);
                    blatt.AddComponentParameter(192, "PlatzhalterText", PlatzhalterBild);
                    blatt.AddComponentParameter(193, "FarbwahlErlaubt", Farbwahl);
                    blatt.AddComponentParameter(194, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                    blatt.AddComponentParameter(195, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                    blatt.CloseComponent();
                }));
                reiter.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Validation message from Pruefen.
            if (_warnung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(196);
                builder.AddComponentParameter(197, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(198, "Text", _warnung);
                builder.CloseComponent();
            }

            // Loading or writing error kept since the last Auffrischen.
            if (!string.IsNullOrEmpty(_satzFehler))
            {
                builder.OpenComponent<Warnbanner>(199);
                builder.AddComponentParameter(200, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(201, "Text", _satzFehler);
                builder.CloseComponent();
            }

            // Konfiguration
            builder.OpenComponent<Ueberlagerung>(202);
            builder.AddComponentParameter(203, "Offen", _konfigOffen);
            builder.AddComponentParameter(204, "Titel", GruppeKonfiguration);
            builder.AddComponentParameter(205, "Geschlossen", EventCallback.Factory.Create(this, KonfigurationAbbrechen));
            builder.AddAttribute(206, "KindInhalt", (RenderFragment)(konfig =>
            {
                // Returns early so the configuration component only exists while open and starts
                // fresh each time.
                if (!_konfigOffen) return;

                konfig.OpenComponent<WaermepumpeKonfiguration>(207);
                // The child edits Daten directly; the backup taken on opening is what makes cancel
                // possible.
                konfig.AddComponentParameter(208, "Daten", Daten);
                konfig.AddComponentParameter(209, "Traegerkatalog", Traegerkatalog);
                konfig.AddComponentParameter(210, "Texte", KonfigTexte);
                konfig.AddComponentParameter(211, "Aktiv", !NurLesen);
                konfig.AddComponentParameter(212, "Kuehlung", Kuehlung);
                konfig.AddComponentParameter(213, "Kopplung", Kopplung);
                // Any change clears the overlay warning until OK checks again.
                konfig.AddComponentParameter(214, "Geaendert", EventCallback.Factory.Create(this, KonfigurationGeaendert));
                konfig.CloseComponent();

                if (_konfigWarnung.Length > 0)
                {
                    konfig.OpenComponent<Warnbanner>(215);
                    konfig.AddComponentParameter(216, "Stufe", WarnStufe.Warnung);
                    konfig.AddComponentParameter(217, "Text", _konfigWarnung);
                    konfig.CloseComponent();
                }

                konfig.OpenComponent<SpeichernLeiste>(218);
                konfig.AddComponentParameter(219, "OkText", OkText);
                konfig.AddComponentParameter(220, "AbbrechenText", AbbrechenText);
                // true runs the checks and closes the overlay only when none fails; false cancels.
                konfig.AddComponentParameter(221, "Ergebnis", EventCallback.Factory.Create<bool>(this, KonfigurationErgebnis));
                konfig.CloseComponent();
            }));
            builder.CloseComponent();

            // Kennlinieneditor
            builder.OpenComponent<Ueberlagerung>(223);
            // Open exactly while a working copy exists.
            builder.AddComponentParameter(224, "Offen", _kennlinienZeilen != null);
            builder.AddComponentParameter(225, "Titel", BtnKenndatenText);
            // Closing from outside hands null to KenndatenFertig, which then only closes the
            // editor.
            builder.AddComponentParameter(226, "Geschlossen", EventCallback.Factory.Create(this, () => KenndatenFertig(null)));
            builder.AddAttribute(227, "KindInhalt", (RenderFragment)(editor =>
            {
                if (_kennlinienZeilen == null) return;

                editor.OpenComponent<KennlinienEditorDialog>(228);
                editor.AddComponentParameter(229, "Zeilen", _kennlinienZeilen);
                editor.AddComponentParameter(230, "IdWp", Daten.IdWp);
                editor.AddComponentParameter(231, "NurLesen", NurLesen);
                editor.AddComponentParameter(232, "TitelText", "");
                // The dialog hands back the edited rows, or null to discard them.
                editor.AddComponentParameter(233, "Geschlossen", EventCallback.Factory.Create<IReadOnlyList<KennlinienZeile>>(this, KenndatenFertig));
                editor.CloseComponent();
            }));
            builder.CloseComponent();

            // In Stamm übernehmen
            builder.OpenComponent<Ueberlagerung>(235);
            builder.AddComponentParameter(236, "Offen", _vorschau != null);
            builder.AddComponentParameter(237, "Titel", UebernahmeTitel);
            builder.AddComponentParameter(238, "Geschlossen", EventCallback.Factory.Create(this, UebernahmeSchliessen));
            builder.AddAttribute(239, "KindInhalt", (RenderFragment)(uebernahme =>
            {
                // Read once so the whole fragment works with one preview.
                var vorschau = _vorschau;
                if (vorschau == null) return;

                uebernahme.OpenElement(240, "div");
                uebernahme.AddAttribute(241, "class", "epos-wp-uebernahme");
                uebernahme.OpenComponent<Warnbanner>(242);
                uebernahme.AddComponentParameter(243, "Stufe", WarnStufe.Warnung);
                uebernahme.AddComponentParameter(244, "Text", UebernahmeWarntext(vorschau));
                uebernahme.CloseComponent();
                // Read-only catalogue records get no curve switch and only a close button, since
                // nothing will be written.
                if (!vorschau.ReadOnly)
                {
                    uebernahme.OpenComponent<Schalter>(245);
                    uebernahme.AddComponentParameter(246, "Bezeichnung", UebernahmeSchalterKennlinien);
                    uebernahme.AddComponentParameter(247, "Wert", _mitKennlinien);
                    // Stored until UebernahmeErgebnis reads it.
                    uebernahme.AddComponentParameter(248, "WertChanged", EventCallback.Factory.Create<bool>(this, wert => { _mitKennlinien = wert; }));
                    uebernahme.CloseComponent();
                }
                uebernahme.CloseElement();

                if (vorschau.ReadOnly)
                {
                    uebernahme.OpenElement(249, "div");
                    uebernahme.AddAttribute(250, "class", "epos-leiste");
                    uebernahme.OpenElement(251, "button");
                    uebernahme.AddAttribute(252, "type", "button");
                    uebernahme.AddAttribute(253, "class", "epos-knopf epos-knopf--primaer");
                    uebernahme.AddAttribute(254, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeSchliessen));
                    uebernahme.AddContent(255, SchliessenText);
                    uebernahme.CloseElement();
                    uebernahme.CloseElement();
                }
                else
                {
                    uebernahme.OpenComponent<SpeichernLeiste>(256);
                    uebernahme.AddComponentParameter(257, "OkText", UebernahmeOkText);
                    uebernahme.AddComponentParameter(258, "AbbrechenText", AbbrechenText);
                    uebernahme.AddComponentParameter(259, "Ergebnis", EventCallback.Factory.Create<bool>(this, UebernahmeErgebnis));
                    uebernahme.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
