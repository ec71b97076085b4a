/*
 * Partial Blazor component that drives a building import. Einlesen first resets every earlier
 * choice and bumps the _lesung counter. It then reads through the Lesen delegate with progress
 * reporting and cancellation, and NachDemLesen may go on to read a project file. Each user choice
 * calls NeuZuordnen, which builds a fresh Anfrage snapshot, runs the Zuordnen delegate and hands
 * the result to StandUebernehmen. After every render, BandMelden reports the result to Gelesen and
 * the status band to BandGeaendert, but only when they have changed. While _laeuft or _schreibt is
 * set, Beschaeftigt turns away new reads and edits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import;

public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
    /// <summary>
    /// Lists surfaces with gaps. A surface counts if it is marked "fehlt" and the proposal has not
    /// assigned it, or if its component sits at stage C in the view's Bauteilstufen. The list is
    /// empty while no view exists.
    /// </summary>
    public IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> Bauteilluecken
    {
        get
        {
            GebaeudeAnsichtDaten ansicht = _stand?.Ansicht;
            if (ansicht == null) { return Array.Empty<GebaeudeVollstaendigkeitsflaeche>(); }
            return GebaeudeAnsichtVollstaendigkeit.Flaechen(ansicht)
                .Where(f => (f.Art == "fehlt" && !ImVorschlagZugeordnet(f)) ||
                    (f.Bauteil != null &&
                    ansicht.Bauteilstufen.TryGetValue(f.Bauteil, out Aufbaustufe stufe) &&
                    stufe == Aufbaustufe.C))
                .ToList();
        }
    }

    /// <summary>
    /// Builds a fresh status snapshot on each access. The file name prefers the read header's name
    /// and falls back to the displayed name. The project file name stays blank in NurProjektdatei
    /// mode, and the counts are 0 before a read.
    /// </summary>
    public GebaeudeImportband Band
    {
        get
        {
            bool gelesen = _stand != null;
            string datei = _lesestand?.Kopf?.Dateiname ?? _dateianzeige;
            string projektdatei = NurProjektdatei ? "" : (_stand?.Projektdatei?.Dateiname ?? "");
            int raeume = _stand?.Raeume.Count ?? 0;
            int bauteile = _stand?.Arbeitsflaeche?.Bauteile ?? 0;
            return new GebaeudeImportband(gelesen, datei, projektdatei, raeume, bauteile,
                OffeneLuecken, _laeuft, UebernehmenSperrgrund, _lesung, Lueckenzahl);
        }
    }

    /// <summary>
    /// Fingerprint of all field rows plus class, name, building index and _standFassung, formatted
    /// invariantly so the culture does not change it. For example, row A with its check set, value
    /// 2.5 and text x gives "A=1:2.5:x", and the suffix might be "#3#Haus#0#7".
    /// </summary>
    private string Feldschluessel()
        => string.Join("|", _zeilen.Select(z =>
               FormattableString.Invariant(
                   $"{z.Zielfeld}={(z.Haken ? 1 : 0)}:{z.Wert:R}:{z.Textwert}"))) +
           FormattableString.Invariant($"#{_klasse}#{_name}#{_gebaeudeIndex}#{_standFassung}");

    [Parameter]
    public System.Action<GebaeudeImportErgebnis> Gelesen { get; set; }

    [Parameter]
    public bool SchlussleisteImGeruest { get; set; }

    /// <summary>
    /// True unless all three hold: the component is in the scaffold, the scaffold hosts the closing
    /// bar, and a stand exists.
    /// </summary>
    private bool EigeneSchlussleiste => !ImGeruest || !SchlussleisteImGeruest || _stand == null;

    /// <summary>Meldet zuerst den Datensatz, dann das Band.</summary>
    private void BandMelden()
    {
        // Nothing is reported while a read runs or before a stand exists. A new read counts as a
        // change even when the field fingerprint is unchanged.
        if (Gelesen != null && _stand != null && !_laeuft)
        {
            if (_lesung != _gemeldeteLesung || Feldschluessel() != _gemeldeterFeldschluessel)
            {
                _gemeldeteLesung = _lesung;
                _gemeldeterFeldschluessel = Feldschluessel();
                Gelesen(ErgebnisBauen());
            }
        }
        if (BandGeaendert != null)
        {
            GebaeudeImportband band = Band;
            // The band goes to BandGeaendert only when it differs from the last band reported.
            if (band != _gemeldetesBand)
            {
                _gemeldetesBand = band;
                BandGeaendert(band);
            }
        }
    }

    // Der übernommene Grund ist der um die offenen Plan-Lücken ergänzte Form-Grund.
    public string UebernehmenSperrgrund
        => OkSperrgrund is { } sperre
            ? (SperrendeLuecken > 0
                ? Format(WindowsFormsApplication1.MyResource.Resource.GIMPZ_SPERRE_LUECKEN, SperrendeLuecken) + " — " + sperre
                : sperre)
            : null;

    /// <summary>
    /// Unlike UebernehmenSperrgrund, this shows only the gap message when plan gaps block. With 2
    /// gaps, the hint is the gap text alone, while the block reason is that text, then " — ", then
    /// the form reason.
    /// </summary>
    public string Uebernehmenhinweis
        => OkSperrgrund != null
            ? (SperrendeLuecken > 0
                ? Format(WindowsFormsApplication1.MyResource.Resource.GIMPZ_SPERRE_LUECKEN, SperrendeLuecken)
                : OkSperrgrund)
            : WindowsFormsApplication1.MyResource.Resource.GIMPZ_HINWEIS_FREI;

    /// <summary>
    /// summe must not be null. A 40-character value becomes its first 12 characters plus "…".
    /// </summary>
    private static string Kurzsumme(string summe)
        => summe.Length > 12 ? summe[..12] + "…" : summe;

    [Parameter]
    public bool KopfAusblenden { get; set; }

    [Parameter]
    public string Vorgelesen { get; set; }

    public IReadOnlyDictionary<string, int?> Baustoffzuordnungen => _baustoffzuordnungen;

    /// <summary>
    /// With no stand yet, the user's choice alone decides.
    /// </summary>
    public bool CadSollwertWirksam => _cadSollwert && (_stand?.CadSollwertMoeglich ?? true);

    public IReadOnlyList<GebaeudePlanschritt> Planschritte => _planschritte;

    public bool AufhebenFrageOffen => _aufhebenFrage;

    public int NichtZugeordnet => Plan?.NichtZugeordnet.Count ?? 0;

    public bool RegelFrageOffen => _regelFrage != null;

    public string Ablehnung => _konflikt?.Text ?? "";

    public Katalogfilterstand Bauteilfilter => _bauteilfilter;

    public IReadOnlyList<Katalogfilterzeile> Flaechenzeilen => _flaechenzeilen;

    /// <summary>
    /// The stand's zoning rule wins over the locally held _regel.
    /// </summary>
    public string Zonenregel => _stand?.Zonierung?.Regel ?? _regel;

    public string Meldung => _meldung;

    public WarnStufe MeldungStufe => _meldungStufe;

    public IReadOnlyList<GebaeudeFeldzeileDaten> Zeilen => _zeilen;

    /// <summary>
    /// Needs a stand whose Bauteile are possible. If the user has not chosen, zone mode defaults to
    /// on.
    /// </summary>
    public bool AlsZoneWirksam => _stand?.Bauteile is { Moeglich: true } && (_alsZoneWahl ?? true);

    /// <summary>
    /// Einlesen, BeiNordrichtung, WaehlenUndPruefen and BeiZoneDateisollwert all return early while
    /// this is true.
    /// </summary>
    private bool Beschaeftigt => _laeuft || _schreibt;

    public bool ProjektdateiFrageOffen => _sqFrage;

    public bool ZonierungFrageOffen => _sqZonierungFrage;

    private string WirksamerHilfeSchluessel
        => !string.IsNullOrEmpty(Profil?.HilfeSchluessel) ? Profil.HilfeSchluessel : HilfeSchluessel;

    private string GrenzeText
        => !string.IsNullOrEmpty(Profil?.Groessengrenze) ? Format(Texte.Grenze, Profil.Groessengrenze) : "";

    public string Quelle => _quelle;

    /// <summary>
    /// Rebuilt on every access. Unless the project file is enabled, only sources of the Datei way
    /// remain.
    /// </summary>
    private IReadOnlyList<GebaeudeImportQuellwahl> Quellenliste
        => (Profil?.Quellen ?? Enumerable.Empty<GebaeudeImportQuellwahl>())
            .Where(q => ProjektdateiFreigegeben || q.Weg == GebaeudeImportWeg.Datei)
            .ToList();

    /// <summary>
    /// Ids are 1-based and line up with QuellenId and BeiQuelle. With sources a and b, a gets id 1.
    /// </summary>
    private IReadOnlyList<(int, string)> Quelleneintraege
        => Quellenliste.Select((q, i) => (i + 1, q.Text)).ToList();

    /// <summary>
    /// Matches keys by ordinal comparison and returns the 1-based id. It returns null for a null
    /// key or a key not in the list.
    /// </summary>
    private int? QuellenId(string schluessel)
    {
        if (schluessel == null) { return null; }
        for (int i = 0; i < Quellenliste.Count; i++)
        {
            if (string.Equals(Quellenliste[i].Schluessel, schluessel, StringComparison.Ordinal)) { return i + 1; }
        }
        return null;
    }

    /// <summary>
    /// A null or out-of-range id clears the chosen source.
    /// </summary>
    private void BeiQuelle(int? id)
        => _quelle = id is { } i && i >= 1 && i <= Quellenliste.Count ? Quellenliste[i - 1].Schluessel : null;

    /// <summary>
    /// With a chosen source, its hint is used, or "" if its key has left the list. Without one, the
    /// profile hint is used.
    /// </summary>
    private string Exporthinweis
        => (_quelle != null
            ? Quellenliste.FirstOrDefault(q => string.Equals(q.Schluessel, _quelle, StringComparison.Ordinal))?.Exporthinweis
            : Profil?.Exporthinweis) ?? "";

    /// <summary>
    /// The chosen source's filter comes first. Otherwise the profile filter is used, stripped of
    /// project-file patterns unless project files are enabled, and "" if there is none.
    /// </summary>
    private string WirksamerFilter
        => Quellenliste.FirstOrDefault(q => string.Equals(q.Schluessel, _quelle, StringComparison.Ordinal))?.Dateifilter
           ?? (ProjektdateiFreigegeben ? Profil?.Dateifilter : FilterOhneProjektdatei(Profil?.Dateifilter))
           ?? "";

    /// <summary>
    /// Trims the path and compares case-insensitively, so " Haus.SQPROJ " counts as a project file.
    /// </summary>
    internal static bool IstProjektdatei(string pfad)
        => !string.IsNullOrWhiteSpace(pfad) && pfad.Trim().EndsWith(".sqproj", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Treats the filter as description|pattern pairs. Null or empty input comes back unchanged.
    /// </summary>
    internal static string FilterOhneProjektdatei(string filter)
    {
        if (string.IsNullOrEmpty(filter)) { return filter; }
        string[] teile = filter.Split('|');
        for (int i = 0; i < teile.Length; i++)
        {
            string teil = teile[i];
            // ";*.sqproj" is removed before "*.sqproj" so the separating semicolon goes with it.
            // For example, "(*.ifc;*.sqproj)" becomes "(*.ifc)".
            foreach (string muster in new[] { ";*.sqproj", "*.sqproj;", "*.sqproj" })
            {
                teil = teil.Replace(muster, "", StringComparison.OrdinalIgnoreCase);
            }
            // Even parts are descriptions, so "Pläne, Projektdatei (*.ifc)" becomes "Pläne
            // (*.ifc)".
            if (i % 2 == 0)
            {
                teil = teil.Replace(", Projektdatei", "", StringComparison.Ordinal);
            }
            teile[i] = teil;
        }
        return string.Join("|", teile);
    }

    public bool NurProjektdatei => _lesestand?.Kopf?.Weg == GebaeudeImportWeg.NurProjektdatei;

    /// <summary>
    /// Falls back to Datei when no source is chosen or its key is not found.
    /// </summary>
    private GebaeudeImportWeg GewaehlterWeg
        => Quellenliste.FirstOrDefault(q => string.Equals(q.Schluessel, _quelle, StringComparison.Ordinal))?.Weg
           ?? GebaeudeImportWeg.Datei;

    /// <summary>
    /// Project-only mode is checked first. MitProjektdatei is reported only once the stand's
    /// project file has actually been read.
    /// </summary>
    public GebaeudeImportWeg GelesenerWeg
        => NurProjektdatei
            ? GebaeudeImportWeg.NurProjektdatei
            : _stand?.Projektdatei is { Gelesen: true }
                ? GebaeudeImportWeg.MitProjektdatei
                : GebaeudeImportWeg.Datei;

    private string Quellentext(GebaeudeImportKopf kopf, GebaeudeImportStand stand)
        => GelesenerWeg == GebaeudeImportWeg.MitProjektdatei
            ? Format(Texte.QuelleMitProjektdatei, kopf.Format)
            : kopf.Format;

    /// <summary>
    /// Applies only in project-only mode. It is true if any unassigned room is unheated, either as
    /// set or according to the file.
    /// </summary>
    private bool UnbeheizteOffen
        => NurProjektdatei && Plan is { } plan && plan.NichtZugeordnet.Any(r => !r.Beheizt || !r.BeheiztLautDatei);

    /// <summary>
    /// Indices are 0-based, unlike source ids, and match the range GueltigeKlasse accepts.
    /// </summary>
    private IReadOnlyList<(int, string)> Klassenliste
        => Baualtersklassen.Select((text, index) => (index, text)).ToList();

    /// <summary>
    /// The 0-based index is the value stored in _gebaeudeIndex.
    /// </summary>
    private IReadOnlyList<(int, string)> Gebaeudeliste
        => (_lesestand?.Gebaeude ?? Enumerable.Empty<string>()).Select((text, index) => (index, text)).ToList();

    /// <summary>
    /// The first matching reason wins, in the order listed. While busy it returns null, so during a
    /// read no block reason is shown.
    /// </summary>
    private string OkSperrgrund
    {
        get
        {
            if (Beschaeftigt) { return null; }
            if (_stand == null) { return Texte.OkOhneDatei; }
            if (Uebernehmen == null) { return Texte.OkOhneWeg; }
            if (NichtZugeordnet > 0) { return Format(Texte.PlanOkGesperrt, NichtZugeordnet); }
            if (ProfilSperrgrund is { } grund) { return grund; }
            if (AufbauquelleFrageOffen)
            {
                // AufbauquelleFrageOffen already guarantees that Projektdatei exists. A share of
                // 12.345 is shown as 12.3 in the current culture.
                return Format(Texte.AqSperre,
                    Math.Round(_stand.Projektdatei.Standpruefung.AnteilProzent, 1).ToString(CultureInfo.CurrentCulture));
            }
            return VerwendungFrageOffen ? Texte.VwSperre : null;
        }
    }

    public bool VerwendungFrageOffen => _stand?.Verwendungsfrage is { Offen: true };

    /// <summary>
    /// Ids 1 and 0 are the values BeiVerwendung maps to residential and non-residential.
    /// </summary>
    private IReadOnlyList<(int, string)> Verwendungswahl
        => new (int, string)[] { (1, Texte.VwWohn), (0, Texte.VwNichtwohn) };

    [Parameter] public bool? VerwendungAusLetztemImport { get; set; }

    /// <summary>
    /// True while the choice taken over from the last import stands. An explicit choice clears it.
    /// </summary>
    public bool VerwendungAusLetztemImportGewaehlt { get; private set; }

    /// <summary>
    /// Runs on every read, so each file starts again from the last import's choice.
    /// </summary>
    private void VerwendungZuruecksetzen()
    {
        _verwendungWohnen = VerwendungAusLetztemImport;
        VerwendungAusLetztemImportGewaehlt = VerwendungAusLetztemImport != null;
    }

    /// <summary>Gewählte Verwendung — 1 = Wohngebäude, 0 = Nichtwohngebäude.</summary>
    private void BeiVerwendung(int? wahl)
    {
        // A null selection is ignored and triggers no reassignment.
        if (wahl is not { } w) { return; }
        _verwendungWohnen = w == 1;
        VerwendungAusLetztemImportGewaehlt = false;
        NeuZuordnen();
    }

    /// <summary>
    /// The project file's structure question must be open and its status check must have triggered.
    /// </summary>
    public bool AufbauquelleFrageOffen
        => _stand?.Projektdatei is { AufbauquelleOffen: true, Standpruefung.Angeschlagen: true };

    public bool NeuExportFrageOffen => _neuExportFrage;

    private Func<string, Task<string>> Waehler => DateiWaehlen is null ? null : WaehlenUndPruefen;

    /// <summary>
    /// Cancels whichever operation is running. Outside Einlesen and BeiNordrichtung _abbruch is
    /// null, so this does nothing.
    /// </summary>
    private EventCallback AbbrechenCallback
        => EventCallback.Factory.Create(this, () => _abbruch?.Cancel());

    protected override void OnInitialized()
    {
        _klasse = GueltigeKlasse(BaualtersklasseVorgabe);
        _kiSicht = new GebaeudeImportKiSicht(KiLesen, KiSetzen, KiWahl, KiSperrgrund);
        // The lambda reads _kiSicht lazily when the mask asks for the view.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_GebaeudeImport", () => _kiSicht, KiHaken());
    }

    protected override async Task OnInitializedAsync()
    {
        // A preset path is read straight away, and its file name is shown.
        if (string.IsNullOrEmpty(Vorgelesen)) { return; }
        _pfad = Vorgelesen;
        _dateianzeige = Path.GetFileName(Vorgelesen);
        await Einlesen(_pfad);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs after every render, so any state change reaches the parent after the next render.
        BandMelden();
        if (_sprungNeu) { _sprungNeu = false; await SprungzielZeigen(); }
        // Focus moves to the root element only once, on the first render.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }
    }

    /// <summary>
    /// Rejects indices outside the class list. With 5 classes, 5 gives null.
    /// </summary>
    private int? GueltigeKlasse(int? index)
        => index is { } i && i >= 0 && i < Baualtersklassen.Count ? i : null;

    /// <summary>
    /// Returns the name to display and keeps the real path in _pfad for BeiDatei. It returns null
    /// on cancel, rejection or an empty path, and _pfad then stays unchanged.
    /// </summary>
    private async Task<string> WaehlenUndPruefen(string filter)
    {
        if (DateiWaehlen is null || Beschaeftigt) { return null; }
        GebaeudeDateiwahl wahl = await DateiWaehlen(filter);
        if (wahl is null) { return null; } // Abgebrochen
        // Unless project files are enabled, a .sqproj choice is turned into a rejection.
        if (wahl.Ablehnung is null && !ProjektdateiFreigegeben && IstProjektdatei(wahl.Pfad))
        {
            wahl = wahl with { Ablehnung = WindowsFormsApplication1.MyResource.Resource.GIMP_DLG_SQPROJ_NUR_ENTWICKLER };
        }
        if (wahl.Ablehnung != null)
        {
            Melden(wahl.Ablehnung, WarnStufe.Fehler);
            StateHasChanged();
            return null;
        }
        if (string.IsNullOrEmpty(wahl.Pfad)) { return null; }
        _pfad = wahl.Pfad;
        return string.IsNullOrEmpty(wahl.Dateiname) ? wahl.Pfad : wahl.Dateiname;
    }

    private Task BeiDatei(string anzeige)
    {
        _dateianzeige = anzeige ?? "";
        // Reads the path that WaehlenUndPruefen stored.
        if (!string.IsNullOrEmpty(_pfad)) { return Einlesen(_pfad); }
        return Task.CompletedTask;
    }

    private async Task Einlesen(string pfad)
    {
        if (Lesen is null || Beschaeftigt) { return; }
        // Every earlier choice and result is cleared so nothing from the previous file enters the
        // next Anfrage. The _lesung increment also makes BandMelden report the new read.
        _laeuft = true;
        _anteil = null;
        _fortschrittText = "";
        _meldung = "";
        _lesestand = null;
        _nord = null;
        _stand = null;
        _zeilen = new List<GebaeudeFeldzeileDaten>();
        _gebaeudeIndex = 0;
        _lesung++;
        VerwendungZuruecksetzen();
        _klasseGewaehlt = false;
        _uebersteuert.Clear();
        _handwerte.Clear();
        _handhaken.Clear();
        _baustoffzuordnungen.Clear();
        _alsZoneWahl = null;
        _cadSollwert = false;
        _zonenDateisollwert.Clear();
        ZonenZuruecksetzen();
        _name = "";
        _nameGeaendert = false;
        _abbruch = new CancellationTokenSource();
        try
        {
            // The progress handler updates the share and text, then re-renders through
            // InvokeAsync.
            Progress<GebaeudeImportFortschritt> fortschritt = new Progress<GebaeudeImportFortschritt>(f =>
            {
                _anteil = f.Anteil;
                _fortschrittText = f.Text ?? "";
                InvokeAsync(StateHasChanged);
            });
            GebaeudeLesestand stand = await Lesen(pfad, fortschritt, _abbruch.Token);
            // A read that yields no building counts as a failure. Its messages are joined line by
            // line, or NichtGelesen is shown if there are none.
            if (stand.Gelesen && stand.Gebaeude.Count > 0)
            {
                _lesestand = stand;
                NeuZuordnen();
                _nord = NordrichtungDaten?.Invoke();
            }
            else
            {
                string texte = string.Join(Environment.NewLine, stand.Meldungen.Select(m => m.Text));
                Melden(texte.Length > 0 ? texte : Texte.NichtGelesen, WarnStufe.Fehler);
            }
        }
        catch (OperationCanceledException)
        {
            // Abgebrochen
        }
        finally
        {
            // Clears the busy state and disposes the token source even on cancel or exception.
            // Exceptions other than cancellation propagate after this and skip NachDemLesen.
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
            _abbruch?.Dispose();
            _abbruch = null;
        }
        await NachDemLesen();
    }

    /// <summary>
    /// Returns early after failed or cancelled reads. In project-only mode it picks the matching
    /// source and derives zones once, only while no plan steps exist.
    /// </summary>
    private async Task NachDemLesen()
    {
        if (_lesestand is null || _stand is null) { return; }
        if (NurProjektdatei)
        {
            _quelle = Quellenliste.FirstOrDefault(q => q.Weg == GebaeudeImportWeg.NurProjektdatei)?.Schluessel;
            if (_stand.Projektdatei is { Gelesen: true } && Plan is not null && _planschritte.Count == 0)
            {
                ZonenDerProjektdatei();
            }
            return;
        }
        // A project-only source is cleared for a normal file. The project file is read only for
        // the MitProjektdatei way and only when a reader delegate exists.
        if (GewaehlterWeg == GebaeudeImportWeg.NurProjektdatei) { _quelle = null; }
        if (GewaehlterWeg != GebaeudeImportWeg.MitProjektdatei || ProjektdateiLesen is null) { return; }
        if (_stand.ProjektdateiMoeglich)
        {
            await BeiProjektdatei();
        }
        else
        {
            Melden(Texte.SqKnopfGrund, WarnStufe.Hinweis);
        }
    }

    /// <summary>
    /// Re-reads with a new plan orientation. The chosen building is kept unless it is now out of
    /// range, in which case it becomes 0. A cancel keeps the previous read state.
    /// </summary>
    private async Task BeiNordrichtung(double planoberseite)
    {
        if (NordrichtungSetzen is null || _lesestand is null || Beschaeftigt) { return; }
        _laeuft = true;
        _anteil = null;
        _fortschrittText = Texte.NordrichtungLaeuft;
        _meldung = "";
        _abbruch = new CancellationTokenSource();
        try
        {
            GebaeudeLesestand stand = await NordrichtungSetzen(planoberseite, _abbruch.Token);
            if (stand.Gelesen && stand.Gebaeude.Count > 0)
            {
                _lesestand = stand;
                if (_gebaeudeIndex >= stand.Gebaeude.Count) { _gebaeudeIndex = 0; }
            }
            else
            {
                string texte = string.Join(Environment.NewLine, stand.Meldungen.Select(m => m.Text));
                Melden(texte.Length > 0 ? texte : Texte.NichtGelesen, WarnStufe.Fehler);
            }
        }
        catch (OperationCanceledException)
        {
            // Abgebrochen — der Lesestand bleibt
        }
        finally
        {
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
            _abbruch?.Dispose();
            _abbruch = null;
        }
        // Saves this operation's error message so it can be restored if reassignment leaves
        // _meldung empty. Reassignment runs even after failure or cancel.
        string rattengemeldet = _meldung;
        WarnStufe rattengemeldetStufe = _meldungStufe;
        NeuZuordnen();
        if (rattengemeldet.Length > 0 && _meldung.Length == 0)
        {
            Melden(rattengemeldet, rattengemeldetStufe);
        }
        _nord = NordrichtungDaten?.Invoke();
    }

    private void NeuZuordnen()
    {
        // Clears the previous conflict and note before each new assignment.
        if (Zuordnen is null || _lesestand is null) { return; }
        _konflikt = null;
        _notiz = "";
        StandUebernehmen(Zuordnen(Anfrage()));
    }

    /// <summary>
    /// Dictionaries are copied with ordinal comparers so the request is a snapshot that later UI
    /// edits cannot change. Empty collections are sent as null, and the plan base check is sent
    /// only together with plan steps.
    /// </summary>
    private GebaeudeZuordnungsanfrage Anfrage()
        => new GebaeudeZuordnungsanfrage(
            _gebaeudeIndex,
            _klasse,
            new Dictionary<string, bool>(_uebersteuert, StringComparer.Ordinal),
            new Dictionary<string, double?>(_handwerte, StringComparer.Ordinal),
            new Dictionary<string, int?>(_baustoffzuordnungen, StringComparer.Ordinal),
            _regel,
            null,
            CadSollwertWirksam,
            _planschritte.Count > 0 ? _planschritte.ToList() : null,
            _planschritte.Count > 0 ? _plangrundhaken : null,
            _typwahl.Count > 0 ? new Dictionary<string, string>(_typwahl, StringComparer.Ordinal) : null,
            _klasseGewaehlt,
            _aufbauwahl.Count > 0 ? new Dictionary<string, int>(_aufbauwahl, StringComparer.Ordinal) : null,
            _verwendungWohnen,
            _aufbauaenderungen.Count > 0 ? _aufbauaenderungen.ToList() : null,
            _bauteilanlagen.Count > 0 ? _bauteilanlagen.ToList() : null,
            _zonenDateisollwert.Count > 0 ? _zonenDateisollwert.ToList() : null);

    /// <summary>
    /// Adds or removes the zone key, clears the message and reassigns. The call is ignored while
    /// busy.
    /// </summary>
    private void BeiZoneDateisollwert(string schluessel, bool wert)
    {
        if (Beschaeftigt) { return; }
        if (wert)
        {
            _zonenDateisollwert.Add(schluessel);
        }
        else
        {
            _zonenDateisollwert.Remove(schluessel);
        }
        _meldung = "";
        NeuZuordnen();
    }
}
