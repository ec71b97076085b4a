/*
 * Part of a Blazor page class for configuring a simulation: it renders the save bar with its
 * location-bound status message, works out which editor a schema node, tile or chip should open,
 * and runs a two-level editor state for heat sinks, heat sources, operating mode, priority, buffer
 * management and component configuration. Opening methods store the row in _zeile, fetch their
 * inputs through the Dienste or Parameter delegates and set _ebene1 or _ebene2; if the delegate
 * yields nothing, no editor opens. The completion callbacks copy the state they need, close their
 * level, write the result back through the delegates and mostly reload. Messages go through
 * Melden, which ties them to the save location active during Speichern. The public Ki members
 * expose the plants that allow a source choice and their source data, keyed by the schema
 * selection in _auswahl.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Simulation;

public partial class SimulationKonfigSeite : ComponentBase
{
    /// <summary>
    /// Builds the save bar for one location. The sequence numbers are fixed literals, so the
    /// renderer can match elements across renders even when the optional banner or span is left
    /// out.
    /// </summary>
    private RenderFragment KonfigSpeichernLeiste(string ort) => __builder =>
    {
        // Die Rückmeldung der letzten Speicherung erscheint bei der Leiste
        // ihres Ortes; die Komponentenleiste zeigt sie hier nicht.
        if (ort != ORT_KOMPONENTEN && !string.IsNullOrEmpty(_status) && _statusOrt == ort)
        {
            // The banner appears only when Melden ran during a save started from this same bar.
            // Messages tied to ORT_KOMPONENTEN are never rendered by this fragment.
            __builder.OpenComponent<Warnbanner>(0);
            __builder.AddComponentParameter(1, "Stufe", _statusStufe);
            __builder.AddComponentParameter(2, "Text", _status);
            __builder.CloseComponent();
        }

        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "epos-leiste epos-simkonfig-speichernleiste");
        __builder.AddAttribute(5, "data-abschnitt", ort);

        __builder.OpenElement(6, "button");
        __builder.AddAttribute(7, "type", "button");
        __builder.AddAttribute(8, "class", "epos-knopf epos-knopf--primaer epos-simkonfig-speichern");
        // The accessible name combines the button caption with the location's display name,
        // formatted in the current culture.
        __builder.AddAttribute(9, "aria-label", string.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.SIMKONF_SPEICHERN_ARIA,
            BtnSpeichern, AbschnittName(ort)));
        // Every bar points at _erklaerungId, but only the components bar renders the element
        // carrying that id (see below).
        __builder.AddAttribute(10, "aria-describedby", _erklaerungId);
        // While the data is locked, the button is rendered disabled, so no click reaches
        // SpeichernGeklickt.
        __builder.AddAttribute(11, "disabled", _daten.Gesperrt);
        // The lambda captures ort, so each bar's button reports its own location to
        // SpeichernGeklickt.
        __builder.AddAttribute(12, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => SpeichernGeklickt(ort)));
        __builder.AddContent(13, BtnSpeichern);
        __builder.CloseElement();

        // The explanatory span, and with it the id that aria-describedby refers to, exists only in
        // the components bar.
        if (ort == ORT_KOMPONENTEN)
        {
            __builder.OpenElement(14, "span");
            __builder.AddAttribute(15, "class", "epos-simkonfig-speichern-erklaerung");
            __builder.AddAttribute(16, "id", _erklaerungId);
            __builder.AddContent(17, WindowsFormsApplication1.MyResource.Resource.SIMKONF_SPEICHERN_ERKLAERUNG);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    };

    /// <summary>
    /// <see cref="Speichern"/> mit bekanntem Ort. Der Ort wird für die Dauer
    /// des Speicherns gemerkt und danach abgelegt.
    /// </summary>
    private void SpeichernGeklickt(string ort)
    {
        // Melden reads _speichernOrt while Speichern runs. The finally block clears it even if
        // Speichern throws, so later messages from the editors fall back to ORT_KOMPONENTEN.
        _speichernOrt = ort;
        try { Speichern(); }
        finally { _speichernOrt = null; }
    }

    private void Melden(string text, WarnStufe stufe)
    {
        _status = text;
        _statusStufe = stufe;
        // Outside a save, messages are tied to ORT_KOMPONENTEN, which KonfigSpeichernLeiste does
        // not display.
        _statusOrt = _speichernOrt ?? ORT_KOMPONENTEN;
    }

    // ============================== Schemaauswahl ===============================

    private static int IdAusSchluessel(string schluessel, string praefix)
    {
        // Yields 0 for an empty key, for a key without the prefix, or when the rest is not an
        // integer. Callers treat only values above 0 as ids.
        if (string.IsNullOrEmpty(schluessel) || !schluessel.StartsWith(praefix, StringComparison.Ordinal)) return 0;
        // The rest after the prefix must parse completely. With prefix P, the key P12 gives 12,
        // P12x gives 0, and P-3 gives -3, which callers reject through their > 0 tests.
        return int.TryParse(schluessel[praefix.Length..], out int id) ? id : 0;
    }

    /// <summary>Auswahl am Schema. Bearbeiten ist Sache des Doppelklicks.</summary>
    private void SchemaAuswahl(string schluessel)
    {
        // A null key is stored as an empty string, so IdAusSchluessel and KiAnlage later see no
        // selection.
        _auswahl = schluessel ?? "";
        // Ein gewählter Speicher wird zum offenen Speicher.
        int speicher = IdAusSchluessel(_auswahl, PRAEFIX_SPEICHER);
        // Selecting a node other than a store keeps the previously open store.
        if (speicher > 0) _offenerSpeicher = speicher;
        AnsichtszustandAnwenden();
    }

    /// <summary>
    /// Bearbeitungsweg des Schlüssels. Knoten ohne Bearbeitungsweg liefern
    /// <see cref="Schemaweg.Keiner"/>.
    /// </summary>
    private (Schemaweg Weg, ErzeugerZeile? Zeile, int Id, bool Rueckkuehlung) SchemawegZu(string schluessel)
    {
        // Without a project, no node can be edited.
        if (string.IsNullOrEmpty(schluessel) || IdProjekt <= 0) return (Schemaweg.Keiner, null, 0, false);

        // The prefixes are checked in this order, and the first one that yields a positive id
        // decides the route. Only the store route returns an Id; sink and source routes return the
        // row instead.
        int speicher = IdAusSchluessel(schluessel, PRAEFIX_SPEICHER);
        if (speicher > 0) return (Schemaweg.Pufferverwaltung, null, speicher, false);
        int kaelte = IdAusSchluessel(schluessel, PRAEFIX_KAELTE_SPEICHER);
        if (kaelte > 0) return (Schemaweg.Pufferverwaltung, null, kaelte, false);

        // A generator node whose plant has no tile row has no route.
        int erzeugerAnlage = IdAusSchluessel(schluessel, PRAEFIX_ERZEUGER);
        if (erzeugerAnlage > 0)
        {
            ErzeugerZeile? anlage = ZeileZuAnlage(erzeugerAnlage);
            return anlage is null
                ? (Schemaweg.Keiner, null, 0, false)
                : (Schemaweg.Waermesenke, anlage, 0, false);
        }
        int quelleAnlage = IdAusSchluessel(schluessel, PRAEFIX_QUELLE);
        if (quelleAnlage > 0)
        {
            ErzeugerZeile? quelle = ZeileZuAnlage(quelleAnlage);
            // Ohne Quellenwahl ist der Knoten angezeigt, nicht bedient.
            return quelle is null || !quelle.QuellenwahlMoeglich
                ? (Schemaweg.Keiner, null, 0, false)
                : (Schemaweg.Waermequelle, quelle, 0, false);
        }
        // For cooling keys, the id is the plant id. The boolean marks the recooling side, the one
        // with the cooling source prefix.
        int kEr = IdAusSchluessel(schluessel, PRAEFIX_KAELTE_ERZEUGER);
        if (kEr > 0) return KaeltewegZu(schluessel, kEr, rueckkuehlung: false);
        int kQu = IdAusSchluessel(schluessel, PRAEFIX_KAELTE_QUELLE);
        if (kQu > 0) return KaeltewegZu(schluessel, kQu, rueckkuehlung: true);
        return (Schemaweg.Keiner, null, 0, false);
    }

    /// <summary>
    /// Bearbeitungsweg eines Kälteknotens: ohne Anlagenzeile und ohne
    /// Wärmepumpenknoten die Kältemaschinenmaske, sonst die Wärmesenke der
    /// Anlage — bei Rückkühlung mit Quellenwahl die Wärmequelle.
    /// </summary>
    private (Schemaweg Weg, ErzeugerZeile? Zeile, int Id, bool Rueckkuehlung) KaeltewegZu(
        string schluessel, int idAnlage, bool rueckkuehlung)
    {
        // True only if the loaded schema has a node with exactly this key flagged as a heat pump.
        // Without a schema, the result is false.
        bool wpKnoten = _schema?.Knoten.Any(k => k.Schluessel == schluessel && k.IstWaermepumpe) == true;
        ErzeugerZeile? zeile = ZeileZuAnlage(idAnlage);
        // Plain chillers, meaning neither a heat pump node nor a tile row, go to the chiller form
        // and keep the recooling flag for the hint text.
        if (!wpKnoten && zeile is null)
            return (Schemaweg.Kaeltemaschinen, null, 0, rueckkuehlung);
        // A heat pump node without a tile row has nothing to edit.
        if (zeile is null) return (Schemaweg.Keiner, null, 0, false);
        // Example: a recooling node whose row allows a source choice opens the source editor. If
        // the row allows no source choice, or the node is a cooling generator, it opens the sink
        // editor.
        if (rueckkuehlung && zeile.QuellenwahlMoeglich)
            return (Schemaweg.Waermequelle, zeile, 0, true);
        return (Schemaweg.Waermesenke, zeile, 0, rueckkuehlung);
    }

    /// <summary>
    /// Hinweis, welche Maske der Doppelklick auf den Schlüssel öffnet;
    /// <c>null</c> für Knoten ohne Bearbeitungsweg.
    /// </summary>
    private string? SchemaEditorhinweis(string schluessel)
    {
        (Schemaweg weg, _, _, bool rueckkuehlung) = SchemawegZu(schluessel);
        // Only the chiller route tells cooling generator and recooling apart. Every other route
        // has a single hint.
        return weg switch
        {
            Schemaweg.Pufferverwaltung => WindowsFormsApplication1.MyResource.Resource.SIM_SCHEMA_DK_PUFFER,
            Schemaweg.Waermesenke => WindowsFormsApplication1.MyResource.Resource.SIM_SCHEMA_DK_SENKE,
            Schemaweg.Waermequelle => WindowsFormsApplication1.MyResource.Resource.SIM_SCHEMA_DK_QUELLE,
            Schemaweg.Kaeltemaschinen => rueckkuehlung
                ? WindowsFormsApplication1.MyResource.Resource.SIM_SCHEMA_DK_RUECKKUEHLUNG
                : WindowsFormsApplication1.MyResource.Resource.SIM_SCHEMA_DK_KAELTEMASCHINE,
            _ => null,
        };
    }

    /// <summary>
    /// Doppelklick am Schema: die zugehörige Maske.
    /// </summary>
    private void SchemaBearbeiten(string schluessel)
    {
        (Schemaweg weg, ErzeugerZeile? zeile, int id, _) = SchemawegZu(schluessel);
        // Nodes without a route leave the selection untouched.
        if (weg == Schemaweg.Keiner) return;
        _auswahl = schluessel;
        switch (weg)
        {
            // Cooling stores also open buffer management, but only a regular store becomes the
            // open store.
            case Schemaweg.Pufferverwaltung:
                // Der Doppelklick auf einen Speicher legt ihn offen.
                if (IdAusSchluessel(schluessel, PRAEFIX_SPEICHER) > 0) _offenerSpeicher = id;
                PufferVerwaltungOeffnen(id);
                break;
            case Schemaweg.Waermesenke:
                if (zeile is not null) WaermesenkeBearbeiten(zeile); break;
            case Schemaweg.Waermequelle:
                if (zeile is not null) WaermequelleBearbeiten(zeile); break;
            // Kälte-Schlüssel leiten sich von der Anlage ab (IdAnlage).
            case Schemaweg.Kaeltemaschinen:
                // SchemawegZu returns id 0 for this route, so the plant id is parsed again, first
                // from the cooling generator prefix and then from the cooling source prefix.
                int manuelleKaelteanlage = IdAusSchluessel(schluessel, PRAEFIX_KAELTE_ERZEUGER);
                if (manuelleKaelteanlage <= 0)
                    manuelleKaelteanlage = IdAusSchluessel(schluessel, PRAEFIX_KAELTE_QUELLE);
                // If no plant-specific chiller configuration opens, for instance because the id is
                // 0, the general chiller form is tried instead.
                if (!KaeltemaschineKonfigurationOeffnen(manuelleKaelteanlage))
                    KaeltemaschinenOeffnen();
                break;
        }
    }

    private void KaeltemaschinenOeffnen()
    {
        // A successful navigation ends here without any message.
        if (WindowsFormsApplication1.Dienste.Navigation.OeffneMaske("KAELTEMASCHINE_ANLAGE", ""))
            return;
        // The warning names the cooling title and explains the failure: either there is no current
        // navigation target at all, or there is one but it did not handle the form.
        Melden(string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.WURZEL_ANSICHT_FEHLER,
            WindowsFormsApplication1.MyResource.Resource.START_E_KUEHL_TITEL,
            Navigationsziel.Aktuell is null
                ? WindowsFormsApplication1.MyResource.Resource.WURZEL_KEINE_OBERFLAECHE
                : WindowsFormsApplication1.MyResource.Resource.WURZEL_NICHT_GEFUEHRT), WarnStufe.Warnung);
    }

    /// <summary>
    /// Linear search over all groups. The first row with this plant id in group order wins, and
    /// null means no tile carries that plant.
    /// </summary>
    private ErzeugerZeile? ZeileZuAnlage(int idAnlage)
    {
        foreach (KachelGruppe g in _daten.Gruppen)
            foreach (ErzeugerZeile z in g.Zeilen)
                if (z.IdAnlage == idAnlage) return z;
        return null;
    }

    // ============================== Fenster-Editoren =================================

    /// <summary>Offen liegender Editor der ersten Ebene.</summary>
    public string OffenerEditor => _ebene1.ToString();

    /// <summary>Untereditor der zweiten Ebene.</summary>
    public string OffenerUntereditor => _ebene2.ToString();

    /// <summary>
    /// Closes level one only. Level two and _zeile stay as they are, which is why QuelleGewaehlt
    /// can close level one before opening a level-two editor.
    /// </summary>
    private void Ebene1Schliessen()
    {
        // Eine offene Pufferverwaltung wird als Abbruch zurückgemeldet.
        if (_pufferEinstieg is not null) PufferverwaltungEinstiegAbschliessen(false);
        _ebene1 = Editor.Keine;
        _gaben1 = null;
        _konfigArt = Komponentenart.Keine;
        _konfigWerte = null;
        _konfigAnlage = null;
        _konfigKuehlung = null;
    }

    /// <summary>
    /// Leaves level one, _zeile and _quelleTypNeu untouched, so the level-two callbacks can still
    /// read them.
    /// </summary>
    private void Ebene2Schliessen()
    {
        _ebene2 = Editor.Keine;
        _gaben2 = null;
    }

    /// <summary>
    /// Chipdoppelklick: der Chip bringt sein Ziel mit. <see cref="ChipZiel.Linie"/>
    /// öffnet keinen Editor.
    /// </summary>
    private void ChipEditorOeffnen(ErzeugerZeile zeile, ChipDaten chip)
    {
        // Both sink chips lead to the same sink editor for the row.
        switch (chip.Ziel)
        {
            case ChipZiel.Senke:
            case ChipZiel.Zweitsenke:
                WaermesenkeBearbeiten(zeile); break;
            case ChipZiel.Modus:
                BetriebsmodusBearbeiten(zeile); break;
            case ChipZiel.Prioritaet:
                WpPrioritaetBearbeiten(zeile); break;
            case ChipZiel.Quelle:
                WaermequelleBearbeiten(zeile); break;
            case ChipZiel.Linie:
                break;
        }
    }

    /// <summary>
    /// Doppelklick auf die Kachel selbst: öffnet die Wärmesenkenmaske der Anlage.
    /// Zeilen ohne Anlage tun nichts.
    /// </summary>
    private void KachelBearbeiten(ErzeugerZeile zeile)
    {
        // Rows with a plant id of 0 or below have nothing to open.
        if (zeile.IdAnlage > 0) WaermesenkeBearbeiten(zeile);
    }

    private void BetriebsmodusBearbeiten(ErzeugerZeile zeile)
    {
        // The mode editor exists only for heat pumps. Other rows get a hint naming the row.
        if (!zeile.IstWaermepumpe)
        {
            Melden(string.Format(MsgModusNurWp, zeile.Bezeichner), WarnStufe.Hinweis);
            return;
        }
        _zeile = zeile;
        // A missing service or null inputs leave the editor closed without any message, although
        // _zeile has already been set.
        _gaben1 = Dienste?.BetriebsmodusGaben?.Invoke(zeile.IdAnlage);
        if (_gaben1 is null) return;
        _ebene1 = Editor.Betriebsmodus;
    }

    private void ModusFertig(string? modus)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene1Schliessen();
        if (modus is null || zeile is null) return;
        Dienste?.BetriebsmodusSchreiben?.Invoke(zeile.IdAnlage, modus);
        // Choosing the PV control value while no PV is selected still writes the mode, and the
        // hint only reminds the user to select PV.
        if (modus == SteuerwertPv && !_daten.PvGewaehlt) Melden(MsgPvAuswahl, WarnStufe.Hinweis);
        Neuladen();
    }

    private void WpPrioritaetBearbeiten(ErzeugerZeile zeile)
    {
        if (!zeile.IstWaermepumpe)
        {
            Melden(string.Format(MsgWpPrioNurWp, zeile.Bezeichner), WarnStufe.Hinweis);
            return;
        }
        _zeile = zeile;
        _wertFrage = string.Format(PrioFrage, zeile.Bezeichner);
        // The current priority is the default value; without a positive priority, the default is
        // 1.
        _wertVorgabe = zeile.Prioritaet > 0 ? zeile.Prioritaet : 1;
        _ebene1 = Editor.WpPrioritaet;
    }

    private void PrioBeantwortet(double? wert)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene1Schliessen();
        // Cancelling (null) and values of 0 or below write nothing. Any other value is truncated
        // toward zero before writing, so 2.7 becomes priority 2.
        if (wert is null || zeile is null || wert.Value <= 0) return;
        Dienste?.PrioritaetSchreiben?.Invoke(zeile.IdAnlage, (int)wert.Value);
        Neuladen();
    }

    private void WaermequelleBearbeiten(ErzeugerZeile zeile)
    {
        if (!zeile.QuellenwahlMoeglich)
        {
            Melden(MsgQuelleArt, WarnStufe.Hinweis);
            return;
        }
        // Bauartgebundene Wärmepumpen haben keine wählbare Quelle.
        if (zeile.IstWaermepumpe && zeile.BauartGebunden)
        {
            Melden(string.Format(MsgLuftWasser, zeile.WpTypAnzeige), WarnStufe.Hinweis);
            return;
        }
        _zeile = zeile;
        // The source types depend on the component type, not on the plant. With no service or an
        // empty list, the editor stays closed without a message.
        _quellentypen = Dienste?.Quellentypen?.Invoke(zeile.IdType) ?? Array.Empty<Quellentyp>();
        if (_quellentypen.Count == 0) return;
        // The current source type is kept only so that Quellenklasse can highlight it.
        _quelleTypJetzt = Dienste?.QuelleTyp?.Invoke(zeile.IdAnlage) ?? "";
        _ebene1 = Editor.Quellenwahl;
    }

    /// <summary>
    /// The button of the current source type gets the primary style, and every other button the
    /// plain style.
    /// </summary>
    private string Quellenklasse(string wert)
        => wert == _quelleTypJetzt ? "epos-knopf epos-knopf--primaer" : "epos-knopf";

    private void QuelleGewaehlt(string typ)
    {
        ErzeugerZeile? zeile = _zeile;
        if (zeile is null) return;
        // Closing level one does not clear _zeile. It is set again anyway, together with the
        // chosen type, for the follow-up editor or question.
        Ebene1Schliessen();
        _zeile = zeile;
        // KonstantBeantwortet reads this type back when it writes the value.
        _quelleTypNeu = typ;
        if (typ == SteuerwertQuellePuffer)
        {
            _gaben2 = Dienste?.QuellePufferGaben?.Invoke(zeile.IdAnlage);
            if (_gaben2 is not null) _ebene2 = Editor.QuellePuffer;
            return;
        }
        if (typ == SteuerwertQuellprofil)
        {
            _gaben2 = Dienste?.QuellprofilGaben?.Invoke(zeile.IdAnlage);
            if (_gaben2 is not null) _ebene2 = Editor.Quellprofil;
            return;
        }
        if (typ == SteuerwertQuelleErdreich)
        {
            _gaben2 = Dienste?.QuelleErdreichGaben?.Invoke(zeile.IdAnlage);
            if (_gaben2 is not null) _ebene2 = Editor.QuelleErdreich;
            return;
        }
        if (typ == SteuerwertQuelleKonstant)
        {
            _wertFrage = string.Format(KonstantFrage, zeile.Bezeichner);
            // The proposed temperature is the plant's stored one, or 10.0 if the service is
            // missing or returns null.
            _wertVorgabe = Dienste?.QuelleTemperatur?.Invoke(zeile.IdAnlage) ?? 10.0;
            _ebene1 = Editor.QuelleKonstant;
            return;
        }
        if (typ == SteuerwertQuelleCsv)
        {
            _csvFrage = string.Format(CsvFrage, CsvFormatHinweis);
            _ebene1 = Editor.QuelleCsvFrage;
            return;
        }
        // Every other type needs no further input. It is written with the value 0 and takes effect
        // immediately.
        Dienste?.QuelleEinfachSchreiben?.Invoke(zeile.IdAnlage, typ, 0);
        Neuladen();
    }

    private void KonstantBeantwortet(double? wert)
    {
        ErzeugerZeile? zeile = _zeile;
        // The type is read before closing, in the same way as the row.
        string typ = _quelleTypNeu;
        Ebene1Schliessen();
        if (wert is null || zeile is null) return;
        Dienste?.QuelleEinfachSchreiben?.Invoke(zeile.IdAnlage, typ, wert.Value);
        Neuladen();
    }

    private async Task CsvBeantwortet(bool? ja)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene1Schliessen();
        // Only an explicit yes continues. A no, a cancel (null) or a missing picker ends here
        // without a reload.
        if (ja is not true || zeile is null || Dienste?.QuelleCsvWaehlen is null) return;
        // After the await, only the local copy of the row is used, because _zeile may have changed
        // while the picker was open.
        Rueckmeldung rueck = await Dienste.QuelleCsvWaehlen(zeile.IdAnlage);
        if (!string.IsNullOrEmpty(rueck.Text)) Melden(rueck.Text, rueck.Erfolg ? WarnStufe.Erfolg : WarnStufe.Warnung);
        Neuladen();
    }

    private void QuellePufferFertig(QuellePufferspeicherDaten? ergebnis)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene2Schliessen();
        if (ergebnis is null || zeile is null) return;
        // A missing service counts as Rueckmeldung.Still. Only a non-empty text produces a
        // message, and a failure here is shown as a warning.
        Rueckmeldung rueck = Dienste?.QuellePufferSchreiben?.Invoke(zeile.IdAnlage, ergebnis) ?? Rueckmeldung.Still;
        if (!string.IsNullOrEmpty(rueck.Text)) Melden(rueck.Text, rueck.Erfolg ? WarnStufe.Erfolg : WarnStufe.Warnung);
        Neuladen();
    }

    private void QuellprofilFertig(int? idProfil)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene2Schliessen();
        if (idProfil is null || zeile is null) return;
        Dienste?.QuellprofilSchreiben?.Invoke(zeile.IdAnlage, idProfil.Value);
        Neuladen();
    }

    private void ErdreichFertig(QuelleErdreichDaten? ergebnis)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene2Schliessen();
        if (zeile is null) return;
        // Cancelling is reported to the service for this plant and skips the reload, unlike the
        // other level-two callbacks.
        if (ergebnis is null) { Dienste?.QuelleErdreichAbgebrochen?.Invoke(zeile.IdAnlage); return; }
        Dienste?.QuelleErdreichSchreiben?.Invoke(zeile.IdAnlage, ergebnis);
        Neuladen();
    }

    private void WaermesenkeBearbeiten(ErzeugerZeile zeile)
    {
        _zeile = zeile;
        _gaben1 = Dienste?.WaermesenkeGaben?.Invoke(zeile.IdAnlage);
        if (_gaben1 is null) return;
        _ebene1 = Editor.Waermesenke;
    }

    private void SenkeFertig(WaermesenkeErgebnis? ergebnis)
    {
        ErzeugerZeile? zeile = _zeile;
        Ebene1Schliessen();
        if (zeile is not null)
        {
            // The sink service is called even when the result is null, so it also sees a cancel. A
            // failure here is shown as an error, not as a warning.
            Rueckmeldung rueck = Dienste?.WaermesenkeFertig?.Invoke(zeile.IdAnlage, ergebnis) ?? Rueckmeldung.Still;
            if (!string.IsNullOrEmpty(rueck.Text)) Melden(rueck.Text, rueck.Erfolg ? WarnStufe.Erfolg : WarnStufe.Fehler);
        }
        // Reloads even when no row was remembered.
        Neuladen();
    }

    private void PufferVerwaltungOeffnen(int idPuffer)
    {
        // Without a project, no entry is requested, so the editor cannot open.
        if (IdProjekt <= 0) return;
        // The entry stays in _pufferEinstieg until PufferverwaltungEinstiegAbschliessen reports it
        // back.
        _pufferEinstieg = Dienste?.PufferVerwaltungGaben?.Invoke(idPuffer);
        if (_pufferEinstieg is null) return;
        _ebene1 = Editor.Pufferverwaltung;
    }

    /// <summary>
    /// Der Dialog der Pufferverwaltung, solange sie als Editor der ersten
    /// Ebene offen ist; sonst <c>null</c>.
    /// </summary>
    public PufferspeicherDialog? Pufferverwaltung
        => _ebene1 == Editor.Pufferverwaltung ? _pufferDialog : null;

    /// <summary>
    /// The entry is reported first with the dialog's result. VerwaltungFertig then finds
    /// _pufferEinstieg null, so Ebene1Schliessen does not report it again as a cancel.
    /// </summary>
    private void VerwaltungBeendet(bool ok)
    {
        PufferverwaltungEinstiegAbschliessen(ok);
        VerwaltungFertig(0);
    }

    /// <summary>
    /// Meldet den Puffereinstieg genau einmal zurück, mit dem im Dialog
    /// gewählten Puffer. Der Einstieg wird vor dem Aufruf geleert.
    /// </summary>
    private void PufferverwaltungEinstiegAbschliessen(bool ok)
    {
        PufferverwaltungEinstieg? einstieg = _pufferEinstieg;
        // Clearing before the call means that any path reaching Ebene1Schliessen afterwards cannot
        // report the entry a second time. Without a dialog, the chosen buffer is 0.
        _pufferEinstieg = null;
        einstieg?.Abschliessen(ok, _pufferDialog?.GewaehlterPuffer ?? 0);
    }

    // ============================== Komponentenkonfiguration ==========================

    /// <summary>
    /// Die Komponentenkonfiguration an ihrer Zeile öffnen. Für Wärmepumpen mit
    /// Anlage kommen Anlagendaten, Trägerkatalog, Kühl- und Kopplungsgaben hinzu.
    /// </summary>
    private void KonfigurationOeffnen(ErzeugerZeile zeile)
    {
        // Rows whose database value maps to no component type, or a missing loader, open nothing.
        Komponentenart art = ArtZu(zeile.DbWert);
        if (art == Komponentenart.Keine || Parameter?.Laden is null) return;
        _zeile = zeile;
        _konfigArt = art;
        // Der Dialog bearbeitet nur eine Kopie.
        _konfigWerte = _parameter.Kopie();
        _konfigTitel = string.Format(KonfigTitelText, zeile.Kachel.Titel);
        // Plant data is loaded only for heat pumps with a plant id above 0. For every other row it
        // stays null, and the extra inputs below are skipped.
        _konfigAnlage = art == Komponentenart.Waermepumpe && zeile.IdAnlage > 0
            ? Parameter?.WaermepumpeKonfigurationLaden?.Invoke(zeile.IdAnlage)
            : null;
        if (_konfigAnlage is not null)
        {
            // A missing catalogue service yields an empty catalogue instead of null.
            _konfigKatalog = Parameter?.WaermepumpeTraegerkatalog?.Invoke()
                ?? Array.Empty<EnergietraegerWahl.Eintrag>();
            // Der Sperrgrund der freien Kühlung richtet sich nach der Anlage.
            _konfigKuehlung = MitFreiSperrgrund(Parameter?.WaermepumpeKuehlGaben?.Invoke(), zeile);
            _konfigKopplung = Parameter?.WaermepumpeKopplungGaben?.Invoke(zeile.IdAnlage);
        }
        _ebene1 = Editor.Komponentenkonfig;
    }

    /// <summary>
    /// Ergänzt <paramref name="gaben"/> um den Sperrgrund der freien Kühlung nach
    /// Bauart und Quellentyp der <paramref name="zeile"/>, sofern keiner gesetzt ist.
    /// </summary>
    private WaermepumpeKuehlGaben? MitFreiSperrgrund(WaermepumpeKuehlGaben? gaben, ErzeugerZeile zeile)
    {
        // Inputs that already carry a free cooling block reason, or no inputs at all, are returned
        // unchanged.
        if (gaben is null || gaben.FreiSperrgrund is not null) return gaben;
        int idAnlage = zeile.IdAnlage;
        // The plant id and type binding are captured now. A type-bound heat pump is passed as
        // air-to-water, and any other as without a type.
        bool luft = zeile.BauartGebunden;
        // The copy takes over the four other fields. Its delegate ignores its argument and asks
        // for the plant's current source type every time it runs, so a later change of source
        // affects it.
        return new WaermepumpeKuehlGaben
        {
            Vorlaeufe = gaben.Vorlaeufe,
            Sperrgrund = gaben.Sperrgrund,
            Stromtraeger = gaben.Stromtraeger,
            ProjektStromtraeger = gaben.ProjektStromtraeger,
            FreiSperrgrund = _ =>
                WaermepumpeKonfiguration.FreieKuehlungSperrgrundAus(
                    luft ? "Luft-Wasser" : null,
                    Dienste?.QuelleTyp?.Invoke(idAnlage),
                    null),
        };
    }

    private void KonfigFertig(bool ok)
    {
        // The state is copied first, because Ebene1Schliessen clears _konfigArt, _konfigWerte and
        // _konfigAnlage.
        ErzeugerZeile? zeile = _zeile;
        Komponentenart art = _konfigArt;
        ParameterDaten? werte = _konfigWerte;
        WaermepumpeAnlageDaten? anlage = _konfigAnlage;
        Ebene1Schliessen();
        // Cancelling discards the copy and leaves _parameter as it was.
        if (!ok || werte is null) return;
        // Geschrieben wird nur, was der Dialog für die Komponentenart anbietet
        // und was sich geändert hat.
        switch (art)
        {
            case Komponentenart.Heizkessel:
                // Each field is compared with the unchanged original in _parameter. Example: for a
                // boiler where only the heating limit changed, only HeizgrenzeSchreiben is called.
                if (werte.Bereitschaft != _parameter.Bereitschaft)
                    Parameter?.BereitschaftSchreiben?.Invoke(werte.Bereitschaft);
                if (werte.Heizgrenze != _parameter.Heizgrenze)
                    Parameter?.HeizgrenzeSchreiben?.Invoke(werte.Heizgrenze);
                break;
            case Komponentenart.Bhkw:
                if (werte.Betriebsart != _parameter.Betriebsart)
                    Parameter?.BetriebsartSchreiben?.Invoke(werte.Betriebsart);
                if (werte.UntersteLeistungsgrenze != _parameter.UntersteLeistungsgrenze)
                    Parameter?.LeistungsgrenzeSchreiben?.Invoke(werte.UntersteLeistungsgrenze);
                break;
        }
        // The edited copy becomes the new baseline only after the comparisons, and this applies to
        // every component type.
        _parameter = werte;
        Func<int, WaermepumpeAnlageDaten, AnlagenkonfigErgebnis>? sichern = Parameter?.WaermepumpeKonfigurationSpeichern;
        // Plant data is saved only for heat pumps that have loaded plant data, a row and a save
        // delegate. All other cases end here without reloading the tiles.
        if (art != Komponentenart.Waermepumpe || anlage is null
            || zeile is null || sichern is null) return;
        AnlagenkonfigErgebnis e = sichern(zeile.IdAnlage, anlage);
        // A failure without its own text gets the general configuration error text.
        if (!e.Ok) Melden(string.IsNullOrEmpty(e.Meldung) ? StatusKonfigFehler : e.Meldung, WarnStufe.Fehler);
        KachelnNeuladen();
    }

    /// <summary>
    /// The buffer id is not used. This closes level one, which reports any entry still open as a
    /// cancel, and reloads.
    /// </summary>
    private void VerwaltungFertig(int idPuffer)
    {
        Ebene1Schliessen();
        Neuladen();
    }

    /// <summary>
    /// Alle Anlagen der Kacheln mit Quellenwahl, jede Anlage einmal.
    /// </summary>
    public IReadOnlyList<ErzeugerZeile> KiAnlagen
    {
        get
        {
            List<ErzeugerZeile> anlagen = new();
            // HashSet.Add returns false for a plant id seen before, so only the first row of each
            // plant in group order is kept.
            HashSet<int> gesehen = new();
            foreach (KachelGruppe gruppe in _daten.Gruppen)
                foreach (ErzeugerZeile zeile in gruppe.Zeilen)
                    if (zeile.IdAnlage > 0 && zeile.QuellenwahlMoeglich
                        && gesehen.Add(zeile.IdAnlage))
                        anlagen.Add(zeile);
            return anlagen;
        }
    }

    /// <summary>
    /// Die anvisierte Anlage: die Anlage hinter dem am Schema gewählten
    /// Erzeuger- oder Quellenknoten. Ohne solche Auswahl gibt es keine.
    /// </summary>
    public ErzeugerZeile? KiAnlage
    {
        get
        {
            // Generator keys are tried before source keys. A selection of any other kind yields no
            // plant.
            int id = IdAusSchluessel(_auswahl, PRAEFIX_ERZEUGER);
            if (id == 0) id = IdAusSchluessel(_auswahl, PRAEFIX_QUELLE);
            if (id == 0) return null;
            // Only plants listed in KiAnlagen count, so a selected generator without a source
            // choice gives null.
            foreach (ErzeugerZeile zeile in KiAnlagen)
                if (zeile.IdAnlage == id) return zeile;
            return null;
        }
    }

    /// <summary>
    /// Die Anlage mit dieser Anlagennummer anvisieren. Liefert <c>null</c> bei
    /// Erfolg, sonst den Grund.
    /// </summary>
    public string? KiAnlageWaehlen(int idAnlage)
    {
        // While the data is locked, nothing is selected, and the lock reason is returned instead.
        if (_daten.Gesperrt) return KiSperrgrund();
        foreach (ErzeugerZeile zeile in KiAnlagen)
            if (zeile.IdAnlage == idAnlage)
            {
                // Highlights the plant and redraws. On success the caller gets null.
                KarteMarkieren(idAnlage);
                KiZeichnen();
                return null;
            }
        // A plant id that is not listed, or lacks a source choice, gets the formatted message with
        // that id.
        return string.Format(WindowsFormsApplication1.MyResource.Resource.KI_SIM_ANLAGE_UNBEKANNT, idAnlage);
    }

    /// <summary>
    /// Die Quellentypen der anvisierten Anlage; ohne Anlage die leere Liste.
    /// </summary>
    public IReadOnlyList<Quellentyp> KiQuellentypen()
        => KiAnlage is { } anlage
            ? Dienste?.Quellentypen?.Invoke(anlage.IdType) ?? Array.Empty<Quellentyp>()
            : Array.Empty<Quellentyp>();

    /// <summary>
    /// Returns an empty string when no plant is targeted or the service is missing.
    /// KiQuelltemperatur falls back to 0 in the same cases, not to the 10.0 default that
    /// QuelleGewaehlt proposes.
    /// </summary>
    public string KiQuelle() => KiAnlage is { } anlage
        ? Dienste?.QuelleTyp?.Invoke(anlage.IdAnlage) ?? ""
        : "";

    /// <summary>
    /// Die konstante Quelltemperatur der anvisierten Anlage.
    /// </summary>
    public double KiQuelltemperatur() => KiAnlage is { } anlage
        ? Dienste?.QuelleTemperatur?.Invoke(anlage.IdAnlage) ?? 0
        : 0;
}
