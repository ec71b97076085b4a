/*
 * Handles selection in the chiller dialog across three kinds of row: project chillers, project
 * heat pumps (Wp) and catalog rows. Choosing a project or heat-pump row clears the catalog choice,
 * and choosing a catalog row clears the project choice, so only one record is current at a time.
 * The current record decides which summary, device values, characteristic images and cost figures
 * are shown. Catalog rows can be copied into the project, and project rows give access to cost
 * dialogs and an energy-carrier card whose state is kept in `_traegerGaben`.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger;

// ArbeitsDialoge · Kälteerzeuger.
public partial class KaeltemaschineAnlageDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// With checkbox selections present, each selected key is mapped to a visible heat-pump entry
    /// in selection order, and keys without a match are dropped by `OfType`. Otherwise the single
    /// current entry is returned, or an empty list.
    /// </summary>
    private List<WpEintrag> WpZiele()
    {
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte.Select(s => SichtbareWp.FirstOrDefault(w => w.Schluessel == s))
                .OfType<WpEintrag>().ToList();
        var w = AktuellWp;
        return w == null ? [] : new List<WpEintrag> { w };
    }
    /// <summary>
    /// Same pattern for catalog rows: checked keys win, and unmatched keys are dropped. Without
    /// checks, the single chosen catalog row is returned, or nothing.
    /// </summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        if (_katalogWahl.Anzahl > 0)
            return _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>().ToList();
        return _katalogZeile != null ? new List<Katalogfilterzeile> { _katalogZeile } : [];
    }
    // Ein Klick auf die gerade gewählte Zeile rührt nichts an.
    private void ProjektZeileKlick(Zeile zeile)
    {
        // Without this guard, `ProjektZeileWaehlen` would clear the catalog state again and reload
        // the costs of the row that is already shown.
        if (zeile.Schluessel == _gewaehlt) return;
        ProjektZeileWaehlen(zeile);
    }
    private void ProjektZeileKlick(string schluessel)
    {
        if (schluessel == _gewaehlt) return;
        // The key may belong to a project row or a heat-pump row, so `Waehlen` resolves which kind
        // it is.
        Waehlen(schluessel);
    }
    private string? ProjektZeilenklasse(KaeltemaschineAnlageDialog.Listenzeile zeile)
        => zeile.Schluessel == _gewaehlt ? "epos-zeile--gewaehlt" : null;

    private Task BeiProjektTaste(KeyboardEventArgs e)
        => _zweispalten?.ProjektTasteAsync(e.Key) ?? Task.CompletedTask;
    private void BeiProjektTastenwahl(string schluessel)
        => ProjektZeileKlick(schluessel);
    private string? KatalogSperrgrund
        => SatzArt == Satzmarke.Projektsatz ? Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        // The local list and the selection model are set together so the checkboxes and
        // `KatalogZiele` stay in step.
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }
    private void KatalogKaestchenLeeren()
    {
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    private void Waehlen(string schluessel)
    {
        // Project rows are checked before heat-pump rows, so a key present in both resolves to the
        // project row; an unknown key changes nothing.
        if (Sichtbare.FirstOrDefault(z => z.Schluessel == schluessel) is { } projekt)
        {
            ProjektZeileWaehlen(projekt);
            return;
        }
        if (SichtbareWp.FirstOrDefault(w => w.Schluessel == schluessel) is { } wp)
            WpZeileWaehlen(wp);
    }

    private void WpZeileWaehlen(WpEintrag w)
    {
        _gewaehlt = w.Schluessel;
        _letzteProjektwahl = w.Schluessel;
        // Eine Wahl an einer Zeile löst die andere auf.
        _katalogZeile = null;
        _katalogGewaehlt = "";
        _katalogWerte = null;
        _satzFehler = "";
        // Costs are only cleared here, because `KostenNachziehen` only fills them for project
        // chiller rows.
        _kosten = null;
    }

    private void ProjektZeileWaehlen(Zeile zeile)
    {
        _gewaehlt = zeile.Schluessel;
        _letzteProjektwahl = zeile.Schluessel;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        _katalogWerte = null;
        _satzFehler = "";
        KostenNachziehen();
    }

    private void KatalogZeileWaehlen(string? schluessel)
    {
        // A null key is stored as an empty string; if no row matches, `_katalogZeile` stays null
        // and no values are loaded.
        _katalogGewaehlt = schluessel ?? "";
        _katalogZeile = _katalog.FirstOrDefault(z => z.Schluessel == _katalogGewaehlt);
        if (_katalogZeile != null) _letzteKatalogwahl = _katalogZeile.Schluessel;
        _gewaehlt = "";
        _kosten = null;
        _satzFehler = "";
        // Device values are only loaded for catalog rows that are not heat pumps;
        // `Katalogladung.Satz` writes its error text into `_satzFehler`.
        _katalogWerte = _katalogZeile != null && !KatalogIstWp(_katalogZeile.Schluessel)
            ? Katalogladung.Satz(() => Katalogwerte?.Invoke(_katalogZeile.Id), _katalogZeile.Bezeichner, out _satzFehler)
            : null;
        if (_katalogZeile == null) _satzFehler = "";
    }

    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt == true;

    /// <summary>
    /// A heat pump yields no device. A project row yields its device, or a stub carrying only the
    /// name. A catalog row yields the loaded values, or a stub with its name. No selection yields
    /// null.
    /// </summary>
    private KaeltemaschineGeraetwerte? SatzGeraet
        => SatzIstWaermepumpe ? null
         : Aktuell is { } a
           ? a.Arbeit.Geraet ?? new KaeltemaschineGeraetwerte { Bezeichner = a.Arbeit.Bezeichner }
           : (_katalogZeile == null ? null
               : _katalogWerte ?? new KaeltemaschineGeraetwerte { Bezeichner = _katalogZeile.Bezeichner });

    private Satzmarke SatzArt
        => Aktuell == null && AktuellWp == null ? (_katalogZeile == null ? Satzmarke.Keiner : Satzmarke.Katalogsatz)
        : Satzmarke.Projektsatz;
    private string? SatzName => Aktuell?.Arbeit.Bezeichner ?? AktuellWp?.Daten.Bezeichner ?? _katalogZeile?.Bezeichner;
    private string? SatzKenndaten
    {
        get
        {
            if (SatzArt == Satzmarke.Keiner) return null;
            // Takes only the first three summary entries as "label value", adds the read-only note
            // for protected catalog rows, and joins everything with " · ".
            var d = Zusammenfassung().Take(3).Select(a => a.Beschriftung + " " + a.Wert).ToList();
            if (KatalogsatzGesperrt) d.Add(Resource.AUSWAHL_SATZ_NUR_LESEN);
            return string.Join(" · ", d);
        }
    }
    private RenderFragment MarkeKatalogsatz => __builder2 =>
    {
        // Sequence numbers 588–590 are fixed literals so that Blazor's diffing matches this span
        // across renders; they must not collide with other numbers in the same builder.
        __builder2.OpenElement(588, "span");
        __builder2.AddAttribute(589, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        __builder2.AddContent(590, Resource.AUSWAHL_MARKE_KATALOGSATZ);
        __builder2.CloseElement();
    };
    private RenderFragment MarkeProjektsatz => __builder2 =>
    {
        // Uses its own literal sequence numbers (591–593) for the same reason.
        __builder2.OpenElement(591, "span");
        __builder2.AddAttribute(592, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        __builder2.AddContent(593, Resource.AUSWAHL_MARKE_PROJEKTSATZ);
        __builder2.CloseElement();
    };

    public IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        var d = new List<Satzangabe>();
        // The type entry comes first whenever any record is current; the branches below then check
        // heat pump, then project row, then catalog row, in that order.
        if (SatzArt != Satzmarke.Keiner)
            d.Add(new(Resource.KMA_SP_ART, SatzIstWaermepumpe ? Resource.KMA_ART_WAERMEPUMPE : Resource.KMA_ART_KAELTEMASCHINE));
        if (AktuellWp is { } wp)
        {
            var w = wp.Daten;
            if (w.KuehlleistungKw is { } q) d.Add(new(Resource.KMA_LBL_KUEHLLEISTUNG, Satzangaben.Zahl(q, Texte.EinheitKw)));
            if (w.Eer is { } e) d.Add(new(Texte.SpalteEer, Zahl(e, 2)));
            if (w.KuehlVorlauf is { } kv) d.Add(new(Resource.KMA_LBL_KUEHLVORLAUF, kv.ToString(CultureInfo.CurrentCulture) + " " + Texte.EinheitGradC));
            if (!string.IsNullOrWhiteSpace(w.Quelle)) d.Add(new(Resource.KMA_LBL_QUELLE, w.Quelle));
            if (!string.IsNullOrWhiteSpace(w.Kuehltraeger)) d.Add(new(Texte.LabelTraeger, w.Kuehltraeger));
            d.Add(new(Texte.LabelZaehler, w.EigenerZaehler ? Texte.Ja : Texte.Nein));
            d.Add(new(Resource.KMA_LBL_RANG, w.Rang?.ToString(CultureInfo.CurrentCulture) ?? Resource.KMA_RANG_KEINER));
            if (!string.IsNullOrWhiteSpace(w.Zulaessigkeit)) d.Add(new(Resource.KMA_LBL_ZULAESSIGKEIT, w.Zulaessigkeit));
        }
        else if (Aktuell is { } z)
        {
            var w = z.Arbeit;
            var g = w.Geraet;
            if (g?.Nennkaelteleistung is { } q)
            {
                d.Add(new(Texte.LabelNennkaelteleistung, Satzangaben.Zahl(q, Texte.EinheitKw)));
                // A missing count is treated as 1, and the total is only added for more than one
                // unit, e.g. 50 kW with a count of 3 gives 150 kW.
                if ((w.Anzahl ?? 1) > 1)
                    d.Add(new(Resource.AUSWAHL_ZF_LEISTUNG_GESAMT, Satzangaben.Zahl(q * (w.Anzahl ?? 1), Texte.EinheitKw)));
            }
            if (EerText(g) is { Length: > 0 } eer) d.Add(new(Texte.SpalteEer, eer));
            if (!string.IsNullOrWhiteSpace(g?.Rueckkuehlart)) d.Add(new(Texte.LabelRueckkuehlart, g.Rueckkuehlart));
            d.Add(new(Resource.AUSWAHL_ZF_ANZAHL, AnzahlText(w)));
            if (TraegerText(w) is { Length: > 0 } t) d.Add(new(Texte.LabelTraeger, t));
            d.Add(new(Texte.LabelZaehler, w.KuehlEigenerZaehler ? Texte.Ja : Texte.Nein));
            if (RangKm(Aktuell) is { Length: > 0 } rg) d.Add(new(Resource.KMA_LBL_RANG, rg));
            if (!string.IsNullOrWhiteSpace(w.Zulaessigkeit))
                d.Add(new(Resource.KMA_LBL_ZULAESSIGKEIT, w.Zulaessigkeit));
            // Costs loaded by `KostenNachziehen` are appended only in the project-row branch.
            Satzangaben.Kosten(d, _kosten);
        }
        else if (_katalogZeile is { } k)
        {
            // Catalog heat pumps and catalog chillers show different field sets. Admissibility is
            // always reported as not checked for catalog rows.
            if (KatalogIstWp(k.Schluessel))
                Satzangaben.Katalog(d, k, Profil, "HERSTELLER", "NENNKAELTELEISTUNG", "EER", "QUELLE");
            else Satzangaben.Katalog(d, k, Profil,
                "HERSTELLER", "NENNKAELTELEISTUNG", "EER", "RUECKKUEHLART",
                "GERAETEART");
            d.Add(new(Resource.KMA_LBL_ZULAESSIGKEIT, Resource.KMA_ZULAESSIGKEIT_NICHT_GEPRUEFT));
        }
        return d;
    }

    private void KostenNachziehen()
    {
        // Cleared first, so that a row without a valid plant id or without a cost delegate shows
        // no stale costs from an earlier row.
        _kosten = null;
        if (Kostensumme is null || Aktuell is not { Arbeit.AnlagenId: > 0 } z) return;
        _kosten = Katalogladung.Wert(() => Kostensumme(z.Arbeit.AnlagenId), z.Arbeit.Bezeichner, _kosten, out var g);
        // A load error is passed to `Melden` instead of being thrown.
        if (g.Length > 0) Melden(g, true);
    }

    private async Task BeiKosten(Zeile zeile, bool betrieb)
    {
        if (KostenOeffnen is null || zeile.Arbeit.AnlagenId <= 0) return;
        // The delegate is copied before the await, so the call uses the value checked above.
        var oeffnen = KostenOeffnen;
        var g = await Katalogladung.SchreibenAsync(async () =>
        {
            await oeffnen(zeile.Arbeit.AnlagenId, betrieb);
            return "";
        }, zeile.Arbeit.Bezeichner, f => f);
        if (g.Length <= 0) return;
        Melden(g, true);
        StateHasChanged();
    }

    // Der Carrier der Anlage, sonst der Projektstrom.
    private int Energietraeger(Zeile zeile)
        => zeile.Arbeit.KuehlCarrierId is { } c && c > 0 ? c : ProjektStromtraeger;

    private Func<Task>? EnergiekostenWeg(Zeile zeile)
        => EnergietraegerGaben is not null && Energietraeger(zeile) > 0
            ? () =>
            {
                BeiEnergiekosten(zeile);
                return Task.CompletedTask;
            }
            : null;
    private string EnergiekostenSperrgrund(Zeile zeile)
        => EnergietraegerGaben is null || Energietraeger(zeile) > 0
            ? ""
            : Resource.KMA_ENERGIEKOSTEN_OHNE_TRAEGER;
    public bool TraegerkarteOffen => _traegerGaben is not null;
    public int TraegerkarteTraeger => _traegerkarteTraeger;

    private void EnergiekostenAbgelehnt(string grund)
    {
        // While the large record view is open, the reason goes to its overlay error; otherwise it
        // goes to the lock-rejection handler.
        if (_satzGross) _satzUeberlagerungFehler = grund;
        else BeiSchlossAbgelehnt(grund);
        StateHasChanged();
    }

    private void BeiEnergiekosten(Zeile zeile)
    {
        if (EnergietraegerGaben is null) return;
        var traeger = Energietraeger(zeile);
        if (traeger <= 0)
        {
            EnergiekostenAbgelehnt(Resource.KMA_ENERGIEKOSTEN_OHNE_TRAEGER);
            return;
        }
        IReadOnlyDictionary<string, object>? g;
        // An exception from the delegate is reported and stops the process before any card state
        // is changed.
        try { g = EnergietraegerGaben(traeger, zeile.Arbeit.GeraetId ?? 0); }
        catch (Exception e) { Melden(e.Message, true); return; }
        // A null result is treated like a missing carrier.
        if (g is null)
        {
            EnergiekostenAbgelehnt(Resource.KMA_ENERGIEKOSTEN_OHNE_TRAEGER);
            return;
        }
        _meldung = "";
        _traegerkarteTraeger = traeger;
        // Setting `_traegerGaben` opens the card (see `TraegerkarteOffen`); the carrier id is kept
        // for the card alongside it.
        _traegerGaben = g;
        StateHasChanged();
    }

    private void TraegerkarteZu()
    {
        _traegerGaben = null;
        _traegerkarteTraeger = 0;
        // When the card closes, the costs of the current row are read again.
        KostenNachziehen();
        StateHasChanged();
    }

    public static double? AnteilAlsProzent(double? anteil) => KaeltemaschineKonfiguration.AnteilAlsProzent(anteil);
    public static double? ProzentAlsAnteil(double? prozent) => KaeltemaschineKonfiguration.ProzentAlsAnteil(prozent);

    private static string Zahl(double? wert, int stellen) => KaeltemaschineKonfiguration.Zahl(wert, stellen);

    private static string EerText(KaeltemaschineGeraetwerte? g)
    {
        if (g == null) return "";
        // Gives the nominal EER, then " / " and the seasonal figure prefixed by its type name when
        // that name is not empty. If the nominal part is empty, only the seasonal part is
        // returned.
        var nenn = Zahl(g.NennEer, 2);
        if (g.Saisonkennzahl is not { } saison) return nenn;
        var saisonText = (g.SaisonkennzahlArt.Length > 0 ? g.SaisonkennzahlArt + " " : "") + Zahl(saison, 2);
        return nenn.Length > 0 ? nenn + " / " + saisonText : saisonText;
    }

    private static string AnzahlText(KaeltemaschineAnlageDaten d)
        => d.Anzahl?.ToString(CultureInfo.CurrentCulture) ?? "";

    private string TraegerText(KaeltemaschineAnlageDaten d)
    {
        if (d.KuehlCarrierId is not { } id) return "";
        // Looks up the carrier name by id in the `Stromtraeger` pairs; an unknown id gives an
        // empty string.
        return Stromtraeger.Where(t => t.Item1 == id).Select(t => t.Item2).FirstOrDefault() ?? "";
    }

    private void Nachziehen()
    {
    }

    // Die Bilder werden je Satz und Herkunft einmal geholt und gepuffert.
    private (KaeltemaschineKennlinienbilder?, Zeichenmodell?) BilderZu(int id, bool katalog)
    {
        // A non-positive id is returned as a pair of nulls without being cached.
        if (id <= 0) return (null, null);
        if (_bilder.TryGetValue((id, katalog), out var gepuffert)) return gepuffert;
        KaeltemaschineKennlinienbilder? satz = null;
        Zeichenmodell? teillast = null;
        var g = "";
        if (Kennlinienbilder != null)
            satz = Katalogladung.SatzDazu(() => Kennlinienbilder(id, katalog), SatzName, ref g);
        if (Teillastbild != null)
            teillast = Katalogladung.SatzDazu(() => Teillastbild(id, katalog), SatzName, ref g);
        if (g.Length > 0) _satzUeberlagerungFehler = g;
        // The result is cached even when one or both images are null, so a failed load is not
        // retried for that key.
        _bilder[(id, katalog)] = (satz, teillast);
        return (satz, teillast);
    }

    // Nimmt die gewählten Katalogsätze ins Projekt und wählt den zuletzt angelegten.
    private void BeiInsProjekt()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        _meldung = "";
        Zeile? letzte = null;
        foreach (var z in ziele)
        {
            // Heat-pump catalog rows are taken over separately and do not count as the last
            // created row.
            if (KatalogIstWp(z.Schluessel))
            {
                WpUebernehmen(z);
            }
            else if (Anlegen != null)
            {
                var grund = "";
                // The failure handler keeps the error text and returns -1, so the check below
                // treats the row as not created.
                var id = Katalogladung.Schreiben(() => Anlegen(z.Id, z.Bezeichner), z.Bezeichner, g =>
                {
                    grund = g;
                    return -1;
                });
                if (id <= 0)
                {
                    Melden(grund.Length > 0
                        ? grund
                        : string.Format(CultureInfo.CurrentCulture, Texte.AnlegenFehlt, z.Bezeichner), true);
                }
                else
                {
                    // If the new plant cannot be read back, `Notstand` supplies the data.
                    // `Gelesen` keeps the data as read, while `Arbeit` is a working copy made with
                    // `Kopie`.
                    var daten = AnlageLesen(id) ?? Notstand(id, z);
                    var zeile = new Zeile { Schluessel = NeuerSchluessel(), Gelesen = daten, Arbeit = daten.Kopie() };
                    _zeilen.Add(zeile);
                    letzte = zeile;
                }
            }
        }
        // Checkboxes are cleared even when some rows failed, so the same rows are not submitted
        // again by accident.
        KatalogKaestchenLeeren();
        VerwendungStempeln();
        // The selection only moves when at least one chiller was created; taking over only heat
        // pumps leaves it unchanged.
        if (letzte != null)
        {
            _projektWahl.Leeren();
            ProjektZeileWaehlen(letzte);
        }
    }
}
