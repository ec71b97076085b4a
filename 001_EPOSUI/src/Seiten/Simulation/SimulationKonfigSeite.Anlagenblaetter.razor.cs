/*
 * Handles the side sheets and switches of the simulation configuration page and keeps the tiles'
 * view state in step with them. Covered here are the cooling dialogs for chillers and heat pumps,
 * the cooling-mode and feed-in-limit settings, the hot-water sheet and its profile management, the
 * short parameter summaries shown on generator tiles, and the selection, highlighting and
 * visibility of tiles. The cooling dialogs follow one path: opening loads data through a delegate
 * into working fields, a confirmed close saves through another delegate, and an error keeps the
 * dialog open with a message while success clears the fields and reloads the tiles. Setting
 * writers follow another: success mirrors the new value into _parameter, and failure increments a
 * key counter and posts a warning. The summaries are cached per plant id in _erzKurz and _wpKurz
 * and read again while rendering.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Linq;

namespace EPOS.UI.Seiten.Simulation;

public partial class SimulationKonfigSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// False means the request was not taken up here: there is no load or save delegate, or the id
    /// is not positive. Every other outcome returns true, including a load exception or a missing
    /// chiller, which are reported as warnings without opening the dialog.
    /// </summary>
    private bool KaeltemaschineKonfigurationOeffnen(int idAnlage)
    {
        var laden = Dienste?.KaeltemaschineKonfigurationLaden;
        if (laden is null || Dienste?.KaeltemaschineKonfigurationSpeichern is null || idAnlage <= 0) return false;
        KaeltemaschineKonfigurationGaben? gaben;
        // An exception from the loader becomes a warning; the working fields stay untouched, so no
        // dialog opens.
        try { gaben = laden(idAnlage); }
        catch (Exception e) { Melden(e.Message, WarnStufe.Warnung); return true; }
        if (gaben is null)
        {
            Melden(WindowsFormsApplication1.MyResource.Resource.SIMKONF_KAELTE_KM_FEHLT, WarnStufe.Warnung);
            return true;
        }
        // Clears the heat-pump cooling fields and any old message first, so only the chiller
        // dialog's fields are set.
        KaelteKonfigSchliessen();
        _kmGaben = gaben;
        // The dialog edits the copy in _kmArbeit while _kmGaben keeps the loaded data;
        // KaeltemaschineKonfigFertig saves only the copy, so cancelling leaves the loaded data
        // unchanged.
        _kmArbeit = gaben.Daten.Kopie();
        // Falls back to 1 when no cooling-area generator has this plant id.
        _kaelteAnlagenJeKopie = _daten.Kaeltebereich.Erzeuger.FirstOrDefault(z => z.IdAnlage == idAnlage)?.AnlagenJeKopie ?? 1;
        _kaelteTitel = string.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.SIMKONF_KAELTE_KM_TITEL, gaben.Daten.Bezeichner);
        return true;
    }

    /// <summary>
    /// A cancel, a missing working copy or a missing save delegate just closes. The save delegate
    /// returns an error text, and any non-empty text keeps the dialog open and shows it. A null or
    /// empty result closes the dialog and reloads the tiles.
    /// </summary>
    private void KaeltemaschineKonfigFertig(bool ok)
    {
        var arbeit = _kmArbeit;
        if (!ok || arbeit is null || Dienste?.KaeltemaschineKonfigurationSpeichern is null)
        {
            KaelteKonfigSchliessen();
            return;
        }
        string? fehler;
        // A thrown exception is handled like a returned error, so the dialog stays open with the
        // exception message.
        try { fehler = Dienste.KaeltemaschineKonfigurationSpeichern.Invoke(arbeit); }
        catch (Exception e) { fehler = e.Message; }
        if (!string.IsNullOrEmpty(fehler))
        {
            _kaelteMeldung = fehler;
            return;
        }
        KaelteKonfigSchliessen();
        KachelnNeuladen();
    }

    private void WpKuehlKonfigurationOeffnen(KaelteerzeugerZeile z)
    {
        // Nothing opens for a row that KaelteKonfigurierbar rejects.
        if (!KaelteKonfigurierbar(z)) return;
        var daten = Parameter.WaermepumpeKonfigurationLaden.Invoke(z.IdAnlage);
        var gaben = Parameter.WaermepumpeKuehlGaben.Invoke();
        var zeile = ZeileZuAnlage(z.IdAnlage);
        // The cooling options pass through MitFreiSperrgrund only when a row exists for the plant.
        if (zeile is not null) gaben = MitFreiSperrgrund(gaben, zeile);
        // Both the configuration and the options are required; otherwise the previous dialog state
        // is left as it was.
        if (daten is null || gaben is null) return;
        KaelteKonfigSchliessen();
        _wpKuehlArbeit = daten;
        _wpKuehlGaben = gaben;
        // The plant id is kept apart because WpKuehlKonfigFertig passes it to the save delegate
        // together with the edited data.
        _wpKuehlAnlage = z.IdAnlage;
        _kaelteTitel = string.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.SIMKONF_KAELTE_WP_TITEL, z.Bezeichner);
    }

    private void WpKuehlKonfigFertig(bool ok)
    {
        var arbeit = _wpKuehlArbeit;
        var speichern = Parameter?.WaermepumpeKonfigurationSpeichern;
        if (!ok || arbeit is null || speichern is null)
        {
            KaelteKonfigSchliessen();
            return;
        }
        // The result carries Ok and Meldung. A failure with an empty message falls back to
        // StatusKonfigFehler and keeps the dialog open.
        var ergebnis = speichern(_wpKuehlAnlage, arbeit);
        if (!ergebnis.Ok)
        {
            _kaelteMeldung = string.IsNullOrEmpty(ergebnis.Meldung) ? StatusKonfigFehler : ergebnis.Meldung;
            return;
        }
        KaelteKonfigSchliessen();
        KachelnNeuladen();
    }

    /// <summary>
    /// Resets the fields of both cooling dialogs at once. Clearing _kaelteMeldung also drops a save
    /// error left from an earlier attempt.
    /// </summary>
    private void KaelteKonfigSchliessen()
    {
        _kmGaben = null;
        _kmArbeit = null;
        _wpKuehlArbeit = null;
        _wpKuehlGaben = null;
        _wpKuehlAnlage = 0;
        _kaelteMeldung = "";
    }

    /// <summary>
    /// Without a writer delegate nothing changes. On success the value is mirrored into _parameter.
    /// On failure _parameter keeps its old value, _kuehlbetriebSchluessel changes to a new number
    /// and a warning is shown.
    /// </summary>
    private void KuehlbetriebGesetzt(bool wert)
    {
        if (Parameter?.KuehlbetriebSchreiben is null) return;
        if (Parameter.KuehlbetriebSchreiben.Invoke(wert))
        {
            _parameter.Kuehlbetrieb = wert;
            return;
        }
        _kuehlbetriebSchluessel++;
        Melden(WindowsFormsApplication1.MyResource.Resource.SIMKONF_MSG_KUEHLBETRIEB_FEHLER, WarnStufe.Warnung);
    }

    /// <summary>
    /// Every value other than AK1, AK2 or AK3 maps to the "off" text.
    /// </summary>
    internal static string Kopplungsname(string stufe) => stufe switch
    {
        "AK1" => WindowsFormsApplication1.MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK1,
        "AK2" => WindowsFormsApplication1.MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK2,
        "AK3" => WindowsFormsApplication1.MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK3,
        _ => WindowsFormsApplication1.MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AUS,
    };

    /// <summary>
    /// An unset limit reads as Einspeisegrenze.Keine, so the members below never see null.
    /// </summary>
    private WindowsFormsApplication1.Einspeisegrenze Einspeisegrenze
        => _parameter.Einspeisegrenze ?? WindowsFormsApplication1.Einspeisegrenze.Keine;

    /// <summary>
    /// A new array is built on every access. Index 0 is kW and index 1 is percent, matching
    /// EinspeisegrenzeEinheitGewaehlt.
    /// </summary>
    private static IReadOnlyList<(int, string)> Einspeiseeinheiten => new (int, string)[]
    {
        (0, WindowsFormsApplication1.MyResource.Resource.SIMKONF_EINSPEISEGRENZE_EINHEIT_KW),
        (1, WindowsFormsApplication1.MyResource.Resource.SIMKONF_EINSPEISEGRENZE_EINHEIT_PROZENT),
    };

    private string EinspeisegrenzeEinheitText => Einspeisegrenze.InProzent ? "%" : "kW";

    /// <summary>
    /// Replaces only the value and keeps the current unit; a null value is passed on as it is.
    /// </summary>
    private void EinspeisegrenzeWertGesetzt(double? wert)
        => EinspeisegrenzeSchreiben(new WindowsFormsApplication1.Einspeisegrenze(wert, Einspeisegrenze.Einheit));

    /// <summary>
    /// A null index is ignored. Index 1 maps to "%" and any other index to "kW". For example, with
    /// a current value of 70 and index 1 the new limit is (70, "%").
    /// </summary>
    private void EinspeisegrenzeEinheitGewaehlt(int? index)
    {
        if (index is null) return;
        var einheit = index.Value == 1 ? "%" : "kW";
        EinspeisegrenzeSchreiben(new WindowsFormsApplication1.Einspeisegrenze(Einspeisegrenze.Wert, einheit));
    }

    /// <summary>
    /// Same pattern as KuehlbetriebGesetzt, with its own key counter _einspeisegrenzeSchluessel and
    /// its own warning text.
    /// </summary>
    private void EinspeisegrenzeSchreiben(WindowsFormsApplication1.Einspeisegrenze neu)
    {
        if (Parameter?.EinspeisegrenzeSchreiben is null) return;
        if (Parameter.EinspeisegrenzeSchreiben.Invoke(neu))
        {
            _parameter.Einspeisegrenze = neu;
            return;
        }
        _einspeisegrenzeSchluessel++;
        Melden(WindowsFormsApplication1.MyResource.Resource.SIMKONF_EINSPEISEGRENZE_FEHLER, WarnStufe.Warnung);
    }

    public bool BrauchwasserBlattOffen => _bwBlattOffen;

    public bool BrauchwasserVerwaltungOffen => _bwVerwaltung is not null;

    public int BrauchwasserLesungen { get; private set; }

    public BrauchwasserKarte? Brauchwasserkarte { get { return _bwKarte; } }

    /// <summary>
    /// Always rebuilds _bwKarte. Without a project, after an exception or without a StandLaden
    /// delegate, it builds a locked card with a reason text, and _bwGaben may stay null. A null
    /// _bwGaben then keeps BrauchwasserBlattOeffnen and BrauchwasserProfilAnlegen from opening
    /// anything.
    /// </summary>
    private void BrauchwasserLesen()
    {
        // Cleared first, so a failed read never leaves options from an earlier read behind.
        _bwGaben = null;
        if (IdProjekt <= 0)
        {
            _bwKarte = BrauchwasserKarte.OhneGaben(WindowsFormsApplication1.MyResource.Resource.GBW_BLATT_SPERRE_OHNE_PROJEKT);
            return;
        }
        try { _bwGaben = Dienste?.BrauchwasserGaben?.Invoke(); }
        catch (Exception e) { _bwKarte = BrauchwasserKarte.OhneGaben(e.Message); return; }
        if (_bwGaben?.StandLaden is null)
        {
            _bwKarte = BrauchwasserKarte.OhneGaben(WindowsFormsApplication1.MyResource.Resource.GBW_BLATT_SPERRE_OHNE_GABEN);
            return;
        }
        // Counts only reads that reached StandLaden.
        BrauchwasserLesungen++;
        _bwKarte = BrauchwasserKarte.Aus(_bwGaben.StandLaden());
    }

    private void BrauchwasserBlattOeffnen()
    {
        // TIPP_19 §9.6 — die Sperre der Kachel: ohne Gabe kein Fenster. Die Blätter öffnen sich nur aus der
        // unsperrten Karte, sind aber auch einzeln erreichbar; dieselbe Grenze auch dort.
        if (_daten.Gesperrt || _bwGaben is null) return;
        // The sheet opens without a message from earlier work.
        _bwMeldung = string.Empty;
        _bwBlattOffen = true;
    }

    private void BrauchwasserBlattZurueck()
    {
        _bwBlattOffen = false;
    }

    /// <summary>
    /// The sheet is closed in every case. Null means it was left without a result, so the message
    /// stays as it was. With Neulesen set, the page reloads and KiZeichnen runs before the result's
    /// message is shown as a hint.
    /// </summary>
    private void BrauchwasserBlattFertig(BrauchwasserBlattErgebnis? e)
    {
        _bwBlattOffen = false;
        if (e is null) return;
        if (e.Neulesen)
        {
            Neuladen();
            KiZeichnen();
        }
        _bwMeldung = e.Meldung;
        _bwMeldungStufe = WarnStufe.Hinweis;
    }

    private void BrauchwasserProfilAnlegen()
    {
        if (_daten.Gesperrt) return;
        // Null means management is not available, either because there are no hot-water options or
        // because the delegate gave nothing; a hint explains why.
        _bwVerwaltung = _bwGaben?.ProfileVerwalten?.Invoke();
        if (_bwVerwaltung is null) { _bwMeldung = WindowsFormsApplication1.MyResource.Resource.GBW_SPERRE_VERWALTEN; _bwMeldungStufe = WarnStufe.Hinweis; }
    }

    private void BrauchwasserVerwaltungGeschlossen(bool ok)
    {
        _bwVerwaltung = null;
        // Only a confirmed close reads the hot-water state again, so the card shows new profiles.
        if (ok) BrauchwasserLesen();
    }

    // ── Erzeugerparameter (TIPP_21B) ─────────────────────────────────────────

    private Microsoft.AspNetCore.Components.RenderFragment? Erzeugerparameter(ErzeugerZeile zeile)
    {
        // Returns null when nothing can be loaded or the row is not a generator type. A heat pump,
        // boiler or CHP with a cached summary gets the summary row plus the button. Every other
        // case, including a heat pump with no summary, gets only the configuration button.
        if (Parameter?.Laden is null) return null;
        var art = ArtZu(zeile.DbWert);
        if (art == Komponentenart.Keine) return null;
        if (art == Komponentenart.Waermepumpe)
        {
            var wp = WpStand(zeile.IdAnlage);
            if (wp is not null) return WpKennzeileUndKnopf((wp, KonfigurationsKnopf(zeile)));
        }
        if (art == Komponentenart.Heizkessel || art == Komponentenart.Bhkw)
        {
            var er = ErzStand(zeile.IdAnlage);
            if (er is not null) return WpKennzeileUndKnopf((er, KonfigurationsKnopf(zeile)));
        }
        return KonfigurationsKnopf(zeile);
    }

    /// <summary>
    /// Returns null for an id of 0 or less, for an id that was never read, and for an id whose read
    /// gave no data.
    /// </summary>
    private WpKonfigStand? ErzStand(int idAnlage)
        => idAnlage > 0 && _erzKurz.TryGetValue(idAnlage, out var e) ? e : null;

    /// <summary>
    /// Rebuilds the boiler and CHP summaries; the first row with a given plant id wins and later
    /// duplicates are skipped. Chillers from the cooling area are added afterwards under the type
    /// text "Kältemaschine".
    /// </summary>
    private void ErzeugerKurzfassungLesen()
    {
        _erzKurz.Clear();
        var lesen = Parameter?.ErzeugerBetriebszeitenLaden;
        if (lesen is null || Parameter?.Laden is null) return;
        foreach (var g in _daten.Gruppen)
            foreach (var z in g.Zeilen)
            {
                var a = ArtZu(z.DbWert);
                // Rows without a plant and ids already read are skipped before the type check.
                if (z.IdAnlage <= 0 || _erzKurz.ContainsKey(z.IdAnlage)) continue;
                if (a != Komponentenart.Heizkessel && a != Komponentenart.Bhkw) continue;
                ErzStandMerken(z.IdAnlage, lesen(z.IdAnlage, z.DbWert));
            }
        // TIPP_21B §9.6 — Karte und Knopf an einer Anlage teilen sich den Stand wie an der Wärmepumpe;
        // drinnen hat die Kältekette keine Zeile, also kommt ihr Erzeuger dazu.
        foreach (var z in _daten.Kaeltebereich?.Erzeuger ?? [])
            if (z.IdAnlage > 0 && z.Art == KaelteStufe.Kaeltemaschine && !_erzKurz.ContainsKey(z.IdAnlage))
                ErzStandMerken(z.IdAnlage, lesen(z.IdAnlage, "Kältemaschine"));
    }

    private void ErzStandMerken(int idAnlage, IBetriebszeitenSatz? satz)
    {
        // A missing data set is stored as null, so ErzStand treats it like an id that was never
        // read.
        if (satz is null) { _erzKurz[idAnlage] = null; return; }
        var wa = ErzeugerKurzfassung.Warnungen(satz);
        // The warning text is built here for generator summaries; heat-pump summaries leave it
        // null.
        _erzKurz[idAnlage] = new WpKonfigStand(ErzeugerKurzfassung.Kennzeile(satz), wa, ErzeugerKurzfassung.Warntext(wa));
    }

    private WpKonfigStand? WpStand(int idAnlage)
        => idAnlage > 0 && _wpKurz.TryGetValue(idAnlage, out var s) ? s : null;

    /// <summary>
    /// Also rebuilds the generator summaries first, even when no heat-pump loader exists, so one
    /// call refreshes both caches.
    /// </summary>
    private void WpKurzfassungLesen()
    {
        _wpKurz.Clear();
        ErzeugerKurzfassungLesen();
        var lesen = Parameter?.WaermepumpeKonfigurationLaden;
        if (lesen is null || Parameter?.Laden is null) return;
        var ids = new List<int>();
        foreach (var g in _daten.Gruppen)
            foreach (var z in g.Zeilen)
                if (z.IdAnlage > 0 && ArtZu(z.DbWert) == Komponentenart.Waermepumpe)
                    ids.Add(z.IdAnlage);
        // Cooling-area heat pumps join the list and may repeat ids from the groups; the
        // ContainsKey check below reads each id once.
        foreach (var z in _daten.Kaeltebereich?.Erzeuger ?? [])
            if (z.IdAnlage > 0 && z.Art == KaelteStufe.Waermepumpe)
                ids.Add(z.IdAnlage);
        if (ids.Count == 0) return;
        // The cooling options are fetched once and only when at least one heat pump exists; they
        // feed the warning check for every heat pump.
        var gaben = Parameter?.WaermepumpeKuehlGaben?.Invoke();
        foreach (var id in ids)
        {
            if (_wpKurz.ContainsKey(id)) continue;
            var wp = lesen(id);
            _wpKurz[id] = wp is null ? null
                : new WpKonfigStand(WaermepumpeKurzfassung.Kennzeile(wp),
                    WaermepumpeKurzfassung.Warnungen(wp, gaben), null);
        }
    }

    /// <summary>Fahne vor dem Klartext und dem Knopf in derselben Zeile.</summary>
    private RenderFragment<(WpKonfigStand Stand, RenderFragment Knopf)> WpKennzeileUndKnopf => w => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-simkonfig-wp-parameter");
        if (w.Stand.Warnungen.Count > 0)
        {
            // Heat-pump summaries carry no stored warning text, so it is built here from the
            // warnings.
            var text = w.Stand.Warntext ?? WaermepumpeKurzfassung.Warntext(w.Stand.Warnungen);
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-chip epos-chip--warnung epos-simkonfig-wp-warnchip");
            builder.AddAttribute(4, "data-gruppe", "wp-warnchip");
            builder.AddAttribute(5, "role", "note");
            builder.AddAttribute(6, "title", text);
            builder.AddAttribute(7, "aria-label", text);
            builder.AddMarkupContent(8, "<span aria-hidden=\"true\">⚠ </span>");
            builder.AddContent(9, WaermepumpeKurzfassung.Warnchip(w.Stand.Warnungen.Count));
            builder.CloseElement();
        }
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-simkonfig-wp-zeile");
        builder.OpenElement(12, "p");
        builder.AddAttribute(13, "class", "epos-simkonfig-wp-kennzeile");
        builder.AddAttribute(14, "data-gruppe", "wp-kennzeile");
        builder.AddAttribute(15, "role", "note");
        builder.AddAttribute(16, "aria-label", WaermepumpeKurzfassung.Titel + ": " + w.Stand.Kennzeile);
        builder.AddContent(17, w.Stand.Kennzeile);
        builder.CloseElement();
        // The button renders inside the same row as the summary line, after it.
        builder.AddContent(18, w.Knopf);
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Only the three exact database values map to a type. Every other text, "Kältemaschine"
    /// included, gives Keine.
    /// </summary>
    private static Komponentenart ArtZu(string dbWert) => dbWert switch
    {
        "BHKW" => Komponentenart.Bhkw,
        "Wärmepumpe" => Komponentenart.Waermepumpe,
        "Heizkessel" => Komponentenart.Heizkessel,
        _ => Komponentenart.Keine,
    };

    private RenderFragment<ErzeugerZeile> KonfigurationsKnopf => zeile => builder =>
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-simkonfig-konfigknopf");
        // The button is disabled while the page data is locked; a click opens the configuration
        // for the row that built it.
        builder.AddAttribute(3, "disabled", _daten.Gesperrt);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KonfigurationOeffnen(zeile)));
        builder.AddContent(5, BtnKonfigurationText);
        builder.CloseElement();
    };

    /// <summary>Markierung der gewählten Karte, Aufklappen des betroffenen Blocks, Hervorhebung der
    /// gewählten Karte auf dem Schema. Einmal zentral, nach jeder Änderung am Zustand.</summary>
    private void AnsichtszustandAnwenden()
    {
        // Erstmalig nach jedem Datenladen — TIPP_10 §6.3.
        if (_lueckeGeprueft != IdProjekt)
        {
            // Storing the project id makes the check run once per loaded project, so the user's
            // later choice on the checkbox is not overridden.
            _lueckeGeprueft = IdProjekt;
            if (LueckeAnzahl > 0) _verfuegbareZeigen = true;
        }

        // Die Anlagen-ID des gewählten Erzeugers; in den anderen Ansichten einer der Kennzeiger der
        // Fenster (TIPP_0 §4.50, TIPP_19 §13.3).
        var wahlErz = IdAusSchluessel(_auswahl, PRAEFIX_ERZEUGER);
        // A selection key is a prefix plus an id, as KarteAusgewaehlt builds it; when the key is
        // not a generator key, a source key is tried.
        if (wahlErz == 0) wahlErz = IdAusSchluessel(_auswahl, PRAEFIX_QUELLE);
        var wahlSp = IdAusSchluessel(_auswahl, PRAEFIX_SPEICHER);
        foreach (var g in _daten.Gruppen)
        {
            foreach (var z in g.Zeilen)
            {
                // The id > 0 check keeps rows without a plant from matching an empty selection,
                // where the id is 0.
                z.Kachel.Hervorgehoben = z.IdAnlage > 0 && z.IdAnlage == wahlErz;
                // At most one power group is unfolded: the one whose IdType equals
                // _offeneStromgruppe, and 0 unfolds none.
                z.Kachel.Aufgeklappt = z.IstStrom && z.IdType == _offeneStromgruppe;
            }
        }
        foreach (var s in _daten.Speicher)
            s.Hervorgehoben = wahlSp > 0 && s.IdPuffer == wahlSp;
    }

    /// <summary>Nur im Schemabild.</summary>
    private void SchemaAuffrischen()
    {
        // Outside the schema view the schema is dropped, so it is loaded again when that view is
        // chosen.
        _schema = _ansicht == ANSICHT_SCHEMA ? Dienste?.SchemaLaden?.Invoke(IdProjekt) : null;
    }

    private string Ansichtklasse(string wert)
        => (wert == _ansicht
            ? "epos-simkonfig-schalter--aktiv " : string.Empty) + "epos-simkonfig-ansichtknopf";

    private void AnsichtWaehlen(string wunsch)
    {
        // Choosing the current view again does not reload the schema.
        if (wunsch == _ansicht) return;
        _ansicht = wunsch;
        SchemaAuffrischen();
    }

    /// <summary>Die Karten mit "Eignet sich nicht" und "Backup nicht verfügbar" sind ausgeblendet,
    /// solange die Zeigen-Checkbox aus ist. Der Block selbst bleibt auch mit lauter ausgeblendeten Karten
    /// sichtbar (TIPP_18 §6.5, §6.11).</summary>
    private IEnumerable<ErzeugerZeile> Sichtbare(KachelGruppe gruppe)
    {
        // Rows not marked Verfuegbar are always shown; marked ones only while the checkbox is on.
        foreach (var z in gruppe.Zeilen)
            if (_verfuegbareZeigen || !z.Verfuegbar)
                yield return z;
    }

    /// <summary>Wie viele Erzeuger die Zeigen-Checkbox gerade ausblendet — über alle Blöcke. Bei
    /// eingehakter Checkbox null.</summary>
    private int VerfuegbarVersteckt
    {
        get
        {
            if (_verfuegbareZeigen) return 0;
            int n = 0;
            // Counts every marked row, with or without a plant, so this can be larger than
            // LueckeAnzahl.
            foreach (var g in _daten.Gruppen) foreach (var z in g.Zeilen) if (z.Verfuegbar) n++;
            return n;
        }
    }

    /// <summary>Die Checkbox und der Hinweis unter der Kopfzeile schalten dasselbe Flag.</summary>
    private void VerfuegbareUmschalten() => _verfuegbareZeigen = !_verfuegbareZeigen;

    /// <summary>Die Erzeuger, die vorhanden aber nicht in den Kreis aufgenommen sind.</summary>
    private int LueckeAnzahl
    {
        get
        {
            int n = 0;
            // Counts only marked rows that have a plant.
            foreach (var g in _daten.Gruppen) foreach (var z in g.Zeilen) if (z.Verfuegbar && z.HatAnlage) n++;
            return n;
        }
    }

    /// <summary>Die Dreieckswarnung über dem Kreis muss dasselbe zählen wie der Absatz darunter.
    /// Satzform (TIPP_10 §7.3).</summary>
    private string LueckeText
    {
        get
        {
            int n = LueckeAnzahl;
            // Exactly one uses the singular text; any other count, 0 included, is formatted into
            // the plural text.
            return n == 1 ? NichtAufgenommenEiner : string.Format(NichtAufgenommenMehrere, n);
        }
    }

    private void AutomatikUebernehmen()
    {
        Dienste?.AutomatikUebernehmen?.Invoke();
        // The tiles are reloaded even when no automatic delegate exists.
        KachelnNeuladen();
    }

    /// <summary>Der Dienst zeichnet nur den Satz im Speicher um, das Eintragen geschieht einmal in
    /// Speichern(). Die Seite liest danach neu, damit die Zeilenfolge stimmt.</summary>
    private void Verschieben(ErzeugerZeile z, int richtung)
    {
        // Only the in-memory record moves; Geaendert marks the page unsaved and Neuladen brings
        // the row order in line.
        Dienste?.Verschieben?.Invoke(z.DbWert, richtung);
        Geaendert();
        Neuladen();
    }

    private void Aufnehmen(ErzeugerZeile z)
    {
        // Power rows write their slot. Entfernen clears the same slot by passing an empty text
        // instead of calling Entfernen.
        if (z.IstStrom) Dienste?.StromAuswahl?.Invoke(z.StromPlatz, z.DbWert);
        else Dienste?.Aufnehmen?.Invoke(z.DbWert);
        Geaendert();
        Neuladen();
    }

    private void Entfernen(ErzeugerZeile z)
    {
        if (z.IstStrom) Dienste?.StromAuswahl?.Invoke(z.StromPlatz, "");
        else Dienste?.Entfernen?.Invoke(z.DbWert);
        Geaendert();
        Neuladen();
    }

    private static string AbschnittName(string ort) => ort switch
    {
        ORT_BRAUCHWASSER => WindowsFormsApplication1.MyResource.Resource.SIMKONF_GRP_BRAUCHWASSER,
        ORT_GEBAEUDE => WindowsFormsApplication1.MyResource.Resource.SIMKONF_GRP_GEBAEUDE,
        ORT_NETZE => WindowsFormsApplication1.MyResource.Resource.SIMKONF_GRP_NETZE,
        _ => WindowsFormsApplication1.MyResource.Resource.SIMKONF_GRP_KOMPONENTEN,
    };

    private void Geaendert() => UngespeichertSetzen(true);

    private void UngespeichertSetzen(bool wert)
    {
        // UngespeichertGeaendert fires only on a real change, not when the flag is set to the
        // value it already has.
        if (_ungespeichert == wert) return;
        _ungespeichert = wert;
        UngespeichertGeaendert.InvokeAsync(wert);
    }

    private void StromUmschalten(ErzeugerZeile z)
    {
        if (!z.IstStrom) return;
        // An unfolded group closes (0); otherwise this group opens and any other one closes.
        _offeneStromgruppe = z.Kachel.Aufgeklappt ? 0 : z.IdType;
        AnsichtszustandAnwenden();
    }

    private void KarteAusgewaehlt(ErzeugerZeile z)
    {
        // A card without a plant clears the selection.
        _auswahl = z.IdAnlage > 0 ? $"{PRAEFIX_ERZEUGER}{z.IdAnlage}" : "";
        AnsichtszustandAnwenden();
    }

    private IEnumerable<ErzeugerZeile> Stromspeicher =>
        from g in _daten.Gruppen
        from z in g.Zeilen
        where z.IdType == 4 && z.Kachel.Zustand == Kachelzustand.Aufgenommen
        select z;

    private void SpeicherUmschalten(int idPuffer)
        => _offenerSpeicher = _offenerSpeicher == idPuffer ? 0 : idPuffer;

    private void SpeicherAusgewaehlt(int idPuffer)
    {
        _auswahl = idPuffer > 0 ? $"{PRAEFIX_SPEICHER}{idPuffer}" : "";
        AnsichtszustandAnwenden();
    }

    private void StromspeicherAuslegungOeffnen()
    {
        if (IdProjekt <= 0) return;
        Dienste?.AuslegungOeffnen?.Invoke();
    }

    private void PufferAuslegungOeffnen()
    {
        if (IdProjekt <= 0) return;
        // Opens the buffer layout with argument 0, while the hot-water variant below takes none.
        Dienste?.PufferAuslegungOeffnen?.Invoke(0);
    }

    private void PufferAuslegungBrauchwasserOeffnen()
    {
        if (IdProjekt <= 0) return;
        Dienste?.PufferAuslegungBrauchwasserOeffnen?.Invoke();
    }

    private void LesepunktGesetzt(bool davor)
    {
        if (IdProjekt <= 0) return;              // TIPP_30 §4.6 — Schalter nur vor geladener Quelle
        // Only an explicit true counts as success and updates BoosterDavor. False or a missing
        // delegate leave the flag as it was and report an error.
        if (Dienste?.LesepunktSchreiben?.Invoke(davor) == true)
        {
            _daten.BoosterDavor = davor;
            Melden(davor ? StatusLesepunktDavor : StatusLesepunktDanach, WarnStufe.Erfolg);
        }
        else
            Melden(StatusEinstellungFehler, WarnStufe.Fehler);
    }

    public bool Speichern()
    {
        // A missing delegate or a false result returns false and keeps the unsaved flag set.
        if (Dienste?.Speichern?.Invoke() != true) return false;
        UngespeichertSetzen(false);
        Melden(StatusGespeichert, WarnStufe.Erfolg);
        return true;
    }
}
