using System.Globalization;

using Microsoft.AspNetCore.Components;

using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bauteil-Editor (BAUTEIL_EDITOR_HERLEITUNG_v1.5 §8, Blazor-Pendant von <c>UI_BauteilEditor</c>):
/// ein Dialog mit drei Reitern — Bauteil (Kopf, Anschluss, Sonnenschutz/ Verglasung),
/// Aufbau (Katalog/Projekt-/ Dialogentwurf mit Aufgliederung, Schichten und Zielen) und
/// Baustoff (Kennwerte, Feuchte, Tauglichkeit).
///
/// Der Editor ist eine Ansicht in einem Wirt — die Bauteileingabe sitzt im Bauteilpult, der
/// Baustoffkatalog im Kataloge-Tisch und der Aufbaukatalog im Bauteil-Tisch (v1.5 §7, §8.2):
/// **ein Dialog, viele Wirte**. Die Schreibwege kommen fertig verdrahtet vom Wirt.
/// </summary>
public partial class BauteilEditor : ComponentBase, IDisposable
{
    // ────────────────────────────────────────────────────────────────────────────
    //  Bauteilfelder (v1.5 §12.3, §3.1, §3.3): einlesen (findet Verletztes mit
    //  Klartext) und schreiben — fertig verdrahtet im Bauteilpult. Fenster mit
    //  Sonnenschutzfeldern kommen über BauteilfelderMitFenster (§12.3).
    // ────────────────────────────────────────────────────────────────────────────
    [Parameter] public Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, BauteileditorErgebnisDaten>? Bauteilfelder { get; set; }
    [Parameter] public Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, FensterSatz, BauteileditorErgebnisDaten>? BauteilfelderMitFenster { get; set; }

    // ────────────────────────────────────────────────────────────────────────────
    //  RT §0.3/§10.6/§10.7: Übernehmen und Modus. Der Entwurf hängt die Schreib-
    //  wege ein; ohne sie ist das der Zuhause-Modus.
    // ────────────────────────────────────────────────────────────────────────────
    [Parameter] public Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>? AlsKatalogaufbau { get; set; }
    /// <summary>RAUMOBJEKTEINGABE_v1.3 §4: «Zurücknehmen» des Dialogknopfs.</summary>
    [Parameter] public Func<BauteileditorErgebnisDaten>? Zuruecknehmen { get; set; }
    [Parameter] public Action<string, bool?, bool>? RaumartVormerken { get; set; }
    /// <summary>Katalogaufbau zur Bearbeitung: der Editor im Bauteil-Tisch.</summary>
    [Parameter] public AufbaureiterDaten? KatalogaufbauDaten { get; set; }
    /// <summary>Baustoff zur Bearbeitung (v1.4, v1.5 §10.2): der Editor im Kataloge-Tisch.</summary>
    [Parameter] public BaustoffreiterDaten? BaustoffDaten { get; set; }

    // ────────────────────────────────────────────────────────────────────────────
    //  RT §0.3/§1.1/§10.5: Geschlossen, Geschrieben, Geändert und Übernehmen.
    // ────────────────────────────────────────────────────────────────────────────
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>Meldet geschriebene Bauteilfelder.</summary>
    [Parameter] public EventCallback<BauteileditorDaten> Geschrieben { get; set; }
    /// <summary>RT 5.113–5.115: artübergreifende Live-Berechnungen nachziehen (Berechnungsliste; v1.5 §9.7, §15.4.4).</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    [Parameter] public EventCallback Uebernehmen { get; set; }
    [Parameter] public EventCallback EntwurfZuruecknehmen { get; set; }
    [Parameter] public bool KannEntwurfZuruecknehmen { get; set; }
    [Parameter] public IReadOnlyList<SonnenschutzSatzDaten>? Sonnenschutzkatalog { get; set; }

    /// <summary>Kapazität wie im gewählten Aufbau; «—» wenn dort keine steht.</summary>
    private string KapazitaetText => _aufbau?.Kapazitaet is double k
        ? k.ToString("0.0", CultureInfo.CurrentCulture)
        : "—";

    /// <summary>RT §8.5: warum der Sonnenschutzkatalog nicht bedienbar ist; <c>null</c>, wenn er es ist.</summary>
    private string? SsKatalogSperre => !SsBedienbar
        ? MyResource.Resource.BTDLG_SS_KATALOG_NICHT_BEDIENBAR
        : (Sonnenschutzkatalog?.Count ?? 0) == 0
            ? MyResource.Resource.BTDLG_SS_KATALOG_LEER
            : null;

    /// <summary>RT §8.5: erst die Einträge der G-Klasse des eingegebenen g-Werts, sonst des Fensters; den Rest in der Katalogreihenfolge nach.</summary>
    private IReadOnlyList<SonnenschutzSatzDaten> SsKatalogFolge
    {
        get
        {
            // The typed g-value takes priority over the window's g-value. If neither yields a
            // class, gk is null and every entry sorts as 0.
            string? gk = SonnenschutzvorrichtungCtrl.GKlasseAus(_gWert ?? _daten?.Bauteil.Fenster?.GWert);
            // OrderBy is a stable sort, so catalogue order is kept within each group.
            return (Sonnenschutzkatalog ?? []).OrderBy(s => gk == null || s.GKlasse == gk ? 0 : 1).ToList();
        }
    }

    /// <summary>RT §8.5: die Auswahl — Bezeichnung und die vorgeprüfte F_c.</summary>
    private IReadOnlyList<(int I, string Text)> SsKatalogEintraege => [.. SsKatalogFolge.Select(
        (s, i) => (i, s.Anzeige + " – F_C " + (s.Fc ?? 0).ToString("0.00", CultureInfo.CurrentCulture)))];

    /// <summary>RT §8.5 (<c>CmdKatalog_Click</c>): öffnet oder schließt die Katalogauswahl, der erste Eintrag vorgewählt.</summary>
    private void SsKatalogOeffnen()
    {
        // A blocked catalogue never opens, so the selection cannot be used there.
        if (SsKatalogSperre != null) return;
        _ssKatalogOffen = !_ssKatalogOffen;
        // Each open or close resets the selection to the first entry.
        _ssKatalogWahl = 0;
    }

    /// <summary>RT §8.5: übernimmt die F_c des gewählten Eintrags für direkte und diffuse Strahlung.</summary>
    private void SsKatalogUebernehmen()
    {
        // The ordering is read once, so the index check and the lookup use the same list.
        var folge = SsKatalogFolge;
        // An entry without F_c is ignored, and the stored values stay as they are.
        if (SsKatalogSperre != null || _ssKatalogWahl is not { } w
            || w < 0 || w >= folge.Count || folge[w].Fc is not double fc) return;
        // The same F_c is applied to both direct and diffuse radiation.
        _ssDir = fc;
        _ssDif = fc;
        _ssAusKatalog = true;
        _ssKatalogOffen = false;
    }

    /// <summary>RAUMOBJEKTEINGABE_v1.3 §4: gesetzt, wenn das Bauteil aus einem Raumobjekt kam — Übernehmen schreibt dann den Aufbau als Kopie nur für dieses Bauteil.</summary>
    [Parameter] public Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>? NurDiesesBauteil { get; set; }

    /// <summary>Die Herleitungszeilen zu einem Aufbau (§7.4).</summary>
    private IReadOnlyList<HerleitungszeileDaten>? TeilungsVorschau(BauteilaufbauDaten d) =>
        Herleitung?.Invoke(d)?.Herleitung;

    /// <summary>RAUMOBJEKTEINGABE_v1.3 §4 Schritt 4: die Projektverwendungen des Aufbaus außer diesem Bauteil.</summary>
    private IReadOnlyList<VerwendungZeileDaten> GeltungAndere =>
        _aufbau is { } a ? [.. a.Verwendung.ImProjekt.Where(v => v.IdBauteil != _daten?.Bauteil.Id)] : Array.Empty<VerwendungZeileDaten>();

    /// <summary>§4 Schritt 4: der Block, wenn ein Projektaufbau noch andere Bauteile trägt.</summary>
    private bool GeltungSichtbar =>
        NurDiesesBauteil != null && _daten != null && _stand != null && _aufbau is { Katalog: false } && GeltungAndere.Count > 0;

    /// <summary>§4 Schritt 4 (BAUTEILAUFBAU_KOPIEREN_v1.0, §4.6): der Name der Kopie — die Bezeichnung des Aufbaus mit fortlaufender Zahl ab 2, frei unter den Projektaufbauten.</summary>
    private string KopieName
    {
        get
        {
            // An empty label still takes part in the search; the base name itself is added to the
            // taken set, so the copy never gets the same name as the original.
            var basis = _aufbau?.Aufbau.Bezeichner ?? "";
            var genommen = new HashSet<string>((_daten?.Aufbauwahl ?? [])
                .Where(w => !w.Katalog).Select(w => w.Text), StringComparer.CurrentCultureIgnoreCase) { basis };
            // The loop ends because the taken set is finite. For example, if "Wand 2" is taken,
            // the result is the name built with 3.
            for (int n = 2; ; n++)
            {
                // The format resource takes the base name as {0} and the number as {1}.
                var kandidat = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BTE_KOPIE_NAME, basis, n);
                if (!genommen.Contains(kandidat)) return kandidat;
            }
        }
    }

    /// <summary>§4 Schritt 4: die Wahl-Einträge des Blocks, mit den Verwendungsflächen (RT §5.3, §8.9.1.1 RA5) in der Beschriftung.</summary>
    private IReadOnlyList<(int, string)> Geltungseintraege
    {
        get
        {
            var andere = GeltungAndere;
            // The sum includes this element's own area, because choosing "all" also covers this
            // element. For example, others 12.5 + 7.5 and this element 10.0 give 30.0 for 3 uses.
            double summe = andere.Sum(v => v.Flaeche) + (_flaeche ?? 0);
            // Index 0 means a copy for this element only and index 1 means all uses; the indices
            // must match how _geltungAlle is set.
            return [(0, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BTE_GELTUNG_NUR, KopieName)),
                    (1, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BTE_GELTUNG_ALLE, andere.Count + 1, summe.ToString("0.0", CultureInfo.CurrentCulture)))];
        }
    }

    /// <summary>RT §11.3 (<c>CmdKeinen_Click</c>): den Entwurf zurücknehmen. Bei Änderungen warnt der erste Klick nur.</summary>
    private async System.Threading.Tasks.Task LetzteZuruecknehmen()
    {
        if (!KannEntwurfZuruecknehmen) return;
        // The first click with unsaved changes only arms a warning; the second click goes through.
        // The flag is reset afterwards, so the next change warns again.
        if (EntwurfGeaendert && !_letzteFrage) { _letzteFrage = true; return; }
        _letzteFrage = false;
        await EntwurfZuruecknehmen.InvokeAsync();
    }

    // ────────────────────────────────────────────────────────────────────────────
    //  RT v1.5 §12.12: Entwurfsfelder — der Selbstbestand des Dialogentwurfs,
    //  vorbelegt aus den Projektdaten, beim Anlegen leer. Mit ihnen erscheinen die
    //  Felder Bezeichnung, Art, Zone und Nachbarzone (RT §10.5.3, §10.8).
    // ────────────────────────────────────────────────────────────────────────────
    [Parameter] public BauteilEntwurfsfelder? Entwurfsfelder { get; set; }

    /// <summary>Projektbauteile mit Flächen, aus denen sich die Fläche belegt (RT §11.4.1, §15.4.3).</summary>
    [Parameter] public BauteilFlaechenmarken? Flaechenmarken { get; set; }

    /// <summary>RT §10.8 Dialogmodus: ein Übernehmen-Faden ist eingehängt.</summary>
    private bool Entwurfsmodus => Uebernehmen.HasDelegate;

    /// <summary>Die Bauteilart (RT §9.7 BT-29): die des Entwurfs, wenn dort eine steht, sonst die der Bauteildaten.</summary>
    private string? Art => Entwurfsfelder is { Bauteilart: { Length: > 0 } a } ? a : _daten?.Bauteil.Bauteilart;

    /// <summary>Der Kennstempel des Zustands im Bildschirm (RT §10.3 — hier Editor + Aufgliederung; §12.11 die §12.2-Werte).</summary>
    private string Abdruck() =>
        string.Join('|', _flaeche, _neigung, _azimut, _rand, _u, _tf, _ssDir, _ssDif, _ssSteuerung,
            _ssSchwelle, _ssHeiztag, _ssAutomatik, _gWert, _rahmen, _wahl, Entwurfsfelder?.Bezeichner,
            Entwurfsfelder?.Bauteilart, Entwurfsfelder?.IdZone, Entwurfsfelder?.IdNachbarzone,
            Entwurfsfelder?.TrennflaecheZuordnung, Entwurfsfelder?.AbsorptionsgradSolar,
            Entwurfsfelder?.Emissionsgrad, Entwurfsfelder?.PsiL, Entwurfsfelder?.Verschattung);

    /// <summary>RT BT-24: Kennwerte des gewählten Baustoffs am Bildschirm geändert (v1.3 §12.14 <c>UisDirty</c>).</summary>
    private bool BaustoffGeaendert => _baustoff is { } b && BaustoffBearbeitbar
        && !(_stoffLambda == b.Lambda && _stoffRho == b.Rho && _stoffCp == b.Cp
            && _stoffMueMin == b.MueMin && _stoffMueMax == b.MueMax);

    /// <summary>RT §10.3/§10.4: der Bildschirm ist vom Stand beim Einlesen abgewichen (v1.3 §12.14 <c>UisDirty</c>).</summary>
    public bool EntwurfGeaendert =>
        Abdruck() != _abdruck || _stand is { Geaendert: true } || BaustoffGeaendert || _mueEntwurf || _schichtliste?.TeilungOffen == true;

    /// <summary>Änderungsmarke (RT BT-12.01/21), nur im Dialogmodus.</summary>
    private string Geaendertmarke(bool geaendert) => Entwurfsmodus & geaendert ? MyResource.Resource.BTE_STATUS_GEAENDERT : "";

    /// <summary>RT §10.6 <c>CmdOKEntwurf_Click</c>: Bauteilfelder, Aufbau und Baustoff schreiben, dann den Entwurf übernehmen — jeder Schritt mit Klartext am eigenen Reiter.</summary>
    private async System.Threading.Tasks.Task EntwurfUebernehmen()
    {
        _meldung = "";
        // Only a changed working state yields a copy to write; an unchanged construction is not
        // saved again, so no catalogue or project entry is touched without cause.
        var kopie = _stand is { Geaendert: true } ? _stand!.Arbeit.Kopie() : null;
        // The check runs before anything is written, so an invalid construction never leaves the
        // element fields half saved; the message is shown on the construction tab.
        if (kopie != null && Pruefen?.Invoke(kopie) is { Length: > 0 } fehler)
        {
            _meldung = fehler;
            _reiter = "aufbau";
            return;
        }

        // Material values are captured before any write, because a write may trigger a reload that
        // changes _baustoff or the screen fields.
        BaustoffkennwerteDaten? bs = BaustoffGeaendert
            ? new BaustoffkennwerteDaten(_baustoff!.Id, _baustoff.Katalog, _stoffLambda, _stoffRho, _stoffCp, _stoffMueMin, _stoffMueMax)
            : null;
        // The private copy is written only when the block is visible and "all uses" is not chosen;
        // otherwise a changed construction goes through Speichern and applies to every element
        // that uses it.
        bool kopieieren = kopie != null && GeltungSichtbar && !_geltungAlle;
        // The copy name is fixed here, before any write, so the name shown in the choice list is
        // the one passed on.
        string? neuerName = kopieieren ? KopieName : null;
        // Element fields are written first; if they fail, nothing else is written and the element
        // tab is shown.
        if (_daten != null && Bauteilfelder != null && !BauteilSchreiben()) { _reiter = "bauteil"; return; }
        // Each step stops at its first failure and switches to its own tab, so Uebernehmen is only
        // raised after every write has succeeded.
        if (kopieieren)
        {
            var e = NurDiesesBauteil!(kopie!, neuerName!);
            if (e is { Ok: false }) { _meldung = e.Meldung; _reiter = "aufbau"; return; }
        }
        else if (kopie != null && Speichern != null)
        {
            var e = Speichern(kopie);
            if (e is { Ok: false }) { _meldung = e.Meldung; _reiter = "aufbau"; return; }
        }
        if (bs != null && Baustoffwege?.Speichern != null)
        {
            var e = Baustoffwege.Speichern(bs);
            if (e is { Ok: false }) { _meldung = e.Meldung; _reiter = "baustoff"; return; }
        }
        // Raised only when no step above returned early.
        await Uebernehmen.InvokeAsync();
    }

    /// <summary>RT §10.3 <c>CmdOK_Click</c>/<c>CmdAbbrechen_Click</c> am Dialogkopf (v1.3 §12.14): die Änderungsfrage im Abdruck-Vergleich.</summary>
    private async System.Threading.Tasks.Task EntwurfErgebnis(bool ok)
    {
        if (ok) { await EntwurfUebernehmen(); return; }
        // Same two-step pattern as LetzteZuruecknehmen: with changes, the first cancel only warns
        // and the second closes with false.
        if (EntwurfGeaendert && !_zurueckFrage) { _zurueckFrage = true; return; }
        _zurueckFrage = false;
        await Geschlossen.InvokeAsync(false);
    }

    /// <summary>RT §10.5.6.2: «aus Fläche» neben derjenigen Bauteilfläche, deren Wert im Feld steht.</summary>
    private string Flaechenmarke(bool vorbelegt) => vorbelegt && Flaechenmarken != null ? MyResource.Resource.BTE_MARKE_AUS_FLAECHE : "";

    /// <summary>RT §10.5.3: alle Bauteilarten in ihrer Reihenfolge (<c>BAUTEILARTEN</c>), beschriftet wie in RT (<c>BauteilaufbauCtrl.BauteilartText</c>).</summary>
    private IReadOnlyList<(int Id, string Text)> Arteintraege =>
        [.. DbWerte.BAUTEILARTEN.Select((a, i) => (i, WindowsFormsApplication1.BauteilaufbauCtrl.BauteilartText(a)))];

    /// <summary>RT §10.5.3: Index der Art in <c>BAUTEILARTEN</c>; <c>null</c>, wenn sie dort nicht steht.</summary>
    private int? Artindex
    {
        // An art not in BAUTEILARTEN gives null, so no entry is selected.
        get { int i = Array.IndexOf(DbWerte.BAUTEILARTEN.ToArray(), Art); return i < 0 ? null : i; }
    }

    private void ArtWaehlenEntwurf(int? i)
    {
        // An out-of-range or null choice leaves the art unchanged.
        if (Entwurfsfelder == null || i is not { } n || n < 0 || n >= DbWerte.BAUTEILARTEN.Count()) return;
        Entwurfsfelder.Bauteilart = DbWerte.BAUTEILARTEN.ElementAt(n);
    }

    /// <summary>RT §10.5.4.2 <c>Querungliste_Initialize</c>: die Nachbarzonen zur eigenen Zone.</summary>
    private IReadOnlyList<(int Id, string Text)> Nachbareintraege =>
        Entwurfsfelder?.Nachbarzonen?.Invoke(Entwurfsfelder.IdZone) ?? [];

    /// <summary>RT §9.2.3: wählbare Trennflächenzuordnungen (<c>TRENNFLAECHE_ZUORDNUNG</c>; <c>NULL</c> = automatisch).</summary>
    private IReadOnlyList<(int Id, string Text)> Zuordnungseintraege =>
        [(0, BauteilTexte.ZuordnungAutomatisch),
         (1, BauteilTexte.ZuordnungInnen),
         (2, BauteilTexte.ZuordnungAussen)];

    /// <summary>
    /// A stored value other than null, IW or AW has no entry, so nothing is selected.
    /// </summary>
    private int? Zuordnungsindex => Entwurfsfelder?.TrennflaecheZuordnung switch
    {
        null => 0, "IW" => 1, "AW" => 2, _ => null
    };

    private void ZuordnungWaehlen(int? i)
    {
        // The assignment is only written when the boundary is a zone.
        if (Entwurfsfelder == null || _rand != "ZONE") return;
        Entwurfsfelder.TrennflaecheZuordnung = i switch { 1 => "IW", 2 => "AW", _ => null };
    }

    // ────────────────────────────────────────────────────────────────────────────
    //  RT §12.11: Feuchtewege und der Zusatz im Baustoff-Reiter.
    // ────────────────────────────────────────────────────────────────────────────
    /// <summary>RT §0.3, §10.4: Baustoffe des Zuordnungsblocks ziehen.</summary>
    [Parameter] public Feuchtewege? Feuchtewege { get; set; }

    /// <summary>RT §10.2: Zusatzinhalt, den der Wirt unter den Baustoff-Reiter hängt.</summary>
    [Parameter] public RenderFragment? BaustoffreiterZusatz { get; set; }

    /// <summary>Vorwahl, ob der Aufbau für alle Verwendungen gelten soll.</summary>
    [Parameter] public bool GeltungAlleVorwahl { get; set; }

    [Parameter] public bool MitBelueftet { get; set; }

    /// <summary>Meldet das Schließen der Baustoffzuordnungen mit dem dort gewählten Baustoff.</summary>
    [Parameter] public EventCallback<int?> BaustoffzuordnungenGeschlossen { get; set; }

    /// <summary>Schließt die Baustoffzuordnungen; ein dort gewählter, hier wählbarer Baustoff wird übernommen.</summary>
    public async System.Threading.Tasks.Task BaustoffzuordnungenSchliessen(int? idBaustoff)
    {
        // An id picked there is only taken over if this editor lists that material; either way the
        // id is reported to the host.
        if (idBaustoff is int id && Baustoffeintraege.Any(e => e.Item1 == id))
            BaustoffWaehlen(id);
        await BaustoffzuordnungenGeschlossen.InvokeAsync(idBaustoff);
        StateHasChanged();
    }

    /// <summary>Wofür der Editor offen ist: Baustoff, Katalogaufbau oder Bauteil.</summary>
    public string Modus => BaustoffDaten != null ? "baustoff" : KatalogaufbauDaten != null ? "katalogaufbau" : "bauteil";

    public string AktiverReiter => _reiter;

    protected override void OnParametersSet()
    {
        // Runs once per component instance. Later parameter updates from the host do not overwrite
        // the fields the user has edited.
        if (_gelesen) return;
        _gelesen = true;
        _geltungAlle = GeltungAlleVorwahl;
        // The materials list is read once here, when the component is first set up.
        _baustoffe = Baustoffe?.Invoke() ?? Array.Empty<BaustoffWahl>();
        if (BaustoffDaten != null)
        {
            _baustoff = BaustoffDaten;
            BaustoffFelderSetzen();
            _reiter = "baustoff";
        }
        else if (KatalogaufbauDaten != null)
        {
            AufbauZeigen(KatalogaufbauDaten);
            _reiter = "aufbau";
        }
        else
        {
            Neulesen();
            _reiter = "bauteil";
        }
        // A start tab given by the host overrides the tab chosen by mode.
        if (Startreiter.Length > 0) _reiter = Startreiter;
        KiSichtAnmelden();
    }

    /// <summary>Liest das Bauteil ein und belegt die Felder; der Abdruck hält den Ausgangsstand fest.</summary>
    private void Neulesen()
    {
        _daten = Lies?.Invoke();
        if (_daten == null) return;
        var b = _daten.Bauteil;
        _flaeche = b.Flaeche;
        _neigung = b.Neigung;
        _azimut = b.Azimut;
        _rand = b.Randbedingung;
        // The U-value is not read from the element and starts empty.
        _u = null;
        _tf = b.Temperaturfaktor;
        _tfVorgabe = false;
        _tfFehler = false;
        _ubArt = b.UnbeheiztArt ?? "";
        _perimeter = b.KellerPerimeterdaemmung;
        _ssDir = b.Sonnenschutz.FcDirekt;
        _ssDif = b.Sonnenschutz.FcDiffus;
        _ssSteuerung = b.Sonnenschutz.Steuerung;
        _ssSchwelle = b.Sonnenschutz.Schwelle;
        _ssHeiztag = b.Sonnenschutz.HeiztagOffen;
        _ssAutomatik = b.Sonnenschutz.Automatik;
        _ssFehler.Clear();
        _gWert = b.GWert;
        _rahmen = b.Rahmenanteil;
        _fensterFehler.Clear();
        _katalogOffen = false;
        // Only project constructions are matched by id; catalogue entries could share the same id.
        int index = -1;
        for (int i = 0; i < _daten.Aufbauwahl.Count; i++)
        {
            if (!_daten.Aufbauwahl[i].Katalog && _daten.Aufbauwahl[i].Id == b.IdAufbau)
            {
                index = i;
                break;
            }
        }
        // If the element's construction is not in the list, the choice stays empty, but the
        // construction from _daten is still shown.
        _wahl = index < 0 ? null : index;
        AufbauZeigen(_daten.Aufbau);
        // The fingerprint is taken last, after every field it covers has been set.
        _abdruck = Abdruck();
    }

    /// <summary>Zeigt einen Aufbau; bearbeitbar nur, wenn er nicht gesperrt ist.</summary>
    private void AufbauZeigen(AufbaureiterDaten? a)
    {
        _aufbau = a;
        // A locked construction gets no working state, so it cannot be edited and cannot be marked
        // as changed. The view state is always built, even for null.
        _stand = a == null || a.Gesperrt ? null : new BauteilaufbauArbeitsstand(a.Aufbau);
        _ansicht = new BauteilaufbauArbeitsstand(a?.Aufbau);
        // Switching constructions clears the material and layer choice, because they belong to the
        // previous construction.
        _baustoff = null;
        _baustoffId = null;
        _schichtWahl = null;
    }

    private AufbauWahl? GewaehlteWahl =>
        _daten != null && _wahl is int i && i >= 0 && i < _daten.Aufbauwahl.Count ? _daten.Aufbauwahl[i] : null;

    /// <summary>Die wählbaren Aufbauten mit Herkunft und, wo bekannt, U-Wert.</summary>
    private IReadOnlyList<(int Id, string Text)> Wahleintraege =>
        _daten != null
            ? [.. _daten.Aufbauwahl.Select((w, i) => (i,
                (w.Katalog ? MyResource.Resource.BTE_AUFBAU_KATALOG : MyResource.Resource.BTE_AUFBAU_PROJEKT)
                + ": " + w.Text
                + (w.UWert is double u ? " · U " + u.ToString("0.###", CultureInfo.CurrentCulture) : "")))]
            : Array.Empty<(int, string)>();

    private void AufbauWaehlen(int? i)
    {
        _wahl = i;
        _meldung = "";
        var w = GewaehlteWahl;
        if (w != null && Aufbau != null)
        {
            AufbauZeigen(Aufbau(w.Id, w.Katalog));
            return;
        }
        // If no valid choice exists or there is no lookup, the display falls back to the element's
        // own construction.
        if (_daten != null) AufbauZeigen(_daten.Aufbau);
    }

    private void ZumAufbau() => _reiter = "aufbau";

    /// <summary>Wechselt den Reiter; im Baustoff-Reiter ohne eigenen Baustoff wird die gewählte Schicht vorgewählt.</summary>
    private void ReiterWechseln(string r)
    {
        _reiter = r;
        // The layer is only preselected on first entry to the tab; an existing layer choice is
        // kept.
        if (r == "baustoff" && BaustoffDaten == null && _schichtWahl == null)
            SchichtVorwaehlen(_schichtliste?.Gewaehlt);
    }

    /// <summary>Die Randbedingungen; «Zone» nur, wenn sie schon steht oder der Entwurf sie ohne Kopplungssperre erlaubt.</summary>
    private IReadOnlyList<(int Id, string Text)> Randeintraege
    {
        get
        {
            var liste = new List<(int, string)>
            {
                (0, GebaeudeZonenCtrl.LeerHeisstInnen(Art) ? BauteilTexte.RandVorgabeInnen : BauteilTexte.RandVorgabeAussen),
                (1, BauteilTexte.RandAussenluft),
                (2, BauteilTexte.RandErdreich),
                (3, BauteilTexte.RandUnbeheizt)
            };
            // The zone entry stays visible while the boundary is already zone, so that value can
            // still be shown.
            if (_rand == "ZONE" || Entwurfsfelder is { KopplungSperre: null })
                liste.Add((4, BauteilTexte.RandZone));
            return liste;
        }
    }

    private int? Randindex => _rand switch
    {
        "" => 0,
        "AUSSENLUFT" => 1,
        "ERDREICH" => 2,
        "UNBEHEIZT" => 3,
        "ZONE" => 4,
        _ => null
    };

    private void RandWaehlen(int? i)
    {
        // Any other index, including null, falls back to the default boundary.
        _rand = i switch
        {
            1 => "AUSSENLUFT",
            2 => "ERDREICH",
            3 => "UNBEHEIZT",
            4 => "ZONE",
            _ => ""
        };
    }

    private void BauteilSpeichern() => BauteilSchreiben();
}
