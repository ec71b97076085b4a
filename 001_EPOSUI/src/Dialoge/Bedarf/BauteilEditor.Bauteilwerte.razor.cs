using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Bauteil-Bearbeitungsdialog: Kopf, Fenster, Temperaturfaktor, Sonnenschutz und
/// der Bauteilaufbau mit Schichtenreihe, Baustoffen und Kennwerten.
/// </summary>
public partial class BauteilEditor : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Bauteil-Zeile -- die geprüften Felder Fläche, Neigung, Azimut, Randbedingung,
    /// U-Wert, Temperaturfaktor, Sonnenschutz und bei transparenten Bauteilen das Fenster.
    /// </summary>
    private bool BauteilSchreiben()
    {
        // Without the field writer or a set area nothing is written. The missing-area message
        // appears only in draft mode; otherwise the call just returns false.
        if (Bauteilfelder is null || _flaeche is null)
        {
            if (Entwurfsmodus) _meldung = MyResource.Resource.BTE_MSG_FLAECHE_FEHLT;
            return false;
        }
        // The temperature-factor error blocks writing only on an unheated boundary, because the
        // field counts only there.
        if (Unbeheizt && _tfFehler)
        {
            _meldung = MyResource.Resource.BTE_MSG_TEMPERATURFAKTOR;
            return false;
        }
        // Shading errors are checked only while shading is operable for this component type and
        // boundary; otherwise the collected errors are ignored.
        if (SsBedienbar && _ssFehler.Count > 0)
        {
            _meldung = MyResource.Resource.BTE_MSG_SONNENSCHUTZ;
            return false;
        }
        // The room type is queued before the window check and the write, so it is also passed on
        // when a later check stops the write. An empty code is passed as null, and the perimeter
        // insulation only for a basement.
        if (Unbeheizt) RaumartVormerken?.Invoke(_ubArt.Length == 0 ? null : _ubArt,
            IstKeller ? _perimeter : null, TfAlsVorgabe);
        if (Transparent && BauteilfelderMitFenster is not null)
        {
            // Window errors stop only the transparent path. The opaque write below never checks
            // them.
            if (_fensterFehler.Count > 0) { _meldung = MyResource.Resource.BTE_MSG_FENSTER; return false; }
            return Schreiben(BauteilfelderMitFenster(_flaeche.Value, _neigung, _azimut, _rand, _u, _tf,
                SsBedienbar ? SsSatz : null, new FensterSatz(_gWert, _rahmen)));
        }
        return Schreiben(Bauteilfelder(_flaeche.Value, _neigung, _azimut, _rand, _u, _tf,
            SsBedienbar ? SsSatz : null));
    }

    /// <summary>
    /// Ob der Sonnenschutz für Bauteilart und Randbedingung bedienbar ist.
    /// </summary>
    private bool SsBedienbar =>
        GebaeudeZonenCtrl.SonnenschutzBedienbar(Art, _rand);

    private bool SsDauernd => _ssSteuerung == "DAUERND";

    /// <summary>
    /// A new set is built on every read from the current fields, so the set always reflects the
    /// latest input.
    /// </summary>
    private SonnenschutzSatz SsSatz => new(_ssDir, _ssDif, _ssSteuerung, _ssSchwelle, _ssHeiztag,
        _ssAutomatik)
    {
        AusKatalog = _ssAusKatalog,
    };

    /// <summary>
    /// Ob das Gebäude nichtwohngenutzt ist.
    /// </summary>
    private bool SsNichtwohn => _daten?.Bauteil.Nichtwohn ?? false;

    /// <summary>
    /// Die Wahl der Steuerung: 1 ist dauernd, sonst strahlungsgeführt, wenn der
    /// gespeicherte Stand eine Steuerung trägt.
    /// </summary>
    private void SsSteuerungWaehlen(int? i) => _ssSteuerung = i == 1 ? "DAUERND"
        : _daten?.Bauteil.Sonnenschutz.Steuerung is null ? null : "STRAHLUNG";

    /// <summary>
    /// Die Fehler der einzelnen Sonnenschutz-Felder, je Feld in der Liste.
    /// </summary>
    private void SsFehlerMelden((string, bool) z)
    {
        // The component fields are collected as a set of names. Reporting the same field twice
        // stays a single entry, and clearing a field that is not listed does nothing.
        if (z.Item2) _ssFehler.Add(z.Item1);
        else _ssFehler.Remove(z.Item1);
    }

    /// <summary>
    /// Die Sonnenschutz-Zeile als Beschriftung, mit der Herkunft des Satzes.
    /// </summary>
    private string SonnenschutzZeile
    {
        get
        {
            BauteilkopfDaten? k = _daten?.Bauteil;
            SonnenschutzSatz saz = k?.Sonnenschutz ?? SonnenschutzSatz.Ohne;
            string herkunft = GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege(
                string.IsNullOrEmpty(k?.SonnenschutzHerkunftCode) ? null : k.SonnenschutzHerkunftCode,
                new GebaeudeZonenCtrl.Sonnenschutzwerte(saz.FcDirekt, saz.FcDiffus, saz.Steuerung,
                    saz.Schwelle, saz.HeiztagOffen, saz.Automatik),
                new GebaeudeZonenCtrl.Sonnenschutzwerte(
                    _ssDir, _ssDif, _ssSteuerung, _ssSchwelle, _ssHeiztag, _ssAutomatik),
                _ssAusKatalog ? "KATALOG" : null);
            return BauteilTexte.SonnenschutzZeile(SsBedienbar, _ssDir,
                BaustoffCtrl.HerkunftText(herkunft), _ssSteuerung,
                new SonnenschutzKontext(_azimut, _neigung, _ssSchwelle, _ssHeiztag, _ssAutomatik,
                    SsNichtwohn, k?.GebaeudeHeiztagOffen ?? true));
        }
    }

    /// <summary>
    /// Die unbeheizte Seite -- die aus der Randbedingung abgeleitete Bedingung, nicht ein
    /// gesetztes Feld.
    /// </summary>
    private bool Unbeheizt => _rand == "UNBEHEIZT";

    /// <summary>
    /// Der Temperaturfaktor-Vorschlag aus Bauteilart, Neigung, Randbedingung und Raumart.
    /// </summary>
    private TemperaturfaktorVorgaben.Eintrag? TfEintrag =>
        TemperaturfaktorVorgaben.Vorschlag(Art, _neigung, _rand,
            _ubArt.Length == 0 ? null : _ubArt);

    /// <summary>
    /// Die Raumarten der Temperaturfaktor-Vorgaben.
    /// </summary>
    private static IReadOnlyList<TemperaturfaktorVorgaben.Raumart> Arten =>
        TemperaturfaktorVorgaben.Arten;

    private static IReadOnlyList<(int Platz, string Anzeige)> ArtEintraege =>
        [.. Arten.Select((a, i) => (i + 1, BauteilDialogTexte.Raumart(a.Schluessel)))];

    private static IReadOnlyDictionary<int, string> ArtTitel =>
        Arten.Select((a, i) => (i + 1,
            BauteilDialogTexte.RaumartTitel(a.Faktor.Wert, a.Faktor.Fundstelle)))
            .ToDictionary(x => x.Item1, x => x.Item2);

    /// <summary>
    /// Die Beschriftung der Raumart-Auswahl.
    /// </summary>
    private string ArtFeldtitel => ArtIndex is int p ? ArtTitel[p] : string.Empty;

    /// <summary>
    /// Der Platz der Raumart in der Liste (ab 1, sonst null). Ein unbekannter Code bleibt
    /// unausgewählt.
    /// </summary>
    private int? ArtIndex
    {
        get
        {
            // The list positions are 1-based to match the choice list. An empty or unknown code
            // finds no entry and returns null.
            for (int i = 0; i < Arten.Count; i++)
                if (Arten[i].Schluessel == _ubArt) return i + 1;
            return null;
        }
    }

    /// <summary>Der unbeheizte Keller.</summary>
    private bool IstKeller => Unbeheizt && _ubArt == "KELLER";

    /// <summary>
    /// Die Herleitung des Keller-Temperaturfaktors aus Grundfläche und Umfang des Gebäudes,
    /// dem U-Wert, der Neigung und der Perimeterdämmung.
    /// </summary>
    private TemperaturfaktorVorgaben.Kellerherleitung? Kellerherleitung
    {
        get
        {
            // Only an unheated basement with loaded data gets a derivation.
            if (!IstKeller || _daten is null) return null;
            double a = _daten.Bauteil.GebaeudeGrundflaeche, p = _daten.Bauteil.GebaeudeUmfangFeld;
            // The entered U-value comes before the stored one. If both are missing, NaN is passed
            // on, and the same goes for the tilt.
            double u = _u ?? _daten.Bauteil.UWert ?? double.NaN;
            return TemperaturfaktorVorgaben.KellerD1AusBauteil(a, p, u, _neigung ?? double.NaN,
                _perimeter ?? false);
        }
    }

    private string KellerZeile
    {
        get
        {
            TemperaturfaktorVorgaben.Kellerherleitung? h = Kellerherleitung;
            if (h is null) return string.Empty;
            var k = System.Globalization.CultureInfo.CurrentCulture;
            // NaN values are shown as a dash instead of a number.
            string bs = double.IsNaN(h.BStrich_M) ? "–" : h.BStrich_M.ToString("0.0#", k),
                ur = double.IsNaN(h.R_ub_M2KW) ? "–" : h.R_ub_M2KW.ToString("0.00", k),
                dammung = h.Perimeterdaemmung
                    ? MyResource.Resource.BTE_TF_HL_KELLER_MIT : MyResource.Resource.BTE_TF_HL_KELLER_OHNE,
                wert = h.Wert.ToString("0.0#", k),
                kopf = h.Zeile is int z
                    ? string.Format(k, MyResource.Resource.BTE_TF_HL_KELLER_ZEILE, z, bs, ur, dammung, wert,
                        h.Fundstelle)
                    : string.Format(k, MyResource.Resource.BTE_TF_HL_KELLER_FUSSNOTE, bs, ur, dammung,
                        wert, h.Fundstelle);
            // The saved note is added only when the field holds a value of its own.
            return _tf is null ? kopf : kopf + " " + MyResource.Resource.BTE_TF_HL_KELLER_GESPEICHERT;
        }
    }

    /// <summary>
    /// Die Wahl schreibt den Code der Raumart (Platz 1..n); außerhalb der Liste bleibt er leer.
    /// </summary>
    private void ArtWaehlen(int? platz) =>
        _ubArt = platz is int p && p >= 1 && p <= Arten.Count ? Arten[p - 1].Schluessel : "";

    private double? TfVorschlag => TfEintrag?.Wert;

    private string? TfFundstelle => TfEintrag?.Fundstelle;

    private string TfPlatzhalter => TfVorschlag is double v
        ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.BTE_TF_PLATZHALTER_VORSCHLAG,
            v.ToString("0.0#", System.Globalization.CultureInfo.CurrentCulture))
        : string.Empty;

    /// <summary>
    /// Die Marke hinter dem Feld.
    /// </summary>
    private string TfMarke => _tf is not null ? BaustoffCtrl.HerkunftText(TfHerkunftCode)
        : TfVorschlag is not null ? MyResource.Resource.BTE_TF_MARKE_VORSCHLAG : string.Empty;

    /// <summary>
    /// Ob das gespeicherte Feld als Vorgabe vermerkt ist und dem Vorschlag gleich steht.
    /// Geprüft wird der Wert, nicht nur der Vermerk, und ohne den Vorschlag gilt es nicht.
    /// </summary>
    private bool TfAlsVorgabe => _tfVorgabe && _tf is double s && TfVorschlag is double v
        && Math.Abs(s - v) <= 1e-9;

    /// <summary>
    /// Die Herkunft des Temperaturfaktors: Vorgabe, wenn das Feld dem Vorschlag gleichsteht,
    /// sonst nach dem gespeicherten Vermerk und der Pflege.
    /// </summary>
    private string TfHerkunftCode =>
        TfAlsVorgabe ? "VORGABE"
        : GebaeudeZonenCtrl.TemperaturfaktorHerkunftNachPflege(
            string.IsNullOrEmpty(_daten?.Bauteil.TemperaturfaktorHerkunftCode)
                ? null : _daten.Bauteil.TemperaturfaktorHerkunftCode,
            _daten?.Bauteil.Temperaturfaktor, _tf, null);

    /// <summary>
    /// Ob die Himmelsrichtung für das Bauteil wirkt.
    /// </summary>
    private bool AzimutWirksam => GebaeudeZonenCtrl.BrauchtAzimut(new BauteilModel
    {
        Bauteilart = Art,
        Randbedingung = _rand.Length == 0 ? null : _rand,
        Neigung = _neigung,
    });

    /// <summary>Die transparente Umfassung.</summary>
    private bool Transparent => GebaeudeZonenCtrl.SonnenschutzBedienbar(Art, null);

    /// <summary>Das Erdreich als Randbedingung.</summary>
    private bool Erdreich => _rand == "ERDREICH";

    private void TfFehlerMelden((string, bool) z) => _tfFehler = z.Item2;

    private string TemperaturfaktorZeile
    {
        get
        {
            string herkunft = TfHerkunftCode;
            TemperaturfaktorVorgaben.Raumart? raumart =
                TemperaturfaktorVorgaben.ArtZu(_ubArt);
            return BauteilTexte.TemperaturfaktorHerleitung(Unbeheizt, _tf,
                BaustoffCtrl.HerkunftText(herkunft), TfEintrag,
                raumart is null ? null : BauteilDialogTexte.Raumart(raumart.Schluessel));
        }
    }

    /// <summary>
    /// Die Fehler der Fenstermaße, je Maß in der Liste.
    /// </summary>
    private void FensterFehlerMelden((string, bool) z)
    {
        if (z.Item2) _fensterFehler.Add(z.Item1);
        else _fensterFehler.Remove(z.Item1);
    }

    /// <summary>
    /// Der Platzhalter eines aus dem Aufbau gerechneten Wertes, ohne Wert ein Strich.
    /// </summary>
    private static string AusAufbau(double? wert) => wert is double v
        ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.BTE_PLATZHALTER_AUS_AUFBAU,
            v.ToString("0.0#", System.Globalization.CultureInfo.CurrentCulture))
        : "—";

    private void KatalogOeffnen()
    {
        // Naming and creating a catalogue entry both need a working copy and a catalogue path.
        if (_stand is null || AlsKatalogaufbau is null) return;
        _katalogName = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.BTE_KATALOG_NAME_VORSCHLAG, _stand.Arbeit.Bezeichner);
        _katalogOffen = true;
    }

    private void KatalogAnlegen()
    {
        if (_stand is null || AlsKatalogaufbau is null) return;
        BauteileditorErgebnisDaten ergebnis =
            AlsKatalogaufbau(_stand.Arbeit.Kopie(), _katalogName);
        _meldung = ergebnis.Meldung;
        if (ergebnis.Ok) _katalogOffen = false;
    }

    private void AlsProjekt(int idKatalog)
    {
        if (AlsProjektaufbau is null) return;
        if (Schreiben(AlsProjektaufbau(idKatalog))) _reiter = "aufbau";
    }

    /// <summary>
    /// Prüft den Arbeitsstand und speichert ihn; eine Prüfmeldung bleibt stehen.
    /// </summary>
    private void AufbauSpeichern()
    {
        if (Speichern is null || _stand is null) return;
        // With no check callback, the build-up counts as passing.
        string muster = Pruefen?.Invoke(_stand.Arbeit) ?? string.Empty;
        // A check message blocks saving, and the tab stays where it is.
        if (muster.Length > 0) { _meldung = muster; return; }    // bleibt beim Bearbeiten stehen
        if (Schreiben(Speichern(_stand.Arbeit))) _reiter = "aufbau";
    }

    /// <summary>Verwerfen -- derselbe Stand, auf die abgelesene Form zurückgesetzt.</summary>
    private void Verwerfen()
    {
        // Nothing is re-read here; only the derivation is pulled after the reset working copy.
        _stand?.Zuruecksetzen();
        Nachziehen();
    }

    private void Zurueck()
    {
        if (Zuruecknehmen is not null) Schreiben(Zuruecknehmen());
    }

    /// <summary>
    /// Auswertung einer Schreib-Rückmeldung -- gemeinsam für die Schreibwege dieses
    /// Reiters. Ok liest den Dialogstand neu und gibt ihn heraus.
    /// </summary>
    private bool Schreiben(BauteileditorErgebnisDaten e)
    {
        _meldung = e.Meldung;
        // The message and the undo state are taken over even on failure, so a rejected write still
        // shows its reason.
        _kannZurueck = e.KannZuruecknehmen;

        if (!e.Ok) return false;
        _geschrieben = true;
        // The data is re-read before the events fire, so listeners receive the state as now
        // stored. The events are started without waiting for them.
        Neulesen();
        if (_daten is not null) Geschrieben.InvokeAsync(_daten);
        Geaendert.InvokeAsync();
        return true;
    }

    /// <summary>
    /// Zieht die Herleitung am Arbeitsstand nach; Aufbau und Verwendung bleiben die
    /// angezeigten.
    /// </summary>
    private void Nachziehen()
    {
        if (_stand is null || Herleitung is null || _aufbau is null) return;
        AufbaureiterDaten? neu = Herleitung(_stand.Arbeit);
        // Only the derivation rows and values are taken from the new result; the layer build-up
        // and the usage counts stay as shown, so discarding edits does not change them before the
        // next save.
        if (neu is not null) _aufbau = neu with { Aufbau = _aufbau.Aufbau, Verwendung = _aufbau.Verwendung };
    }

    /// <summary>
    /// Die Kennwerte unter den Schichten, aus den Zeilen der Herleitung.
    /// </summary>
    private AufbauKennwerteDaten Kennwerte
    {
        get
        {
            if (_aufbau is null) return AufbauKennwerteDaten.Leer;
            IReadOnlyList<HerleitungszeileDaten> zeilen = _aufbau.Herleitung;
            // The array is sized by the working copy when one exists, because its layer count can
            // differ from the shown build-up while layers are being edited. Rows whose layer
            // number is outside 1..n are ignored, so an index cannot run past the array.
            int n = (_stand?.Arbeit ?? _aufbau.Aufbau).Schichten.Count;
            double?[] jeSchicht = new double?[n];
            foreach (HerleitungszeileDaten z in zeilen)
                if (z.Art == "Schicht" && z.Schicht is int s && s >= 1 && s <= n)
                    jeSchicht[s - 1] = z.Wert;
            return new AufbauKennwerteDaten
            {
                RSi_M2KW = zeilen.FirstOrDefault(z => z.Art == "Rsi")?.Wert ?? 0,
                RSe_M2KW = zeilen.FirstOrDefault(z => z.Art == "Rse")?.Wert ?? 0,
                RJeSchicht_M2KW = jeSchicht,
                RT_M2KW = zeilen.FirstOrDefault(z => z.Art == "RT")?.Wert,
                U_WM2K = _aufbau.U,
                Kapazitaet_KJM2K = _aufbau.Kapazitaet,
                Grund = _aufbau.Grund,
            };
        }
    }

    /// <summary>
    /// Die Kennwertzeilen des Aufbaus: U-Ergebnis, Randbedingung, Dämmlage, Kapazität,
    /// Kapazität raumseitig -- dazu Abgleich und Grund, wenn sie Text tragen.
    /// </summary>
    private IReadOnlyList<EPOS.UI.Bausteine.Stammblattwert> Aufbaukennwerte
    {
        get
        {
            // This assumes a shown build-up; without one the property throws.
            AufbaureiterDaten a = _aufbau!;
            var werte = new List<EPOS.UI.Bausteine.Stammblattwert>
            {
                new(MyResource.Resource.BTE_LBL_UERGEBNIS, Zahl(a.U, "0.000"), ""),
                new(MyResource.Resource.BTE_LBL_RAND, Leer(a.Randbedingung), ""),
                new(MyResource.Resource.BTE_LBL_DAEMMLAGE, Leer(a.Daemmlage), ""),
                new(MyResource.Resource.BTE_LBL_KAPAZITAET, Zahl(a.Kapazitaet, "0.0"), ""),
                new(MyResource.Resource.BTE_LBL_KAPAZITAET_RAUM, Zahl(a.KapazitaetRaumseitig, "0.0"), ""),
            };
            // Comparison and reason rows are added only when they carry text.
            if (a.Abgleich.Length > 0)
                werte.Add(new(MyResource.Resource.BTE_LBL_ABGLEICH, a.Abgleich, ""));
            if (a.Grund.Length > 0)
                werte.Add(new(MyResource.Resource.BTE_SP_GRUND, a.Grund, ""));
            return werte;
        }
    }

    /// <summary>
    /// Die Verwendung des Aufbaus im Projekt, in anderen Projekten und im Katalog.
    /// </summary>
    private string Verwendungstext
    {
        get
        {
            AufbauVerwendungDaten v = _aufbau!.Verwendung;
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                MyResource.Resource.BTE_VERWENDUNG_AUFBAU, v.ImProjekt.Count,
                v.FlaecheImProjekt.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture),
                v.AndereProjekte, v.BauteileAndererProjekte, v.Katalogbauteile);
        }
    }

    /// <summary>Die Baustoffe der Schichtenreihe -- je Baustoff ein Eintrag.</summary>
    private IReadOnlyList<(int Id, string Anzeige)> Baustoffeintraege =>
        _aufbau is null || BaustoffDaten is not null ? Array.Empty<(int, string)>()
        : (_stand?.Arbeit ?? _aufbau.Aufbau).Schichten.Where(s => s.IdBaustoff is not null)
            .Select(s => s.IdBaustoff!.Value).Distinct()
            .Select(id => (id, _baustoffe.FirstOrDefault(b => b.Id == id)?.Text
                ?? "#" + id.ToString(System.Globalization.CultureInfo.CurrentCulture))).ToList();

    /// <summary>Ein negativer Platz wählt den Baustoff aus dem Katalog.</summary>
    private void BaustoffWaehlen(int? id)
    {
        _baustoffId = id;
        // A negative id stands for the catalogue entry with the opposite number, read as a
        // catalogue entry. A positive id is read in the catalogue mode of the build-up.
        _baustoff = id is int i && Baustoff is not null && _aufbau is not null
            ? (i < 0 ? Baustoff(-i, true) : Baustoff(i, _aufbau.Katalog))
            : null;
        // The material fields are reloaded after every choice, so values from the previously
        // chosen material do not remain.
        BaustoffFelderSetzen();
    }

    /// <summary>Die Wege zum Baustoff-Katalog und seinem Datenbestand.</summary>
    [Parameter]
    public Baustoffwege? Baustoffwege { get; set; }

    /// <summary>Ob der gewählte Baustoff bearbeitbar ist und gespeichert werden kann.</summary>
    private bool BaustoffBearbeitbar => _baustoff is { Bearbeitbar: true }
        && Baustoffwege?.Speichern is not null;

    private void BaustoffFelderSetzen()
    {
        _stoffLambda = _baustoff?.Lambda;
        _stoffRho = _baustoff?.Rho;
        _stoffCp = _baustoff?.Cp;
        _stoffMueMin = _baustoff?.MueMin; _stoffMueMax = _baustoff?.MueMax;
        _synonymNeu = string.Empty;
        _dubletten = null;
        _katalogbaustoffOffen = false;
        // A µ suggestion from the catalogue is fetched only for an editable project material; for
        // catalogue materials it stays null.
        _mueVorschlag = _baustoff is { Katalog: false } && BaustoffBearbeitbar
            ? Baustoffwege?.MueAusKatalog?.Invoke(_baustoff.Id, false) : null;
    }

    /// <summary>Die eingetragenen Baustoffwerte ans Programm schreiben.</summary>
    private void BaustoffSpeichern()
    {
        if (_baustoff is null || this.Baustoffwege?.Speichern is null) return;
        BaustoffSchreiben(Baustoffwege.Speichern(new BaustoffkennwerteDaten(
            _baustoff.Id, _baustoff.Katalog, _stoffLambda, _stoffRho, _stoffCp, _stoffMueMin, _stoffMueMax)));
    }

    /// <summary>Die Quelle der Ebenen — der Arbeitsstand, sonst die Ansicht.</summary>
    private BauteilaufbauArbeitsstand? Ebenenquelle => _stand ?? _ansicht;

    /// <summary>Die Aufbauschichten des Arbeitsstands bzw. der Anzeige.</summary>
    private IReadOnlyList<BauteilschichtDaten> Aufbauschichten =>
        (_stand?.Arbeit ?? _aufbau?.Aufbau)?.Schichten ?? [];

    /// <summary>Die Schichten -- «Baustoff»-Auswahl; eine Schicht je Eintrag, beschriftet <see cref="Schichtname">mit voller Bezeichnung</see>.</summary>
    private IReadOnlyList<(int Lage, string Anzeige)> Schichteintraege
    {
        get
        {
            if (_aufbau is null || BaustoffDaten is not null)
                return Array.Empty<(int, string)>();
            IReadOnlyList<BauteilschichtDaten> schichten = Aufbauschichten;
            var liste = new List<(int, string)>();
            // This assumes a working copy or view exists whenever a build-up is shown.
            IReadOnlyList<(int Von, int Bis)> ebenen = Ebenenquelle.Ebenen();
            for (int e = 0; e < ebenen.Count; e++)
            {
                // Layer indexes past the end of the layer list are skipped, even if a level still
                // names them.
                for (int i = ebenen[e].Von; i <= ebenen[e].Bis && i < schichten.Count; i++)
                {
                    string lage = (e + 1).ToString(System.Globalization.CultureInfo.CurrentCulture)
                        + (ebenen[e].Bis > ebenen[e].Von
                            ? " " + (char)('a' + i - ebenen[e].Von) : "");
                    liste.Add((i, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        MyResource.Resource.BTE_BAUSTOFF_SCHICHT, lage, Schichtname(schichten[i]))));
                }
            }
            return liste;
        }
    }

    private string Schichtname(BauteilschichtDaten s) =>
        s.IdBaustoff is int id
            ? _baustoffe.FirstOrDefault(b => b.Id == id)?.Text
                ?? "#" + id.ToString(System.Globalization.CultureInfo.CurrentCulture)
            : s.IstLuftschicht ? Schichttexte.Luftschicht : MyResource.Resource.BTE_SL_FREI;
}
