/*
 * Holds the state and view data of a Blazor dialog for hot-water draw profiles. The host supplies
 * almost all behaviour as delegate parameters: preview, checks, yearly series, measurement
 * comparison, calibration and saving of profile sets. OnInitialized works from Daten.Eingabe,
 * selects the first zone and can prepare a jump to the calendar card. After rendering, the dialog
 * moves focus or scrolls through a JavaScript module. The computed properties turn the selected
 * zone, the catalog and the latest preview into display texts, and show "–" whenever the preview
 * is missing or no longer current. Dispose cancels pending debounce, yearly-series and calibration
 * work.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// ADR-0060/0062/0120: Dialogansicht fuer Zapfprofile - WW-Zonen aus Nutzungsart,
/// Bezugsmenge und Niveau.
/// </summary>
public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    [Parameter] public Func<ZapfprofilEingabeDaten, ZapfprofilVorschauDaten>? Vorschau { get; set; }

    /// <summary>
    /// ADR-0118: geordnete Jahreswerte fuer die saisonale Vorschaukontrolle.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, CancellationToken, Task<ZapfprofilVorschauDaten>>? Jahresreihe { get; set; }

    [Parameter] public Func<ZapfprofilEingabeDaten, IReadOnlyList<ZapfprofilMeldung>>? Pruefen { get; set; }

    /// <summary>
    /// ADR-0062: Ausleger-Gaben pro Zonenreiter.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, bool, IReadOnlyDictionary<string, object>>? AuslegungGaben { get; set; }

    [Parameter] public Func<int, int?, IReadOnlyDictionary<string, object>>? TagesgangGaben { get; set; }

    [Parameter] public Func<int, IReadOnlyDictionary<string, object>>? KategorienGaben { get; set; }

    /// <summary>
    /// ADR-0062/Befund 17: laufendes Katalogwerk ohne Neuladen der Seite.
    /// </summary>
    [Parameter] public Func<ZapfprofilKatalogstandDaten>? Katalogstand { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? TyptagGaben { get; set; }

    /// <summary>
    /// ADR-0070/0078: Menge und Gaben der Berichtigungstabellen.
    /// </summary>
    [Parameter] public int BerichtigungZahl { get; set; } = 1;

    /// <summary>
    /// ADR-0070/0078: Menge und Gaben der Berichtigungstabellen.
    /// </summary>
    [Parameter] public Func<IReadOnlyDictionary<string, object>>? BerichtigungGaben { get; set; }

    /// <summary>
    /// ADR-0126: Texte der Tabellenueberschriften aus dem Programm.
    /// </summary>
    [Parameter] public TwwBerichtigungTexte? BerichtigungTexte { get; set; }

    [Parameter] public bool NormteilOffen { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? NormteilGaben { get; set; }

    /// <summary>
    /// ADR-0126: Texte der Tabellenueberschriften aus dem Programm.
    /// </summary>
    [Parameter] public TwwNormteilTexte? NormteilTexte { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? MessreihenGaben { get; set; }

    /// <summary>
    /// ADR-0125: Messwertreihen zum Zapfprofil.
    /// </summary>
    [Parameter] public Func<TwwMessreihenstandDaten>? Messreihen { get; set; }

    /// <summary>
    /// ADR-0118: Messwertreihe im Zeitprofil abgleichen.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, string, CancellationToken, Task<ZapfprofilMessvergleichDaten>>? Messvergleich { get; set; }

    /// <summary>
    /// ADR-0125: Kalibrierschritt.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, string, int, CancellationToken, Task<ZapfprofilMesskalibrierungDaten>>? Messkalibrierung { get; set; }

    [Parameter] public Func<ZapfprofilEingabeDaten, string, int, ZapfprofilVorschlagDaten>? Kalibriervorschlag { get; set; }

    [Parameter] public Func<ZapfprofilEingabeDaten, string, int, ZapfprofilVorschlagErgebnisDaten>? VorschlagUebernehmen { get; set; }

    [Parameter] public Func<ZapfprofilEingabeDaten, ZapfprofilSchaetzhilfeDaten>? Ladevorschlag { get; set; }

    [Parameter] public Func<ZapfprofilEingabeDaten, ZapfprofilAuslegungKurzDaten>? Auslegungskurz { get; set; }

    /// <summary>
    /// ADR-0119: Profilsatzvorschau.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzVorschauDaten>? ProfilsatzVorschau { get; set; }

    /// <summary>
    /// ADR-0119: Profilsatz im Katalog speichern.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, string, string, string, bool, ZapfprofilProfilsatzErgebnis>? ProfilsatzKatalog { get; set; }

    /// <summary>
    /// ADR-0119: Profilsatz im Projekt speichern.
    /// </summary>
    [Parameter] public Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzErgebnis>? ProfilsatzProjekt { get; set; }

    [Parameter] public EventCallback<ZapfprofilProfilsatzErgebnis> ProjektzeileAngelegt { get; set; }

    [Parameter] public EventCallback<ZapfprofilErgebnisDaten> Geschlossen { get; set; }

    [Parameter] public EventCallback UebergabeBereit { get; set; }

    /// <summary>Resultat der letzten Kalibrierung.</summary>
    public string Kalibrierstatus => _kalibrierstatus;

    /// <summary>
    /// Each of these Offen flags is derived from whether the matching Gaben dictionary is set, so a
    /// non-null dictionary means the panel is shown.
    /// </summary>
    public bool AuslegungOffen => _auslegungGaben != null;
    public bool TagesgangOffen => _tagesgangGaben != null;
    public bool KategorienOffen => _kategorienGaben != null;
    public IReadOnlyList<ZapfprofilNutzungsartDaten> KatalogAktuell => Katalogliste;
    public bool AuslegungStochastisch => _auslegungStochastisch;
    public ZapfprofilStufe Stufe => _stufe;
    public ZapfprofilEingabeDaten Eingabe => _eingabe;
    public ZapfprofilVorschauDaten? AktuelleVorschau => _vorschau;
    public string OkMeldung => _okMeldung;
    public string Hinweis => _hinweis;
    public string AktiverReiter => _reiter;
    /// <summary>
    /// True while a yearly-series run is held in _jahresreihe, meaning that field is non-null.
    /// </summary>
    public bool JahresreiheLaeuft => _jahresreihe != null;
    public ZapfprofilVorschauDaten? StochastikErgebnis => _stochastik;

    protected override void OnInitialized()
    {
        // A missing Eingabe is replaced by a fresh default instance before Kopie is called, so
        // _eingabe is never null afterwards.
        _eingabe = (Daten.Eingabe ?? new()).Kopie();
        _stufe = ZapfprofilStufe.Einfach;
        _vorschau = Daten.Vorschau;
        // A preview passed in with the data counts as current until an edit marks it stale.
        // Zonenwert and the share and sum texts depend on this flag.
        _vorschauAktuell = _vorschau != null;
        // Selects the first zone, or -1 when there are none. Gewaehlte turns -1 into null, which
        // the summaries treat as "no zone".
        _wahl = _eingabe.Zonen.Count > 0 ? 0 : -1;
        MessreihenLaden();
        // The calendar start anchor only takes effect when a zone exists. It switches to expert
        // level (option value 2), opens the calendar card and defers the scroll to the first
        // render, because the DOM does not exist yet.
        if (StartAnker == START_ANKER_KALENDER && _wahl >= 0)
        {
            StufeWaehlen(2);
            _offeneKarten.Add(METHODE_KALENDER);
            _ankerSprungNoetig = true;
        }
        // Registers this form for the assistant with a view callback and hooks. The returned
        // registration is released in Dispose.
        _kiMaske = KiMaskenanmeldung.Fuer<ZapfprofilKiSicht>(
            "Form_Zapfprofil", () => KiSicht(), KiHaken());
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // These two calls run after every render, unlike the first-render block below.
        StatusNachziehen();
        await WeitereFokusNachziehen();

        // Each one-shot flag is cleared before the await, so a re-render triggered during the call
        // does not focus twice.
        if (_wurzelFokusNoetig)
        {
            _wurzelFokusNoetig = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }
        if (_fokusNutzungsart)
        {
            _fokusNutzungsart = false;
            await NutzungsartFokussieren();
        }
        // Both conditions must hold: the framework reports the first render and the dialog has not
        // yet done its initial focus.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // Von der Vergabemaske hergeholt, das Profil steht schon:
        // nicht an den Anfang springen, zum berechneten Bedarf.
        if (_ankerSprungNoetig)
        {
            _ankerSprungNoetig = false;
            // When the anchor was brought into view, the method returns without focusing the root.
            // Otherwise it falls through to the root focus, as on a normal start.
            if (await AnkerInSicht(ANKER_KALENDER))
            {
                return;
            }
        }
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// ADR-0077: Spruenge des Zapfprofils bleiben im Kasten.
    /// </summary>
    private async Task<bool> AnkerInSicht(string anker)
    {
        // Any exception from the module import or the call yields false, so the caller falls back
        // to focusing the root element.
        try
        {
            // The module reference is disposed at the end of the block by await using. A fresh
            // import happens on every call.
            await using var modul = await Js.InvokeAsync<IJSObjectReference>(
                "import", "./_content/EPOS.UI/epos-sprung.js");
            return modul != null
                && await modul.InvokeAsync<bool>(
                    "ankerInSicht", ".epos-zapfprofil", anker);
        }
        catch (Exception)
        {
            return false;
        }
    }

    private async Task NutzungsartFokussieren()
    {
        try
        {
            await using var modul = await Js.InvokeAsync<IJSObjectReference>(
                "import", "./_content/EPOS.UI/epos-sprung.js");
            if (modul != null)
            {
                // Focuses the first enabled select in the marked row inside the zone fields
                // container. Failures are swallowed because focus is only a convenience.
                await modul.InvokeVoidAsync("feldFokus", _zonenfelder,
                    "tr.epos-zeile--markiert select:not([disabled])");
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Releases the assistant registration and stops pending debounce, yearly-series and
    /// calibration work, so no continuation touches the component after disposal.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
        EntprellungAbbrechen();
        JahresreiheVerwerfen();
        KalibrierLaufVerwerfen();
    }

    // ---- Ansichtsdaten ------------------------------

    private string Titel
    {
        get
        {
            var projekt = Daten.Kontext?.Projekt;
            // Uses the project-specific title only when a project name is present.
            return string.IsNullOrEmpty(projekt)
                ? Texte.Titel : Format(Texte.TitelProjekt, projekt);
        }
    }

    /// <summary>ADR-0062: Ankerdaten statt eingetippter IDs.</summary>
    private string Kontexttext
    {
        get
        {
            var k = Daten.Kontext ?? new ZapfprofilKontextDaten();
            // Joins only non-blank parts. For example, Projekt "A", a null Klimaregion and
            // Kalender "K" give "A · K".
            var teile = new[] { k.Projekt, k.Klimaregion, k.Kalender, k.Bilanzgrenze }
                .Where(t => !string.IsNullOrWhiteSpace(t));
            return string.Join(" · ", teile);
        }
    }

    /// <summary>ADR-0062: zwei Stufen statt des Reglertrios.</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Stufen => new[]
    {
        (0, Texte.StufeEinfach),
        (2, Texte.StufeExperte),
    };
    /// <summary>
    /// Any level other than Einfach counts as expert. The offered values are 0 and 2, and
    /// OnInitialized selects 2 directly.
    /// </summary>
    private bool AbExperte => _stufe != ZapfprofilStufe.Einfach;
    private IReadOnlyList<(int Wert, string Anzeige)> Rechenwege => new[]
    {
        (0, Texte.OptionDeterministisch),
        (1, Texte.OptionStochastisch),
    };
    /// <summary>
    /// Values 1 to 3 match the numeric Niveau values that NiveauHinweis casts to int.
    /// </summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Niveaus => new[]
    {
        (1, Texte.NiveauNiedrig), (2, Texte.NiveauMittel), (3, Texte.NiveauHoch),
    };

    /// <summary>Ausgewaehlte WW-Zone.</summary>
    private ZapfprofilZoneDaten? Gewaehlte =>
        _wahl >= 0 && _wahl < _eingabe.Zonen.Count ? _eingabe.Zonen[_wahl] : null;

    /// <summary>ADR-0062: Nutzungsart samt Bezugsgroesse und Herkunft.</summary>
    private ZapfprofilNutzungsartDaten? Nutzungsart(int id) =>
        id > 0 ? Katalogliste.FirstOrDefault(n => n.Id == id) : null;

    /// <summary>
    /// Prefers the live catalog state when one has been loaded and falls back to the catalog passed
    /// in with Daten.
    /// </summary>
    private List<ZapfprofilNutzungsartDaten> Katalogliste =>
        _katalogstand?.Katalog ?? Daten.Katalog;
    private List<ZapfprofilKatalogeintragDaten> Tagesgangsatzliste =>
        _katalogstand?.Tagesgangsaetze ?? Daten.Tagesgangsaetze;

    /// <summary>
    /// ADR-0120: der Ansatz erscheint im Kurztext,
    /// die Nummer faellt weg.
    /// </summary>
    private static string Eintragstext(ZapfprofilNutzungsartDaten n) =>
        string.IsNullOrEmpty(n.Bezugsgroesse) ? n.Name : $"{n.Name} · {n.Bezugsgroesse}";

    /// <summary>
    /// ADR-0062: der vorhandene Eintrag bleibt waehlbar, damit beim Oeffnen nichts
    /// stillschweigend bereinigt wird.
    /// </summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Nutzungsarten
    {
        get
        {
            // If the selected zone refers to a usage id missing from the catalog, a placeholder
            // "#id" is appended. For example, id 17 becomes "#17", so the select keeps its value
            // instead of silently resetting it.
            var liste = Katalogliste
                .Select(n => (n.Id, Eintragstext(n))).ToList();
            var zone = Gewaehlte;
            if (zone != null && zone.IdNutzungsart > 0
                && liste.All(e => e.Id != zone.IdNutzungsart))
            {
                liste.Add((zone.IdNutzungsart, "#" + zone.IdNutzungsart.ToString(CultureInfo.InvariantCulture)));
            }
            return liste;
        }
    }

    /// <summary>ADR-0062: gesperrte Nutzungsarten fuer den Programmlauf.</summary>
    private IReadOnlyCollection<int> GesperrteNutzungsarten =>
        Katalogliste.Where(n => !n.Waehlbar).Select(n => n.Id).ToList();

    /// <summary>
    /// Shows only the first blocked entry that has a non-empty reason, or an empty string when
    /// there is none.
    /// </summary>
    private string SperrhinweisNutzungsart =>
        Katalogliste.FirstOrDefault(n => !n.Waehlbar && n.Sperrgrund.Length > 0)?.Sperrgrund ?? "";

    private string NutzungsartName(int id) => Nutzungsart(id)?.Name ?? "";

    /// <summary>
    /// ADR-0120: Katalogbezug und Einheit der Bezugsmenge.
    /// </summary>
    private string Bezugstext(ZapfprofilZoneDaten z)
    {
        // A zone without a reference amount gets no text at all, not even a unit.
        if (z.Bezugsmenge is not { } bezug)
        {
            return "";
        }
        var einheit = Nutzungsart(z.IdNutzungsart)?.Bezugsgroesse ?? "";
        // The format keeps at most two decimals, so 3.456 becomes "3.46" and 12.0 becomes "12".
        // The decimal separator follows the current culture.
        var menge = bezug.ToString("0.##", CultureInfo.CurrentCulture);
        return einheit.Length == 0 ? menge : $"{menge} {einheit}";
    }

    /// <summary>ADR-0062: Herkunft, Stand und Katalogversion.</summary>
    private static string Herkunftstext(ZapfprofilNutzungsartDaten n) =>
        string.Join(" · ",
            new[] { n.Herkunft, n.Status, n.Katalogversion }.Where(t => !string.IsNullOrWhiteSpace(t)));

    /// <summary>ADR-0062: Empfehlung, Auswahl bleibt frei.</summary>
    private string NiveauHinweis(ZapfprofilZoneDaten z, ZapfprofilNutzungsartDaten n)
    {
        // Niveau 1 to 3 maps to index 0 to 2 of the per-level demand values. For example, Niveau 2
        // reads werte[1]. A missing array or an out-of-range index gives no hint.
        int idx = (int)z.Niveau - 1;
        var werte = n.BedarfJeNiveauKwhJeEinheitTag ?? Array.Empty<double>();
        if (idx < 0 || idx >= werte.Length)
        {
            return "";
        }
        // FirstOrDefault on a tuple list returns a default tuple with a null Anzeige, hence the
        // fallback to an empty string.
        var niveau = Niveaus.FirstOrDefault(e => e.Wert == (int)z.Niveau).Anzeige ?? "";
        return Format(Texte.HinweisNiveauVorgabe, niveau, werte[idx].ToString("N1", CultureInfo.CurrentCulture), n.Einheit);
    }

    // ---- Zonenzeilen, ein Wert je Zone ---------------

    private string Zonenwert(int index)
    {
        // The order matters: incomplete zones show their own text even when a preview exists.
        // After that, a stale or missing preview shows "–", and finally the zone value is matched
        // by Position against the zone index.
        if (IstUnvollstaendig(index))
        {
            return Texte.ZoneUnvollstaendig;
        }
        if (!_vorschauAktuell || _vorschau == null)
        {
            return "–";
        }
        var z = _vorschau.Zonen.FirstOrDefault(z => z.Position == index);
        if (z == null)
        {
            return "–";
        }
        var wert = Mwh(z.JahresbedarfZapfungKwh);
        // A rejected zone still shows its value, with the rejection label appended.
        return z.Abgelehnt ? wert + " · " + Texte.KennzahlAbgelehnt : wert;
    }

    /// <summary>
    /// The sum, like the column header below, is shown only while the preview is current.
    /// </summary>
    private string Zonensumme =>
        _vorschauAktuell && _vorschau?.Summe is { } s
            ? Mwh(s.Kennzahlen.JahresbedarfZapfungKwh) : "–";

    private string ZonensummeKopf =>
        _vorschauAktuell && _vorschau?.Summe is { } s
            ? Format(Texte.GruppeZonenSumme, Mwh(s.Kennzahlen.JahresbedarfZapfungKwh)) : "";

    private ZapfprofilZonenangabenDaten AngabenVon(ZapfprofilZoneDaten z) =>
        z.Angaben ?? _leereAngaben;

    /// <summary>
    /// Uses the edited building data first, then the default building from Daten, then an empty
    /// instance, so callers never see null.
    /// </summary>
    private ZapfprofilGebaeudeDaten G => _eingabe.Gebaeude ?? Daten.GebaeudeVorgabe ?? _leeresGebaeude;

    private ZapfprofilZonenwertDaten? Zonenwertdaten(int index) =>
        _vorschauAktuell && _vorschau != null
            ? _vorschau.Zonen.FirstOrDefault(z => z.Position == index)
            : null;

    private string Zonenanteil(int index) =>
        !IstUnvollstaendig(index) && Zonenwertdaten(index) is { Anteil: { } anteil }
            ? Prozent(anteil)
            : "–";
    /// <summary>
    /// This is not a computed sum. It shows 100 percent whenever at least one zone in the current
    /// preview carries a share.
    /// </summary>
    private string Zonenanteilsumme =>
        !_vorschauAktuell || _vorschau == null || !_vorschau.Zonen.Any(z => z.Anteil != null)
            ? "–"
            : Prozent(1.0);

    /// <summary>
    /// Incomplete zones and zones without a preview entry or method show "–". Unknown enum values
    /// fall to the default arm.
    /// </summary>
    private string Zonenrechenweg(int index) =>
        IstUnvollstaendig(index) ? "–"
        : Zonenwertdaten(index)?.Rechenweg is { } rechenweg
            ? rechenweg switch
            {
                ZapfprofilZonenrechenweg.Katalog => Texte.RechenwegKatalog,
                ZapfprofilZonenrechenweg.Manuell => Texte.RechenwegManuell,
                ZapfprofilZonenrechenweg.Messwert => Texte.RechenwegMesswert,
                ZapfprofilZonenrechenweg.Abgelehnt => Texte.KennzahlAbgelehnt,
                _ => "–",
            } : "–";

    // ---- Zusammenfassungskarten -----------------------
    private bool KarteOffen(string karte)
    {
        return _offeneKarten.Contains(karte);
    }

    /// <summary>
    /// Opening adds the card key to _offeneKarten and closing removes it. KarteOffen only tests
    /// membership.
    /// </summary>
    private void KarteSetzen(string karte, bool offen)
    {
        if (offen)
        {
            _offeneKarten.Add(karte);
            return;
        }
        _offeneKarten.Remove(karte);
    }

    /// <summary>
    /// Der Jahresgang tritt am Diagramm auf, die Bedarfsquellen am
    /// Nutzungsartrahmen, die Auslegung am Projektrahmen.
    /// </summary>
    public bool KarteIstOffen(string karte) => KarteOffen(karte);

    private string BereichMarke(ZapfprofilZoneDaten zone) => Format(Texte.GruppeZone, zone.Name);

    /// <summary>
    /// ADR-0120: nicht bindender Projekteffekt.
    /// </summary>
    private RenderFragment Wirkungsmarke(string wirkung) => __builder =>
    {
        // The sequence numbers 0 to 3 are fixed literals, as the Blazor render-tree diff requires
        // for this element.
        __builder.OpenElement(0, "span");
        __builder.AddAttribute(1, "class", "epos-zapfprofil-wirkung");
        __builder.AddAttribute(2, "title",
             Format(Texte.WirkungTitel, wirkung));
        __builder.AddContent(3, wirkung);
        __builder.CloseElement();
    };

    /// <summary>
    /// Zero own values reads as "defaults", one uses the singular text, and any other count is
    /// inserted into the plural text.
    /// </summary>
    private string EigeneWerte(int anzahl) => anzahl switch
    {
        1 => Texte.SummeEigenerWert,
        0 => Texte.SummeVorgaben,
        _ => Format(Texte.SummeEigeneWerte, anzahl),
    };

    private string BedarfZusammenfassung(ZapfprofilZoneDaten? zone,
        ZapfprofilNutzungsartDaten? art, ZapfprofilZonenangabenDaten a)
    {
        if (zone == null)
        {
            return "";
        }
        var teile = new List<string>();
        // Residential usages with a list of dwellings show the summed dwelling count, where a null
        // Anzahl counts as 0. Otherwise the persons per unit are shown if set.
        if (art?.Wohnen == true && a.Wohnungen.Count > 0)
        {
            teile.Add(Format(Texte.SummeWohnungen,
                a.Wohnungen.Sum(w => w.Anzahl ?? 0).ToString(CultureInfo.CurrentCulture)));
        }
        else if (a.PersonenJeWe is { } personen)
        {
            teile.Add(Format(Texte.SummePersonenJeWe, Wert(personen)));
        }
        teile.Add(Ansatz(Tagesbedarfshilfe, a.TagesbedarfAuto, a.TagesbedarfManuellKwh, "kWh/d"));
        // Counts how many of the two override fields are set. For example, a specific demand and a
        // draw temperature both set gives 2, which selects the plural text.
        int eigen = new double?[] { a.BedarfSpezKwhJeEinheitTag, a.ZapftemperaturC }
            .Count(w => w.HasValue);
        if (eigen > 0)
        {
            teile.Add(EigeneWerte(eigen));
        }
        // Parts that came out empty are dropped so no double separators appear.
        return string.Join(" · ", teile.Where(t => t.Length > 0));
    }

    /// <summary>
    /// The calibrated marker is appended only when the daily-demand helper reports a calibrated
    /// result.
    /// </summary>
    private string MesswertZusammenfassung(ZapfprofilZonenangabenDaten a) =>
        a.Jahresmesswert is { } messwert
            ? Zahl(messwert, "N0") + " " + Messwerteinheit(a)
                + (Tagesbedarfshilfe is { Kalibriert: true } ? " · " + Texte.AngesetztKalibriert : "")
            : Texte.SummeKeiner;

    /// <summary>
    /// Calibration takes precedence. Otherwise a set auto flag or a missing manual value both count
    /// as automatic.
    /// </summary>
    private string Ansatzart(ZapfprofilSchaetzhilfeDaten h) =>
        h.Kalibriert ? Texte.AngesetztKalibriert
        : h.Auto || h.Manuell == null ? Texte.OptionAuto : Texte.OptionManuell;

    /// <summary>
    /// Without a helper result, the raw input is shown. For example, auto false and manuell 3.0
    /// give "3.0", the passed unit and the manual label. With a helper result, its value and unit
    /// are shown instead.
    /// </summary>
    private string Ansatz(ZapfprofilSchaetzhilfeDaten? h, bool auto, double? manuell, string einheit) =>
        h == null
            ? auto || manuell == null ? Texte.OptionAuto
            : Format(Texte.SummeAngesetzt, Zahl(manuell.Value, "N1"), einheit, Texte.OptionManuell)
            : Format(Texte.SummeAngesetzt, Zahl(h.Angesetzt, "N1"), h.Einheit, Ansatzart(h));

    /// <summary>ADR-0120: Name statt Hilfe-Code.</summary>
    private string Zirkulationsmethodenname =>
        Zirkulationsmethoden.FirstOrDefault(e => e.Id == (int)G.ZirkMethode).Name ?? "";

    /// <summary>
    /// The circulation method name is added only in automatic mode, because a manual value does not
    /// use it.
    /// </summary>
    private string ZirkulationZusammenfassung =>
        Ansatz(Zirkulationshilfe, G.ZirkAuto, G.ZirkManuellKw, "kW")
            + (G.ZirkAuto ? " · " + Zirkulationsmethodenname : "");

    private string ZirkulationsgruppeZusammenfassung(ZapfprofilZonenangabenDaten a)
    {
        var teile = new List<string>();
        if (Gewaehlte != null)
        {
            teile.Add(a.Zirkulation ? Texte.SummeZirkJa : Texte.SummeZirkNein);
        }
        teile.Add(ZirkulationZusammenfassung);
        // The pipe content is listed only when it was entered, formatted with at most two decimals
        // and litres.
        if (G.LeitungsinhaltL is { } leitung)
        {
            teile.Add(Texte.LabelLeitungsinhalt + " " + Zahl(leitung, "0.##") + " l");
        }
        return string.Join(" · ", teile.Where(t => t.Length > 0));
    }

    /// <summary>
    /// A missing loading window or start hour in the building data falls back to the defaults in
    /// Daten.Vorgaben.
    /// </summary>
    private string LadeZusammenfassung =>
        Ansatz(Ladehilfe, G.LadeAuto, G.LadeManuellKw, "kW")
            + " · "
            + Format(
                Texte.SummeLadefenster,
                Wert(G.LadefensterH ?? Daten.Vorgaben.LadefensterH),
                Wert(G.LadefensterBeginnH ?? Daten.Vorgaben.LadefensterBeginnH));

    private string AuslegungZusammenfassung(ZapfprofilZonenangabenDaten a)
    {
        // The topology prefix appears only when a zone is selected, and the computed group result
        // only when GruppenergebnisDerZone finds one.
        var kopf = Gewaehlte == null ? "" : Topologiename(a.Topologie) + " · ";
        var gruppe = GruppenergebnisDerZone(a)?.Hauptergebnis;
        var berechnet = string.IsNullOrEmpty(gruppe) ? "" : gruppe + " · ";
        return kopf + berechnet + LadeZusammenfassung;
    }

    /// <summary>
    /// A group result is used only when a zone is selected, the loading helper is current and a
    /// short design exists. It is matched by the zone's topology.
    /// </summary>
    private ZapfprofilGruppenergebnisDaten? GruppenergebnisDerZone(ZapfprofilZonenangabenDaten a) =>
        Gewaehlte != null && _ladehilfeAktuell && _auslegungKurz != null
            ? _auslegungKurz.Gruppen.FirstOrDefault(g => g.Topologie == a.Topologie) : null;

    private IReadOnlyList<(int Wert, string Anzeige)> Jahresreihewege =>
    [
        (0, Texte.OptionNormJahresgang),
        (1, Texte.OptionStochastisch),
        (2, Texte.OptionTyptage),
    ];

    /// <summary>
    /// Active typical days take precedence (2). A null JahresreiheStochastisch counts as stochastic
    /// (1), and only an explicit false selects the standard yearly course (0).
    /// </summary>
    private int JahresreihewegWahl => _eingabe.TyptageAktiv
        ? 2
        : _eingabe.JahresreiheStochastisch != false ? 1 : 0;
}
