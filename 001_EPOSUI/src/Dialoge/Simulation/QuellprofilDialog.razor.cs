/*
 * Runs the Blazor dialog that edits a heat-source temperature profile in one of the modes listed
 * in Betriebsarten. In the first mode (index 0) the user keeps twelve nullable month fields. In
 * any other mode the user keeps a double array whose length comes from the Werteanzahl callback.
 * OnInitialized seeds the month fields from Daten and loads the preselected profile through
 * ProfilLesen. After that, the profile picker, the mode picker, the all-equal prompt and the CSV
 * import rewrite _monat or _werte, and each of them resets the cached chart _modell to null.
 * Entering the chart tab redraws it through Jahresbild or JahresbildReihen. On OK, BeiErgebnis
 * validates the active series and the name, hands them to Speichern and reports the new id through
 * Geschlossen; any failure is shown in the _meldung banner instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Dialog <c>Quellprofil</c>: ein Quellprofil ist eine benannte, wiederverwendbare
/// Temperaturreihe für die Wärmequelle einer Wärmepumpe; gewählt wird eine der drei
/// Betriebsarten Monat, Tag oder Stunde. Der Dialog zeigt die Felder Profil, Betriebsart,
/// Bezeichnung und Beschreibung, die Reiter für die Monatswerte (mit dem Wochenblatt,
/// sobald das Profil 168 Wochenwerte trägt), die Tages- oder Stundenwerte samt CSV-Einlese
/// und die Grafik mit wahlweise abgetragener Außentemperatur, dazu „OK“ / „Abbrechen“.
/// Bei „OK“ wird das Profil gesichert; die neue Id meldet <see cref="Geschlossen"/>.
/// </summary>
public class QuellprofilDialog : Farbwahlwirt, IDisposable
{
    /// <summary>
    /// Created lazily by Exportnaht on first access and reused afterwards; it stays null as long as
    /// CsvSpeichern is unset.
    /// </summary>
    private Ganglinienexport? _exportnaht;
    /// <summary>
    /// The captured root div, which OnAfterRenderAsync focuses once so that key presses reach
    /// BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// The selected profile id, where 0 stands for a new profile; GewaehltesProfil also reports 0
    /// for null.
    /// </summary>
    private int? _profil;
    /// <summary>
    /// An index into Betriebsarten. Null or 0 counts as month mode (IstMonat), and 2 selects the
    /// hourly title and hint (IstStunde).
    /// </summary>
    private int? _betriebsart;
    /// <summary>
    /// The day or hour series. It is sized to Soll by ProfilUebernehmen, BetriebsartWaehlen or
    /// AbfrageBeantwortet, or replaced by a CSV result. It stays null until one of these runs.
    /// </summary>
    private double[]? _werte;
    /// <summary>
    /// The last drawn chart. Every edit of the values sets it to null, and only BildZeichnen fills
    /// it again.
    /// </summary>
    private Zeichenmodell? _modell;
    /// <summary>
    /// The captured format runner. CsvBeantwortet uses it to read the chosen file, and BeiTaste
    /// asks it whether it still has something open before closing the dialog.
    /// </summary>
    private GanglinienFormatLauf? _formatLauf;
    /// <summary>
    /// The read/write view built once in OnInitialized; the mask registration reaches it through a
    /// lambda, so it always sees the current field values.
    /// </summary>
    private QuellprofilKiSicht? _kiSicht;
    /// <summary>
    /// Held only so Dispose can release the registration made in OnInitialized.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>Die Ausgangsdaten: Id des vorbelegten Profils, Monats- und Wochenwerte, Wärmepumpe.</summary>
    [Parameter]
    public QuellprofilDaten Daten { get; set; } = new();

    /// <summary>Die nutzbaren Profile; belegt die Profilwahl.</summary>
    [Parameter]
    public IReadOnlyList<QuellprofilZeile> Profile { get; set; } = [];

    /// <summary>Liest ein Profil samt Reihe; leer bei unbekannter Id.</summary>
    [Parameter]
    public Func<int, QuellprofilInhalt>? ProfilLesen { get; set; }

    /// <summary>Sichert ein Profil über den Taster OK; liefert die neue Id, 0 bei Fehler.</summary>
    [Parameter]
    public Func<QuellprofilInhalt, int>? Speichern { get; set; }

    /// <summary>Beschriftung des Schalters für die Außentemperatur in der Grafik.</summary>
    [Parameter]
    public string LabelAussentemperatur { get; set; } = "Außentemperatur";

    /// <summary>Die drei Betriebsarten in ihrer Reihenfolge — die gespeicherte Zeichenkette
    /// je Index.</summary>
    [Parameter]
    public IReadOnlyList<string> Betriebsarten { get; set; } =
    [
        "Monat",
        "Tag",
        "Stunde",
    ];

    /// <summary>Die sichtbaren Texte der Betriebsarten, je Index zu <see cref="Betriebsarten"/>.</summary>
    [Parameter]
    public IReadOnlyList<string> BetriebsartTexte { get; set; } =
    [
        "Monatswerte",
        "Tageswerte",
        "Stundenwerte",
    ];

    /// <summary>Die zwölf Monatsnamen für die Monatsreihe.</summary>
    [Parameter]
    public IReadOnlyList<string> Monatsnamen { get; set; } =
    [
        "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli",
        "August", "September", "Oktober", "November", "Dezember",
    ];

    /// <summary>Wochentage für die Liste der stündlichen Wochenwerte.</summary>
    [Parameter]
    public IReadOnlyList<string> Wochentage { get; set; } =
    [
        "Montag",
        "Dienstag",
        "Mittwoch",
        "Donnerstag",
        "Freitag",
        "Samstag",
        "Sonntag",
    ];

    /// <summary>Die Vorbelegung der Werte in <see cref="EinheitAnzeige"/>.</summary>
    [Parameter]
    public double VorgabeWert { get; set; } = 10.0;

    /// <summary>Titel ohne Wärmepumpe.</summary>
    [Parameter]
    public string TitelText { get; set; } = "Quellprofil";

    /// <summary>Titel mit Wärmepumpe; {0} ist ihr Name.</summary>
    [Parameter]
    public string TitelMitWp { get; set; } = "Quellprofil — {0}";

    /// <summary>Steuert die eigene Titelzeile.</summary>
    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Text der Herleitungszeile unter der Titelzeile.</summary>
    [Parameter]
    public string InfoText { get; set; } = "";

    /// <summary>Überschrift der Profilwahl.</summary>
    [Parameter]
    public string LabelProfil { get; set; } = "Profil:";

    /// <summary>Der Eintrag der Profilwahl für „neues Profil“.</summary>
    [Parameter]
    public string ProfilNeu { get; set; } = "<neues Profil>";

    /// <summary>Überschrift der Betriebsartwahl.</summary>
    [Parameter]
    public string LabelBetriebsart { get; set; } = "Betriebsart:";

    /// <summary>Beschriftung der Bezeichnung.</summary>
    [Parameter]
    public string LabelBezeichner { get; set; } = "Bezeichnung:";

    /// <summary>Beschriftung der Beschreibung.</summary>
    [Parameter]
    public string LabelBeschreibung { get; set; } = "Beschreibung:";

    /// <summary>Überschrift der Wochentagswahl.</summary>
    [Parameter]
    public string LabelWochentag { get; set; } = "Wochentag:";

    /// <summary>Das Blatt der Monatsreihe.</summary>
    [Parameter]
    public string TabMonatswerte { get; set; } = "Monatswerte";

    /// <summary>Das Blatt der Wochenwerte.</summary>
    [Parameter]
    public string TabWochenwerte { get; set; } = "Wochenwerte";

    /// <summary>Das Blatt der Tageswerte.</summary>
    [Parameter]
    public string TabTageswerte { get; set; } = "Tageswerte";

    /// <summary>Das Blatt der Stundenwerte.</summary>
    [Parameter]
    public string TabStundenwerte { get; set; } = "Stundenwerte";

    /// <summary>Das Blatt der Grafik.</summary>
    [Parameter]
    public string TabGrafik { get; set; } = "Grafik";

    /// <summary>Die Kopfzeile der zwölf Monatswerte und der Text der Belegen-Abfrage.</summary>
    [Parameter]
    public string KopfMonat { get; set; } = "Monats-Mitteltemperaturen der Quelle:";

    /// <summary>Die Temperatureinheit der Werte.</summary>
    [Parameter]
    public string EinheitAnzeige { get; set; } = "°C";

    /// <summary>Hinweistext des Wochenblatts.</summary>
    [Parameter]
    public string HinweisAltweg { get; set; } = "";

    /// <summary>Hinweistext des Tagesblatts.</summary>
    [Parameter]
    public string HinweisTag { get; set; } = "";

    /// <summary>Hinweistext des Stundenblatts.</summary>
    [Parameter]
    public string HinweisStunde { get; set; } = "";

    /// <summary>Spaltenkopf der Nummer.</summary>
    [Parameter]
    public string SpalteNr { get; set; } = "Nr.";

    /// <summary>Spaltenkopf des Wertes.</summary>
    [Parameter]
    public string SpalteWert { get; set; } = "Wert";

    /// <summary>«Alle Monate gleich setzen…» — der Belegen-Taster.</summary>
    [Parameter]
    public string BtnAlleMonate { get; set; } = "Alle Monate gleich setzen…";

    /// <summary>«Alle Werte gleich setzen…» — der Belegen-Taster der Werteseite.</summary>
    [Parameter]
    public string BtnAlleWerte { get; set; } = "Alle Werte gleich setzen…";

    /// <summary>Der CSV-Taster der Werteseite.</summary>
    [Parameter]
    public string BtnCsv { get; set; } = "CSV einlesen…";

    /// <summary>Beschriftung der Belegen-Abfrage der Werteseite.</summary>
    [Parameter]
    public string AlleWerteText { get; set; } = "Wert für alle Zeilen:";

    /// <summary>Die Prüfmeldung der Werteseite; {0} Anzahl, {1} Min, {2} Max, {3} Mittel.</summary>
    [Parameter]
    public string InfoWerte { get; set; } = "{0} Werte · Min {1} · Max {2} · Mittel {3}";

    /// <summary>Die Einleitung der Einlese-Rückfrage; {0} ist die Sollzahl.</summary>
    [Parameter]
    public string CsvHinweis { get; set; } = "Erwartet werden {0} Zahlenwerte, je Zeile einer.";

    /// <summary>Alternativtext des Jahresbildes.</summary>
    [Parameter]
    public string BildAlt { get; set; } = "Jahresverlauf des Quellprofils";

    /// <summary>Platzhaltertext, bis ein Bild gezeichnet ist.</summary>
    [Parameter]
    public string PlatzhalterText { get; set; } = "Noch kein Diagramm";

    /// <summary>Der bestätigende Taster der Leiste.</summary>
    [Parameter]
    public string OkText { get; set; } = "OK";

    /// <summary>Der verwerfende Taster der Leiste.</summary>
    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Meldung bei einem leeren Monatswert; {0} Monat, {1} Eingabe.</summary>
    [Parameter]
    public string MsgMonatUngueltig { get; set; } = "{0}: '{1}' ist keine gültige Zahl!";

    /// <summary>Meldung bei fehlenden Werten; {0} ist die Sollzahl.</summary>
    [Parameter]
    public string MsgWerteFehlen { get; set; } =
        "Für diese Betriebsart werden {0} Werte gebraucht.\nBitte zuerst eine CSV-Datei einlesen oder alle Werte gleich setzen.";

    /// <summary>Meldung bei leerer Bezeichnung.</summary>
    [Parameter]
    public string MsgBezeichner { get; set; } = "Bitte eine Bezeichnung für das Quellprofil eintragen!";

    /// <summary>Meldung, wenn das Sichern fehlschlägt.</summary>
    [Parameter]
    public string MsgSpeichern { get; set; } =
        "Das Quellprofil konnte nicht gespeichert werden. Bitte prüfen, ob die Datenbank beschreibbar ist.";

    /// <summary>Meldung bei einer fehlgeschlagenen CSV-Einlese; {0} ist die Sollzahl.</summary>
    [Parameter]
    public string MsgCsvFehler { get; set; } =
        "Aus der Datei ließen sich keine {0} Werte lesen.\nBitte Zeilenzahl und Zahlenformat prüfen.";

    /// <summary>Der Schlüssel der Hilfe.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Quellprofil.btn_Help";

    /// <summary>
    /// Makes sure the focus call in OnAfterRenderAsync runs only once.
    /// </summary>
    private bool _ersterAufbau = true;

    private string _bezeichner = "";
    private string _beschreibung = "";
    /// <summary>
    /// Nullable so that a cleared month field stays empty in the form. BeiErgebnis rejects such a
    /// field on OK, while BildZeichnen draws it with VorgabeWert.
    /// </summary>
    private readonly double?[] _monat = new double?[12];
    /// <summary>
    /// The weekday index of the read-only week sheet. Combined with an hour h, it addresses
    /// Daten.Wochenwerte at index tag*24+h.
    /// </summary>
    private int? _tag = 0;

    /// <summary>
    /// The key of the active tab: "MONAT", "WOCHE", "WERTE" or "GRAFIK". When it is empty,
    /// AktivesBlatt falls back to a default that depends on the mode.
    /// </summary>
    private string _reiter = "";
    /// <summary>
    /// The title and label of the shared WertAbfrage prompt. AlleMonateStarten or AlleWerteStarten
    /// sets them just before the prompt opens.
    /// </summary>
    private string _abfrageTitel = "";
    private string _abfrageText = "";

    /// <summary>
    /// The banner text; an empty string hides the Warnbanner. It is cleared after a successful CSV
    /// import and after a successful save.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    // --- Ausgabe ---

    /// <summary>Id des gewählten Profils, sonst 0 (neu).</summary>
    public int GewaehltesProfil => _profil ?? 0;

    /// <summary>Die gepflegte Bezeichnung.</summary>
    public string Bezeichner => _bezeichner;

    /// <summary>Das zuletzt gezeichnete Diagramm.</summary>
    public Zeichenmodell? Modell => _modell;

    /// <summary>Ist die Belegen-Abfrage gerade geöffnet?</summary>
    public bool AbfrageSteht => _abfrage != Abfrageart.Keine;

    /// <summary>Ist die Einlese-Rückfrage gerade geöffnet?</summary>
    public bool CsvFrageSteht => _csvFrageOffen;

    // --- Ableitungen ---

    /// <summary>Die Überschrift des Dialogs, mit dem Namen der Wärmepumpe, falls bekannt.</summary>
    public string Titel => string.IsNullOrEmpty(Daten.WPName)
        ? TitelText
        : string.Format(TitelMitWp, Daten.WPName);

    /// <summary>Die Profilwahl samt dem Eintrag für ein neues Profil.</summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Profileintraege
    {
        get
        {
            // Id 0 is listed first as the "new profile" entry, which matches how ProfilWaehlen
            // treats 0.
            var liste = new List<(int, string)> { (0, ProfilNeu) };
            // The ids of the real profiles follow in the order of Profile.
            foreach (var zeile in Profile) liste.Add((zeile.Id, zeile.Anzeige));
            return liste;
        }
    }

    private IReadOnlyList<(int Id, string Bezeichnung)> Betriebsarteintraege
    {
        get
        {
            var liste = new List<(int, string)>();
            // The list index serves as the id, so it matches _betriebsart. When BetriebsartTexte
            // is shorter than Betriebsarten, the stored string is shown instead.
            for (int i = 0; i < Betriebsarten.Count; i++)
                liste.Add((i, i < BetriebsartTexte.Count ? BetriebsartTexte[i] : Betriebsarten[i]));
            return liste;
        }
    }

    private IReadOnlyList<(int Id, string Bezeichnung)> Wochentageintraege
    {
        get
        {
            var liste = new List<(int, string)>();
            // The list index serves as the id, so the selection can go straight into Wochenwert as
            // the tag.
            for (int i = 0; i < Wochentage.Count; i++) liste.Add((i, Wochentage[i]));
            return liste;
        }
    }

    /// <summary>Die aktive Betriebsart als die gespeicherte Zeichenkette.</summary>
    public string Betriebsart
    {
        get
        {
            // Null maps to -1, so it falls back to the first mode. For example, index 5 with three
            // modes also yields Betriebsarten[0].
            int index = _betriebsart ?? -1;
            return index < 0 || index >= Betriebsarten.Count
                ? Betriebsarten[0]
                : Betriebsarten[index];
        }
    }

    /// <summary>Ist der Monatsmodus gewählt?</summary>
    public bool IstMonat => _betriebsart == null || _betriebsart.Value == 0;

    /// <summary>Wird das Wochenblatt geführt? Im Monatsmodus, sobald die Daten 168 Wochenwerte tragen.</summary>
    public bool Wochengang
    {
        get
        {
            var w = Daten.Wochenwerte;
            // 168 is 7 days of 24 hours, which covers every index Wochenwert forms, from 0 up to
            // 6*24+23 = 167.
            return w is not null && w.Length >= 168;
        }
    }

    /// <summary>Die zwölf Monatsfelder.</summary>
    public IReadOnlyList<double?> Monatsfelder => _monat;

    /// <summary>Die Werte der Tages- oder Stundenreihe.</summary>
    public double[]? Werte => _werte;

    /// <summary>Text der Prüfmeldung; leer bei keiner.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Null counts as 0 here as well, so only index 2 selects the hourly texts.
    /// </summary>
    private bool IstStunde => (_betriebsart ?? 0) == 2;

    /// <summary>
    /// Every non-month mode other than hourly shows the day title.
    /// </summary>
    private string TabWerte => IstStunde ? TabStundenwerte : TabTageswerte;

    private string HinweisWerte => IstStunde ? HinweisStunde : HinweisTag;

    /// <summary>Die Reihe der Außentemperatur, die zusätzlich ins Jahresbild geht.</summary>
    private static readonly IReadOnlyList<string> MIT_AUSSEN = ["AUSSENTEMPERATUR"];

    // --- Aufbau ---

    protected override void OnInitialized()
    {
        // The preselected id is kept only if a row in Profile carries it. For example,
        // Daten.IdQuellprofil 7 with no row of Id 7 starts a new profile (0).
        _profil = Daten.IdQuellprofil > 0 &&
                  Profile.Any(zeile => zeile.Id == Daten.IdQuellprofil)
            ? Daten.IdQuellprofil
            : 0;

        for (int i = 0; i < 12; i++)
        {
            // Months are copied from Daten.Monatswerte as far as that array reaches. An array of
            // length 10 leaves November and December at VorgabeWert (10.0 by default).
            _monat[i] = Daten.Monatswerte is not null && i < Daten.Monatswerte.Length
                ? Daten.Monatswerte[i]
                : VorgabeWert;
        }

        // Month mode is the default; the ProfilUebernehmen call below may switch to the profile's
        // stored mode.
        _betriebsart = 0;

        // The profile is loaded before the front tab is chosen, because the tab depends on the
        // mode the profile brings.
        if (_profil > 0) ProfilUebernehmen(_profil.Value);
        VorderstesBlattSetzen();
        _kiSicht = KiSicht();
        // Registers the view under the form key with a refresh hook and an empty list of extra
        // choice lists.
        _kiMaske = KiMaskenanmeldung.Fuer(
            "Form_Quellprofil", () => _kiSicht, KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    // --- Oberfläche ---

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 makes the div focusable from code without putting it into the tab
        // order, so Escape reaches BeiTaste.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // The modifier class is added when the title is hidden. In that case the close cross below
        // is omitted too, but Escape and the cancel button still close the dialog.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Titel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen",
                EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(15);
        builder.AddComponentParameter(16, "Text", InfoText);
        builder.CloseComponent();

        // The banner is only rendered while a message is set.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(17);
            builder.AddComponentParameter(18, "Stufe", _meldungStufe);
            builder.AddComponentParameter(19, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<Formularraster>(20);
        builder.AddAttribute(21, "KindInhalt", (RenderFragment)Stammfelder);
        builder.CloseComponent();

        builder.OpenComponent<Reiter>(44);
        builder.AddComponentParameter(45, "Bezeichnung", Titel);
        builder.AddComponentParameter(46, "Aktiv", _reiter);
        // Tab switches are written back to _reiter, so AktivesBlatt and the buttons in
        // Aktionsknoepfe follow the user.
        builder.AddComponentParameter(47, "AktivChanged",
            EventCallback.Factory.Create<string>(this, wert => _reiter = wert));
        builder.AddAttribute(48, "KindInhalt", (RenderFragment)Reiterblaetter);
        builder.CloseComponent();

        builder.OpenComponent<SpeichernLeiste>(127);
        builder.AddComponentParameter(128, "OkText", OkText);
        builder.AddComponentParameter(129, "AbbrechenText", AbbrechenText);
        // True goes down the save path in BeiErgebnis, and false closes the dialog with null.
        builder.AddComponentParameter(130, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.AddAttribute(131, "Aktionen", (RenderFragment)Aktionsknoepfe);
        builder.CloseComponent();

        builder.OpenComponent<WertAbfrage>(148);
        // One prompt serves both the all-months and the all-values case; _abfrage records which
        // series AbfrageBeantwortet will fill.
        builder.AddComponentParameter(149, "Offen", _abfrage != Abfrageart.Keine);
        builder.AddComponentParameter(150, "TitelText", _abfrageTitel);
        builder.AddComponentParameter(151, "Beschriftung", _abfrageText);
        builder.AddComponentParameter(152, "Einheit", EinheitAnzeige);
        // The prompt is prefilled with VorgabeWert.
        builder.AddComponentParameter(153, "Vorgabe", (double?)VorgabeWert);
        builder.AddComponentParameter(154, "Beantwortet",
            EventCallback.Factory.Create<double?>(this, AbfrageBeantwortet));
        builder.AddComponentParameter(155, "OkText", OkText);
        builder.AddComponentParameter(156, "AbbrechenText", AbbrechenText);
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(158);
        builder.AddComponentParameter(159, "Offen", _csvFrageOffen);
        // The question states the expected count from Soll. A yes or no answer goes to
        // CsvBeantwortet.
        builder.AddComponentParameter(160, "Frage", CsvHinweistext);
        builder.AddComponentParameter(161, "TitelText", Titel);
        builder.AddComponentParameter(162, "Beantwortet",
            EventCallback.Factory.Create<bool?>(this, CsvBeantwortet));
        builder.AddComponentParameter(163, "JaText", OkText);
        builder.AddComponentParameter(164, "NeinText", AbbrechenText);
        builder.CloseComponent();

        // The runner is always rendered, even when CsvWege is null, so _formatLauf is captured for
        // both CsvBeantwortet and BeiTaste.
        builder.OpenComponent<GanglinienFormatLauf>(166);
        builder.AddComponentParameter(167, "Wege", CsvWege);
        builder.AddComponentReferenceCapture(168, lauf => _formatLauf = (GanglinienFormatLauf)lauf);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Profil, Betriebsart, Bezeichnung und Beschreibung.</summary>
    private void Stammfelder(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Auswahlfeld>(22);
        builder.AddComponentParameter(23, "Bezeichnung", LabelProfil);
        builder.AddComponentParameter(24, "Eintraege", Profileintraege);
        builder.AddComponentParameter(25, "Auswahl", _profil);
        // Choosing a profile loads its name, mode and values through ProfilWaehlen.
        builder.AddComponentParameter(26, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ProfilWaehlen));
        builder.CloseComponent();

        builder.OpenComponent<Auswahlfeld>(28);
        builder.AddComponentParameter(29, "Bezeichnung", LabelBetriebsart);
        builder.AddComponentParameter(30, "Eintraege", Betriebsarteintraege);
        builder.AddComponentParameter(31, "Auswahl", _betriebsart);
        // Changing the mode goes through BetriebsartWaehlen, which resizes the series and brings
        // the matching tab to the front.
        builder.AddComponentParameter(32, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BetriebsartWaehlen));
        builder.CloseComponent();

        builder.OpenComponent<Textfeld>(34);
        builder.AddComponentParameter(35, "Bezeichnung", LabelBezeichner);
        builder.AddComponentParameter(36, "Wert", _bezeichner);
        // The name and description are bound as typed; trimming happens only when saving.
        builder.AddComponentParameter(37, "WertChanged", EventCallback.Factory.Create<string>(this, w => _bezeichner = w));
        builder.CloseComponent();

        builder.OpenComponent<Textfeld>(39);
        builder.AddComponentParameter(40, "Bezeichnung", LabelBeschreibung);
        builder.AddComponentParameter(41, "Wert", _beschreibung);
        builder.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<string>(this, w => _beschreibung = w));
        builder.CloseComponent();
    }

    /// <summary>Die Reiterblätter: Monat (und Woche) oder Werte, dazu die Grafik.</summary>
    private void Reiterblaetter(RenderTreeBuilder builder)
    {
        // Month mode shows the month sheet, plus the week sheet when week data exists. The other
        // modes show a single values sheet instead. The chart sheet is always present.
        if (IstMonat)
        {
            builder.OpenComponent<Reiterblatt>(49);
            builder.AddComponentParameter(50, "Schluessel", "MONAT");
            builder.AddComponentParameter(51, "Titel", TabMonatswerte);
            builder.AddAttribute(52, "KindInhalt", (RenderFragment)Monatsblatt);
            builder.CloseComponent();
        }

        if (IstMonat && Wochengang)
        {
            builder.OpenComponent<Reiterblatt>(64);
            builder.AddComponentParameter(65, "Schluessel", "WOCHE");
            builder.AddComponentParameter(66, "Titel", TabWochenwerte);
            builder.AddAttribute(67, "KindInhalt", (RenderFragment)Wochenblatt);
            builder.CloseComponent();
        }

        if (!IstMonat)
        {
            builder.OpenComponent<Reiterblatt>(82);
            builder.AddComponentParameter(83, "Schluessel", "WERTE");
            builder.AddComponentParameter(84, "Titel", TabWerte);
            builder.AddAttribute(85, "KindInhalt", (RenderFragment)Werteblatt);
            builder.CloseComponent();
        }

        builder.OpenComponent<Reiterblatt>(102);
        builder.AddComponentParameter(103, "Schluessel", "GRAFIK");
        builder.AddComponentParameter(104, "Titel", TabGrafik);
        // Entering the chart tab calls BildZeichnen each time, so the chart reflects the values
        // after any edit that reset _modell.
        builder.AddComponentParameter(105, "Betreten", EventCallback.Factory.Create(this, BildZeichnen));
        builder.AddAttribute(106, "KindInhalt", (RenderFragment)Grafikblatt);
        builder.CloseComponent();
    }

    private void Monatsblatt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Herleitungszeile>(53);
        builder.AddComponentParameter(54, "Text", KopfMonat);
        builder.CloseComponent();

        builder.OpenComponent<Formularraster>(56);
        builder.AddAttribute(57, "KindInhalt", (RenderFragment)Monatszeilen);
        builder.CloseComponent();
    }

    private void Monatszeilen(RenderTreeBuilder builder)
    {
        for (int i = 0; i < 12; i++)
        {
            // The loop variable is copied so that each callback writes to its own month rather
            // than to the final value of i.
            int monat = i;
            builder.OpenComponent<Zahlenfeld>(58);
            builder.AddComponentParameter(59, "Bezeichnung", Monatsnamen[monat]);
            builder.AddComponentParameter(60, "Einheit", EinheitAnzeige);
            builder.AddComponentParameter(61, "Feldname", Monatsnamen[monat]);
            builder.AddComponentParameter(62, "Wert", _monat[monat]);
            builder.AddComponentParameter(63, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => _monat[monat] = w));
            builder.CloseComponent();
        }
    }

    private void Wochenblatt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Herleitungszeile>(68);
        builder.AddComponentParameter(69, "Text", HinweisAltweg);
        builder.CloseComponent();

        builder.OpenComponent<Formularraster>(71);
        builder.AddAttribute(72, "KindInhalt", (RenderFragment)Wochenzeilen);
        builder.CloseComponent();
    }

    private void Wochenzeilen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Auswahlfeld>(73);
        builder.AddComponentParameter(74, "Bezeichnung", LabelWochentag);
        builder.AddComponentParameter(75, "Eintraege", Wochentageintraege);
        builder.AddComponentParameter(76, "Auswahl", _tag);
        builder.AddComponentParameter(77, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, t => _tag = t ?? 0));
        builder.CloseComponent();

        for (int h = 0; h < 24; h++)
        {
            builder.OpenComponent<Textfeld>(78);
            builder.AddComponentParameter(79, "Bezeichnung", Stundenname(h));
            // Display only: these values come from Daten.Wochenwerte and are neither edited nor
            // saved.
            builder.AddComponentParameter(80, "Wert", Wochenwert(_tag ?? 0, h));
            builder.AddComponentParameter(81, "NurLesen", true);
            builder.CloseComponent();
        }
    }

    private void Werteblatt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Herleitungszeile>(86);
        builder.AddComponentParameter(87, "Text", HinweisWerte);
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(89);
        // Shows the count, minimum, maximum and mean from Werteinfo; it is empty while there is no
        // series.
        builder.AddComponentParameter(90, "Text", Werteinfo);
        builder.CloseComponent();

        builder.OpenComponent<Raster<Wertzeile>>(92);
        // The rows are rebuilt from _werte on every render.
        builder.AddComponentParameter(93, "Zeilen", Wertzeilen);
        builder.AddAttribute(94, "KindInhalt", (RenderFragment)Wertespalten);
        builder.CloseComponent();
    }

    private void Wertespalten(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PropertyColumn<Wertzeile, int>>(95);
        builder.AddComponentParameter(96, "Property", (Expression<Func<Wertzeile, int>>)(z => z.Nr));
        builder.AddComponentParameter(97, "Title", SpalteNr);
        builder.CloseComponent();

        builder.OpenComponent<PropertyColumn<Wertzeile, string>>(99);
        builder.AddComponentParameter(100, "Property", (Expression<Func<Wertzeile, string>>)(z => z.Text));
        builder.AddComponentParameter(101, "Title", SpalteWert);
        builder.CloseComponent();
    }

    private void Grafikblatt(RenderTreeBuilder builder)
    {
        // The outdoor-temperature toggle is offered only when the extended drawing callback is
        // set.
        if (JahresbildReihen is not null)
        {
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "epos-leiste");
            builder.OpenComponent<Schalter>(109);
            builder.AddComponentParameter(110, "Bezeichnung", LabelAussentemperatur);
            builder.AddComponentParameter(111, "Wert", _mitAussen);
            builder.AddComponentParameter(112, "WertChanged",
                EventCallback.Factory.Create<bool>(this, AussentemperaturGesetzt));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenComponent<CascadingValue<Ganglinienexport>>(113);
        // Exportnaht may be null when CsvSpeichern is unset, and that null is what gets cascaded
        // to the chart.
        builder.AddComponentParameter(114, "Value", Exportnaht);
        builder.AddComponentParameter(115, "ChildContent", (RenderFragment)Diagramm);
        builder.CloseComponent();
    }

    private void Diagramm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DiagrammSvg>(116);
        builder.AddComponentParameter(117, "Modell", _modell);
        builder.AddComponentParameter(118, "Kennung", "quellprofil");
        builder.AddComponentParameter(119, "Bezeichnung", BildAlt);
        builder.AddComponentParameter(120, "PlatzhalterText", PlatzhalterText);
        builder.AddComponentParameter(121, "Einheit", EinheitAnzeige);
        builder.AddComponentParameter(122, "Palette", Farbpalette.Aktuell);
        builder.AddComponentParameter(123, "FarbwahlErlaubt", Farbwahl);
        builder.AddComponentParameter(124, "FarbeGewaehlt",
            EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
        builder.AddComponentParameter(125, "FarbeZurueckgesetzt",
            EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
        builder.CloseComponent();
    }

    /// <summary>Die Taster der Leiste je nach aktivem Blatt.</summary>
    private void Aktionsknoepfe(RenderTreeBuilder builder)
    {
        // The month tab gets the all-months button only. The return keeps the values buttons from
        // also being added.
        if (AktivesBlatt == "MONAT" && IstMonat)
        {
            builder.OpenElement(132, "button");
            builder.AddAttribute(133, "type", "button");
            builder.AddAttribute(134, "class", "epos-knopf epos-quellprofil-alle");
            builder.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleMonateStarten));
            builder.AddContent(136, BtnAlleMonate);
            builder.CloseElement();
            return;
        }

        // The week and chart tabs fall through both conditions and get no extra buttons.
        if (AktivesBlatt == "WERTE" && !IstMonat)
        {
            // The CSV button appears only when both a file picker and format paths are set.
            if (CsvBereit)
            {
                builder.OpenElement(137, "button");
                builder.AddAttribute(138, "type", "button");
                builder.AddAttribute(139, "class", "epos-knopf epos-quellprofil-csv");
                builder.AddAttribute(140, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => _csvFrageOffen = true));
                builder.AddContent(141, BtnCsv);
                builder.CloseElement();
            }

            builder.OpenElement(142, "button");
            builder.AddAttribute(143, "type", "button");
            builder.AddAttribute(144, "class", "epos-knopf epos-quellprofil-alle");
            builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleWerteStarten));
            builder.AddContent(146, BtnAlleWerte);
            builder.CloseElement();
        }
    }

    // --- KI-Anmeldung ---

    /// <summary>
    /// Die KI-Sicht des Quellprofils: Bezeichnung, Beschreibung, Betriebsart, Profil und
    /// die Monatswerte lassen sich lesen und setzen.
    /// </summary>
    private QuellprofilKiSicht KiSicht() => new()
    {
        BezeichnungLesen = () => _bezeichner,
        BezeichnungSetzen = w => _bezeichner = w ?? "",
        BeschreibungLesen = () => _beschreibung,
        BeschreibungSetzen = w => _beschreibung = w ?? "",
        BetriebsartLesen = () => Betriebsart,
        BetriebsartSetzen = KiBetriebsartSetzen,
        BetriebsartEintraege = Betriebsartwahl,
        ProfilLesen = () => _profil,
        ProfilSetzen = ProfilWaehlen,
        ProfilEintraege = Profilwahl,
        MonatswerteLesen = () => IstMonat ? (double?[])_monat.Clone() : null,
        MonatswerteSetzen = KiMonatswerteSetzen,
    };

    /// <summary>Stellt die zwölf Monatswerte — nur im Monatsmodus; ein leerer Wert lässt
    /// den Monat stehen.</summary>
    private void KiMonatswerteSetzen(double?[] werte)
    {
        // Outside month mode the call throws, with a message that names the visible text of the
        // current mode (or its stored string if no text exists).
        if (!IstMonat)
        {
            int index = _betriebsart ?? 0;
            string text = index >= 0 && index < BetriebsartTexte.Count ? BetriebsartTexte[index] : Betriebsart;
            throw new InvalidOperationException(string.Format(
                WindowsFormsApplication1.MyResource.Resource.KI_DLG_QPROF_NICHT_MONAT, text));
        }
        // Null entries leave a month unchanged. A shorter array only touches the first months, and
        // extra entries are ignored. For example, [5, null, 7] sets January to 5, keeps February
        // and sets March to 7.
        for (int i = 0; i < 12 && i < werte.Length; i++) _monat[i] = werte[i] ?? _monat[i];
        // The chart is reset so the next visit to the chart tab redraws it from the new months.
        _modell = null;
    }

    /// <summary>Die Betriebsarten als Wahleinträge: Steuerwert ist die gespeicherte
    /// Zeichenkette, Bezeichnung der sichtbare Text.</summary>
    private IReadOnlyList<KiWahleintrag> Betriebsartwahl()
    {
        // The control value is the stored string and the label is the visible text, falling back
        // to the string when no text exists.
        var liste = new List<KiWahleintrag>(Betriebsarten.Count);
        for (int i = 0; i < Betriebsarten.Count; i++)
            liste.Add(new KiWahleintrag(Betriebsarten[i],
                i < BetriebsartTexte.Count ? BetriebsartTexte[i] : Betriebsarten[i]));
        return liste;
    }

    /// <summary>
    /// Built from Profileintraege, so the "new profile" entry with id 0 is included.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Profilwahl() => KiMaskenanmeldung.Eintraege(
        Profileintraege, e => e.Id, e => e.Bezeichnung);

    /// <summary>Stellt die Betriebsart über ihre Zeichenkette über
    /// <see cref="BetriebsartWaehlen"/>; eine unbekannte Zeichenkette bleibt ohne Wirkung.</summary>
    private void KiBetriebsartSetzen(string steuerwert)
    {
        // Matching is ordinal and exact, so a string that differs only in case, such as "monat"
        // for "Monat", selects nothing.
        for (int i = 0; i < Betriebsarten.Count; i++)
            if (string.Equals(Betriebsarten[i], steuerwert, StringComparison.Ordinal))
            {
                // Goes through BetriebsartWaehlen, so the tab, the series length and the chart
                // reset follow exactly as they do for a user choice.
                BetriebsartWaehlen(i);
                return;
            }
    }

    /// <summary>
    /// The refresh hook marshals StateHasChanged onto the renderer's context through InvokeAsync.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>Stellt das vorderste Blatt passend zur Betriebsart.</summary>
    private void VorderstesBlattSetzen() => _reiter = IstMonat ? "MONAT" : "WERTE";

    private string AktivesBlatt
    {
        get
        {
            // An empty key yields the default tab for the current mode.
            if (!string.IsNullOrEmpty(_reiter)) return _reiter;
            if (!IstMonat) return "WERTE";
            return "MONAT";
        }
    }

    /// <summary>Setzt nach dem ersten Aufbau einmalig den Fokus auf den Dialog.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the very first render focuses the dialog, which is guarded both by firstRender and
        // by the flag.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // The dialog is focused without scrolling the page.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>Übernimmt ein gewähltes Profil; 0 (neu) leert Bezeichnung und Beschreibung.</summary>
    private void ProfilWaehlen(int? id)
    {
        // A null selection is treated as a new profile (0).
        _profil = id ?? 0;
        // A new profile keeps the current mode and values and only clears the name and
        // description.
        if (_profil == 0)
        {
            _bezeichner = "";
            _beschreibung = "";
            return;
        }

        ProfilUebernehmen(_profil.Value);
        // The front tab is reset after loading, because the profile may have brought a different
        // mode.
        VorderstesBlattSetzen();
    }

    /// <summary>
    /// Übernimmt Bezeichnung, Beschreibung, Betriebsart und die Werte eines Profils:
    /// im Monatsmodus die Monatswerte, sonst die Reihe in der Sollzahl.
    /// </summary>
    private void ProfilUebernehmen(int id)
    {
        // If the callback is missing or returns null, the dialog state stays unchanged.
        var profil = ProfilLesen?.Invoke(id);
        if (profil is null) return;

        _bezeichner = profil.Bezeichner;
        _beschreibung = profil.Beschreibung;

        // A stored mode string that matches no entry in Betriebsarten falls back to index 0, which
        // is month mode.
        _betriebsart = 0;
        for (int i = 0; i < Betriebsarten.Count; i++)
            if (string.Equals(Betriebsarten[i], profil.Betriebsart, StringComparison.Ordinal))
            {
                _betriebsart = i;
                break;
            }

        // A profile without values still switches name, description and mode, but keeps the
        // current series.
        if (profil.Werte is null) return;

        if (IstMonat)
        {
            // Only the first min(12, length) months are overwritten; the rest keep their previous
            // values.
            for (int i = 0; i < 12 && i < profil.Werte.Length; i++) _monat[i] = profil.Werte[i];
        }
        else
        {
            // Soll is read after the mode has been set, because it depends on Betriebsart.
            int soll = Soll;
            if (soll <= 0) return;
            _werte = new double[soll];
            // Only min(soll, length) values are copied, and the rest stay 0.0. For example, if
            // soll is 365 and the profile holds 360 values, the last five are 0.0.
            Array.Copy(profil.Werte, _werte, Math.Min(soll, profil.Werte.Length));
        }
    }

    /// <summary>
    /// Wechselt die Betriebsart, stellt das passende Blatt nach vorn und bringt die Werte
    /// auf die neue Anzahl.
    /// </summary>
    private void BetriebsartWaehlen(int? index)
    {
        // A null index falls back to month mode.
        _betriebsart = index ?? 0;
        VorderstesBlattSetzen();
        int soll = Soll;
        if (soll > 0 && !IstMonat)
        {
            var neu = new double[soll];
            // Existing values are kept as a prefix and any new slots are padded with VorgabeWert.
            // For example, if Werteanzahl gave 365 for days and 8760 for hours, switching from
            // days to hours keeps the first 365 values and fills the rest with 10.0.
            for (int i = 0; i < soll; i++)
                neu[i] = _werte is not null && i < _werte.Length ? _werte[i] : VorgabeWert;
            _werte = neu;
        }
        // In month mode _werte is left untouched, so switching back later restores the series;
        // only the chart is reset.
        _modell = null;
    }

    // --- Rückfragen ---

    private Abfrageart _abfrage = Abfrageart.Keine;
    /// <summary>
    /// Set by the CSV button; cleared by the answer or by Escape.
    /// </summary>
    private bool _csvFrageOffen;

    private void AlleMonateStarten()
    {
        _abfrage = Abfrageart.Monate;
        _abfrageTitel = BtnAlleMonate;
        _abfrageText = KopfMonat;
    }

    private void AlleWerteStarten()
    {
        // No prompt opens while the target count is unknown (Werteanzahl unset or returning 0 or
        // less).
        if (Soll <= 0) return;
        _abfrage = Abfrageart.Werte;
        _abfrageTitel = BtnAlleWerte;
        _abfrageText = AlleWerteText;
    }

    private void AbfrageBeantwortet(double? wert)
    {
        // The mode of the prompt is saved before closing it, because the answer below still needs
        // to know which series to fill.
        var art = _abfrage;
        _abfrage = Abfrageart.Keine;
        // A cancelled prompt (null) changes nothing.
        if (wert is not double grad) return;

        if (art == Abfrageart.Monate)
        {
            // Every month gets the entered value, including months that were empty.
            for (int i = 0; i < 12; i++) _monat[i] = grad;
            _modell = null;
            return;
        }

        int soll = Soll;
        if (soll <= 0) return;
        // The whole series is replaced with soll copies of the entered value.
        _werte = new double[soll];
        for (int i = 0; i < soll; i++) _werte[i] = grad;
        _modell = null;
    }

    private async Task CsvBeantwortet(bool? ja)
    {
        // The question closes regardless of the answer.
        _csvFrageOffen = false;
        if (ja != true || !CsvBereit || _formatLauf is null) return;
        int soll = Soll;
        if (soll <= 0) return;

        // CsvWaehlen is non-null here, because CsvBereit was checked above. A null or empty path
        // means the picker was cancelled.
        var pfad = await CsvWaehlen!();
        if (string.IsNullOrEmpty(pfad)) return;
        // The import format follows the current mode through CsvFormat.
        var ergebnis = await _formatLauf.Lesen(pfad, CsvFormat);
        if (ergebnis is null) return;
        // The count must match exactly. For example, 8759 values read for a target of 8760 produce
        // the error message, with the runner's reason appended on a new line when one is given.
        if (!ergebnis.Erfolgreich || ergebnis.Werte.Length != soll)
        {
            _meldung = string.Format(MsgCsvFehler, soll) +
                       (ergebnis.Grund.Length > 0 ? "\n" + ergebnis.Grund : "");
            _meldungStufe = WarnStufe.Warnung;
            // A render is requested through InvokeAsync after the awaited file work, so the banner
            // appears.
            await InvokeAsync(StateHasChanged);
            return;
        }

        _meldung = "";
        // Clone gives the dialog its own array, separate from the runner's result.
        _werte = (double[])ergebnis.Werte.Clone();
        _modell = null;
        await InvokeAsync(StateHasChanged);
    }

    // --- Grafik ---
    // Im Monatsmodus zeigt das Bild die eingegebenen Monatswerte, sonst die Werteliste.

    private async Task BildZeichnen()
    {
        // Without a drawing callback the chart is not redrawn.
        if (Jahresbild is null) return;
        double[] werte;
        if (IstMonat)
        {
            werte = new double[12];
            // Empty months are drawn with VorgabeWert here, whereas saving rejects them.
            for (int i = 0; i < 12; i++) werte[i] = _monat[i] ?? VorgabeWert;
        }
        else
        {
            // With no series yet, the previous chart model is kept.
            if (_werte is null) return;
            werte = _werte;
        }
        // The extended drawing with the outdoor-temperature series is used only when the toggle is
        // on and the callback exists; otherwise the plain Jahresbild is used.
        _modell = _mitAussen && JahresbildReihen is not null
            ? await JahresbildReihen(Betriebsart, werte, MIT_AUSSEN)
            : await Jahresbild(Betriebsart, werte);
        StateHasChanged();
    }

    private Task AussentemperaturGesetzt(bool wert)
    {
        _mitAussen = wert;
        // Flipping the toggle redraws at once instead of waiting for the next visit to the tab.
        return BildZeichnen();
    }

    // --- Ausgang ---

    private Task BeiErgebnis(bool ok)
    {
        // A cancel closes the dialog with null and saves nothing.
        if (!ok) return Geschlossen.InvokeAsync(null);
        // Without a Speichern callback, OK does nothing and the dialog stays open.
        if (Speichern is null) return Task.CompletedTask;

        double[] werte;
        if (IstMonat)
        {
            for (int i = 0; i < 12; i++)
            {
                // The first empty month in calendar order is reported by name with an empty input
                // text, and the dialog stays open.
                if (_monat[i] is null)
                    return Meldet(string.Format(MsgMonatUngueltig, Monatsnamen[i], ""));
            }
            werte = new double[12];
            // Every month is non-null at this point because of the loop above.
            for (int i = 0; i < 12; i++) werte[i] = _monat[i]!.Value;
        }
        else
        {
            int soll = Soll;
            // The series length must equal the current target count; a missing series or one of a
            // different length is reported with that count.
            if (_werte is null || _werte.Length != soll)
                return Meldet(string.Format(MsgWerteFehlen, soll));
            werte = _werte;
        }

        var bezeichner = (_bezeichner ?? "").Trim();
        // The name is checked after the values, so value errors are reported first. A name made
        // only of spaces counts as empty.
        if (bezeichner.Length == 0) return Meldet(MsgBezeichner);

        // The description is trimmed too, and the mode is stored as its string from Betriebsarten.
        int neueId = Speichern(new QuellprofilInhalt(
            bezeichner, (_beschreibung ?? "").Trim(), Betriebsart, werte));
        // An id of 0 or less counts as a failed save; the banner shows MsgSpeichern and the dialog
        // stays open.
        if (neueId <= 0) return Meldet(MsgSpeichern);

        _meldung = "";
        // On success the banner is cleared and the new id goes out through Geschlossen.
        return Geschlossen.InvokeAsync(neueId);
    }

    private Task Meldet(string text)
    {
        // Every validation message is shown as a warning; the returned task is already complete
        // and the dialog stays open.
        _meldung = text;
        _meldungStufe = WarnStufe.Warnung;
        return Task.CompletedTask;
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Only the Escape key is handled here.
        if (e.Key != "Escape") return Task.CompletedTask;
        // Escape closes the innermost open layer first: the value prompt, then the CSV question.
        // If the format runner has something open it is left to the runner, and only after that is
        // the dialog closed with null.
        if (_abfrage != Abfrageart.Keine) { _abfrage = Abfrageart.Keine; return Task.CompletedTask; }
        if (_csvFrageOffen) { _csvFrageOffen = false; return Task.CompletedTask; }
        if (_formatLauf?.EtwasOffen == true) return Task.CompletedTask;
        return Geschlossen.InvokeAsync(null);
    }

    // --- Die Schnittstücke ---

    /// <summary>Eine Zeile der Wertetabelle: Nummer und formatierter Wert.</summary>
    public sealed record Wertzeile(int Nr, string Text);

    /// <summary>
    /// Tells AbfrageBeantwortet which series the shared prompt fills; Keine means the prompt is
    /// closed.
    /// </summary>
    private enum Abfrageart { Keine, Monate, Werte }

    /// <summary>Zeichnet das Jahresbild zu Betriebsart und Werten.</summary>
    [Parameter] public Func<string, double[], Task<Zeichenmodell>>? Jahresbild { get; set; }

    /// <summary>Zeichnet das Jahresbild mit zusätzlichen Reihen, hier der Außentemperatur.</summary>
    [Parameter]
    public Func<string, double[], IReadOnlyList<string>, Task<Zeichenmodell>>? JahresbildReihen { get; set; }

    /// <summary>Außentemperatur mit auftragen?</summary>
    public bool MitAussentemperatur => _mitAussen;

    /// <summary>Die Sollzahl der Werte je Betriebsart.</summary>
    [Parameter] public Func<string, int>? Werteanzahl { get; set; }

    /// <summary>
    /// Schließt den Dialog, mit der Id des gesicherten Profils oder null bei Abbruch.
    /// </summary>
    [Parameter] public EventCallback<int?> Geschlossen { get; set; }

    /// <summary>Wählt die Datei der CSV-Einlese; leer bei Abbruch.</summary>
    [Parameter] public Func<Task<string?>>? CsvWaehlen { get; set; }

    /// <summary>Die Wege der Ganglinienformate; ohne sie keine CSV-Einlese.</summary>
    [Parameter] public GanglinienFormatwege? CsvWege { get; set; }

    /// <summary>Sichert ein Diagramm als CSV-Ganglinie; belegt den CSV-Export unter dem Bild.</summary>
    [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>Der CSV-Export des Diagramms; leer ohne <see cref="CsvSpeichern"/>.</summary>
    private Ganglinienexport? Exportnaht =>
        CsvSpeichern is null ? null : _exportnaht ??= new Ganglinienexport(CsvSpeichern, null);

    /// <summary>
    /// The outdoor-temperature toggle, off by default; it is read by BildZeichnen.
    /// </summary>
    private bool _mitAussen;

    /// <summary>Das Importformat der CSV-Einlese für die gewählte Betriebsart.</summary>
    public GanglinienImportFormat CsvFormat => GanglinienImportFormat.Quellprofil(Betriebsart);

    /// <summary>Ist die CSV-Einlese möglich?</summary>
    private bool CsvBereit => CsvWaehlen is not null && CsvWege is not null;

    /// <summary>Die Sollzahl der Werte der gewählten Betriebsart; 0 ohne <see cref="Werteanzahl"/>.</summary>
    private int Soll => Werteanzahl?.Invoke(Betriebsart) ?? 0;

    /// <summary>
    /// Formats the CSV hint text with the current target count as {0}.
    /// </summary>
    private string CsvHinweistext => string.Format(CsvHinweis, Soll);

    /// <summary>Eine zweistellige Stundenzahl mit «:00».</summary>
    private static string Stundenname(int h) =>
        h.ToString("00", System.Globalization.CultureInfo.CurrentCulture) + ":00";

    /// <summary>Der Wochenwert des Wochentags <paramref name="tag"/>, Stunde
    /// <paramref name="stunde"/> — leer, wenn die Daten ihn nicht tragen.</summary>
    private string Wochenwert(int tag, int stunde)
    {
        var w = Daten.Wochenwerte;
        // The index is the weekday times 24 plus the hour. For example, Wednesday (2) at 13:00
        // gives 2*24+13 = 61.
        int index = tag * 24 + stunde;
        // An index beyond the data, or missing data, shows an empty text.
        return w is not null && index < w.Length
            ? w[index].ToString("F1", System.Globalization.CultureInfo.CurrentCulture)
            : "";
    }

    /// <summary>
    /// Die Prüfmeldung der Werteseite: die Anzahl, die kleinste, größte und mittlere Zahl.
    /// Leer, solange keine Werte vorliegen.
    /// </summary>
    public string Werteinfo
    {
        get
        {
            if (_werte is null || _werte.Length == 0) return "";
            // Min and max start at the first value, so a series containing only negative numbers
            // still reports correct bounds.
            double min = _werte[0], max = _werte[0], summe = 0;
            foreach (double wert in _werte)
            {
                if (wert < min) min = wert;
                if (wert > max) max = wert;
                summe += wert;
            }
            var ci = System.Globalization.CultureInfo.CurrentCulture;
            // All three numbers use one decimal in the current culture. For example, [4, 6, 8]
            // gives count 3, min 4.0, max 8.0 and mean 6.0, written as 4,0 and so on under a
            // German culture.
            return string.Format(InfoWerte, _werte.Length,
                min.ToString("F1", ci), max.ToString("F1", ci),
                (summe / _werte.Length).ToString("F1", ci));
        }
    }

    /// <summary>Die Zeilen der Wertetabelle: Nummer ab 1 und der Wert mit einer Nachkommastelle.</summary>
    private IQueryable<Wertzeile> Wertzeilen
    {
        get
        {
            // Without a series, the grid gets an empty query.
            if (_werte is null) return Array.Empty<Wertzeile>().AsQueryable();
            var ci = System.Globalization.CultureInfo.CurrentCulture;
            // Row numbers start at 1 and values are shown with one decimal in the current culture.
            return _werte.Select((w, i) => new Wertzeile(i + 1, w.ToString("F1", ci))).AsQueryable();
        }
    }
}
