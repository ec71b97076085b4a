using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Dialog "Eingabe Profil Typ Stromverbraucher".
/// </summary>
/// <remarks>
/// Profil nach <see cref="TypProfilDaten"/>, der dazu gehoerige Wochenstundenverlauf im Diagramm
/// (<see cref="DiagrammSvg"/>).
///
/// <para>Liste, Zugriff auf die Datenbank und Schreibschutz besorgt der Aufrufer ueber Methodengruppen;
/// Gelingen oder Scheitern zeigt der Dialog in einem Warnbanner an (<see cref="Meldung"/>).
/// Das Diagramm liefert <see cref="Bild"/>, gezeichnet in der aktuellen Palette.</para>
///
/// <para>Der Besitzer haelt die Datenquelle; der Dialog baut sein Profil ueber <see cref="Lies"/> auf.
/// Die Profildaten liegen in <see cref="Daten"/>.</para>
/// </remarks>
public partial class TypProfilDialog : Farbwahlwirt, IDisposable
{
#region Verhandlungen

    /// <summary> Liste der Typnamen in der Reihenfolge der Datenbank. </summary>
    [Parameter] public Func<IReadOnlyList<string>> Typen { get; set; }

    /// <summary>
    /// Profil zu einem Typ: Wochenreihe Mo..So in kW plus Beschreibung, <c>null</c> bei unbekanntem Typ.
    /// </summary>
    [Parameter] public Func<string, (string Beschreibung, double[,] Werte)?> Lies { get; set; }

    /// <summary>
    /// Profil unter dem Namen der Maske schreiben, <c>false</c> bei schreibgeschuetztem Eintrag oder anderem Fehler.
    /// </summary>
    /// <remarks> Parameter: Name, Wochenreihe Mo..So in kW, Beschreibung. </remarks>
    [Parameter] public Func<string, double[,], string, bool> Speichern { get; set; }

    /// <summary> Neues Profil unter dem Namen der Maske anlegen, <c>false</c> wenn der Name belegt ist. </summary>
    [Parameter] public Func<string, bool> Neu { get; set; }

    /// <summary> Profil unter dem Namen der Maske als neu speichern. </summary>
    [Parameter] public Func<string, double[,], string, bool> SpeichernUnter { get; set; }

    /// <summary>
    /// Profil zum Typ loeschen, <c>false</c> bei schreibgeschuetztem Eintrag oder anderem Fehler.
    /// </summary>
    [Parameter] public Func<string, bool> Loeschen { get; set; }

    /// <summary>
    /// Ob der Eintrag zum Typ schreibgeschuetzt ist.
    /// </summary>
    /// <remarks>
    /// Fehlt der Methodenzeiger, gilt kein Eintrag als geschuetzt.
    /// </remarks>
    [Parameter] public Func<string, bool> IstReadOnly { get; set; }

    /// <summary>
    /// Ob ein Eintrag dieses Namens schon vorhanden ist.
    /// </summary>
    /// <remarks>
    /// Prueft ohne etwas zu veraendern, ob ein <c>Speichern unter</c> unter dem Namen kollidierte;
    /// fehlt der Zeiger, gilt kein Name als belegt.
    /// </remarks>
    [Parameter] public Func<string, bool> Existiert { get; set; }

    /// <summary>
    /// Erzeugt das Diagramm zur Wochenreihe des Profils.
    /// </summary>
    [Parameter] public Func<double[], Zeichenmodell> Bild { get; set; }

    /// <summary>
    /// Meldung, dass der Dialog geschlossen werden soll.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Namen der 24 Stundenfelder fuer Meldungen; fehlt einer, gilt <c>Stundenwert n</c>.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Feldnamen { get; set; }

#endregion

#region Verbindungen

    /// <summary> Die Profildaten.  </summary>
    [Parameter] public TypProfilDaten Daten { get; set; } = new();

    /// <summary> Bezeichnung ueber der Dialogkachel. </summary>
    [Parameter] public string TitelText { get; set; } = "Stromverbrauchertyp Stundenverteilung";

    /// <summary> Soll der Titel ueber der Kachel angezeigt werden ? Default true </summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary> Bezeichnung ueber der Liste der Typen. </summary>
    [Parameter] public string LabelTypliste { get; set; } = "Liste der Typen in der DB:";

    /// <summary> Bezeichnung ueber dem Beschreibungsfeld. </summary>
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung des ausgewählten Typs:";

    /// <summary> Bezeichnung über der Auswahl des Wochentags. </summary>
    [Parameter] public string LabelWochentag { get; set; } = "Auswahl Wochentag";

    /// <summary> Beschriftung des Namensfelds der Namensfrage. </summary>
    [Parameter] public string LabelName { get; set; } = "Name:";

    /// <summary> Ueberschrift des Eingabebereichs Stundenwerte. </summary>
    /// <remarks> Die Einheit des Profils — kw, kwh oder Prozent — ist so frei konfigurierbar. </remarks>
    [Parameter] public string GruppeStunden { get; set; } = "Stundenwerte [KW, KWh oder %]";

    /// <summary> Beschriftung des Reiters, der den Wochenverlauf tabellarisch fuehrt. </summary>
    /// <remarks> Wochenwerte. </remarks>
    [Parameter] public string ReiterWochenwerte { get; set; } = "Wochenwerte";

    /// <summary> Beschriftung des Reiters mit dem Wochenstundenverlauf im Diagramm. </summary>
    /// <remarks> Grafik. </remarks>
    [Parameter] public string ReiterGrafik { get; set; } = "Grafik";

    /// <summary> Platzhalter im Diagrammbereich, solange kein Bild vorliegt. </summary>
    /// <remarks> Kein Diagramm vorhanden. </remarks>
    [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";

    /// <summary> Beschriftung des Knopfes zum Uebernehmen des Tages in die Wochenreihe. </summary>
    /// <remarks> Änderungen Übernehmen. </remarks>
    [Parameter] public string BtnUebernehmenText { get; set; } = "Änderungen Übernehmen";

    /// <summary> Beschriftung des Knopfes zum Merken des angezeigten Tages im Puffer. </summary>
    /// <remarks> Tag kopieren. </remarks>
    [Parameter] public string BtnTagKopierenText { get; set; } = "Tag kopieren";

    /// <summary> Beschriftung des Knopfes zum Uebernehmen des im Puffer gemerkten Tages. </summary>
    /// <remarks> Tag einfügen. </remarks>
    [Parameter] public string BtnTagEinfuegenText { get; set; } = "Tag einfügen";

    /// <summary> Beschriftung des Knopfes zum Anlegen eines neuen Profils. </summary>
    /// <remarks> Neu. </remarks>
    [Parameter] public string BtnNeuText { get; set; } = "Neu";

    /// <summary> Beschriftung des Knopfes zum Loeschen des angezeigten Profils. </summary>
    /// <remarks> Löschen. </remarks>
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";

    /// <summary> Beschriftung des Knopfes zum Speichern unter neuem Namen. </summary>
    /// <remarks>	Speichern unter. </remarks>
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";

    /// <summary> Beschriftung des Knopfes zum direkten Schreiben des Profils. </summary>
    /// <remarks> Speichern in DB. </remarks>
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern in DB";

    /// <summary> Beschriftung des Knopfes zum Beenden des Dialogs. </summary>
    /// <remarks> Beenden. </remarks>
    [Parameter] public string BtnSchliessenText { get; set; } = "Beenden";

    /// <summary> Bejahende Antwort der Namensfrage. </summary>
    /// <remarks> OK. </remarks>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary> Verneinende Antwort der Namensfrage. </summary>
    /// <remarks>	Abbrechen. </remarks>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary> Bejahende Antwort der Rueckfrage. </summary>
    /// <remarks> Ja. </remarks>
    [Parameter] public string JaText { get; set; } = "Ja";

    /// <summary> Verneinende Antwort der Rueckfrage. </summary>
    /// <remarks> Nein. </remarks>
    [Parameter] public string NeinText { get; set; } = "Nein";

    /// <summary> Bezeichnungen der sieben Wochentage, in der Reihenfolge der Datenbank. </summary>
    /// <remarks> Montag, Dienstag, Mittwoch, Donnerstag, Freitag, Samstag, Sonntag. </remarks>
    [Parameter] public IReadOnlyList<string> Wochentage { get; set; } = new[]
    {
        "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag", "Sonntag"
    };

    /// <summary>
    /// Anzahl der Nachkommastellen der Stundenwerte.
    /// </summary>
    [Parameter] public int? Nachkommastellen { get; set; } = 2;

    /// <summary> Meldung, wenn ein Stundenfeld leer ist (<c>{0}</c> ist der Feldname). </summary>
    [Parameter] public string MeldungZahlFehlt { get; set; } =
        "Bitte {0} als Zahl eingeben.";

    /// <summary> Meldung bei leerem Namen (Namensfrage). </summary>
    /// <remarks> Bitte einen Namen eingeben!. </remarks>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen Namen eingeben!";

    /// <summary> Meldung, wenn der Name unter <c>Speichern unter</c> schon belegt ist. </summary>
    [Parameter] public string MeldungNameBelegt { get; set; } = "Ein Typ mit diesem Namen ist schon vorhanden";

    /// <summary> Meldung bei Schreibschutz des Eintrags. </summary>
    [Parameter] public string MeldungReadOnly { get; set; } = "Dieser Typ ist schreibgeschützt und kann nicht geändert werden.";

    /// <summary> Meldung nach Speichern oder Anlegen. </summary>
    [Parameter] public string MeldungGespeichert { get; set; } = "Datensatz gespeichert!";

    /// <summary> Meldung, wenn der Tag in die Wochenreihe uebernommen ist. </summary>
    [Parameter] public string MeldungUebernommen { get; set; } = "Änderungen übernommen.";

    /// <summary>
    /// Meldung bei einem anderen Fehler.
    /// </summary>
    [Parameter] public string MeldungFehler { get; set; } = "Speichern nicht möglich!";

    /// <summary>
    /// Rueckfrage vor dem Loeschen; <c>{0}</c> ist der Typname.
    /// </summary>
    [Parameter] public string FrageLoeschen { get; set; } = "Soll {0} wirklich gelöscht werden ?";

    /// <summary>
    /// Kennung des eingekachelten Hilfesatzes fuer den <see cref="InfoKnopf"/>.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_EingStromTyp.btn_Help";

#endregion

#region Zustand

    /// <summary> Die Typnamen, wie sie der Dialog fuehrt. </summary>
    public IReadOnlyList<string> Typliste => _typen;

    /// <summary> Tagnummer 0..6 des angezeigten Wochentags. </summary>
    public int Wochentag => _tag;

    /// <summary> Die 24 Stundenfelder des angezeigten Tages. </summary>
    public IReadOnlyList<double?> Felder => _felder;

    /// <summary> Die angezeigte Meldung, leer wenn keine. </summary>
    public string Meldung => _meldung;

    /// <summary> Ob die Namensfrage offen ist. </summary>
    public bool Namensfrage => _namensfrage;

    /// <summary> Ob die Rueckfrage zum Loeschen offen ist. </summary>
    public bool Loeschfrage => _loeschfrage;

    /// <summary> Ob ein Tag kopiert wurde. </summary>
    public bool PufferGefuellt => _puffer != null;

    /// <summary> Ob ein Typ eingestellt ist. </summary>
    private bool TypGewaehlt => !string.IsNullOrEmpty(Daten.Typ);

#endregion

    /// <summary> Beim ersten Aufbau soll der Fokus an den Dialog. </summary>
    private bool _ersterAufbau = true;

    /// <summary> Wurzel des Dialogs, auf die der Fokus beim Oeffnen gelegt wird. </summary>
    private ElementReference _wurzel;

    /// <summary> Typnamen in der Reihenfolge des Besitzers. </summary>
    private IReadOnlyList<string> _typen = Array.Empty<string>();

    /// <summary> Schluessel des aufgeschlagenen Reiters; <c>""</c> bis ein Reiter gewaehlt wurde. </summary>
    private string _reiter = "";

    /// <summary> Tagnummer 0..6 des angezeigten Wochentags. </summary>
    private int _tag;

    /// <summary> 24 Stundenfeldwerte des angezeigten Tages, in der eingestellten Maßeinheit. </summary>
    private readonly double?[] _felder = new double?[24];

    /// <summary> Kopierter Tag; <c>null</c> bis <c>Tag kopieren</c> gedrueckt wurde. </summary>
    private double?[] _puffer;

    /// <summary> Bild des aktuellen Profils. </summary>
    private Zeichenmodell _modell;

    /// <summary> Meldung ueber der Knopfleiste — leer wenn alles gut ist. </summary>
    private string _meldung = "";

    /// <summary> Stufe der Meldung. </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    /// <summary> <c>true</c> solange die Namensfrage offen ist. </summary>
    private bool _namensfrage;

    /// <summary> Ergibt die Namensfrage <c>Speichern unter</c> (neuer Name) oder <c>Neu</c>. </summary>
    private bool _alsKopie;

    /// <summary> <c>true</c> solange die Rueckfrage zum Loeschen offen ist. </summary>
    private bool _loeschfrage;

    /// <summary> KI-Maskenanmeldung; <c>null</c> bis zur Initialisierung. </summary>
    private KiMaskenanmeldung _kiMaske;

    /// <summary> KI-Sicht; erst beim ersten Zugriff erstellt. </summary>
    private TypProfilKiSicht _kiSicht;

    /// <summary> Name des Wochentags; fehlt er, die Tagnummer ab 1. </summary>
    private string Tagesname(int tag)
        => tag < Wochentage.Count ? Wochentage[tag] : (tag + 1).ToString();

    /// <summary> Name des Stundenfelds; fehlt er, <c>Stundenwert n</c>. </summary>
    private string Feldname(int stunde)
        => Feldnamen == null || Feldnamen.Count <= stunde
            ? "Stundenwert " + (stunde + 1)
            : Feldnamen[stunde];

    /// <summary>
    /// Liste laden, den ersten Typ einstellen und die Maske fuer die KI anmelden.
    /// </summary>
    protected override void OnInitialized()
    {
        ListeLaden();
        // With an empty list no type is selected, and Daten keeps its initial values.
        if (_typen.Count > 0)
            TypWaehlen(_typen[0]);
        // The mask is registered after the first type is loaded, so the first read through KiSicht
        // already sees a filled form.
        _kiMaske = KiMaskenanmeldung.Fuer<TypProfilKiSicht>("Form_EingStromTyp", () => KiSicht(), KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiKern.KiWahleintrag>>)>());
    }

    /// <summary> Sicht der Maske fuer die KI. </summary>
    private TypProfilKiSicht KiSicht() => _kiSicht ??= new TypProfilKiSicht
    {
        TypLesen = () => Daten.Typ,
        TypSetzen = TypWaehlen,
        TypEintraege = () => KiMaskenanmeldung.Eintraege<string>(_typen,
            Typ => Typ),
        WochentagLesen = () => _tag,
        WochentagSetzen = Tag => TagWaehlen(Tag ?? 0),
        WochentagEintraege = () => KiMaskenanmeldung.Eintraege(Wochentage),
        BeschreibungLesen = () => Daten.Beschreibung,
        BeschreibungSetzen = Text => Daten.Beschreibung = Text ?? "",
        WochenwerteLesen = KiWochenwerte,
        WochenwerteSetzen = KiWochenwerteSetzen
    };

    /// <summary> Wochenwerte Mo..So, in der Reihenfolge der Datenbank. </summary>
    private double?[] KiWochenwerte()
    {
        double[] w = Daten.Wochenreihe();
        // The week is returned as nullable values in the same order, day * 24 + hour, that
        // KiWochenwerteSetzen reads.
        var ergebnis = new double?[w.Length];
        for (int i = 0; i < w.Length; i++)
            ergebnis[i] = w[i];
        return ergebnis;
    }

    /// <summary>
    /// Wochenwerte Mo..So in einem Zug setzen; leere Werte lassen die Stunde unberuehrt.
    /// </summary>
    private void KiWochenwerteSetzen(double?[] werte)
    {
        bool tagGeaendert = false;
        for (int tag = 0; tag < 7; tag++)
        {
            for (int stunde = 0; stunde < 24; stunde++)
            {
                // The flat array is laid out day by day, Mo..So, 24 hours each. For example, tag 2
                // and stunde 5 give 2 * 24 + 5 = 53. A shorter array sets only the leading hours
                // and leaves the rest untouched.
                int index = tag * 24 + stunde;
                if (index >= werte.Length) continue;
                // A null entry means leave this hour as it is; it is not read as zero.
                if (werte[index] is not double wert) continue;
                // Unchanged hours are skipped, so tagGeaendert turns true only when the displayed
                // day really changes. A write of identical values therefore leaves the fields as
                // they are.
                if (Daten.Werte[tag, stunde] == wert) continue;
                Daten.Werte[tag, stunde] = wert;
                if (tag == _tag) tagGeaendert = true;
            }
        }
        // Re-reads the 24 fields from Daten.Werte, so any unapplied edits to the displayed day are
        // replaced by the values just set. Other days are never displayed, so they need no
        // refresh.
        if (tagGeaendert) TagWaehlen(_tag);   // Felder des angezeigten Tages auffrischen
        BildNeu();
        // Messages from earlier actions would no longer match the form after this change, so they
        // are cleared.
        _meldung = "";
    }

    /// <summary> Einklinker der Maske — Auffrischen nach KI-Schritten, Vollzug des Speicherns. </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => IstReadOnly != null && IstReadOnly(Daten.Typ),
        Speichern = () => Task.FromResult(KiSpeichern())
    };

    /// <summary>
    /// Vollzug des Speicherns durch die KI — wie die Schaltflaeche <c>Speichern in DB</c> der Maske.
    /// </summary>
    private KiKern.KiErgebnis KiSpeichern()
    {
        // Without this guard, BeiSpeichern would return with an empty message and the old level.
        // The result could then wrongly report success.
        if (Speichern == null || !TypGewaehlt)
            return KiKern.KiErgebnis.Abgelehnt(
                KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        BeiSpeichern();                               // versieht die Meldung mit ihrer Stufe
        // This reads the state that BeiSpeichern left behind. The guard above rules out its silent
        // early return, which sets no level. So Warnung here can only mean write protection or a
        // failed write.
        return _meldungStufe == WarnStufe.Warnung
            ? KiKern.KiErgebnis.Abgelehnt(_meldung)   // Schreibschutz oder DB scheitert
            : KiKern.KiErgebnis.Ok(Daten.Typ, null, 1);
    }

    /// <inheritdoc />
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// Nach dem ersten Aufbau den Fokus an den Dialog legen, damit die
    /// Tasteneingabe schon das Modalfenster betrifft.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once, on the first render. Later renders keep whatever element the
        // user has focused.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // Focus goes to the dialog root so that Escape reaches BeiTaste right away.
        await _wurzel.FocusAsync(true);
    }

#region Zugriffe

    /// <summary> Liste vom Besitzer laden; eine fehlende Quelle laesst sie leer. </summary>
    private void ListeLaden()
    {
        // A missing Typen source gives an empty list, not null, so the loops and Count checks need
        // no null test.
        _typen = Typen?.Invoke() ?? Array.Empty<string>();
    }

    /// <summary>
    /// Den Typ einstellen und sein Profil vom Besitzer holen; unbekannter oder fehlender Typ
    /// ergibt das Nullprofil. Der erste Tag wird angezeigt.
    /// </summary>
    private void TypWaehlen(string typ)
    {
        // A null type is stored as "", which TypGewaehlt treats as no type chosen.
        Daten.Typ = typ ?? "";
        // Clearing here also wipes any message set before this call. BeiNamensfrage therefore sets
        // its success message only after calling TypWaehlen.
        _meldung = "";
        var profil = Lies?.Invoke(Daten.Typ);
        if (profil != null)
        {
            Daten.Beschreibung = profil.Value.Beschreibung ?? "";
            // Daten keeps the array object returned by Lies. Later writes to Daten.Werte therefore
            // go into that same array.
            Daten.Werte = profil.Value.Werte;
        }
        else
        {
            Daten.Beschreibung = "";
            // An unknown or empty type gets an all-zero week of 7 x 24 hours, so Daten.Tag and
            // Wochenreihe always have an array to work on.
            Daten.Werte = new double[7, 24];
        }
        // The chart is redrawn from the newly loaded week before the fields are filled.
        BildNeu();
        // Every change of type starts on the first day (Monday in the default order), whatever day
        // was shown before.
        TagWaehlen(0);
    }

    /// <summary>
    /// Auf den Wochentag einstellen: 24 Felder mit den Stundenwerten des Wochenprofils.
    /// </summary>
    private void TagWaehlen(int tag)
    {
        _tag = tag;
        var stunden = Daten.Tag(_tag);
        for (int stunde = 0; stunde < 24; stunde++)
            _felder[stunde] = stunden[stunde];
    }

    /// <summary> Profilbild neu erzeugen. </summary>
    private void BildNeu()
    {
        // If Bild is missing, _modell becomes null and the chart shows PlatzhalterBild.
        _modell = Bild?.Invoke(Daten.Wochenreihe());
    }

    /// <summary>
    /// Die angezeigten Werte in die Wochenreihe uebernehmen; ein leeres Feld laesst die
    /// Reihe unberuehrt.</summary>
    private void BeiUebernehmen()
    {
        _meldung = "";
        // All 24 fields are checked before anything is written, so a day is applied either
        // completely or not at all. The first empty field names the message.
        for (int stunde = 0; stunde < 24; stunde++)
            if (_felder[stunde] == null)
            {
                _meldung = string.Format(MeldungZahlFehlt, Feldname(stunde));
                _meldungStufe = WarnStufe.Warnung;
                return;
            }
        // Only the displayed day _tag is overwritten. The other six days of Daten.Werte stay
        // unchanged.
        for (int stunde = 0; stunde < 24; stunde++)
            Daten.Werte[_tag, stunde] = _felder[stunde].Value;
        BildNeu();
        _meldung = MeldungUebernommen;
        _meldungStufe = WarnStufe.Hinweis;
    }

    /// <summary> Den angezeigten Tag in den Puffer kopieren. </summary>
    private void BeiTagKopieren()
    {
        // This is a copy, so later edits to the fields do not change the buffer. Values that are
        // still empty are copied as empty.
        _puffer = (double?[])_felder.Clone();
        _meldung = "";
    }

    /// <summary> Den gepufferten Tag in die Felder einfuegen. </summary>
    private void BeiTagEinfuegen()
    {
        // This guards against calls while the buffer is empty, because the disabled button is not
        // the only way in.
        if (_puffer == null) return;
        // Pasting changes only the displayed fields. Daten.Werte changes only when Uebernehmen is
        // pressed.
        for (int stunde = 0; stunde < 24; stunde++)
            _felder[stunde] = _puffer[stunde];
        _meldung = "";
    }

    /// <summary> Profil unter dem eingestellten Typ speichern. </summary>
    private void BeiSpeichern()
    {
        // The old message is cleared first. If no type is chosen or Speichern is missing, the call
        // ends silently with no message.
        _meldung = "";
        if (!TypGewaehlt || Speichern == null) return;
        // Write protection is checked before Speichern is called, so a protected entry is never
        // passed to the owner.
        if (IstReadOnly != null && IstReadOnly(Daten.Typ))
        {
            _meldung = MeldungReadOnly;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        if (!Speichern(Daten.Typ, Daten.Werte, Daten.Beschreibung))
        {
            _meldung = MeldungFehler;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        _meldung = MeldungGespeichert;
        _meldungStufe = WarnStufe.Hinweis;
        // The chart is redrawn only after a successful write.
        BildNeu();
    }

    /// <summary> Namensfrage oeffnen, fuer <c>Speichern unter</c> oder <c>Neu</c>. </summary>
    private void OeffneNamensfrage(bool alsKopie)
    {
        _alsKopie = alsKopie;
        _namensfrage = true;
        _meldung = "";
    }

    /// <summary> Pruefung der Namensfrage: vorhandener Name wird gesperrt. </summary>
    private string NamePruefen(string name)
    {
        // null means the name is accepted. Without Existiert, every name passes.
        return Existiert != null && Existiert(name) ? MeldungNameBelegt : null;
    }

    /// <summary> namensfrage ergibt ein Name oder <c>""</c> </summary>
    private void BeiNamensfrage(string name)
    {
        // The question is closed first, so it also closes on an empty answer or a failure.
        _namensfrage = false;
        // An empty or null name means the question was cancelled, and nothing is done.
        if (string.IsNullOrEmpty(name)) return;
        // If the needed callback is missing, ok becomes false and the general error message is
        // shown.
        bool ok = _alsKopie
            ? SpeichernUnter?.Invoke(name, Daten.Werte, Daten.Beschreibung) ?? false
            : Neu?.Invoke(name) ?? false;
        if (!ok)
        {
            _meldung = MeldungFehler;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        // The list is reloaded before the new name is selected, so the name appears in the list.
        // TypWaehlen then loads its profile through Lies.
        ListeLaden();
        TypWaehlen(name);
        // Only Speichern unter shows a success message. For Neu the cleared message from
        // TypWaehlen stays empty.
        if (_alsKopie)
        {
            _meldung = MeldungGespeichert;
            _meldungStufe = WarnStufe.Hinweis;
        }
    }

    /// <summary> Loeschfrage abarbeiten, danach wird der erste Eintrag gewaehlt. </summary>
    private void BeiLoeschfrage(bool? ja)
    {
        _loeschfrage = false;
        // Anything other than a clear yes, including null, closes the question without deleting.
        if (ja != true || !TypGewaehlt || Loeschen == null) return;
        // Write protection is checked before Loeschen is called, as in BeiSpeichern.
        if (IstReadOnly != null && IstReadOnly(Daten.Typ))
        {
            _meldung = MeldungReadOnly;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        if (!Loeschen(Daten.Typ))
        {
            _meldung = MeldungFehler;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        // The list is reloaded after a delete so the removed type disappears. The first remaining
        // type is then selected.
        ListeLaden();
        if (_typen.Count > 0)
            TypWaehlen(_typen[0]);
        else
        {
            // With an empty list, only the name and description are reset. The fields show day 0
            // of the Daten.Werte still held.
            Daten.Typ = "";
            Daten.Beschreibung = "";
            TagWaehlen(0);
        }
    }

    /// <summary> Escape schliesst den Dialog, solange keine Rueckfrage offen ist. </summary>
    private Task BeiTaste(KeyboardEventArgs e)
        => e.Key == "Escape" && !_namensfrage && !_loeschfrage ? Schliessen() : Task.CompletedTask;

    /// <summary> Dialog schliessen. </summary>
    private Task Schliessen() => Geschlossen.InvokeAsync(true);

#endregion
}
