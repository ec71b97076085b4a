/*
 * Handles the zone and envelope-surface actions of the building catalog dialog, along with its
 * Blazor lifecycle. Zone edits work on copies of a zone, which go back to _arbeit through
 * ZoneErsetzen. In the import plan path, structural changes are sent on as plan steps or reported
 * instead of applied. Actions that need consent go through Fragen, which holds one pending action
 * until NachfrageBeantwortet runs it on a yes; zone removal uses its own pending id. OnInitialized
 * loads data, zones and catalog lists into _arbeit and registers the KI mask served by KiSicht,
 * KiHaken and KiSpeichern, and OnAfterRenderAsync carries out the focus, scroll and jump requests
 * that earlier steps left pending.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using MyResource = WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Gebäudekatalog.</summary>
public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>Die Flächen, die auf der Ansicht zeigen — aus den Zuordnungen,</summary>
    /// <remarks>nicht aus den Flächen der Zonen: Sonst würde jede Fläche doppelt</remarks>
    /// <remarks>genannt, über jedem Raum der Gruppe.</remarks>
    private IReadOnlyList<KeyValuePair<string, int>> Flaechenbindungen()
    {
        // Returns an empty list when there are no assignments or the view supplies no naming
        // function for surfaces.
        if (_flaechenzuordnung.Count == 0 || Zonen?.Ansicht?.Flaechenkennungen is null)
            return Array.Empty<KeyValuePair<string, int>>();
        var namen = Zonen.Ansicht.Flaechenkennungen;
        List<KeyValuePair<string, int>> liste = [];
        // Each surface name is kept once, with the component id of the first assignment that
        // yields it. Later assignments naming the same surface are skipped.
        foreach (Flaechenzuordnung f in _flaechenzuordnung.Values)
            foreach (string k in namen(f.Raum, f.Dreiecke))
                if (liste.All(x => x.Key != k))
                    liste.Add(new KeyValuePair<string, int>(k, f.IdBauteil));
        return liste;
    }

    /// <summary>Die Gruppe einer Fläche: Alle Dreiecksnummern mit demselben Bauteil.</summary>
    /// <remarks>Ohne die Gruppen nur das Dreieck selbst; Körper ohne Dateiblatt</remarks>
    /// <remarks>behandelt wie gruppenfrei.</remarks>
    private Flaechenzuordnung Gruppenflaeche(string raum, int dreieck)
    {
        // The body space is looked up by its identifier twice: once for the triangle groups of its
        // file body and once for the components already set per triangle. A missing space leaves
        // both null.
        var gruppen = _ansicht?.Koerperraeume.FirstOrDefault(r => r.Kennung == raum)?.Dateikoerper?.Gruppen;
        var flaechen = _ansicht?.Koerperraeume.FirstOrDefault(r => r.Kennung == raum)?.Dreiecksbauteile;
        // Without groups, without the per-triangle list, or with a triangle index outside the
        // group list, the result is the single triangle with component id 0.
        if (gruppen is null || flaechen is null || dreieck < 0 || dreieck >= gruppen.Count)
            return new Flaechenzuordnung(raum, new[] { dreieck }, 0);
        // Collects every triangle in the same group that has no component yet, and counts
        // triangles past the end of the component list as free. Example: groups [0,1,0,0],
        // components [null,null,5] and triangle 0 give [0,3]. Triangle 1 is in another group and
        // triangle 2 already has component 5. The chosen triangle itself drops out if it already
        // has a component.
        var alle = Enumerable.Range(0, gruppen.Count)
            .Where(t => gruppen[t] == gruppen[dreieck] && (t >= flaechen.Count || flaechen[t] is null))
            .ToList();
        return new Flaechenzuordnung(raum, alle, 0);
    }

    /// <summary>
    /// For each zone, copies the listed surfaces inside a copy of that zone, places each copy right
    /// after its source, and then replaces the zone in _arbeit. Example: with positions [1,3], the
    /// copy of 3 goes in at 4 first and the copy of 1 then at 2, so both land behind their sources.
    /// This relies on ascending positions.
    /// </summary>
    private void Duplizieren(List<(ZoneDaten zone, List<int> flaechen)> gruppen)
    {
        foreach (var (zone, flaechen) in gruppen)
        {
            var kopie = zone.Kopie();
            // New ids count down from the lowest existing id, capped at 0, so they stay below
            // every id in the zone. Ids {3,-2} start at -2 and give -3, -4; ids {3,5} or no
            // components give -1, -2.
            var id = Math.Min(0, kopie.Bauteile.Count == 0 ? 0 : kopie.Bauteile.Min(b => b.Id));
            List<(int stelle, BauteilDaten bauteil)> neue = [];
            foreach (int se in flaechen)
            {
                // The position indexes the copied zone's component list. It still matches the
                // original order here because insertions only happen after this loop.
                var src = kopie.Bauteile[se].Kopie();
                src.Id = --id;
                // Die Fläche ist eine Kopie, also selbst angelegt, keine übernommene.
                src.Herkunft = "MANUELL";
                src.Quellkennung = null;
                src.Bezeichner = string.Format(CultureInfo.CurrentCulture, ZonenTexte.NameKopie, src.Bezeichner);
                neue.Add((se, src));
            }
            // Von hinten nach vorne: Die Stellen der noch unveränderten Flächen stimmen so.
            for (int i = neue.Count - 1; i >= 0; i--)
                kopie.Bauteile.Insert(neue[i].stelle + 1, neue[i].bauteil);
            _arbeit.ZoneErsetzen(kopie);
        }
    }

    /// <summary>Die gewählten Flächen aus der Hülle nehmen — fragt vorher nach.</summary>
    private void HuelleEntfernen(IReadOnlyList<string> kennungen)
    {
        // A zone lock ends the action with a message before anything is asked.
        if (Zonensperre is { } sperre) { Melden(sperre); return; }
        var gruppen = HuelleGruppen(kennungen);
        if (gruppen.Count == 0)
            return;
        _meldung = "";
        // The number in the question is the total of surfaces over all zones, not the number of
        // zones.
        var anzahl = gruppen.Sum(g => g.flaechen.Count);
        var trenn = Trennflaechen(gruppen);
        // When separating surfaces to neighbour zones are among them, the question also gives
        // their count and lists each neighbour zone name once.
        var text = trenn.Count == 0
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBG_HUE_FRAGE_ENTFERNEN, anzahl)
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBG_HUE_FRAGE_ENTFERNEN_TRENN, anzahl,
                trenn.Count, string.Join(", ", trenn.Select(b => _arbeit.Zonenname(b.IdNachbarzone)).Distinct()));
        // Removal runs only on a yes, with the groups as they were gathered here.
        Fragen(MyResource.Resource.GEBG_HUE_ENTFERNEN, text, () => Entfernen(gruppen));
    }

    /// <summary>Die Flächen aus ihrer Zone nehmen.</summary>
    private void Entfernen(List<(ZoneDaten zone, List<int> flaechen)> gruppen)
    {
        foreach (var (zone, flaechen) in gruppen)
        {
            // Works on a copy of the zone and removes positions from last to first. With ascending
            // positions [1,3], index 3 goes first, so index 1 still points at the same surface.
            var z = zone.Kopie();
            // Von hinten nach vorne: Die Stellen der noch zu löschenden stimmen so.
            for (int i = flaechen.Count - 1; i >= 0; i--)
                z.Bauteile.RemoveAt(flaechen[i]);
            _arbeit.ZoneErsetzen(z);
        }
    }

    /// <summary>„Neue Zone": Bei keiner oder einer Zone fragt sie zuerst.</summary>
    private void BeiNeueZone()
    {
        if (NeueZoneSperre is { } grund) { Melden(grund); return; }
        _meldung = "";
        // With no zone or exactly one, the user is asked first and the zone is only created on a
        // yes. From two zones on, it is created at once.
        if (_arbeit.Zonen.Count == 0)
            Fragen(ZonenTexte.KnopfNeueZone, ZonenTexte.FrageErsteZone, ZoneNeuOeffnen);
        else if (_arbeit.Zonen.Count == 1)
            Fragen(ZonenTexte.KnopfNeueZone, ZonenTexte.FrageZweiteZone, ZoneNeuOeffnen);
        else
            ZoneNeuOeffnen();
    }

    private void ZoneNeuOeffnen()
    {
        // The default name is numbered one past the current zone count, e.g. 3 when two zones
        // exist.
        var name = string.Format(CultureInfo.CurrentCulture, ZonenTexte.NameNeu, _arbeit.Zonen.Count + 1);
        // In the import plan path the zone is not created here; an ANLEGEN plan step carrying the
        // name goes to the import instead.
        if (ImportPlanweg)
            ImportSchritt(new GebaeudePlanschritt("ANLEGEN", null, null, null, name));
        else
        {
            var neu = _arbeit.ZoneAnlegen(_arbeit.NeueZone(name));
            _meldung = "";
            ZoneOeffnen(neu.Id);
        }
    }

    /// <summary>Die Zone als Kopie anlegen; bei nur einer Zone oder bei Trennflächen fragt sie zuerst.</summary>
    private void BeiDuplizieren(int id)
    {
        if (NeueZoneSperre is { } grund) { Melden(grund); return; }
        _meldung = "";
        // Separating surfaces are read before the branch because they decide the second question.
        var mit = _arbeit.EigeneTrennflaechen(id);
        // The single-zone question takes priority: with one zone, separating surfaces go
        // unmentioned even if there are some.
        if (_arbeit.Zonen.Count == 1)
            Fragen(ZonenTexte.KnopfDuplizieren, ZonenTexte.FrageZweiteZone, () => Duplizieren(id));
        else if (mit.Count > 0)
            Fragen(ZonenTexte.KnopfDuplizieren, string.Format(CultureInfo.CurrentCulture,
                ZonenTexte.FrageDuplizierenTrennflaechen, _arbeit.ZoneMitId(id)?.Bezeichner ?? "", mit.Count,
                string.Join(", ", mit.Select(b => _arbeit.Zonenname(b.IdNachbarzone)).Distinct())),
                () => Duplizieren(id));
        else
            Duplizieren(id);
    }

    private void Duplizieren(int id)
    {
        // The zone is looked up again when the action runs, so if it has been removed in the
        // meantime nothing happens.
        var kopie = _arbeit.ZoneMitId(id);
        if (kopie is null)
            return;
        // In the import plan path no copy is made; the structural change is reported with the
        // zone's name instead.
        if (ImportPlanweg)
            ImportStrukturMelden(kopie.Bezeichner);
        else
            _arbeit.ZoneDuplizieren(id, string.Format(CultureInfo.CurrentCulture, ZonenTexte.NameKopie, kopie.Bezeichner));
    }

    private void ZoneVerschieben(int id, int richtung)
    {
        if (Zonensperre is { } sperre) { Melden(sperre); return; }
        // In the import plan path a move is reported as a structural change. Otherwise the message
        // is cleared only when _arbeit reports the move as done.
        if (ImportPlanweg)
            ImportStrukturMelden(_arbeit.ZoneMitId(id)?.Bezeichner);
        else if (_arbeit.ZoneVerschieben(id, richtung))
            _meldung = "";
    }

    /// <summary>Die Zone zum Entfernen vormerken; die Nachfrage entscheidet.</summary>
    private void BeiEntfernen(int id)
    {
        if (Zonensperre is { } sperre) { Melden(sperre); return; }
        // Only remembers the zone; the removal itself happens in EntfernenBeantwortet.
        _entfernId = id;
    }

    /// <summary>
    /// Holds one pending question. A second call before the answer replaces the title, text and
    /// action of the first.
    /// </summary>
    private void Fragen(string titel, string text, Action nachJa)
    {
        _frageTitel = titel;
        _frageText = text;
        _nachFrage = nachJa;
    }

    private void NachfrageBeantwortet(bool? antwort)
    {
        // The pending action is cleared before it runs. It therefore runs at most once, and it can
        // set up a new question without that question being wiped afterwards.
        var ziel = _nachFrage;
        _nachFrage = null;
        // Only an explicit true runs the action; false and null just drop it.
        if (antwort == true && ziel is not null)
            ziel();
    }

    private void EntfernenBeantwortet(bool? antwort)
    {
        // The id is cleared first, so any answer ends the pending removal.
        var id = _entfernId;
        _entfernId = null;
        if (antwort != true || id is not { } z)
            return;
        // Im Planweg geht das Entfernen als Schritt an den Import; ohne Schlüssel wird gemeldet.
        if (ImportPlanweg)
            if (ImportZonenschluessel?.Invoke(z) is { } kennung)
                ImportSchritt(new GebaeudePlanschritt("LOESCHEN", null, null, new[] { kennung }));
            else
                ImportStrukturMelden(_arbeit.ZoneMitId(z)?.Bezeichner);
        else
            _arbeit.ZoneEntfernen(z);
    }

    /// <summary>Der Luftaustausch zwischen den Zonen.</summary>
    private void BeiLuftaustausch()
    {
        // The coupling lock from Zonen takes precedence. When it is null, or Zonen is null, the
        // general zone lock applies.
        if ((Zonen?.KopplungSperre ?? Zonensperre) is { } sperre) { Melden(sperre); return; }
        _meldung = "";
        // Only marks the air exchange editor as open; LuftaustauschFertig closes it again.
        _luftOffen = true;
    }

    private void LuftaustauschFertig(IReadOnlyList<ZonenluftstromDaten>? ergebnis)
    {
        _luftOffen = false;
        // Der Abbruch ändert nichts: Die bestehenden Kopplungen bleiben.
        if (ergebnis is null)
            return;
        // A result replaces the air flows in _arbeit as a whole.
        _arbeit.LuftstroemeSetzen(ergebnis);
        _meldung = "";
    }

    /// <summary>
    /// Runs on every parameter change. The import state and the check version are brought up to
    /// date, then the validation texts are rebuilt so they follow the current labels and messages.
    /// </summary>
    protected override void OnParametersSet()
    {
        ImportstandUebernehmen();
        PruefFassungNachfuehren();
        // Field names come from labels via Feld, except the heat gain field, whose name is taken
        // from the conditioning row for devices at nominal value.
        _prueftexte = new GebaeudePrueftexte
        {
            MeldungNameFehlt = MeldungNameFehlt,
            MeldungZahlFehlt = MeldungZahlFehlt,
            MeldungBaujahr = MeldungBaujahr,
            FeldBaujahr = Feld(LabelBaujahr),
            MeldungEnergiestandardWohnen = MeldungEnergiestandardWohnen,
            MeldungNachtzeitNurEine = MeldungNachtzeitNurEine,
            MeldungNachtzeitGleich = MeldungNachtzeitGleich,
            MeldungNachtzeitBereich = MeldungNachtzeitBereich,
            FeldNachtBeginn = Feld(LabelNachtBeginn),
            FeldNachtEnde = Feld(LabelNachtEnde),
            MeldungFerienWinter = MeldungFerienWinter,
            MeldungFerienOstern = MeldungFerienOstern,
            MeldungFerienSommer = MeldungFerienSommer,
            MeldungFerienHerbst = MeldungFerienHerbst,
            FeldWohnflaeche = FeldWohnflaeche,
            FeldFlaecheNutzer = FeldFlaecheNutzer,
            FeldWaermegewinne = KonditionierungBearbeitung.Feldname(
                KonditionierungTexte, KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert),
            FeldFensterdurchlassgrad = FeldFensterdurchlassgrad,
            FeldRaumhoehe = FeldRaumhoehe,
            FeldLuftwechsel = Feld(LabelLuftwechsel),
            FeldFFSued = FeldFFSued,
            FeldFFNord = FeldFFNord,
            FeldFlaecheAussenwand = FeldFlaecheAussenwand,
            FeldDachflaeche = FeldDachflaeche,
            FeldGrundflaeche = FeldGrundflaeche,
            FeldSonstigeFlaechen = FeldSonstigeFlaechen,
            FeldUAussenwand = FeldUAussenwand,
            FeldUFenster = FeldUFenster,
            FeldUDachflaeche = FeldUDachflaeche,
            FeldUGrundflaeche = FeldUGrundflaeche,
            FeldUSonstiges = FeldUSonstiges,
        };
    }

    protected override void OnInitialized()
    {
        // The conditioning editor receives its inputs as delegates, so it reads the current
        // parameter values on each use. It is created first because the hooks below and the KI
        // view call into it.
        _kond = new KonditionierungBearbeitung(_arbeit, () => Konditionierung, () => KonditionierungTexte,
            () => KonditionierungFragen)
        {
            Melden = Melden,
            ProfileImOkWeg = true,
        };
        // The maximum temperature field counts as a conditioning field alongside the editor's
        // matrix fields.
        _arbeit.IstKonditionierungsfeld = feld => _kond.IstMatrixfeld(feld) || feld == Feld(LabelMaxTemperatur);
        _arbeit.Feldmeldung = feld => _kond.Feldmeldung(feld);
        // Catalog lists are read with the label stripped of trailing spaces and colons. The type
        // list's error text is kept; the kind list's error is used only when the type list had
        // none.
        _typen = Katalogladung.Lesen<string>(Gebaeudetypen, LabelGebaeudetyp.TrimEnd(' ', ':'), out _listeFehler);
        _arten = Katalogladung.Lesen<string>(Gebaeudearten, LabelGebaeudeart.TrimEnd(' ', ':'), out var artFehler);
        if (_listeFehler.Length == 0)
            _listeFehler = artFehler;
        // Without given data an empty record is loaded. StandSetzen also stores the loaded name
        // and holiday region.
        StandSetzen(Daten ?? new GebaeudeKatalogDaten());
        if (!string.IsNullOrEmpty(StartReiter))
            _bereich = BereichAus(StartReiter);
        // A start anchor is only used together with a start tab, and it becomes a pending jump
        // into that area.
        if (!string.IsNullOrEmpty(StartReiter) && !string.IsNullOrEmpty(StartAnker))
            SprungSetzen(new GebaeudeBereichssprung(BereichAus(StartReiter), StartAnker));
        // The cooling target opens the plant area. The scroll to cooling waits for the first
        // render in OnAfterRenderAsync.
        if (string.Equals(Sprungziel, "KUEHLUNG", StringComparison.Ordinal))
        {
            _bereich = "anlage";
            _sprungAusstehend = true;
        }
        // The last argument is true in every mode except Projekt.
        _arbeit.ZonenLaden(Zonen?.Zonen, Zonen is not null, Zonen?.Luftstroeme, Modus != GebaeudeKatalogModus.Projekt);
        _arbeit.Sommerklimaregion = Zonen?.Sommerklimaregion;
        _arbeit.Sonneneintragsanteile = Zonen?.Sonneneintragsanteile;
        _projektaufbauten = (Zonen?.Projektaufbauten ?? Array.Empty<AufbauWahl>()).ToList();
        _raumzuordnung.Verwerfen();
        AnsichtBilden();
        // If reading the confirmations fails, only a warning is shown and initialization
        // continues.
        if (BestaetigungErlaubt)
        {
            try
            {
                _arbeit.BestaetigungenLaden(Bestaetigungen.Lesen(IdGebaeude));
            }
            catch (Exception e)
            {
                Melden(e.Message, WarnStufe.Warnung);
            }
        }
        if (StartZone is { } zone)
            ZoneOeffnen(zone);
        // The KI mask is registered last, once data, lists and the editor exist; Dispose releases
        // it.
        _kiMaske = KiMaskenanmeldung.Fuer<GebaeudeKatalogKiSicht>("Form_Gebaeude1", () => KiSicht(), KiHaken(),
            KiVorlagenlisten());
    }

    private void StandSetzen(GebaeudeKatalogDaten satz)
    {
        // Loads the record into _arbeit, flagged as new in Neu mode. The name read here is kept in
        // _ursprungsname so a later save can address the record by it.
        _arbeit.Laden(satz, Modus == GebaeudeKatalogModus.Neu);
        _ursprungsname = _stand.Name ?? "";
        _feiertagslandGelesen = _stand.Feiertagsland;
    }

    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// The KI view is built once and cached in _kiSicht. Its delegates read the current state on
    /// each call, so caching does not freeze values.
    /// </summary>
    private GebaeudeKatalogKiSicht KiSicht() => _kiSicht ??= _arbeit.KiSicht(new GebaeudeKiWege
    {
        NameLesen = () => _stand.Name,
        NameSetzen = KiNameSetzen,
        BetriebsartLesen = () => Modus.ToString(),
        TypEintraege = () => KiMaskenanmeldung.Eintraege(Typeintraege, e => e.Wert,
            e => e.Wert),
        GebaeudeartEintraege = () => KiMaskenanmeldung.Eintraege(Arteintraege, e => e.Wert,
            e => e.Wert),
        BaualtersklasseEintraege = () => KiMaskenanmeldung.Eintraege(Klasseneintraege, e => e.Index,
            e => e.Wert),
        BauartEintraege = () => KiMaskenanmeldung.Eintraege(Bauarteintraege, e => e.Index,
            e => e.Wert),
        VerwendungEintraege = KiVerwendungseintraege,
        RandbedingungEintraege = () => KiMaskenanmeldung.Eintraege(Randeintraege, e => e.Index,
            e => e.Text),
        Ferienname = Ferienname,
        Texte = Texte,
        Konditionierung = _kond,
        Nutzungsprofile = _raumnutzungKi,
    }.MitLadestand(() => KatalogKiSperre.Ladestand(_listeFehler)));

    private IReadOnlyList<KiKern.KiWahleintrag> KiVerwendungseintraege()
    {
        List<KiKern.KiWahleintrag> eintraege = [];
        // Pairs values and names by position and stops at the shorter list: 3 values and 2 names
        // give 2 entries.
        for (int i = 0; i < Verwendungswerte.Count && i < Verwendungen.Count; i++)
            eintraege.Add(new KiKern.KiWahleintrag(Verwendungswerte[i], Verwendungen[i]));
        return eintraege;
    }

    /// <summary>
    /// Adds the list of air units for the usage profile field np_luft_einheit to the conditioning
    /// template lists.
    /// </summary>
    private (string Feld, Func<IReadOnlyList<KiKern.KiWahleintrag>> Liste)[] KiVorlagenlisten()
        => KonditionierungKiTafel.Vorlagenlisten(() => _kond)
            .Append(("np_luft_einheit", () => KiNutzungsprofilfelder.Lufteinheiten)).ToArray();

    /// <summary>
    /// A null from the KI becomes an empty name.
    /// </summary>
    private void KiNameSetzen(string wert) => _stand.Name = wert ?? "";

    /// <summary>
    /// Pruefen returns an empty text on success and the current message otherwise. A per-field lock
    /// reason exists only for building type and kind, the two fields filled from the catalog lists.
    /// </summary>
    private KiMaskenhaken KiHaken() => new KiMaskenhaken
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => Pruefen(Modus == GebaeudeKatalogModus.Neu) ? "" : _meldung,
        Schreibgeschuetzt = () => IstGesperrt,
        Schreibschutzgrund = () => IstGesperrt ? SperrGrund : "",
        Sperrgrund = f => f is "gebaeudetyp" or "gebaeudeart"
            ? KatalogKiSperre.Feldsperre(f, _listeFehler, "", "") : "",
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    private KiErgebnis KiSpeichern()
    {
        // Refusals are checked in order: catalog list errors, no save path, write lock. Only after
        // all three pass is anything written.
        if (KatalogKiSperre.Aktionssperre(_listeFehler, "") is { } aktionSperre)
            return KiErgebnis.Abgelehnt(aktionSperre);
        if (Speichern is null)
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        if (IstGesperrt)
            return KiErgebnis.Abgelehnt(SperrGrund);
        bool neu = Modus == GebaeudeKatalogModus.Neu;
        // Project mode writes through SchreibenProjekt. Other modes write under the current name
        // when new and under the loaded name otherwise, so an existing record is addressed by its
        // loaded name even after renaming.
        if (!(Modus == GebaeudeKatalogModus.Projekt
            ? SchreibenProjekt()
            : Schreiben(neu, neu ? _stand.Name : _ursprungsname)))
            return KiErgebnis.Abgelehnt(_meldung);
        // A failed write returns the message it left in _meldung; success reports the current
        // name.
        return KiErgebnis.Ok(_stand.Name, null, 1);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus, scroll-to-top and anchor requests are handled after every render.
        await FokusNachBlatt();
        if (_rollAnfang)
            await InhaltAnDenAnfang();
        if (_ankerAusstehend is not null)
            await AnkerInSicht();
        // The root focus and the pending cooling jump run only on the first render, while
        // _ersterAufbau is still set.
        if (!firstRender || !_ersterAufbau)
            return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
        if (_sprungAusstehend)
            await SprungInSicht();
    }

    private async Task AnkerInSicht()
    {
        // The anchor is taken and cleared before the awaits, so a render during the script call
        // does not start the same scroll again.
        var anker = _ankerAusstehend;
        _ankerAusstehend = null;
        // Script errors, a lost connection or a cancelled call are ignored, and the view stays
        // where it is.
        try
        {
            // The script module is imported for each scroll and released afterwards by await
            // using.
            await using var js = await Js.InvokeAsync<IJSObjectReference>(BEREICH_IMPORT, "./_content/EPOS.UI/epos-sprung.js");
            await js.InvokeAsync<bool>("ankerInSicht", ".epos-gebg-inhalt", anker);
        }
        catch (Exception e) when (e is JSException or InvalidOperationException or JSDisconnectedException or TaskCanceledException)
        {
        }
    }

    private async Task SprungInSicht()
    {
        // The flag is reset before the call, so the jump is tried once. Without an area component,
        // the jump is dropped.
        _sprungAusstehend = false;
        if (_anlageBereich is not null)
            await _anlageBereich.KuehlungInSicht();
    }

    private IReadOnlyList<(int Index, string Wert)> Eintraege(IReadOnlyList<string> quelle, string bestand)
    {
        // Ein Bestandswert, den die Liste nicht nennt, bleibt wählbar (unveränderte Speicherung).
        List<(int Index, string Wert)> liste = new();
        // Example: list [A,B] with stored C gives (-1,C),(0,A),(1,B). A stored A gives only
        // (0,A),(1,B).
        if (!string.IsNullOrEmpty(bestand) && !quelle.Contains(bestand))
            liste.Add((-1, bestand));
        for (int i = 0; i < quelle.Count; i++)
            liste.Add((i, quelle[i]));
        return liste;
    }

    private static int? Index(IReadOnlyList<string> quelle, string wert)
    {
        // Returns null for no value, the list position for a listed value, and -1 for a stored
        // value outside the list, matching the -1 entry that Eintraege adds.
        if (string.IsNullOrEmpty(wert))
            return null;
        for (int i = 0; i < quelle.Count; i++)
            if (string.Equals(quelle[i], wert, StringComparison.Ordinal))
                return i;
        return -1; // ein Bestandswert, den die Liste nicht nennt
    }

    /// <summary>
    /// Type and kind entries keep an unlisted stored value selectable through Eintraege and Index.
    /// </summary>
    private IReadOnlyList<(int Index, string Wert)> Typeintraege => Eintraege(_typen, _stand.Typ);
    private int? Typindex => Index(_typen, _stand.Typ);
    private IReadOnlyList<(int Index, string Wert)> Arteintraege => Eintraege(_arten, _stand.Gebaeudeart);
    private int? Artindex => Index(_arten, _stand.Gebaeudeart);
    private IReadOnlyList<(int Index, string Wert)> Klasseneintraege => Liste(Baualtersklassen);
    private IReadOnlyList<(int Index, string Wert)> Bauarteintraege => Liste(Bauarten);
    private IReadOnlyList<(int Index, string Wert)> Verwendungseintraege => Liste(Verwendungen);
}
