/*
 * Lets the component edit a material's moisture (μ) values, handle catalogue entries, duplicates
 * and synonyms, show the material sheet, select layers and expose fields to the AI filler. Every
 * outside action runs through the optional delegates in Baustoffwege, and each path returns early
 * when the delegate it needs is missing. Results go into the shared fields _baustoff,
 * _stoffMueMin/_stoffMueMax and _meldung, the single message line that each action overwrites.
 * Choosing a layer feeds its material to the material tab through BaustoffWaehlen. The AI
 * accessors come in read/set pairs, and each setter checks the same conditions that the form
 * applies before it writes.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using KiKern;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Bauteileditor: Aufbau (U-Wert) plus Kennwert-Bearbeitung des verwendeten Baustoffs — beides auf
/// einem Dialog, als Reiter (Bauteil · Aufbau · Baustoff). Dieser Teil enthält Schichtwahl, Feuchtenachzug,
/// Katalog- und Dublettenwege, Bezeichnungen, Stammblatt und die Feldzugriffe der KI-Befüllung.</summary>
public partial class BauteilEditor
{
    /// <summary>Grund, warum der Feuchtewert nicht aus dem Katalog nachgezogen werden kann; <c>null</c>, wenn er es kann.</summary>
    private string? MueSperre =>
        Baustoffwege?.MueAusKatalog == null ? WindowsFormsApplication1.MyResource.Resource.BTE_MUE_SPERRE_WEG
        : _baustoff is not null && !_baustoff.Katalog && BaustoffBearbeitbar
            ? _mueVorschlag is null
                ? WindowsFormsApplication1.MyResource.Resource.BTE_MUE_SPERRE_KEINER
                : _mueVorschlag.MueMin == _stoffMueMin && _mueVorschlag.MueMax == _stoffMueMax
                    ? WindowsFormsApplication1.MyResource.Resource.BTE_MUE_SPERRE_GLEICH
                    : null
        : WindowsFormsApplication1.MyResource.Resource.BTE_MUE_SPERRE_KATALOG;

    /// <summary>
    /// Copies the catalogue suggestion into the edit fields only. Saving happens with the rest of
    /// the key values.
    /// </summary>
    private void MueNachziehen()
    {
        // MueSperre is null only when a catalogue path exists, the open material is an editable
        // project material, and a suggestion exists whose min/max differ from the current values.
        // The pattern also binds the suggestion to m.
        if (MueSperre is not null || _mueVorschlag is not { } m)
            return;
        _stoffMueMin = m.MueMin;                             // Projektwert; gespeichert mit den Kennwerten.
        _stoffMueMax = m.MueMax;
        // The message names the catalogue entry the values came from.
        _meldung = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTE_MSG_MUE_NACHGEZOGEN, m.Katalogname);
    }

    /// <summary>Zieht für die genannten Schichten (1-basiert) den Feuchtewert des Katalogs in den Projektbaustoff
    /// nach und speichert ihn; die Meldung nennt nachgezogene und ausgelassene Schichten.</summary>
    private void MueNachziehenAlle(IReadOnlyList<int> schichten)
    {
        // The layer list is read once so that every number in the request is resolved against the
        // same build-up.
        var sch = Aufbauschichten;
        var nachgezogen = new List<string>();
        var ausgelassen = new List<string>();
        foreach (int nr in schichten)
        {
            // Layer numbers are 1-based; a number outside the layer list yields no material and
            // lands in the skipped list.
            // The material is read as in BaustoffWaehlen: a negative id is the catalogue entry, a
            // positive one is read in the catalogue mode of the build-up.
            int? id = nr < 1 || nr > sch.Count ? null : sch[nr - 1].IdBaustoff;
            // An id of 0, a missing id or a missing Baustoff delegate leaves stoff null, so the
            // layer is skipped.
            BaustoffreiterDaten? stoff = id is int sid && sid != 0 && Baustoff != null
                ? (sid < 0 ? Baustoff(-sid, true) : Baustoff(sid, _aufbau?.Katalog ?? false)) : null;
            MueVorschlagDaten? v = stoff is null ? null : Baustoffwege?.MueAusKatalog?.Invoke(stoff.Id, stoff.Katalog);
            // A layer is skipped when it has no material, the catalogue has no suggestion, there
            // is no save delegate, or the save does not report Ok. Because of short-circuiting,
            // Speichern runs only after all earlier checks pass. The save keeps the material's
            // stored λ, ρ and cp and replaces only μ.
            if (stoff is null || v is null || Baustoffwege!.Speichern is null
                || !Baustoffwege.Speichern(new BaustoffkennwerteDaten(stoff.Id, stoff.Katalog, stoff.Lambda, stoff.Rho, stoff.Cp, v.MueMin, v.MueMax)).Ok)
            {
                ausgelassen.Add(nr.ToString(CultureInfo.CurrentCulture));
                continue;
            }
            nachgezogen.Add(nr.ToString(CultureInfo.CurrentCulture));
            // When the saved layer holds the project material open in the material tab, its edit
            // fields are updated so the form matches what was saved. Catalogue materials and other
            // materials leave the fields unchanged.
            if (_baustoff?.Id == stoff.Id && !_baustoff.Katalog)
            {
                _stoffMueMin = v.MueMin;
                _stoffMueMax = v.MueMax;
            }
        }
        // The flag is only ever raised here, never cleared. At least one successful layer in draft
        // mode is enough to set it.
        _mueEntwurf |= nachgezogen.Count > 0 && Entwurfsmodus;
        // Each list is shown comma-separated or as a dash when empty. Example: layers [2, 5] on a
        // four-layer build-up, with layer 2 saved, gives "2" and "5", because 5 is out of range.
        _meldung = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTE_MSG_MUE_ALLE,
            nachgezogen.Count == 0 ? "—" : string.Join(", ", nachgezogen),
            ausgelassen.Count == 0 ? "—" : string.Join(", ", ausgelassen));
    }

    /// <summary>
    /// Returns a default callback with no delegate when the catalogue path is missing, so the
    /// receiving component can tell that the action is unavailable.
    /// </summary>
    private EventCallback<IReadOnlyList<int>> FeuchteMueWeg => Baustoffwege?.MueAusKatalog == null ? default
        : EventCallback.Factory.Create<IReadOnlyList<int>>(this, MueNachziehenAlle);

    private EventCallback<int> FeuchteZumBaustoff => EventCallback.Factory.Create<int>(this, ZumBaustoff);

    /// <summary>
    /// Switches to the material tab. The layer is chosen only when no material data is shown, and
    /// the 1-based layer number becomes a 0-based index.
    /// </summary>
    private void ZumBaustoff(int schicht)
    {
        _reiter = "baustoff";
        if (BaustoffDaten is null)
            SchichtWaehlen(schicht - 1);
    }

    /// <summary>Feuchtewerte als „trocken / feucht"; ein fehlender Wert erscheint als Strich.</summary>
    private static string MueText(double? trocken, double? feucht) => trocken is null && feucht is null
        ? "—"
        : (trocken?.ToString("0.##", CultureInfo.CurrentCulture) ?? "—") + " / " + (feucht?.ToString("0.##", CultureInfo.CurrentCulture) ?? "—");

    // ----- Katalog- und Dublettenprüfung -----------------------------------------------------------------------

    /// <summary>Name des neu anzulegenden Katalogbaustoffs.</summary>
    private string _katalogbaustoffName = "";

    /// <summary>
    /// Prefills the name field from a resource pattern that includes the current material's
    /// identifier, then opens the naming dialog.
    /// </summary>
    private void KatalogbaustoffOeffnen()
    {
        if (Baustoffwege?.AlsKatalogbaustoff is null || _baustoff is null) return;
        _katalogbaustoffName = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTE_KATALOG_NAME_VORSCHLAG, _baustoff.Bezeichner);
        _katalogbaustoffOffen = true;
    }

    private void KatalogbaustoffAnlegen()
    {
        if (Baustoffwege?.AlsKatalogbaustoff is null || _baustoff is null) return;
        // Sends the values currently in the edit fields, not the stored ones. The dialog stays
        // open on failure so the name can be corrected, and the delegate's message is shown either
        // way.
        var e = Baustoffwege.AlsKatalogbaustoff(new BaustoffkennwerteDaten(_baustoff.Id, _baustoff.Katalog, _stoffLambda, _stoffRho, _stoffCp, _stoffMueMin, _stoffMueMax), _katalogbaustoffName);
        _meldung = e.Meldung ?? "";
        if (e.Ok) _katalogbaustoffOffen = false;
    }

    private void DublettePruefen()
    {
        // Stores the duplicate list for display. DubletteVerwenden later reads each entry's Text
        // from it.
        if (Baustoffwege?.Dubletten is null || _baustoff is null) return;
        _dubletten = Baustoffwege.Dubletten(_baustoff.Id, _baustoff.Katalog);
    }

    /// <summary>Tauscht in allen Schichten des Aufbaus, in denen der aktuelle Baustoff steht, die gewählte Dublette ein.</summary>
    private void DubletteVerwenden(int idWahl)
    {
        // Needs both a working state and an id for the material currently open. Without either,
        // nothing is replaced.
        if (_stand is null) return;
        if (_baustoffId is not int alt) return;
        // Every layer that uses the old material gets the chosen duplicate, not only the selected
        // layer.
        for (int i = 0; i < _stand.Schichten.Count; i++)
            if (_stand.Schichten[i].IdBaustoff == alt)
                _stand.StoffWaehlen(i, idWahl, _baustoffe);
        // Eingabe and Nachziehen run once after all replacements instead of once per layer.
        _stand.Eingabe();
        Nachziehen();
        // The display name is taken from the duplicate list before switching materials. It falls
        // back to an empty string if the id is not in that list.
        string dN = _dubletten?.FirstOrDefault(d => d.Id == idWahl)?.Text ?? "";
        int? dSW = _schichtWahl;                                            // Schichtwahl bleibt erhalten.
        BaustoffWaehlen(idWahl);
        _schichtWahl = dSW;
        _meldung = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTE_MSG_DUBLETTE_VERWENDET, dN);
    }

    // ----- Bezeichnungsliste -----------------------------------------------------------------------------------

    private string _synonymNeu = "";

    private void SynonymHinzu(int idKatalogstoff)
    {
        if (Baustoffwege?.SynonymHinzufuegen is null) return;
        // Language index 1 maps to "en" and any other value to "de", matching the ids in
        // Spracheintraege.
        BaustoffSchreiben(Baustoffwege.SynonymHinzufuegen(idKatalogstoff, _synonymNeu, _synonymSprache == 1 ? "en" : "de"));
    }

    /// <summary>Übernimmt die Meldung und liest den Baustoff nach erfolgreichem Schreiben neu.</summary>
    private void BaustoffSchreiben(BauteileditorErgebnisDaten e)
    {
        // The message is taken even when the write fails. Only a successful write with an open
        // material triggers a re-read.
        _meldung = e.Meldung ?? "";
        if (!e.Ok || _baustoff is null) return;
        // If there is no Lesen delegate or it returns null, the previous material object is kept
        // and the fields are reset from it.
        _baustoff = Baustoffwege?.Lesen?.Invoke(_baustoff.Id, _baustoff.Katalog) ?? _baustoff;
        BaustoffFelderSetzen();
    }

    /// <summary>Stammblatt des im Reiter geöffneten Baustoffs.</summary>
    private IReadOnlyList<Stammblattwert> Baustoffwerte
    {
        get
        {
            // Uses the null-forgiving operator, so reading this property is valid only while a
            // material is open in the tab. Otherwise b.Bezeichner throws.
            BaustoffreiterDaten b = _baustoff!;
            return
            [
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_NAME, b.Bezeichner),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_GRUPPE, Leer(b.Gruppe)),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_LAMBDA, Zahl(b.Lambda, "0.0###")),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_RHO, Zahl(b.Rho, "0")),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_CP, Zahl(b.Cp, "0")),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_MUE, MueText(b.MueMax, b.MueMin)),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_ABLAGE, b.Katalog ? WindowsFormsApplication1.MyResource.Resource.BTE_AUFBAU_KATALOG : WindowsFormsApplication1.MyResource.Resource.BTE_AUFBAU_PROJEKT),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_HERKUNFT, Leer(b.Herkunft)),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_QUELLE, Leer(b.Quelle)),
                new Stammblattwert(WindowsFormsApplication1.MyResource.Resource.BTE_LBL_QUELLKENNUNG, Leer(b.Quellkennung))
            ];
        }
    }

    /// <summary>Verwendung des Baustoffs in Aufbauten, Bauteilen und Projekten.</summary>
    private string Baustoffverwendung
    {
        get
        {
            // Same precondition: _baustoff must be set, or reading Verwendung throws.
            BaustoffVerwendungDaten v = _baustoff!.Verwendung;
            return string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTE_VERWENDUNG_BAUSTOFF, v.Katalogaufbauten, v.Projektaufbauten, v.Bauteile, v.Katalogbauteile, v.Projekte, v.Namenszuordnungen, v.Synonyme);
        }
    }

    /// <summary>
    /// Null and empty text both show as a dash.
    /// </summary>
    private static string Leer(string? s) => string.IsNullOrEmpty(s) ? "—" : s;

    /// <summary>U-Wert des Bauteilkopfs: gemeldetes U oder der Wert des Aufbaus, samt Herkunftstext.</summary>
    private string KopfU(BauteilkopfDaten k)
    {
        // Build-up value, used when the header reports no U-value of its own.
        double? aw = _daten?.Aufbau?.U;                                        // Wert des Aufbaus
        // The reported value wins. Example: UWert null and build-up U 0.283 give 0.283, shown as
        // "0,28 W/(m²K)" under a German culture.
        double? u = k.UWert ?? aw;
        if (u is not double uw) return "—";
        // The source key depends on the origin code, whether a value was reported, whether a
        // build-up id exists and whether the build-up has a U-value.
        string h = Bauteilinspektor.Herkunftstext(Gebaeudebereiche.GebaeudebereichDaten.UHerkunftSchluessel(k.UHerkunftCode, k.UWert, k.IdAufbau.HasValue, aw.HasValue), new ArbeitsflaecheTexte());
        string s = uw.ToString("0.00", CultureInfo.CurrentCulture) + " W/(m²K)";
        // The parentheses are added only when the source text is not empty.
        return h.Length == 0 ? s : s + " (" + h + ")";
    }

    /// <summary>
    /// Null prints as a dash. Otherwise the value is formatted with the given pattern in the
    /// current culture.
    /// </summary>
    private static string Zahl(double? w, string format) => w is double d ? d.ToString(format, CultureInfo.CurrentCulture) : "—";

    /// <summary>Fußtext der Anmeldung.</summary>
    [Parameter] public string Fusstext { get; set; } = "";

    private string _abdruck = "";

    [Parameter] public string Startreiter { get; set; } = "";

    [Parameter] public string BauteilNurAnzeige { get; set; } = "";

    private BauteilaufbauArbeitsstand _ansicht = new BauteilaufbauArbeitsstand(null);
    private IReadOnlyList<BaustoffWahl> _baustoffe = [];
    /// <summary>
    /// Active tab key. The code in this part sets "bauteil" and "baustoff".
    /// </summary>
    private string _reiter = "bauteil";
    private string _ubArt = "";
    private readonly HashSet<string> _ssFehler = [];
    /// <summary>
    /// Boundary key. The neighbour-zone and assignment AI accessors act only when it equals "ZONE".
    /// </summary>
    private string _rand = "";
    private readonly HashSet<string> _fensterFehler = [];
    private string _katalogName = "";
    /// <summary>
    /// Shared message line that every action in this part overwrites.
    /// </summary>
    private string _meldung = "";

    private static readonly BauteilDialogTexte BauteilTexte = new BauteilDialogTexte();
    private static readonly BauteilschichtenTexte Schichttexte = new BauteilschichtenTexte();
    /// <summary>
    /// Ids 0 and 1 correspond to the language mapping used when adding a synonym.
    /// </summary>
    private static readonly IReadOnlyList<(int Id, string Text)> Spracheintraege = new (int Id, string Text)[] { (0, "de"), (1, "en") };

    // ----- Schichtwahl -----------------------------------------------------------------------------------------

    /// <summary>Wählt die Aufbauschicht und reicht deren Baustoff an den Baustoffreiter durch.</summary>
    private void SchichtWaehlen(int? i)
    {
        // The index is stored even when it is out of range, but then null is passed as the
        // material id.
        _schichtWahl = i;
        var sch = Aufbauschichten;
        BaustoffWaehlen(i is int k && k >= 0 && k < sch.Count ? sch[k].IdBaustoff : null);
    }

    /// <summary>Wählt in der angegebenen Ebene (sonst der ersten) die erste Schicht mit Baustoff vor.</summary>
    private void SchichtVorwaehlen(int? ebene)
    {
        // Each level is an inclusive (von, bis) range of layer indices.
        var ebenen = Ebenenquelle.Ebenen();
        if (ebenen.Count == 0) return;
        // A missing or out-of-range level falls back to the first level.
        var (von, bis) = ebene is int e && e >= 0 && e < ebenen.Count ? ebenen[e] : ebenen[0];
        var sch = Aufbauschichten;
        int wahl = von;
        // Stops at bis or at the end of the layer list, whichever comes first. Example: range (3,
        // 6) with layers 3 and 4 empty and layer 5 holding a material selects 5. If no layer in
        // the range has a material, von is used.
        for (int h = von; h <= bis && h < sch.Count; h++)
        {
            if (sch[h].IdBaustoff is int)
            {
                wahl = h;
                break;
            }
        }
        SchichtWaehlen(wahl);
    }

    // ----- Feldzugriffe der KI-Befüllung -----------------------------------------------------------------------

    /// <summary>Die Entwurfsfelder, solange die KI sie befüllen darf; sonst <c>null</c>.</summary>
    private BauteilEntwurfsfelder? KiEntwurf() => KiFrei ? Entwurfsfelder : null;

    /// <summary>
    /// Some AI setters write through KiFeld. Others, such as those for the name, shading, Ψ,
    /// absorption and emission, write directly into the draft fields and do nothing when KiEntwurf
    /// returns null.
    /// </summary>
    private int? KiArtLesen() => Artindex;

    private void KiArtSetzen(int? i) => KiFeld(() => ArtWaehlenEntwurf(i));

    private IReadOnlyList<KiWahleintrag> KiArtEintraege() => KiMaskenanmeldung.Eintraege(Arteintraege, e => e.Id, e => e.Text);

    /// <summary>
    /// Falls back from the draft name to the stored component name, then to an empty string.
    /// </summary>
    private string KiBezeichnerLesen() => Entwurfsfelder?.Bezeichner ?? _daten?.Bauteil.Bezeichner ?? "";

    private void KiBezeichnerSetzen(string? v)
    {
        if (KiEntwurf() is { } f)
            f.Bezeichner = v ?? "";
    }

    private double? KiFlaecheLesen() => _flaeche;

    private void KiFlaecheSetzen(double? v) => KiFeld(() => _flaeche = v);

    private double? KiAzimutLesen() => _azimut;

    private void KiAzimutSetzen(double? v) => KiFeld(() => _azimut = v);

    private double? KiNeigungLesen() => _neigung;

    private void KiNeigungSetzen(double? v) => KiFeld(() => _neigung = v);

    private int? KiRandLesen() => Randindex;

    private void KiRandSetzen(int? i) => KiFeld(() => RandWaehlen(i));

    private IReadOnlyList<KiWahleintrag> KiRandEintraege() => KiMaskenanmeldung.Eintraege(Randeintraege, e => e.Id, e => e.Text);

    private int? KiNachbarLesen() => Entwurfsfelder?.IdNachbarzone;

    private void KiNachbarSetzen(int? i)
    {
        // The neighbour zone is written only for the "ZONE" boundary.
        if (KiEntwurf() is { } f && _rand == "ZONE")
            f.IdNachbarzone = i;
    }

    private IReadOnlyList<KiWahleintrag> KiNachbarEintraege() => KiMaskenanmeldung.Eintraege(Nachbareintraege, e => e.Id, e => e.Text);

    /// <summary>
    /// Returns null when the draft is locked or the boundary is not "ZONE", so the AI sees no value
    /// there.
    /// </summary>
    private int? KiZuordnungLesen() => KiEntwurf() is null || _rand != "ZONE" ? null : Zuordnungsindex;

    private void KiZuordnungSetzen(int? i)
    {
        // Unlike most KiFeld setters, this one also requires an editable draft.
        if (KiEntwurf() is not null)
            KiFeld(() => ZuordnungWaehlen(i));
    }

    private IReadOnlyList<KiWahleintrag> KiZuordnungEintraege() => KiMaskenanmeldung.Eintraege(Zuordnungseintraege, e => e.Id, e => e.Text);

    private double? KiGWertLesen() => _gWert;

    private void KiGWertSetzen(double? v)
    {
        // The g-value, and the frame share below, are accepted only for transparent components.
        if (Transparent)
            KiFeld(() => _gWert = v);
    }

    private double? KiRahmenLesen() => _rahmen;

    private void KiRahmenSetzen(double? v)
    {
        if (Transparent)
            KiFeld(() => _rahmen = v);
    }

    private double? KiVerschattungLesen() => Entwurfsfelder?.Verschattung;

    private void KiVerschattungSetzen(double? v)
    {
        if (KiEntwurf() is { } f)
            f.Verschattung = v;
    }

    private double? KiPsiLLesen() => Entwurfsfelder?.PsiL;

    private void KiPsiLSetzen(double? v)
    {
        if (KiEntwurf() is { } f)
            f.PsiL = v;
    }

    private double? KiAbsorptionLesen() => Entwurfsfelder?.AbsorptionsgradSolar;

    private void KiAbsorptionSetzen(double? v)
    {
        if (KiEntwurf() is { } f)
            f.AbsorptionsgradSolar = v;
    }

    private double? KiEmissionLesen() => Entwurfsfelder?.Emissionsgrad;

    private void KiEmissionSetzen(double? v)
    {
        if (KiEntwurf() is { } f)
            f.Emissionsgrad = v;
    }

    private double? KiULesen() => _u;

    private void KiUSetzen(double? v) => KiFeld(() => _u = v);

    private int? KiAufbauLesen() => _wahl;

    private void KiAufbauSetzen(int? i) => KiFeld(() => AufbauWaehlen(i));

    private IReadOnlyList<KiWahleintrag> KiAufbauEintraege() => KiMaskenanmeldung.Eintraege(Wahleintraege, e => e.Id, e => e.Text);

    private double? KiTfLesen() => _tf;

    private void KiTfSetzen(double? v)
    {
        // Only for unheated components. Setting a value clears the default and error flags, so it
        // counts as an explicit entry.
        if (Unbeheizt)
            KiFeld(() =>
            {
                _tf = v;
                _tfVorgabe = false;
                _tfFehler = false;
            });
    }

    /// <summary>
    /// The origin code is reported only while a value exists.
    /// </summary>
    private string KiTfHerkunft() => _tf.HasValue ? TfHerkunftCode : "";

    private double? KiSsDirLesen() => _ssDir;

    private void KiSsDirSetzen(double? v)
    {
        if (SsBedienbar)
            KiFeld(() =>
            {
                // A value set by the AI is no longer marked as coming from the catalogue, for
                // either radiation component.
                _ssDir = v;
                _ssAusKatalog = false;
            });
    }

    private double? KiSsDifLesen() => _ssDif;

    private void KiSsDifSetzen(double? v)
    {
        if (SsBedienbar)
            KiFeld(() =>
            {
                _ssDif = v;
                _ssAusKatalog = false;
            });
    }

    /// <summary>
    /// Maps the control mode to 1 for permanent and 0 otherwise.
    /// </summary>
    private int? KiSsSteuerungLesen() => SsDauernd ? 1 : 0;

    private void KiSsSteuerungSetzen(int? i)
    {
        if (SsBedienbar)
            KiFeld(() => SsSteuerungWaehlen(i));
    }

    private double? KiSsSchwelleLesen() => _ssSchwelle;

    private void KiSsSchwelleSetzen(double? v)
    {
        // The threshold, heating-day and automatic settings are written only when shading is
        // operable and not permanent.
        if (SsBedienbar && !SsDauernd)
            KiFeld(() => _ssSchwelle = v);
    }

    private string KiSsHerkunft() => _ssDir.HasValue ? _daten?.Bauteil.SonnenschutzHerkunftCode ?? "" : "";

    /// <summary>
    /// The stored setting is converted to a list position here and back in the setter by
    /// BauteilDialogTexte.
    /// </summary>
    private int? KiSsHeiztagLesen() => BauteilDialogTexte.Wahlplatz(_ssHeiztag);

    private void KiSsHeiztagSetzen(int? i)
    {
        if (SsBedienbar && !SsDauernd)
            KiFeld(() => _ssHeiztag = BauteilDialogTexte.AusWahlplatz(i));
    }

    private int? KiSsAutomatikLesen() => BauteilDialogTexte.Wahlplatz(_ssAutomatik);

    private void KiSsAutomatikSetzen(int? i)
    {
        if (SsBedienbar && !SsDauernd)
            KiFeld(() => _ssAutomatik = BauteilDialogTexte.AusWahlplatz(i));
    }

    /// <summary>
    /// InvokeAsync runs StateHasChanged on the component's renderer context, so this can be called
    /// from AI code outside it. The returned task is discarded.
    /// </summary>
    private void KiNeuZeichnen() => _ = InvokeAsync(StateHasChanged);
}
