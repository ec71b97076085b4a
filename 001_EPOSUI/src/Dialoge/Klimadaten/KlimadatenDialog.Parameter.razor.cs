using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Export;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>
/// Verwendung des Datensatzes: einen Klimadatensatz aus einer wählbaren Quelle laden (PVGIS, eine
/// TRY-Datei, ein regionales TRY-Paket, eine Exportdatei oder eine EPW), seinen Standort und seine Herkunft
/// ablesen, die Jahresverläufe ansehen, Datensätze vergleichen, exportieren, sperren und löschen.
/// </summary>
public partial class KlimadatenDialog : ComponentBase, IDisposable
{
    /// <summary>Die Reihen des Datensatzes als CSV speichern. <c>null</c>, wenn nicht verdrahtet.</summary>
    [Parameter]
    public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }
    /// <summary>
    /// The export helper is created once on first use and kept; it stays bound to the delegate it
    /// was first built with.
    /// </summary>
    private EPOS.UI.Bausteine.Ganglinienexport? CsvNaht => CsvSpeichern is { } s
        ? (_csvNaht ??= new(s, null)) : null;

    /// <summary>Den Sommerklimatyp des gewählten Satzes setzen.</summary>
    [Parameter]
    public Func<string, string, Task<SommerklimaSetzergebnis>>? SommerklimaSetzen { get; set; }
    /// <summary>Ist der Satz am <i>Sommerklimatyp</i> gesperrt — eine Auslieferung, solange das Schloss
    /// zu ist?</summary>
    private bool SommerklimaGesperrt => _auslieferung && !_schloss.Entsperrt(_fokuszeile);

    /// <summary>Die Herkunftszeile am Sommerklima; leer, wenn keine Herkunft vermerkt ist.</summary>
    private string SommerklimaHerkunftZeile => _sommerklimaHerkunft.Length > 0
        ? string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SKR_HERKUNFT, _sommerklimaHerkunft)
        : "";

    /// <summary>Der Anzeigetext einer Sommerklima-Region.</summary>
    internal static string Sommerklimatext(string region) => region switch
    {
        "A" => MyResource.Resource.SKR_A,
        "B" => MyResource.Resource.SKR_B,
        "C" => MyResource.Resource.SKR_C,
        _ => MyResource.Resource.SKR_UNBESTIMMT,
    };

    /// <summary>Der im Satz gespeicherte Sommerklimatyp und seine Herkunft.</summary>
    private IReadOnlyList<Stammblattwert> Sommerklimawerte
    {
        get
        {
            var ws = new List<Stammblattwert>
            {
                new(MyResource.Resource.SKR_WAHL, Sommerklimatext(_sommerklima)),
            };
            if (_sommerklimaHerkunft.Length > 0)
                ws.Add(new(Stammblattwert.OhneDoppelpunkt(MyResource.Resource.SKR_HERKUNFT_NAME), _sommerklimaHerkunft));
            return ws;
        }
    }

    /// <summary>Die Sommerklimaauswahl öffnen.</summary>
    private void SommerklimaOeffnen() {
        // Without a focused row or a wired setter the picker never opens.
        if (_fokuszeile == null || SommerklimaSetzen is null) return;
        _sommerklimaOffen = true;
    }

    /// <summary>Der Datensatz bekommt den gewählten Sommerklimatyp.</summary>
    private async Task SommerklimaFertig(string? region)
    {
        _sommerklimaOffen = false;
        // Nothing is written when the picker was cancelled, no setter is wired, no record is
        // selected, or the region is unchanged. The picker closes in every case before the early
        // return.
        if (region == null || SommerklimaSetzen is null || _gewaehlt.Length == 0 || region == _sommerklima) return;
        var ergebnis = await SommerklimaSetzen(_gewaehlt, region);
        switch (ergebnis)
        {
            case SommerklimaSetzergebnis.Gesetzt:
                _status = string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SKR_GESETZT,
                    _gewaehlt, Sommerklimatext(region));
                // Reloading the view after a successful write shows the new type and its origin.
                await AnsichtLaden();
                break;
            case SommerklimaSetzergebnis.Gesperrt:
                Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SKR_GESPERRT, _gewaehlt),
                    WarnStufe.Hinweis);
                break;
            // Any other result, including a future enum value, is reported as an error with the
            // raw result in the text.
            default:
                Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SKR_FEHLER, ergebnis),
                    WarnStufe.Fehler);
                break;
        }
    }
    /// <summary>Die Zeilen des Katalogs KLIMAREGION.</summary>
    [Parameter] public Func<Task<IReadOnlyList<Katalogfilterzeile>>>? Regionen { get; set; }

    /// <summary>Der vorab angezeigte Filterstand. <c>null</c>: der aus dem Register.</summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Den gewählten Datensatz lesen: sein Datenblatt und je Reiter seine Ansicht.
    /// <c>null</c> ohne Ansteuerung.</summary>
    [Parameter] public Func<string, Task<Regionsansicht>>? Ansicht { get; set; }

    /// <summary>Eine Farbe setzen; <c>null</c>, wenn nicht verdrahtet.</summary>
    [Parameter] public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; set; }

    /// <summary>Eine gesetzte Farbe zurücksetzen.</summary>
    [Parameter] public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

    /// <summary>
    /// Den Standort importieren: die Quelle lesen und daraus <b>einen</b> Datensatz bauen, mit Fortschritt.
    /// <c>null</c>: die Importschaltfläche ist zu.
    /// </summary>
    [Parameter] public Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>? Importieren { get; set; }

    /// <summary>Den laufenden Import abbrechen.</summary>
    [Parameter] public Action? Abbrechen { get; set; }

    /// <summary>
    /// Den Standort ansehen — Region, Klimakennzahlen — ohne ihn zu übernehmen. <c>null</c>: der
    /// Knopf „Suchen“ ist zu.
    /// </summary>
    [Parameter] public Func<KlimaImportAuftrag, Task<KlimaVorschauErgebnis>>? RegionErmitteln { get; set; }

    /// <summary>
    /// Eine Datei wählen und ihren Pfad liefern. <c>null</c>: die Wählknöpfe sind zu.
    /// </summary>
    [Parameter] public Func<string, Task<string?>>? DateiWaehlen { get; set; }

    /// <summary>
    /// Den gewählten Datensatz löschen; <c>true</c>, wenn er wirklich ging.
    /// </summary>
    [Parameter] public Func<string, Task<bool>>? Loeschen { get; set; }

    /// <summary>Die Exportdaten eines Datensatzes lesen; <c>null</c>, wenn nicht verdrahtet.</summary>
    [Parameter] public Func<string, Task<KlimaExportDaten?>>? ExportLesen { get; set; }

    /// <summary>Die gezeigte Datensatzreihe herausschreiben. <c>null</c>, wenn nicht verdrahtet.</summary>
    [Parameter] public Func<string, string, Task<KlimaExportErgebnis>>? ExportSpeichern { get; set; }

    /// <summary>
    /// Die Schlossumschaltung der Datensätze. <c>null</c>: die Ansicht bleibt ohne Schloss und ohne Knopf.
    /// </summary>
    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>Meldet das Schließen des Dialogs.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>
    /// While the sheet is open the handler is empty, so a second open is ignored.
    /// </summary>
    private Microsoft.AspNetCore.Components.EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    // ---- Export ----

    private void ExportOeffnen()
    {
        var ziele = _auswahl.Ziele(_gewaehlt);
        // Export works on exactly one record; none or several selected gives a warning and leaves
        // the export closed.
        if (ziele.Count != 1) { Warnen(MyResource.Resource.KEXP_HANDLUNG_GRUND); return; }
        _exportRegion = ziele[0];
    }

    private void ExportFertig(string? rueckmeldung)
    {
        _exportRegion = null;
        if (!string.IsNullOrEmpty(rueckmeldung)) Melden(rueckmeldung, WarnStufe.Hinweis);
    }

    /// <summary>
    /// The region is captured in the closure, so the reader always reads the record it was built
    /// for, even if the selection changes later.
    /// </summary>
    private Func<Task<KlimaExportDaten?>>? ExportLesenFuer(string region) =>
        ExportLesen != null ? () => ExportLesen!(region) : null;

    // ---- Quelle und Standort ----

    public string Standortzeile => _tryStandort;
    public KlimaQuelle Quelle => _quelle;
    public Koordinatenherkunft KoordinatenHerkunft => _koordinatenherkunft;

    /// <summary>Gelten die eigenen Koordinaten vor dem Ortsnamen?</summary>
    private bool EigeneKoordinatenGelten =>
        _koordinatenherkunft is Koordinatenherkunft.Hand or Koordinatenherkunft.Datei
        && _longitude.HasValue && _latitude.HasValue;

    /// <summary>
    /// Blank or whitespace-only place names never count as a place name.
    /// </summary>
    private bool OrtswegGilt => _ortsname.Trim().Length > 0 && !EigeneKoordinatenGelten;

    private void KoordinateVonHand()
    {
        // Typing a coordinate makes the hand-entered values win over the place name and clears the
        // search term, so a later key no longer follows the search.
        _koordinatenherkunft = Koordinatenherkunft.Hand;
        _suchort = "";
        _felderAusSuche = false;
    }

    public KlimaVorschauErgebnis? Vorschau => _vorschau;
    /// <summary>
    /// Valid means the preview still fits the input and is usable; the null-forgiving operator is
    /// sound because VorschauPasst already requires a preview.
    /// </summary>
    public bool VorschauGueltig => VorschauPasst && VorschauTauglich(_vorschau!);
    public bool VorschauVerfallen => _vorschau != null && !VorschauPasst;
    /// <summary>Passt die Vorschau noch zur aktuellen Eingabe?</summary>
    private bool VorschauPasst => _vorschau != null && _vorschauSchluessel.Length > 0 && _vorschauSchluessel == Eingabeschluessel();

    private IReadOnlyList<(int, string)> Quelleneintraege =>
    [
        ((int)KlimaQuelle.Pvgis, QuellePvgisText),
        ((int)KlimaQuelle.TryDatei, QuelleTryDateiText),
        ((int)KlimaQuelle.TryRegional, QuelleTryRegionalText),
        ((int)KlimaQuelle.ExportDatei, QuelleExportDateiText),
        ((int)KlimaQuelle.EpwDatei, QuelleEpwDateiText),
    ];

    private IReadOnlyList<(int, string)> Jahreseintraege =>
    [
        (2015, 2015.ToString(System.Globalization.CultureInfo.InvariantCulture)),
        (2045, 2045.ToString(System.Globalization.CultureInfo.InvariantCulture)),
    ];

    private IReadOnlyList<(int, string)> Szenarioeintraege =>
    [
        ((int)TrySzenario.Mittel, SzMittelText),
        ((int)TrySzenario.Sommerwarm, SzSommerwarmText),
        ((int)TrySzenario.Winterkalt, SzWinterkaltText),
    ];

    /// <summary>Die Spalten des Katalogs, wie die Liste sie zeigt.</summary>
    private Katalogfilterprofil Filterprofil => _filterprofil ??= Katalogfilterprofil.AusSpalten(KATALOG, new[]
    {
        new Katalogspalte("BEZEICHNER", SpalteRegionText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Primaer, false, ""),
        new Katalogspalte("QUELLE", SpalteQuelleText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Sekundaer, false, ""),
        new Katalogspalte("STANDORT", SpalteStandortText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Sekundaer, false, ""),
        new Katalogspalte("LONGITUDE", SpalteLongitudeText, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Tertiaer, false, ""),
        new Katalogspalte("LATITUDE", SpalteLatitudeText, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Tertiaer, false, ""),
        new Katalogspalte("IMPORTDATUM", SpalteImportdatumText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Primaer, false, ""),
    });

    private Katalogfilterstand Filterstand => _filterstand ??= Filterstandvorgabe ?? Katalogfilterregister.Stand(KATALOG);

    // ---- Zustand nach außen ----

    public string Gewaehlt => _gewaehlt;
    public string Meldung => _meldung;
    public string Importmeldung => _importMeldung;
    /// <summary>
    /// The identifier is shown only while the import message is still exactly the text it was
    /// recorded with; any newer message hides it.
    /// </summary>
    public string Importkennung => _importMeldung.Length > 0 && _importMeldung == _importKennungText ? _importKennung : "";
    public string Status => _status;
    public bool Laeuft => _laeuft;
    public bool ImportOffen => _importOffen;
    public bool GrossOffen => _grossOffen;
    public bool Auslieferungssatz => _auslieferung;
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();

    // ---- Import und Suche ----

    private bool StandortSteht => _ortsname.Trim().Length > 0
        || _longitude.HasValue && _latitude.HasValue && _bezeichnung.Trim().Length > 0;

    /// <summary>Ist die gewählte Quelle vollständig angegeben?</summary>
    private bool QuelleVollstaendig =>
        (_quelle != KlimaQuelle.TryDatei || _tryPfad.Trim().Length > 0)
        && (_quelle != KlimaQuelle.ExportDatei || _exportPfad.Trim().Length > 0)
        && (_quelle != KlimaQuelle.EpwDatei || _epwPfad.Trim().Length > 0);

    private bool ImportErlaubt => !_laeuft && Importieren != null && _fehlerFelder.Count == 0 && StandortSteht
        && QuelleVollstaendig;

    private bool StandortFuerVorschau => _ortsname.Trim().Length > 0 || _longitude.HasValue && _latitude.HasValue;

    private bool SuchenErlaubt => !_laeuft && !_sucht && RegionErmitteln != null && _fehlerFelder.Count == 0
        && StandortFuerVorschau && QuelleVollstaendig;

    /// <summary>
    /// With a preview service wired, import stays blocked until a current, usable preview exists;
    /// without one, import depends only on ImportErlaubt.
    /// </summary>
    private bool ImportWeichGesperrt => RegionErmitteln != null && !VorschauGueltig;

    /// <summary>
    /// A missing or stale preview asks for a new search; a current but unusable one explains that
    /// it cannot be imported.
    /// </summary>
    private string ImportSperrgrund => _vorschau == null || !VorschauPasst ? ErstSuchenText : NichtImportierbarText;

    /// <summary>
    /// A preview is usable only if it succeeded, a matching run was found and its key figures cover
    /// at least one hour; zero hours counts as unusable.
    /// </summary>
    private static bool VorschauTauglich(KlimaVorschauErgebnis v) =>
        v.Erfolgreich && v.AusfuehrungGefunden && v.Kennzahlen is { } kennzahlen && kennzahlen.Stunden > 0;

    /// <summary>Der Schlüssel der aktuellen Eingabe: Standort und Quelle, an dem die Vorschau hängt.</summary>
    private string Eingabeschluessel()
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        // Own coordinates win over the place name when they were typed by hand or read from a file
        // and both are set; otherwise a non-blank place name decides the key. Coordinates use the
        // round-trip format "R" with the invariant culture, so 7.1 and 7.10000001 give different
        // keys and any change of the numbers invalidates the preview.
        string ort = OrtswegGilt
            ? "O=" + _ortsname.Trim()
            : "K=" + _longitude?.ToString("R", inv) + ";" + _latitude?.ToString("R", inv);
        // Each file source appends its trimmed path, so changing only surrounding spaces keeps the
        // preview valid. For the regional package a missing year counts as 2015, the same default
        // as the year list, so an unset year and 2015 yield one key.
        return _quelle switch
        {
            KlimaQuelle.TryDatei => ort + "|D|" + _tryPfad.Trim(),
            KlimaQuelle.ExportDatei => ort + "|E|" + _exportPfad.Trim(),
            KlimaQuelle.EpwDatei => ort + "|W|" + _epwPfad.Trim(),
            KlimaQuelle.TryRegional => ort + "|R|" + _tryPaketPfad.Trim() + "|"
                + _tryJahr.GetValueOrDefault(2015).ToString(inv) + "|" + _szenario,
            _ => ort + "|P",
        };
    }

    private string Unterzeile =>
        EPOS.UI.Bausteine.Stammblattkopf.Unterzeile(Filterprofil, _fokuszeile, _fokuszeile == null ? ""
            : _auslieferung ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ);

    private IReadOnlyList<EPOS.UI.Bausteine.Stammblattkennzahl> Kennzahlen
    {
        get
        {
            // Without a selected record the key-figure bar is empty.
            if (_gewaehlt.Length == 0) return [];
            // Weitere Reihen: Mittel, Tiefst- und Höchstwert der ersten Jahresreihe mit ihrer Einheit.
            if (_reiter == "WEITERE"
                && ErsteJahrReihe is { } irgendeinJahr)
            {
                // On the further-series tab the figures describe the first annual series in its
                // own unit instead of the temperature figures.
                var (mittel, tiefst, hoechst) = WindowsFormsApplication1.KlimaReihenkatalog.Kennwerte(irgendeinJahr.Werte);
                string einheit = irgendeinJahr.Reihe.Einheit;
                return
                [
                    new(MitEinheit(mittel, einheit), KennzahlMittelText + " · " + irgendeinJahr.Reihe.Kurzname()),
                    new(MitEinheit(tiefst, einheit), KennzahlTiefstText),
                    new(MitEinheit(hoechst, einheit), KennzahlHoechstText),
                ];
            }
            return [new(Grad(_jahresmittel), KennzahlMittelText),
                    new(Grad(_tiefstwert), KennzahlTiefstText),
                    new(Grad(_hoechstwert), KennzahlHoechstText)];
        }
    }

    /// <summary>Ein Wert mit der Einheit der gezeigten Reihe.</summary>
    private static string MitEinheit(double? wert, string einheit) => wert == null ? "–"
        : wert.Value.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture) + (einheit.Length > 0 ? " " + einheit : "");

    private string Grad(double? wert) => wert == null ? "–"
        : wert.Value.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture) + " " + EinheitTemperaturText;

    /// <summary>
    /// Woher der Datensatz stammt: Quelle, Importdatum, Standort und Koordinaten, darunter die Glieder
    /// der Datenquelle; lässt sich die Datenquelle nicht zerlegen, steht sie als ein Detailwert da.
    /// </summary>
    private IReadOnlyList<Stammblattwert> Herkunftswerte
    {
        get
        {
            // Without a focused row there are no origin values.
            if (_fokuszeile == null) return Stammblattwert.Keine;
            var werte = new List<Stammblattwert>
            {
                new(SpalteQuelleText, _fokuszeile.Text("QUELLE")),
                new(SpalteImportdatumText, _fokuszeile.Text("IMPORTDATUM")),
                new(SpalteStandortText, _fokuszeile.Text("STANDORT")),
                new(SpalteLongitudeText, _fokuszeile.Text("LONGITUDE"), EinheitWinkelText),
                new(SpalteLatitudeText, _fokuszeile.Text("LATITUDE"), EinheitWinkelText),
            };
            string quelldetail = _fokuszeile.Text("DATENQUELLE");
            var glieder = KlimaAnzeige.Herkunftsglieder(quelldetail);
            // If the data source cannot be split into parts, it is shown whole under the details
            // label.
            if (glieder.Count == 0)
                werte.Add(new(Stammblattwert.OhneDoppelpunkt(LabelDetails), quelldetail));
            else
                foreach (var glied in glieder)
                    werte.Add(new(string.Equals(glied.Key, Stammblattwert.OhneDoppelpunkt(SpalteQuelleText), StringComparison.CurrentCultureIgnoreCase) ? Stammblattwert.OhneDoppelpunkt(LabelDetails) : glied.Key, glied.Value));
            return werte;
        }
    }

    // ---- Die Ansicht des Datensatzes ----

    /// <summary>Gibt es ein Bild zum Zeigen?</summary>
    private bool HatBild => _modellTemperatur != null || _modellSonnenwinkel != null;

    /// <summary>Das Zeichenmodell des gezeigten Reiters.</summary>
    private Zeichenmodell? GrossModell => _reiter switch
    {
        "SONNENWINKEL" => _modellSonnenwinkel,
        "WEITERE" => _modellReihen,
        _ => _modellTemperatur,
    };
    private string GrossTitel => _gewaehlt.Length == 0 ? GruppeJahresverlaufText : GruppeJahresverlaufText + " – " + _gewaehlt;

    // ---- die Auswahlhandlungen ----

    /// <summary>Die Handlungen an der Auswahl: Vergleichen, Schloss, Export, Nachladen und Löschen.</summary>
    private System.Collections.Generic.IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        // Comparison is always offered and needs at least two selected rows; lock, export, reload
        // and delete follow only when their delegates or handlers exist.
        var werte = new System.Collections.Generic.List<Auswahlhandlung>(2)
        {
            new(Texte.Vergleichen, _vergleichen) { Mindestens = 2, ZahlGrund = MyResource.Resource.ADM_AW_VERGLEICHEN_GRUND, Gedrueckt = _auswahl.Vergleich == true },
        };
        if (_schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, _laeuft) is { } knopf) werte.Add(knopf);
        if (ExportLesen != null && ExportSpeichern != null)
            werte.Add(new(MyResource.Resource.KEXP_HANDLUNG, _exportWeg) { Hoechstens = 1, ZahlGrund = MyResource.Resource.KEXP_HANDLUNG_GRUND, Aus = _laeuft });
        var nachladen = NachladeHandlung();
        // The cast to object forces a plain reference check, bypassing any equality operator the
        // action type may define.
        if ((object?)nachladen != null) werte.Add(nachladen);
        if (Loeschen != null) werte.Add(new(LoeschenText, _loeschenWeg) { Sperrgrund = LoeschSperrgrund, Aus = _laeuft });
        return werte;
    }

    /// <summary>
    /// Sind alle gewählten Zeilen geschützt, ist das Löschen gesperrt; sonst gibt es keinen Sperrgrund.
    /// </summary>
    private string? LoeschSperrgrund
    {
        get
        {
            var ziele = _auswahl.Ziele(_gewaehlt);
            // An empty selection gives no blocking reason; delete is blocked only when every
            // target is protected, a single unprotected one is enough to allow it.
            if (ziele.Count == 0) return "";
            foreach (var z in ziele) if (!_geschuetzt.Contains(z)) return "";
            return MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT_OHNE_KOPIE;
        }
    }
    private void Warnen(string text) => Melden(text, EPOS.UI.Bausteine.WarnStufe.Warnung);

    /// <summary>Die Zeilen, auf die das Schloss wirkt.</summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele => EPOS.UI.Bausteine.Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _regionen);

    private void BeiSchloss()
    {
        // No lock toggling while an import runs.
        if (_laeuft) return;
        // A returned text means the question was refused; it is shown as a warning and the message
        // line is not cleared.
        var warnung = _schloss.Fragen(Schloss, SchlossZiele, false, default);
        if (warnung != null) { Warnen(warnung); return; }
        _meldung = "";
    }

    /// <summary>
    /// Die Antwort auf die Schlossfrage: geschrieben wird nur, wenn sie es zulässt; danach werden die
    /// Regionen neu geladen.
    /// </summary>
    private async Task BeiSchlossAntwort(bool? antwort)
    {
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        // Nothing is reloaded unless the answer led to a write; a failure text is shown only when
        // one exists.
        if (!ausgang.Geschrieben) { if (ausgang.Fehler.Length > 0) Warnen(ausgang.Fehler); return; }
        // Regions are reloaded before the status is set so the list reflects the new lock state.
        await RegionenLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    public bool Schlossfrage => _schloss.FrageOffen;

    // ---- Kästchen und Vergleich ----

    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        // With comparison active every change of checkboxes rebuilds the rows; otherwise old rows
        // are dropped so no stale comparison remains.
        if (_auswahl.Vergleich) { VergleichBauen(); return; }
        _vergleichszeilen = null;
    }

    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    private void BeiVergleichen()
    {
        // Toggling on builds the comparison; toggling off drops its rows.
        if (_auswahl.VergleichUmschalten()) { VergleichBauen(); return; }
        _vergleichszeilen = null;
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }
}
