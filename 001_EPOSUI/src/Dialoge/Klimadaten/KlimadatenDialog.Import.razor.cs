/*
 * Formats the preview, import, deletion and series-selection texts of the climate data dialog, and
 * runs import and deletion against delegates supplied from outside. An import builds an order,
 * shows progress through a Progress callback that re-renders the component, and on success clears
 * the preview, selects the new entry and reloads the regions. Deletion takes two steps:
 * BeiLoeschen stores the targets and opens a question, and LoeschfrageBeantwortet deletes them
 * once confirmed. The preview selection _vorschauWahl is pruned against the series that are
 * available and then turned into a new image model by VorschaubildBauen. Escape only closes the
 * dialog when nothing nested is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Klimadaten;

public partial class KlimadatenDialog: ComponentBase, IDisposable
{
    /// <summary>
    /// A missing preview gives a null source, which falls to the PVGIS text. For a regional TRY the
    /// year comes from the preview, then _tryJahr, then 2015. The three file sources insert the
    /// reference point name, or an empty string if there is none.
    /// </summary>
    private string Ausfuehrungstext => _vorschau?.Quelle switch
    {
        WindowsFormsApplication1.KlimaQuelle.TryRegional => TryText(_vorschau!.Bezugsjahr ?? _tryJahr ?? 2015, _vorschau.Szenario),
        WindowsFormsApplication1.KlimaQuelle.TryDatei or WindowsFormsApplication1.KlimaQuelle.EpwDatei or WindowsFormsApplication1.KlimaQuelle.ExportDatei
            => string.Format(global::System.Globalization.CultureInfo.CurrentCulture, AusfuehrungDateiText, _vorschau!.Bezugspunkt?.Name ?? ""),
        _ => AusfuehrungPvgisText,
    };

    /// <summary>
    /// The year is formatted with the invariant culture, while the template and the scenario text
    /// follow the current culture.
    /// </summary>
    private string TryText(int jahr, WindowsFormsApplication1.TrySzenario sz)
        => string.Format(global::System.Globalization.CultureInfo.CurrentCulture, AusfuehrungTryText, jahr.ToString(global::System.Globalization.CultureInfo.InvariantCulture), Szenariotext(sz));

    /// <summary>
    /// Only summer-warm and winter-cold have their own text; every other scenario value gets the
    /// medium text.
    /// </summary>
    private string Szenariotext(WindowsFormsApplication1.TrySzenario sz) => sz switch
    {
        WindowsFormsApplication1.TrySzenario.Sommerwarm => SzSommerwarmText,
        WindowsFormsApplication1.TrySzenario.Winterkalt => SzWinterkaltText,
        _ => SzMittelText,
    };

    /// <summary>
    /// Without a preview, or with an empty preview message, the generic check-your-input text is
    /// shown.
    /// </summary>
    private string VorschauFehlertext => string.IsNullOrEmpty(_vorschau?.Meldung) ? EingabenPruefenText : _vorschau!.Meldung;

    /// <summary>
    /// Any kind other than station or file location is shown as a PVGIS reference point.
    /// </summary>
    private string BezugspunktTitel(WindowsFormsApplication1.KlimaBezugspunktArt art) => art switch
    {
        WindowsFormsApplication1.KlimaBezugspunktArt.Repraesentanzstation => BezugStationText,
        WindowsFormsApplication1.KlimaBezugspunktArt.Dateistandort => BezugDateiText,
        _ => BezugPvgisText,
    };

    /// <summary>
    /// A height the user entered in _hoehe takes precedence over the location height in the
    /// preview.
    /// </summary>
    private double? StandortHoehe => _hoehe ?? _vorschau?.Standort?.HoeheM;

    /// <summary>
    /// Reference height minus location height, so a positive value means the reference point lies
    /// higher. For example, 450 m and 300 m give +150. The result is null when either height is
    /// unknown.
    /// </summary>
    private double? Hoehenunterschied
        => _vorschau?.Bezugspunkt?.HoeheM is double bezug && StandortHoehe is double standort ? bezug - standort : null;

    /// <summary>
    /// Yields the representativeness note, then the not-locally-typical note, then the preview's
    /// own notes. Its own notes are skipped when empty or equal to one of the two fixed texts, so
    /// those never appear twice.
    /// </summary>
    private IEnumerable<string> Hinweiszeilen {
        get {
            // Without a preview, no lines are produced.
            if (_vorschau == null)
                yield break;

            var repr = global::WindowsFormsApplication1.MyResource.Resource.KLIMA_VORSCHAU_REPRAESENTANZ;
            var ort = global::WindowsFormsApplication1.MyResource.Resource.KLIMA_VORSCHAU_NICHT_ORTSTYPISCH;
            if (_vorschau.Repraesentanzhinweis)
                yield return repr;
            // The second note is computed here from distance and Hoehenunterschied, so it follows
            // a height the user entered rather than only the preview's data.
            if (WindowsFormsApplication1.KlimaVorschauFestwerte.NichtOrtstypisch(_vorschau.Bezugspunkt?.EntfernungKm, Hoehenunterschied))
                yield return ort;
            foreach (var hinweis in _vorschau.Hinweise)
            {
                if (hinweis != repr && hinweis != ort && hinweis.Length > 0)
                    yield return hinweis;
            }
        }
    }

    /// <summary>
    /// The "N" format with the given number of decimals uses the current culture's group and
    /// decimal separators. For example, Zahl(1234.56, 1) gives "1,234.6" under en-US.
    /// </summary>
    private static string Zahl(double w, int stellen)
        => w.ToString("N" + stellen.ToString(global::System.Globalization.CultureInfo.InvariantCulture), global::System.Globalization.CultureInfo.CurrentCulture);

    private static string Grad(double w) => Zahl(w, 1) + " °C";

    private string Meter(double? m) => m is double wert ? Zahl(wert, 0) + " m" : UnbekanntText;

    /// <summary>
    /// Only positive values get an explicit "+", so 150 becomes "+150 m". Negative values keep the
    /// minus sign from the format, and zero has no sign.
    /// </summary>
    private static string MeterMitVorzeichen(double m) => (m > 0 ? "+" : "") + Zahl(m, 0) + " m";

    /// <summary>
    /// Distances below 10 km keep one decimal, so 4.37 gives "4.4 km", while 12.6 gives "13 km".
    /// </summary>
    private static string Kilometer(double km) => Zahl(km, km < 10 ? 1 : 0) + " km";

    private static string Koordinate(double lat, double lon) => Zahl(lat, 4) + "° / " + Zahl(lon, 4) + "°";

    /// <summary>
    /// The saved / not-saved suffix only appears when the preview stored raw values; otherwise this
    /// returns an empty string.
    /// </summary>
    private string Speichertext(WindowsFormsApplication1.KlimaParameterEintrag p)
    {
        if (_vorschau == null || !_vorschau.RohwerteGespeichert)
            return "";
        return " · " + (p.Gespeichert ? GespeichertText : NichtGespeichertText);
    }

    /// <summary>
    /// Any state other than led or calculated is shown as missing.
    /// </summary>
    private string Standtext(WindowsFormsApplication1.KlimaParameterStand s) => s switch
    {
        WindowsFormsApplication1.KlimaParameterStand.Gefuehrt => GefuehrtText,
        WindowsFormsApplication1.KlimaParameterStand.Gerechnet => GerechnetText,
        _ => FehltText,
    };

    /// <summary>
    /// Maps each listed parameter to its resource text. Every unlisted value falls to the
    /// quality-radiation text.
    /// </summary>
    private static string Parametername(WindowsFormsApplication1.KlimaParameter p) => p switch
    {
        WindowsFormsApplication1.KlimaParameter.Lufttemperatur => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_LUFTTEMPERATUR,
        WindowsFormsApplication1.KlimaParameter.Luftfeuchte => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_LUFTFEUCHTE,
        WindowsFormsApplication1.KlimaParameter.Globalstrahlung => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_GLOBALSTRAHLUNG,
        WindowsFormsApplication1.KlimaParameter.DirektstrahlungNormal => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_DIREKTSTRAHLUNGNORMAL,
        WindowsFormsApplication1.KlimaParameter.DirektstrahlungHorizontal => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_DIREKTSTRAHLUNGHORIZONTAL,
        WindowsFormsApplication1.KlimaParameter.Diffusstrahlung => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_DIFFUSSTRAHLUNG,
        WindowsFormsApplication1.KlimaParameter.Gegenstrahlung => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_GEGENSTRAHLUNG,
        WindowsFormsApplication1.KlimaParameter.Bedeckungsgrad => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_BEDECKUNGSGRAD,
        WindowsFormsApplication1.KlimaParameter.Luftdruck => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_LUFTDRUCK,
        WindowsFormsApplication1.KlimaParameter.Windgeschwindigkeit => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_WINDGESCHWINDIGKEIT,
        WindowsFormsApplication1.KlimaParameter.Windrichtung => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_WINDRICHTUNG,
        WindowsFormsApplication1.KlimaParameter.Wasserdampfgehalt => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_WASSERDAMPFGEHALT,
        WindowsFormsApplication1.KlimaParameter.Ausstrahlung => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_AUSSTRAHLUNG,
        _ => global::WindowsFormsApplication1.MyResource.Resource.KLIMA_PAR_QUALITAETSTRAHLUNG,
    };

    /// <summary>
    /// Runs one import. It returns silently when the import is not allowed, and shows the block
    /// reason instead of running when it is softly blocked.
    /// </summary>
    private async Task BeiImport()
    {
        if (!ImportErlaubt)
            return;
        if (ImportWeichGesperrt)
        {
            _importSperrzeile = ImportSperrgrund;
            return;
        }

        // The block line is cleared and the order is built before the busy flag is set. The
        // progress and message fields are then reset and a render is forced, so the progress
        // display appears before the long await.
        _importSperrzeile = "";
        var auftrag = AuftragBauen();
        _laeuft = true;
        _anteil = null;
        _fortschrittText = "";
        _importMeldung = "";
        _status = "";
        await InvokeAsync(StateHasChanged);
        try
        {
            // Each report stores the fraction and resolves the key to display text. The render is
            // started without awaiting it so the reporting side is not held up.
            var fortschritt = new Progress<WindowsFormsApplication1.ImportFortschritt>(f =>
            {
                _anteil = f.Anteil;
                _fortschrittText = Fortschrittstext(f.Schluessel);
                _ = InvokeAsync(StateHasChanged);
            });
            var erg = await Importieren!(auftrag, fortschritt);
            // On success the preview, image and search-filled fields are dropped and the import
            // panel closes. The new identifier becomes the selection and the comparison is reset.
            // The regions are reloaded before the status text is set.
            if (erg.Erfolgreich)
            {
                _vorschau = null;
                _vorschaubild = null;
                _felderAusSuche = false;
                _importOffen = false;
                _gewaehlt = erg.Bezeichner ?? "";
                _auswahl.Uebernommen(new[] { _gewaehlt });
                _vergleichszeilen = null;
                await RegionenLaden();
                // The importer's own message wins; without one, the standard read-in text with the
                // identifier is shown.
                _status = erg.Meldung.Length > 0
                    ? erg.Meldung
                    : string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_MSG_EINGELESEN, erg.Bezeichner);
                return;
            }

            // A failure is only reported when it carries a message. A cancellation is shown as a
            // hint, and every other outcome as an error.
            if (erg.Meldung.Length > 0)
                ImportMelden(erg.Meldung, erg.Ausgang == WindowsFormsApplication1.KlimaImportAusgang.Abgebrochen ? EPOS.UI.Bausteine.WarnStufe.Hinweis : EPOS.UI.Bausteine.WarnStufe.Fehler, erg.Kennung);
        }
        finally
        {
            // Runs on success, failure and exception alike, so the dialog never stays in the busy
            // state and closing and Escape work again.
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
        }
    }

    /// <summary>
    /// Does nothing when no cancel handler is set.
    /// </summary>
    private void BeiAbbrechen() => Abbrechen?.Invoke();

    /// <summary>
    /// An empty key gives empty text. An unknown key, or any exception during lookup, shows the raw
    /// key instead of failing the progress update.
    /// </summary>
    private string Fortschrittstext(string schluessel)
    {
        if (string.IsNullOrEmpty(schluessel))
            return "";
        try
        {
            return global::WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel) ?? schluessel;
        }
        catch
        {
            return schluessel;
        }
    }

    /// <summary>
    /// First step of deletion. It is ignored while an import runs or when no delete handler exists.
    /// The targets come from the selection together with _gewaehlt.
    /// </summary>
    private void BeiLoeschen()
    {
        if (_laeuft || Loeschen == null)
            return;

        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0)
        {
            Melden(AuswaehlenText, EPOS.UI.Bausteine.WarnStufe.Hinweis);
            return;
        }

        // Protected targets are split off. For example, targets A, B and C with B protected
        // produce a question about A and C plus a note that B stays, and _loeschBleiben becomes 1.
        var loeschbar = ziele.Where(z => !_geschuetzt.Contains(z)).ToList();
        var bleibend = ziele.Where(z => _geschuetzt.Contains(z)).ToList();
        if (loeschbar.Count == 0)
        {
            Warnen(global::WindowsFormsApplication1.MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT_OHNE_KOPIE);
            return;
        }

        // The targets and the count of protected ones are stored for LoeschfrageBeantwortet, which
        // runs after the user answers.
        _loeschziele = loeschbar;
        _loeschBleiben = bleibend.Count;
        var frage = loeschbar.Count == 1
            ? string.Format(VorlageLoeschfrage, loeschbar[0])
            : string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_LOESCHEN_FRAGE_MEHR, loeschbar.Count, string.Join(", ", loeschbar));
        if (bleibend.Count > 0)
            frage = frage + " " + string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", bleibend));
        _loeschfrage = frage;
        _loeschfrageOffen = true;
    }

    /// <summary>
    /// The question is closed first. Anything other than an explicit true, including null from a
    /// dismissal, cancels the deletion.
    /// </summary>
    private async Task LoeschfrageBeantwortet(bool? antwort)
    {
        _loeschfrageOffen = false;
        if (antwort != true || Loeschen == null)
            return;

        var geloescht = 0;
        var fehler = false;
        // Deletes one target at a time. A false result marks an error but the remaining targets
        // are still tried.
        foreach (var ziel in _loeschziele)
        {
            if (await Loeschen(ziel))
                geloescht++;
            else
                fehler = true;
        }

        // The total counts protected targets too. For example, two deletable targets plus one
        // protected, with one deletion succeeding, give ziele 3 and blieben 2.
        var ziele = _loeschziele.Count + _loeschBleiben;
        var blieben = ziele - geloescht;
        // The single name is captured before the list is replaced, because the status text may
        // need it.
        var einzeln = _loeschziele.Count == 1 ? _loeschziele[0] : "";
        _loeschziele = new List<string>();
        // The regions are only reloaded when something was actually deleted; a partial failure
        // additionally shows the read-only warning.
        if (geloescht > 0)
            await RegionenLaden();
        if (fehler)
            Warnen(ReadOnlyText);
        if (geloescht == 0)
            return;

        // A single target is named in the message. Otherwise the counts are used, with the
        // remaining count only when something stayed.
        _status = ziele == 1
            ? string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_MSG_GELOESCHT, einzeln)
            : blieben > 0
                ? string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, blieben)
                : string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.ADM_MSG_GELOESCHT, geloescht);
    }

    private void Melden(string text, EPOS.UI.Bausteine.WarnStufe stufe)
    {
        // A null text is stored as an empty string.
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    /// <summary>
    /// Closing is refused while an import runs; otherwise Geschlossen is raised with true.
    /// </summary>
    private Task BeiSchliessen() => _laeuft ? Task.CompletedTask : Geschlossen.InvokeAsync(true);

    /// <summary>
    /// Only Escape is handled. While any question, import, panel, enlarged view, export or reload
    /// report is open, the key is ignored so it does not close the whole dialog behind them. An
    /// open selection sheet is closed first, and only then does Escape close the dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
            return Task.CompletedTask;
        if (_loeschfrageOffen || _schloss.FrageOffen || _laeuft || _importOffen || _grossOffen || _exportRegion != null || _nachladefrageOffen || _nachladebericht != null)
            return Task.CompletedTask;
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }

        return BeiSchliessen();
    }

    /// <summary>
    /// An unnamed role, or one the current palette does not know, gives an empty color. Otherwise
    /// the result is a CSS rgb() string built with the invariant culture.
    /// </summary>
    private static string Chipfarbe(WindowsFormsApplication1.KlimaReihe r)
    {
        if (r.Rolle == WindowsFormsApplication1.Zeichnung.Farbrolle.UNBENANNT || !WindowsFormsApplication1.Zeichnung.Farbpalette.Aktuell.Kennt(r.Rolle))
            return "";

        var farbe = WindowsFormsApplication1.Zeichnung.Farbpalette.Aktuell[r.Rolle];
        return string.Create(global::System.Globalization.CultureInfo.InvariantCulture, $"rgb({farbe.R},{farbe.G},{farbe.B})");
    }

    /// <summary>
    /// Keeps the catalog series that belong in the preview, are visible given whether raw values
    /// were stored, and have a monthly series in kz. Series tied to a parameter are also dropped
    /// when that parameter is marked missing; series without a parameter pass that last test.
    /// </summary>
    private IEnumerable<WindowsFormsApplication1.KlimaReihe> VorschauReihen(WindowsFormsApplication1.KlimaKennzahlen kz)
    {
        var fehlt = new HashSet<WindowsFormsApplication1.KlimaParameter>(
            ((IEnumerable<WindowsFormsApplication1.KlimaParameterEintrag>?)_vorschau?.Parameterbestand ?? Array.Empty<WindowsFormsApplication1.KlimaParameterEintrag>())
                .Where(p => p.Stand == WindowsFormsApplication1.KlimaParameterStand.Fehlt)
                .Select(p => p.Parameter));
        var rohwerte = _vorschau?.RohwerteGespeichert ?? false;
        return WindowsFormsApplication1.KlimaReihenkatalog.Reihen.Where(r =>
            r.InVorschau
            && WindowsFormsApplication1.KlimaReihenkatalog.Sichtbar(r, rohwerte)
            && kz.Monatsreihe(r.Schluessel) != null
            && (r.Parameter is not WindowsFormsApplication1.KlimaParameter parameter || !fehlt.Contains(parameter)));
    }

    /// <summary>
    /// Builds one chip for each series that VorschauReihen keeps. The block reason depends on the
    /// current selection, so chips must be rebuilt after every toggle.
    /// </summary>
    private IReadOnlyList<EPOS.UI.Bausteine.Reihenwahl.Reihenchip> VorschauChips(WindowsFormsApplication1.KlimaKennzahlen kz)
    {
        var chips = new List<EPOS.UI.Bausteine.Reihenwahl.Reihenchip>();
        foreach (var reihe in VorschauReihen(kz))
        {
            var gewaehlt = _vorschauWahl.Contains(reihe.Schluessel);
            var titel = gewaehlt ? global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_ABWAEHLEN : global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_ZUSCHALTEN;
            var zusatz = "";
            // Partial filling is noted when a series has fewer hours than the whole data set, for
            // example 6,000 of 8,760.
            if (kz.Reihenstunden.TryGetValue(reihe.Schluessel, out var stunden) && stunden < kz.Stunden)
                zusatz = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_TEILFUELLUNG,
                    stunden.ToString("N0", global::System.Globalization.CultureInfo.CurrentCulture), kz.Stunden.ToString("N0", global::System.Globalization.CultureInfo.CurrentCulture));
            chips.Add(new EPOS.UI.Bausteine.Reihenwahl.Reihenchip(reihe.Schluessel, reihe.Kurzname(), reihe.Monatseinheit, WindowsFormsApplication1.KlimaReihenkatalog.Gruppenname(reihe.Gruppe)) { Gewaehlt = gewaehlt, Sperrgrund = WindowsFormsApplication1.KlimaReihenkatalog.SperrgrundMonatsbild(reihe.Schluessel, _vorschauWahl), Titel = titel, Zusatz = zusatz, Rohwert = reihe.IstRohwert, Farbe = Chipfarbe(reihe) });
        }

        return chips;
    }

    /// <summary>
    /// Drops selected keys with no available series, and falls back to the default selection when
    /// nothing is left. It does nothing without statistics or with zero hours.
    /// </summary>
    private void VorschauWahlPruefen()
    {
        var kz = _vorschau?.Kennzahlen;
        if (kz == null || kz.Stunden <= 0)
            return;

        var vorhanden = VorschauReihen(kz).Select(r => r.Schluessel).ToHashSet();
        _vorschauWahl = _vorschauWahl.Where(vorhanden.Contains).ToList();
        if (_vorschauWahl.Count == 0)
            _vorschauWahl = new List<string>(WindowsFormsApplication1.KlimaReihenkatalog.VORGABE_VORSCHAU);
    }

    private void VorschaubildBauen()
    {
        var kz = _vorschau?.Kennzahlen;
        // Without statistics, or with zero hours, there is no image model.
        _vorschaubild = kz != null && kz.Stunden > 0 ? WindowsFormsApplication1.KlimaVorschaubild.Modell(kz, _vorschauWahl, null) : null;
    }

    /// <summary>
    /// Removing the last selected series is refused, so the image always has at least one. Adding a
    /// series only happens when the catalog returns an empty block reason. The image is rebuilt in
    /// every case.
    /// </summary>
    private void VorschauUmschalten(string schluessel)
    {
        if (_vorschauWahl.Contains(schluessel))
        {
            if (_vorschauWahl.Count <= 1)
                return;
            _vorschauWahl = _vorschauWahl.Where(k => k != schluessel).ToList();
        }
        else if (WindowsFormsApplication1.KlimaReihenkatalog.SperrgrundMonatsbild(schluessel, _vorschauWahl).Length == 0)
        {
            _vorschauWahl = _vorschauWahl.Append(schluessel).ToList();
        }

        VorschaubildBauen();
    }

    /// <summary>
    /// The defaults are pruned before the image is built, so defaults with no data in this preview
    /// are dropped first.
    /// </summary>
    private void VorschauVorgabe()
    {
        _vorschauWahl = new List<string>(WindowsFormsApplication1.KlimaReihenkatalog.VORGABE_VORSCHAU);
        VorschauWahlPruefen();
        VorschaubildBauen();
    }

    /// <summary>
    /// Builds one chip for each series in the stock. A series that is not led is blocked with the
    /// not-led text; any other series gets the catalog's block reason for the annual chart.
    /// </summary>
    private IReadOnlyList<EPOS.UI.Bausteine.Reihenwahl.Reihenchip> JahrChips {
        get {
            var einheiten = JahrEinheiten;
            var chips = new List<EPOS.UI.Bausteine.Reihenwahl.Reihenchip>();
            foreach (var werte in SichtbarerBestand)
            {
                var reihe = werte.Reihe;
                var gewaehlt = _jahrWahl.Contains(reihe.Schluessel, StringComparer.Ordinal);
                // Counts as foreign only while exactly one unit is chosen and this series uses
                // another. This changes only the chip's title, not whether it can be chosen.
                var fremd = !gewaehlt && einheiten.Count == 1 && reihe.Einheit != einheiten[0];
                var sperre = !werte.Gefuehrt ? global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_REGION_NICHT_GEFUEHRT : WindowsFormsApplication1.KlimaReihenkatalog.SperrgrundJahresverlauf(reihe.Schluessel, _jahrWahl);
                var titel = gewaehlt ? global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_ABWAEHLEN : fremd ? string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_ANDERE_EINHEIT, reihe.Name()) : global::WindowsFormsApplication1.MyResource.Resource.KLIMA_RW_HINZUFUEGEN;
                chips.Add(new EPOS.UI.Bausteine.Reihenwahl.Reihenchip(reihe.Schluessel, reihe.Kurzname(), reihe.Einheit, WindowsFormsApplication1.KlimaReihenkatalog.Gruppenname(reihe.Gruppe)) { Gewaehlt = gewaehlt, Sperrgrund = sperre, Titel = titel, Rohwert = reihe.IstRohwert, Farbe = Chipfarbe(reihe) });
            }

            return chips;
        }
    }

    /// <summary>
    /// Builds the Reihenwahl component by hand. The fixed sequence numbers 0 to 8 let the renderer
    /// match parameters between renders.
    /// </summary>
    private Microsoft.AspNetCore.Components.RenderFragment JahrWahl(string kennung) => builder => {
        builder.OpenComponent<EPOS.UI.Bausteine.Reihenwahl>(0);
        builder.AddComponentParameter(1, "Kennung", kennung);
        builder.AddComponentParameter(2, "Bezeichnung", WahlJahrText);
        builder.AddComponentParameter(3, "Kopf", KopfJahrText);
        builder.AddComponentParameter(4, "Kopfhinweis", string.Format(global::System.Globalization.CultureInfo.CurrentCulture, HinweisJahrText, string.Join(" | ", JahrEinheiten)));
        builder.AddComponentParameter(5, "Leise", GleicheEinheitText);
        builder.AddComponentParameter(6, "RohwertText", RohwertMarkeText);
        builder.AddComponentParameter(7, "Chips", JahrChips);
        builder.AddComponentParameter(8, "Umschalten", EventCallback.Factory.Create<string>(this, JahrUmschalten));
        builder.CloseComponent();
        }
        ;

    private IReadOnlyList<WindowsFormsApplication1.KlimaReihenwerte> SichtbarerBestand => _reihenbestand;
    /// <summary>
    /// Walks the selection in order and returns the first key that has a led series in the stock,
    /// or null if none does.
    /// </summary>
    private WindowsFormsApplication1.KlimaReihenwerte ErsteJahrReihe => _jahrWahl.Select(k => SichtbarerBestand.FirstOrDefault(w => string.Equals(w.Reihe.Schluessel, k, StringComparison.Ordinal) && w.Gefuehrt)).FirstOrDefault(w => w != null);

    /// <summary>
    /// The second unit belongs to the right axis and the first to the left; each is empty when it
    /// does not exist.
    /// </summary>
    private string JahrEinheitRechts => JahrEinheiten.Count > 1 ? JahrEinheiten[1] : "";

    private string JahrEinheit => JahrEinheiten.Count > 0 ? JahrEinheiten[0] : "";
    private IReadOnlyList<string> JahrEinheiten => WindowsFormsApplication1.KlimaReihenkatalog.Jahreseinheiten(_jahrWahl);
}
