/*
 * Holds the parameters, reload logic and handlers of the simulation configuration page. Neuladen
 * fetches the run parameters through Parameter.Laden and then calls KachelnNeuladen, which fetches
 * the project data through Dienste.Laden for IdProjekt and re-derives summaries, view state and
 * schema from it. Edits go out through delegates on Dienste or Parameter. A returned reason text
 * or a caught exception is reported through Melden or a per-section message field, and success
 * reloads the tiles. Callbacks that can arrive outside the render cycle (BeiZustand and the
 * Nachzug methods) go through InvokeAsync before touching state. The Zustand.Geaendert
 * subscription made in OnInitialized is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Simulation;

public partial class SimulationKonfigSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// Delegate bundle for loading and writing the configuration; each call site checks the
    /// specific delegate it needs and skips or reports when that delegate is absent.
    /// </summary>
    [Parameter]
    public SimulationKonfigDienste Dienste { get; set; } = null!;

    [Parameter]
    public SeitenZustand? Zustand { get; set; }

    [Parameter]
    public int StartProjekt { get; set; }

    [Parameter]
    public EventCallback<bool> UngespeichertGeaendert { get; set; }

    [Parameter]
    public SimulationParameterDienste? Parameter { get; set; }

    [CascadingParameter(Name = "HilfePilleImKopfband")]
    public bool HilfePilleImKopfband { get; set; }

    public bool Ungespeichert => _ungespeichert;

    /// <summary>
    /// Zustand's project id wins whenever Zustand is set, and StartProjekt is only the fallback;
    /// the guards below treat zero or less as no project.
    /// </summary>
    public int IdProjekt => Zustand?.ProjektId ?? StartProjekt;

    public string AktiveAnsicht => _ansicht;

    public string Auswahl => _auswahl;

    public SimulationKonfigDaten Stand => _daten;

    public ParameterDaten Laufparameter => _parameter;

    public void Auffrischen()
    {
        // Reloads both parameters and tiles, then requests a render, because Blazor only
        // re-renders on its own after its event handlers and lifecycle methods.
        Neuladen();
        StateHasChanged();
    }

    public void KarteHervorheben(int idAnlage)
    {
        // Ids of zero or below are ignored and leave the selection unchanged.
        if (idAnlage <= 0) return;
        KarteMarkieren(idAnlage);
        StateHasChanged();
    }

    private void KarteMarkieren(int idAnlage)
    {
        // The selection key is PRAEFIX_ERZEUGER followed by the id, and the list of available
        // producers is switched on before the view state is reapplied.
        _auswahl = PRAEFIX_ERZEUGER + idAnlage;
        _verfuegbareZeigen = true;
        AnsichtszustandAnwenden();
    }

    protected override void OnInitialized()
    {
        // Dispose removes this same handler; without that, the shared state would keep calling
        // into a disposed page.
        if (Zustand is not null) Zustand.Geaendert += BeiZustand;
        Neuladen();
    }

    /// <summary>
    /// Runs on every parameter update; StartBlattAnwenden itself skips start sheets it has already
    /// applied.
    /// </summary>
    protected override void OnParametersSet() => StartBlattAnwenden();

    public void Dispose()
    {
        if (Zustand is not null) Zustand.Geaendert -= BeiZustand;
    }

    private void BeiZustand()
    {
        // Geaendert may be raised outside the renderer's context, so the work is marshalled
        // through InvokeAsync. Status and the unsaved flag are cleared because the shown data is
        // replaced by the reload.
        _ = InvokeAsync(() => { _status = ""; UngespeichertSetzen(false); Neuladen(); StateHasChanged(); });
    }

    private void Neuladen()
    {
        // With no Parameter or no Laden delegate, a default ParameterDaten is used, so _parameter
        // is not null after this line.
        _parameter = Parameter?.Laden?.Invoke() ?? new ParameterDaten();
        KachelnNeuladen();
    }

    private void KachelnNeuladen()
    {
        // The same fallback applies to _daten; the readers below need it filled, so they run after
        // it and before view state and schema are refreshed.
        _daten = Dienste?.Laden?.Invoke(IdProjekt) ?? new SimulationKonfigDaten();
        WpKurzfassungLesen();
        BrauchwasserLesen();
        AnsichtszustandAnwenden();
        SchemaAuffrischen();
    }

    private void NetzverlusteGesetzt(double? wert)
    {
        // A cleared input stores 0, which is written together with the currently chosen unit.
        _parameter.Netzverluste = wert ?? 0;
        Parameter?.NetzverlusteSchreiben?.Invoke(_parameter.Netzverluste, _parameter.NetzverlusteEinheit);
    }

    /// <summary>
    /// Only the exact text "kWh/a" maps to index 1; every other value, null included, maps to 0.
    /// </summary>
    private static int KanalEinheitIndex(string einheit) => einheit == "kWh/a" ? 1 : 0;

    private static string KanalEinheit(string einheit) => KanalEinheiten[KanalEinheitIndex(einheit)].Label;

    private void KanalwertGesetzt(int kanal, double? wert)
    {
        // Kanal 0 is heating, 1 is hot water, and any other number falls to process; the
        // with-expressions build a new value and leave _parameter untouched until the write
        // succeeds.
        var k = _parameter.Netzkanaele;
        var neu = kanal switch
        {
            0 => k with { HeizungWert = wert },
            1 => k with { BrauchwasserWert = wert },
            _ => k with { ProzessWert = wert },
        };
        NetzkanaeleSchreiben(neu);
    }

    private void KanalEinheitGewaehlt(int kanal, int? index)
    {
        if (index is null) return;
        // Index 1 picks the second unit label; every other index falls back to the first.
        var einheit = KanalEinheiten[index.Value == 1 ? 1 : 0].Label;
        var k = _parameter.Netzkanaele;
        var neu = kanal switch
        {
            0 => k with { HeizungEinheit = einheit },
            1 => k with { BrauchwasserEinheit = einheit },
            _ => k with { ProzessEinheit = einheit },
        };
        NetzkanaeleSchreiben(neu);
    }

    private void NetzkanaeleSchreiben(WindowsFormsApplication1.Netzverlustvorgabe neu)
    {
        // Without a write delegate the edit is dropped and the stored channels keep their old
        // values.
        if (Parameter?.NetzkanaeleSchreiben is null) return;
        var normiert = neu.Normalisiert();
        // The write is only attempted when Pruefen on the normalized value returns null. On
        // success, units that normalization set to null are refilled from the unnormalized input,
        // so the stored copy keeps the user's unit choices.
        if (normiert.Pruefen() is null && Parameter.NetzkanaeleSchreiben(normiert))
        {
            _parameter.Netzkanaele = normiert with
            {
                HeizungEinheit = normiert.HeizungEinheit ?? neu.HeizungEinheit,
                BrauchwasserEinheit = normiert.BrauchwasserEinheit ?? neu.BrauchwasserEinheit,
                ProzessEinheit = normiert.ProzessEinheit ?? neu.ProzessEinheit,
            };
        }
        else
        {
            // On rejection _parameter is left unchanged and _netzkanalSchluessel is advanced. The
            // warning is the validation text, or the generic channel error when the write delegate
            // returned false.
            _netzkanalSchluessel++;
            Melden(normiert.Pruefen() ?? Res.SIMKONF_MSG_NV_KANAL_FEHLER, WarnStufe.Warnung);
        }
    }

    private static IReadOnlyList<(int Wert, string Label)> NvAnsatzeintraege =>
        [(0, Res.SIMKONF_PE_NV_EIN_WERT), (1, Res.SIMKONF_PE_NV_JE_KANAL)];

    /// <summary>
    /// The per-channel section needs the write delegate, plus either stored per-channel data or the
    /// user's per-channel choice from NvAnsatzGewaehlt.
    /// </summary>
    private bool NvJeKanalSichtbar => Parameter?.NetzkanaeleSchreiben is not null
        && (_parameter.Netzkanaele.JeKanal || _nvJeKanalGewaehlt);

    private bool NetzverlusteWirkenNicht => !_parameter.Wirkung.Waermebedarf
        && _parameter.NetzverlusteEinheit == "%";

    private static string KanalEinheitName(string kanal) => $"{kanal}, {Res.SIMKONF_LBL_NV_EINHEIT}";

    /// <summary>
    /// Choosing the single value while channels hold data opens a confirmation instead of dropping
    /// them; ids other than 0 and 1 are ignored.
    /// </summary>
    private void NvAnsatzGewaehlt(int? id)
    {
        if (id == 1) _nvJeKanalGewaehlt = true;
        else if (id == 0)
        {
            if (_parameter.Netzkanaele.JeKanal) _nvLeerenFrage = true;
            else _nvJeKanalGewaehlt = false;
        }
    }

    /// <summary>
    /// For example, losses of 12.5 in "%" are formatted as "12.5 %" under an English culture and as
    /// "12,5 %" under German.
    /// </summary>
    private string NvLeerenFrage =>
        string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_PE_NV_LEEREN_FRAGE,
            _parameter.Netzverluste.ToString("0.##", CultureInfo.CurrentCulture) + " " + _parameter.NetzverlusteEinheit);

    private void NvLeerenBeantwortet(bool? ja)
    {
        // The question closes on any answer. On yes, all channel values and units are cleared
        // through the normal write path. The mode only returns to a single value if that write
        // actually left JeKanal false.
        _nvLeerenFrage = false;
        if (ja == true)
        {
            NetzkanaeleSchreiben(_parameter.Netzkanaele with
            {
                HeizungWert = null, HeizungEinheit = null,
                BrauchwasserWert = null, BrauchwasserEinheit = null,
                ProzessWert = null, ProzessEinheit = null,
            });
            if (!_parameter.Netzkanaele.JeKanal) _nvJeKanalGewaehlt = false;
        }
        _nvAnsatzSchluessel++;
    }

    /// <summary>
    /// The page-level cooling switch exists only when both Laden and KuehlbetriebSchreiben are
    /// provided; otherwise KuehlungAn falls back to the flag in the project data.
    /// </summary>
    private bool KuehlschalterDa => Parameter?.Laden is not null && Parameter.KuehlbetriebSchreiben is not null;

    public bool KuehlungAn => KuehlschalterDa
        ? _parameter.Kuehlbetrieb
        : _daten.Kaeltebereich.Kuehlbetrieb;

    private bool KaeltebereichSichtbar => IdProjekt > 0 && KuehlungAn;

    /// <summary>
    /// While cooling is off and the cooling section has content, the line states what is inactive
    /// instead of the general effect text.
    /// </summary>
    private string KuehlWirkungszeile => KuehlungAn || _daten.Kaeltebereich.Leer
        ? Res.SIMKONF_GEB_KUEHL_WIRKUNG
        : KaelteAusText;

    /// <summary>
    /// Shown only when a fleet exists and the design dialog can be opened.
    /// </summary>
    private bool FlottengrenzenSichtbar =>
        _daten.Stromspeicherstand.FlotteSteht && Dienste?.AuslegungOeffnen is not null;

    private string FlottengrenzenZeile => string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_NETZ_FLOTTE,
        GrenzeKw(_daten.Stromspeicherstand.NetzbezugGrenzeKw),
        GrenzeKw(_daten.Stromspeicherstand.EinspeisegrenzeKw));

    /// <summary>
    /// Example: 12.345 gives "12.35 kW" and 150 gives "150 kW" (decimal sign per culture); null
    /// gives the no-limit text.
    /// </summary>
    private static string GrenzeKw(double? kw) => kw is { } k
        ? k.ToString("0.##", CultureInfo.CurrentCulture) + " kW"
        : Res.SIMKONF_NETZ_FLOTTE_KEINE;

    private string KaelteAusText
    {
        get
        {
            var k = _daten.Kaeltebereich;
            var maschinen = k.Erzeuger.Count(z => z.Art == KaelteStufe.Kaeltemaschine);
            var wps = k.Erzeuger.Count(z => z.Art == KaelteStufe.Waermepumpe);
            var speicher = k.Kaeltespeicher.Count;
            // When no chillers, heat pumps or cold storage units are present, the empty-section
            // text is shown instead of the counts.
            return maschinen + wps + speicher == 0
                ? Res.SIMKONF_KAELTE_AUS_LEER
                : string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_AUS, maschinen, wps, speicher);
        }
    }

    private string KaelteFolgeText
    {
        get
        {
            // When the project data carries no order, the default order free cooling, cold
            // storage, heat pump, chiller is listed.
            var folge = _daten.Kaeltebereich.Folge.Count > 0
                ? _daten.Kaeltebereich.Folge
                : (KaelteStufe[])
                [
                    KaelteStufe.FreieKuehlung,
                    KaelteStufe.Kaeltespeicher,
                    KaelteStufe.Waermepumpe,
                    KaelteStufe.Kaeltemaschine,
                ];
            return string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_FOLGE,
                string.Join(", ", folge.Select(StufeText)));
        }
    }

    /// <summary>
    /// Any stage not matched above, chillers included, gets the chiller text.
    /// </summary>
    private static string StufeText(KaelteStufe s) => s switch
    {
        KaelteStufe.FreieKuehlung => Res.SIMKONF_KAELTE_STUFE_FREI,
        KaelteStufe.Kaeltespeicher => Res.SIMKONF_KAELTE_STUFE_SPEICHER,
        KaelteStufe.Waermepumpe => Res.SIMKONF_KAELTE_STUFE_WP,
        _ => Res.SIMKONF_KAELTE_STUFE_KM,
    };

    /// <summary>
    /// A non-empty hint from the project data replaces the derived order text.
    /// </summary>
    private string KaelteHerleitung => string.IsNullOrEmpty(_daten.Kaeltebereich.FolgeHinweis)
        ? KaelteFolgeText
        : _daten.Kaeltebereich.FolgeHinweis;

    private ErzeugerKachelDaten KaelteKachel(KaelteerzeugerZeile z)
    {
        // Reordering shows when a move delegate exists and the row can move at least one way; the
        // up and down buttons additionally need unlocked data.
        var k = z.Kachel;
        var verschiebbar = Dienste?.KaelteVerschieben is not null && (z.NachVornMoeglich || z.NachHintenMoeglich);
        k.Reihenfolge = verschiebbar;
        k.AufMoeglich = verschiebbar && z.NachVornMoeglich && !_daten.Gesperrt;
        k.AbMoeglich = verschiebbar && z.NachHintenMoeglich && !_daten.Gesperrt;
        return k;
    }

    private void KaelteFolgeVerschieben(KaelteerzeugerZeile z, int richtung)
    {
        var fn = Dienste?.KaelteVerschieben;
        if (fn is null || _daten.Gesperrt) return;
        string? grund;
        // An exception is turned into its message; any non-empty reason is a refusal, which is
        // warned about without reloading.
        try { grund = fn(z.IdAnlage, richtung); }
        catch (Exception ex) { grund = ex.Message; }
        if (!string.IsNullOrEmpty(grund)) { Melden(grund, WarnStufe.Warnung); return; }
        KachelnNeuladen();
    }

    private void KaelteVorgabefolgeSetzen()
    {
        var fn = Dienste?.KaelteVorgabefolge;
        if (fn is null || _daten.Gesperrt) return;
        // An unmaintained order already is the default, so only a hint is shown and the delegate
        // is not called.
        if (!_daten.Kaeltebereich.FolgeGepflegt)
        { Melden(Res.SIMKONF_KAELTE_VORGABE_GILT, WarnStufe.Hinweis); return; }
        string? grund;
        try { grund = fn(); }
        catch (Exception ex) { grund = ex.Message; }
        if (!string.IsNullOrEmpty(grund)) { Melden(grund, WarnStufe.Warnung); return; }
        KachelnNeuladen();
    }

    private string? FreieKuehlungText
    {
        get
        {
            var zeilen = _daten.Kaeltebereich.FreieKuehlung;
            // Returns null rather than empty text when there are no free cooling rows.
            return zeilen.Count == 0
                ? null
                : string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_FREI,
                    string.Join(", ", zeilen.Select(f => string.Format(CultureInfo.CurrentCulture,
                        f.VorAllenErzeugern ? Res.SIMKONF_KAELTE_FREI_VORN : Res.SIMKONF_KAELTE_FREI_PLATZ,
                        f.Bezeichner))));
        }
    }

    /// <summary>
    /// Chillers need the load and save delegates on Dienste; heat pumps need load, save and cooling
    /// inputs on Parameter and a positive plant id.
    /// </summary>
    private bool KaelteKonfigurierbar(KaelteerzeugerZeile z) => z.Art == KaelteStufe.Kaeltemaschine
        ? Dienste?.KaeltemaschineKonfigurationLaden is not null && Dienste.KaeltemaschineKonfigurationSpeichern is not null
        : Parameter?.WaermepumpeKonfigurationLaden is not null && Parameter.WaermepumpeKonfigurationSpeichern is not null
            && Parameter.WaermepumpeKuehlGaben is not null && z.IdAnlage > 0;

    /// <summary>
    /// Builds the per-row cooling details as a render fragment with fixed sequence numbers, as
    /// Blazor's diffing expects. It adds up to three hints (heat pump outside the heat cascade,
    /// blocking reason while cooling is off, count when one entry covers several plants). Then it
    /// adds key figures with the configure button, or the button alone.
    /// </summary>
    private Microsoft.AspNetCore.Components.RenderFragment<KaelteerzeugerZeile> KaelteParameter => z => __b =>

        {
            __b.OpenElement(966, "div");

            __b.AddAttribute(967, "class", "epos-simkonfig-kaelte-parameter");

            if (z.Art == KaelteStufe.Waermepumpe && !z.InWaermekaskade)
            {
                __b.OpenElement(968, "p");

                __b.AddAttribute(969, "class", "epos-simkonfig-hinweis epos-simkonfig-kaelte-kaskade");

                __b.AddContent(970, Res.SIMKONF_KAELTE_NICHT_KASKADE);

                __b.CloseElement();
            }

            if (!z.Kuehlbetrieb && !string.IsNullOrEmpty(z.Sperrgrund))
            {
                __b.OpenElement(971, "p");

                __b.AddAttribute(972, "class", "epos-simkonfig-hinweis epos-simkonfig-kaelte-sperrgrund");

                __b.AddContent(973, z.Sperrgrund);

                __b.CloseElement();
            }

            if (z.AnlagenJeKopie > 1)
            {
                __b.OpenElement(974, "p");

                __b.AddAttribute(975, "class", "epos-simkonfig-hinweis");

                __b.AddContent(976, string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_GILT_FUER, z.AnlagenJeKopie));

                __b.CloseElement();
            }

            var wpKennzahl = z.Art == KaelteStufe.Waermepumpe ? WpStand(z.IdAnlage)
                : z.Art == KaelteStufe.Kaeltemaschine ? ErzStand(z.IdAnlage) : null;
            var knopf = KaelteKonfigurierbar(z) ? KaelteKonfigKnopf(z) : null;

            if (wpKennzahl is not null) __b.AddContent(977, WpKennzeileUndKnopf((wpKennzahl, knopf)));

            else if (knopf is not null) __b.AddContent(978, knopf);

            __b.CloseElement();
             };

    private Microsoft.AspNetCore.Components.RenderFragment<KaelteerzeugerZeile> KaelteKonfigKnopf => z => __b2 =>

        {
            __b2.OpenElement(979, "button");

            __b2.AddAttribute(980, "type", "button");

            __b2.AddAttribute(981, "class", "epos-knopf epos-simkonfig-konfigknopf epos-simkonfig-kaelte-konfigknopf");

            // The button stays disabled while the configuration is locked.
            __b2.AddAttribute(982, "disabled", _daten.Gesperrt);

            __b2.AddAttribute(983, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => KaelteKonfigurieren(z)));

            __b2.AddContent(984, BtnKonfigurationText);

            __b2.CloseElement();
             };

    private void KaelteKonfigurieren(KaelteerzeugerZeile z)
    {
        if (z.Art == KaelteStufe.Kaeltemaschine)
        {
            // When the dialog for this specific chiller cannot be opened, the general chiller view
            // opens instead.
            if (!KaeltemaschineKonfigurationOeffnen(z.IdAnlage)) KaeltemaschinenOeffnen();
        }
        else WpKuehlKonfigurationOeffnen(z);
    }

    private void KuehlbetriebWpSetzen(KaelteerzeugerZeile z, bool an)
    {
        // Only heat pumps with a write delegate on unlocked data are switched.
        if (z.Art != KaelteStufe.Waermepumpe || Dienste?.KuehlbetriebWpSchreiben is null || _daten.Gesperrt) return;
        var grund = KuehlbetriebWpGrund(z, an);
        if (!string.IsNullOrEmpty(grund)) { Melden(grund, WarnStufe.Warnung); return; }
        KachelnNeuladen();
    }

    private string? KuehlbetriebWpGrund(KaelteerzeugerZeile z, bool an)
    {
        var fn = Dienste?.KuehlbetriebWpSchreiben;
        if (fn is null) return Res.KI_SIM_KEIN_SCHREIBWEG;
        string ergebnis;
        // Switching on with a known blocking reason reports that reason without calling the
        // delegate; switching off always calls it. A null or empty result means success, and
        // anything else is wrapped in the heat pump error text.
        if (an && !string.IsNullOrEmpty(z.Sperrgrund)) ergebnis = z.Sperrgrund;
        else try { ergebnis = fn(z.IdGeraet, an) ?? ""; } catch (Exception e) { ergebnis = e.Message; }
        return string.IsNullOrEmpty(ergebnis) ? null : string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_WP_FEHLER, ergebnis);
    }

    /// <summary>
    /// Returns null on success, or when the pump already is in the requested state even if the data
    /// is locked; otherwise returns the unknown-id text, the lock reason or the write error, in
    /// that order.
    /// </summary>
    public string? KiKuehlbetriebWpSetzen(int idAnlage, bool an)
    {
        var z = _daten.Kaeltebereich.Erzeuger
            .FirstOrDefault(e => e.IdAnlage == idAnlage && e.Art == KaelteStufe.Waermepumpe);
        if (z is null) return string.Format(CultureInfo.CurrentCulture, Res.KI_DLG_SIM_KUEHL_WP_UNBEKANNT, idAnlage);
        if (z.Kuehlbetrieb == an) return null;
        if (_daten.Gesperrt) return _daten.Sperrgrund;
        var grund = KuehlbetriebWpGrund(z, an);
        if (grund is not null) return grund;
        KachelnNeuladen();
        KiZeichnen();
        return null;
    }

    private void KaelteDezentralBearbeiten(KaelteDezentralAnzeige z)
    {
        var fn = Dienste?.KaelteDezentralBearbeiten;
        if (fn is null || _daten.Gesperrt) return;
        string grund;
        // KaelteDezentralNachzug is handed over as the completion callback, so the immediate
        // result only covers failures to start the edit.
        try { grund = fn(z.Profil, z.IdZuordnung, KaelteDezentralNachzug) ?? ""; }
        catch (Exception ex) { grund = ex.Message; }
        if (!string.IsNullOrEmpty(grund))
            Melden(string.Format(CultureInfo.CurrentCulture, Res.SIMKONF_KAELTE_DEZ_MSG_FEHLER, z.Bezeichner, grund), WarnStufe.Warnung);
    }

    /// <summary>
    /// The completion may arrive outside the render cycle, hence InvokeAsync; the tiles are
    /// reloaded before any reason is reported.
    /// </summary>
    private void KaelteDezentralNachzug(string? grund) => _ = InvokeAsync(() =>
    {
        KachelnNeuladen();
        if (!string.IsNullOrEmpty(grund))
            Melden(grund, WarnStufe.Warnung);
        KiZeichnen();
        StateHasChanged();
    });

    private bool GebaeudedialogDa => Dienste?.GebaeudeDialogGaben is not null;

    public IReadOnlyDictionary<string, object>? GebaeudedialogGaben => _gebaeudeGaben;

    /// <summary>
    /// Reads the section that GebaeudedialogOeffnen stored under "StartReiter"; empty when no
    /// dialog is open.
    /// </summary>
    public string GebaeudedialogBereich =>
        _gebaeudeGaben is not null && _gebaeudeGaben.TryGetValue("StartReiter", out var z) && z is string s ? s : "";

    /// <summary>
    /// With a dialog path, only rows without a project copy are blocked. Without one, the data's
    /// own reason is used, or the generic no-dialog text when that is empty.
    /// </summary>
    private string? AnlageSperre(GebaeudeKonfigZeile z) =>
        GebaeudedialogDa
            ? (z.HatProjektkopie ? null : Res.SIMKONF_GEB_OHNE_KOPIE)
            : _daten.Gebaeude.DialogSperrgrund.Length > 0 ? _daten.Gebaeude.DialogSperrgrund : Res.SIMKONF_GEB_ANL_OHNE_DIALOG;

    private void AnlageOeffnen(GebaeudeKonfigZeile z)
    {
        if (_daten.Gesperrt) return;
        // Without a dialog path the blocking reason is shown as a hint instead of opening
        // anything.
        if (!GebaeudedialogDa) { _gebaeudeMeldung = AnlageSperre(z) ?? ""; _gebaeudeMeldungStufe = WarnStufe.Hinweis; return; }
        GebaeudedialogOeffnen(z, "anlage");
    }

    private void GebaeudedialogOeffnen(GebaeudeKonfigZeile z, string bereich)
    {
        var fn = Dienste?.GebaeudeDialogGaben;
        if (fn is null || _daten.Gesperrt) return;
        _gebaeudeMeldung = "";
        if (!z.HatProjektkopie) { _gebaeudeMeldung = Res.SIMKONF_GEB_OHNE_KOPIE; return; }
        IReadOnlyDictionary<string, object>? gaben;
        try { gaben = fn(z.IdZ); }
        catch (Exception ex) { _gebaeudeMeldung = ex.Message; return; }
        if (gaben is null) { _gebaeudeMeldung = Res.SIMKONF_GEB_OHNE_KOPIE; return; }
        // Copies the dialog inputs and adds "StartReiter" so the dialog opens on the requested
        // section. A non-null _gebaeudeGaben marks the dialog as open, which StartBlattAnwenden
        // checks.
        _gebaeudeGaben = new Dictionary<string, object>(gaben) { ["StartReiter"] = bereich };
    }

    private void GebaeudedialogFertig(bool gespeichert)
    {
        // Closing always clears the inputs; data is only reloaded when the dialog saved.
        _gebaeudeGaben = null;
        if (!gespeichert) return;
        KachelnNeuladen();
        KiZeichnen();
    }

    private void GebaeudeAuswaehlen()
    {
        var fn = Dienste?.GebaeudeAuswahlOeffnen;
        if (fn is null || _daten.Gesperrt || IdProjekt <= 0) return;
        _gebaeudeMeldung = "";
        string? grund;
        try { grund = fn(GebaeudeAuswahlNachzug); }
        catch (Exception ex) { grund = ex.Message; }
        if (!string.IsNullOrEmpty(grund)) _gebaeudeMeldung = grund;
    }

    private string AnlagenSperrgrund => _daten.AnlagenSperrgrund.Length > 0
        ? _daten.AnlagenSperrgrund
        : Res.SIMKONF_ANL_OHNE_WEG;

    private void AnlagenOeffnen(AnlagenEinstieg einstieg)
    {
        if (_daten.Gesperrt || IdProjekt <= 0) return;
        var fn = Dienste?.AnlagenOeffnen;
        // A missing delegate is a hint; text returned by the delegate or an exception is shown as
        // an error.
        if (fn is null) { _anlagenMeldungStufe = WarnStufe.Hinweis; _anlagenMeldung = AnlagenSperrgrund; return; }
        _anlagenMeldung = "";
        string nachzug;
        try { nachzug = fn(einstieg.Art, AnlagenNachzug) ?? ""; }
        catch (Exception ex) { nachzug = ex.Message; }
        if (!string.IsNullOrEmpty(nachzug)) { _anlagenMeldungStufe = WarnStufe.Fehler; _anlagenMeldung = nachzug; }
    }

    private void AnlagenNachzug(string? grund) => _ = InvokeAsync(() =>
    {
        KachelnNeuladen();
        // The error stage is set even when grund is null, in which case the message is empty.
        _anlagenMeldungStufe = WarnStufe.Fehler;
        _anlagenMeldung = grund ?? "";
        KiZeichnen();
        StateHasChanged();
    });

    private void KlimaregionOeffnen()
    {
        if (IdProjekt <= 0) return;
        Dienste?.KlimaregionOeffnen?.Invoke();
    }

    private void GebaeudeAuswahlNachzug(string? grund) => _ = InvokeAsync(() =>
    {
        KachelnNeuladen();
        _gebaeudeMeldung = grund ?? "";
        KiZeichnen();
        StateHasChanged();
    });

    public void AnlageKuehlungOeffnen()
    {
        // Prefers a row with active cooling and a project copy, then any row with a copy; with
        // neither, nothing opens.
        var z = _daten.Gebaeude.Zeilen.FirstOrDefault(g => g.KuehlungAktiv && g.HatProjektkopie)
            ?? _daten.Gebaeude.Zeilen.FirstOrDefault(g => g.HatProjektkopie);
        if (z is not null) AnlageOeffnen(z);
    }

    private void StartBlattAnwenden()
    {
        // Each distinct StartBlatt value (ordinal comparison) is applied once, so repeated
        // parameter updates do not reopen the dialog. The cooling plant only opens if no building
        // dialog is already open.
        if (string.Equals(StartBlatt, _startBlattAngewandt, StringComparison.Ordinal)) return;
        _startBlattAngewandt = StartBlatt;
        if (string.Equals(StartBlatt, BLATT_ANLAGE_KUEHLUNG, StringComparison.Ordinal)
            && _gebaeudeGaben is null)
            AnlageKuehlungOeffnen();
    }

    /// <summary>
    /// The chiller configuration counts as open exactly while _kmArbeit is set.
    /// </summary>
    public bool KaeltemaschineKonfigurationOffen => _kmArbeit is not null;

    public bool WpKuehlKonfigurationOffen => _wpKuehlArbeit is not null;
}
