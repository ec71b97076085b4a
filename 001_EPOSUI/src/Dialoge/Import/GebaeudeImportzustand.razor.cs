/*
 * Holds the interaction logic of a Blazor component for importing building data: most behaviour
 * comes in through parameter delegates supplied by the host, while this part turns user actions
 * into plan steps, moves the view to rooms and zones, and counts open gaps. Plan changes go
 * through Schritt, but profile steps first pass Profilschritt, which parks the step in
 * _profilFrage whenever GebaeudePlanschrittArt.Gefaehrdet reports a positive count for the
 * recorded steps; ProfilBeantwortet runs it only on a yes. Jumps set _sprungziel and _sprungNeu,
 * and SprungzielZeigen then scrolls the matching row into view through a JavaScript module. The
 * Geruest methods, bundled by ZonenProfilWeg, let an outside caller drive the same steps and
 * return null on success or a message text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;


namespace EPOS.UI.Dialoge.Import;

public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
    [Parameter] public GebaeudeImportProfilDaten Profil { get; set; }

    [Parameter] public int? BaualtersklasseVorgabe { get; set; }

    [Parameter] public Func<GebaeudeNordrichtungDaten> NordrichtungDaten { get; set; }

    [Parameter] public Func<double?, CancellationToken, Task<GebaeudeLesestand>> NordrichtungSetzen { get; set; }

    [Parameter] public Func<string, GebaeudeProjektdateiDaten> AufbauquelleWaehlen { get; set; }

    [Parameter] public Action ProjektdateiEntfernen { get; set; }

    [Parameter] public Action<bool> EinzonenprofilWaehlen { get; set; }

    [Parameter] public ProjektdateiProfileWeg ProjektdateiProfile { get; set; }

    [Parameter] public RaumnutzungWeg Raumnutzung { get; set; }

    [Parameter] public RaumnutzungKiZugang RaumnutzungKi { get; set; }

    [Parameter] public Func<GebaeudeImportErgebnis, GebaeudeWiederimportDaten> Wiederimport { get; set; }

    /// <summary>
    /// Read-only view of _wiederimport for callers outside the component.
    /// </summary>
    public GebaeudeWiederimportDaten Wiederimportvorschau => _wiederimport;

    [Parameter] public Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand> Zuordnen { get; set; }

    [Parameter] public Func<GebaeudeImportErgebnis, System.Collections.Generic.IReadOnlyList<GebaeudeImportMeldung>> Pruefen { get; set; }

    [Parameter] public bool ProjektdateiFreigegeben { get; set; }

    [Parameter] public Func<Task<string>> ProjektdateiWaehlen { get; set; }

    [Parameter] public Func<string, int, CancellationToken, Task<GebaeudeProjektdateiDaten>> ProjektdateiLesen { get; set; }

    [Parameter] public Func<string, Task<GebaeudeDateiwahl>> DateiWaehlen { get; set; }

    [Parameter] public Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>> Lesen { get; set; }
    /// <summary>
    /// Used only by SprungzielZeigen to load the scrolling script module.
    /// </summary>
    [Inject] private IJSRuntime Js { get; set; }

    [Parameter] public Func<GebaeudeImportErgebnis, Task<string>> Uebernehmen { get; set; }

    [Parameter] public EventCallback<GebaeudeImportErgebnis> Geschlossen { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>> BaustoffzuordnungenGaben { get; set; }

    /// <summary>
    /// When true, ProfilzuordnungOeffnen and ProfilzuordnungAufRaum do nothing.
    /// </summary>
    [Parameter] public bool ImGeruest { get; set; }

    [Parameter] public Action<GebaeudeImportband> BandGeaendert { get; set; }

    public bool NutzungsprofileOffen => _nutzungsblatt;

    public bool ProfilzuordnungOffen => _profilzuordnung;

    /// <summary>
    /// True while a profile step waits in _profilFrage for the user's confirmation.
    /// </summary>
    public bool ProfilFrageOffen => _profilFrage is not null;

    /// <summary>
    /// Set by BeiBaustoffzuordnungen and cleared again by BaustoffzuordnungenFertig.
    /// </summary>
    public bool BaustoffzuordnungenOffen => _baustoffzuordnungenGaben != null;

    /// <summary>
    /// Pair of target kind ("RAUM", "ZONE" or SPRUNG_BAUTEIL) and key, set by every jump.
    /// </summary>
    public (string, string)? Sprungziel => _sprungziel;

    /// <summary>
    /// Null when there is no plan or no profile assignment; a non-null reason counts as one
    /// blocking gap in SperrendeLuecken.
    /// </summary>
    private string ProfilSperrgrund => Plan?.Profilzuordnung?.Sperrgrund;

    private void EinzonenprofilUmschalten(bool setzen)
    {
        // The local flag is stored as the inverse and kept even when no host delegate is set.
        _einzonenprofilAbgewaehlt = !setzen;
        EinzonenprofilWaehlen?.Invoke(setzen);
    }

    private void BeiProfilZuordnen(GebaeudeProfilwahl wahl)
    {
        // Goes through Profilschritt, so the step may be held back for confirmation instead of
        // running at once.
        Profilschritt(new GebaeudePlanschritt("PROFIL", wahl.Raeume, null, null, null, wahl.Profil, null, null, false, null, wahl.Merken));
    }

    private void BeiGemerkteUebernehmen()
    {
        Profilschritt(new GebaeudePlanschritt("GEMERKTE", null, null, null, null, null, null, null, false, null, false));
    }

    private void ZumRaum(string kennung)
    {
        // Replaces any earlier room selection, then opens the zone holding the room so its row is
        // rendered before scrolling; a room found in no zone opens nothing.
        _raumwahlen.Clear();
        _raumwahlen.Add(kennung);
        var zone = Plan?.Zonen.FirstOrDefault(z => z.Raumliste.Any(r => r.Kennung == kennung));
        if (zone is not null)
        {
            _offeneZonen.Add(zone.Schluessel);
        }
        _sprungziel = ("RAUM", kennung);
        _sprungNeu = true;
    }

    private void ZurZone(string zone)
    {
        // Unlike ZumRaum, no zone is added to _offeneZonen here.
        _zonenwahl.Clear();
        _zonenwahl.Add(zone);
        _sprungziel = ("ZONE", zone);
        _sprungNeu = true;
    }

    public string NaechsteLuecke()
    {
        // The list is rebuilt on every call in a fixed order: unassigned rooms, zones without
        // profile, the building-type question, then component gaps.
        var luecken = new List<(string Art, Action Sprung)>();
        foreach (var raum in Plan?.NichtZugeordnet ?? Array.Empty<GebaeudePlanraumDaten>())
        {
            // The closure captures only the key string, read now, not the room object.
            string kennung = raum.Kennung;
            luecken.Add((LUECKE_RAUM, () => ZumRaum(kennung)));
        }
        foreach (var ohneProfil in Plan?.Profilzuordnung?.ZonenOhneProfil ?? Array.Empty<GebaeudeZoneOhneProfilDaten>())
        {
            string zone = ohneProfil.Zone;
            luecken.Add((LUECKE_ZONE, () => ZurZone(zone)));
        }
        if (VerwendungFrageOffen)
        {
            // This gap has no row to scroll to; its jump only clears _gebaeudeartZu.
            luecken.Add((LUECKE_GEBAEUDEART, () => { _gebaeudeartZu = false; }));
        }
        foreach (var flaeche in Bauteilluecken)
        {
            // A gap with a component jumps to the component, otherwise to its room; gaps with
            // neither get no entry.
            if (flaeche.Bauteil is { } bauteil)
            {
                luecken.Add((SPRUNG_BAUTEIL, () =>
                {
                    _sprungziel = (SPRUNG_BAUTEIL, bauteil);
                    _sprungNeu = true;
                }));
            }
            else if (flaeche.Raum is { } raum)
            {
                luecken.Add((LUECKE_RAUM, () => ZumRaum(raum)));
            }
        }
        // Nothing open: the pointer stays where it was and no jump happens.
        if (luecken.Count == 0)
        {
            return null;
        }
        // The pointer advances before use and wraps, so repeated calls cycle: with 3 gaps and
        // pointer 2 the next is (2+1)%3 = 0, the first gap; the modulo also keeps it in range when
        // the list has shrunk since the last call.
        _lueckenzeiger = (_lueckenzeiger + 1) % luecken.Count;
        luecken[_lueckenzeiger].Sprung();
        StateHasChanged();
        // Returns the kind of the gap jumped to, so the caller can tell what was reached.
        return luecken[_lueckenzeiger].Art;
    }

    public string GeruestSchritt(GebaeudePlanschritt schritt)
    {
        // Refuses with the generic text when nothing has been read yet or work is in progress.
        if (_stand is null || Beschaeftigt)
        {
            return Resource.GIMP_DLG_NICHT_GELESEN;
        }
        bool erfolgreich = Schritt(schritt);
        // The band is reported and the view redrawn whether or not the step succeeded.
        BandMelden();
        StateHasChanged();
        if (erfolgreich)
        {
            return null;
        }
        // A conflict text wins over the general message; if both are empty the generic text is
        // returned, so failure never yields null.
        string text = _konflikt?.Text ?? _meldung;
        return !string.IsNullOrEmpty(text) ? text : Resource.GIMP_DLG_NICHT_GELESEN;
    }

    public GebaeudeZonenProfilWeg ZonenProfilWeg()
    {
        // Every delegate reads _stand and Plan when it is called, so the returned object stays
        // current after later reads and steps.
        return new GebaeudeZonenProfilWeg
        {
            Profilzuordnung = () => Plan?.Profilzuordnung,
            Regeln = () =>
            {
                var zonierung = _stand?.Zonierung;
                if (zonierung is null)
                {
                    return Array.Empty<(int, string)>();
                }
                // Pairs each rule with its position, e.g. rules A and B give (0, A) and (1, B);
                // that position is what RegelWaehlen expects.
                return zonierung.Regeln.Select((r, i) => (i, r.Text)).ToList();
            },
            Regelstelle = () =>
            {
                var zonierung = _stand?.Zonierung;
                return zonierung is null ? null : Regelstelle(zonierung);
            },
            RegelGefaehrdet = () => _planschritte.Count(s => !GebaeudePlanschrittArt.IstProfilschritt(s.Art)),
            RegelWaehlen = GeruestRegel,
            Trennzeichen = () =>
            {
                var zonierung = _stand?.Zonierung;
                // The separator is only offered while the current rule is a naming-scheme rule;
                // the empty-string fallback keeps a null rule away from Ist.
                if (zonierung is null || !GebaeudeNamensschema.Ist(zonierung.Regel ?? ""))
                {
                    return null;
                }
                return GebaeudeNamensschema.Zeichen(zonierung.Regel);
            },
            TrennzeichenWaehlen = GeruestTrennzeichen,
            Planzonen = () => Plan?.Zonen ?? Array.Empty<GebaeudePlanzoneDaten>(),
            ProfilGefaehrdet = () => GebaeudePlanschrittArt.Gefaehrdet(_planschritte),
            Rest = () =>
            {
                var zonierung = _stand?.Zonierung;
                // No step is offered without a plan or while RestGesperrt blocks it.
                if (zonierung?.Plan is not { } plan || RestGesperrt(plan))
                {
                    return null;
                }
                if (Reststelle(zonierung) is not int stelle)
                {
                    return null;
                }
                // The step carries the key of the rule at the position Reststelle found.
                return new GebaeudePlanschritt("REST", null, null, null, null, null, null, zonierung.Regeln[stelle].Schluessel, false, null, false);
            },
            Schritt = GeruestSchritt,
            ZoneProfil = GeruestZoneProfil,
            Beschaeftigt = () => Beschaeftigt,
        };
    }

    public string GeruestZoneProfil(string zone, long idProfil)
    {
        if (_stand is null || Beschaeftigt)
        {
            return Resource.GIMP_DLG_NICHT_GELESEN;
        }
        // Maps the numeric profile id to its profile key; an unknown id is reported with the id in
        // the message.
        string profil = GebaeudeProfilzuordnungDaten.Profilschluessel(Plan?.Profilzuordnung, idProfil);
        if (profil == null)
        {
            return string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_PROFIL_UNBEKANNT, idProfil);
        }
        var planzone = Plan?.Zonen.FirstOrDefault(z => string.Equals(z.Schluessel, zone, StringComparison.Ordinal));
        // Zones are matched by key with ordinal comparison; a missing or empty zone is reported
        // with its name, or the raw key when it was not found.
        if (planzone is null || planzone.Raumliste.Count == 0)
        {
            return string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_PROFIL_OHNE_RAEUME, planzone?.Name ?? zone);
        }
        var raeume = planzone.Raumliste.Select(r => r.Kennung).ToList();
        // Runs through GeruestSchritt directly, not Profilschritt, so no confirmation question is
        // raised and the choice is not remembered.
        return GeruestSchritt(new GebaeudePlanschritt("PROFIL", raeume, null, null, null, profil, null, null, false, null, false));
    }

    private string GeruestRegel(int stelle)
    {
        var zonierung = _stand?.Zonierung;
        // Out-of-range positions are refused just like a missing zoning or busy state.
        if (zonierung is null || stelle < 0 || stelle >= zonierung.Regeln.Count || Beschaeftigt)
        {
            return Resource.GIMP_DLG_NICHT_GELESEN;
        }
        // Choosing the rule already in force skips RegelSetzen but still reports the band and
        // returns success.
        if (!string.Equals(zonierung.Regeln[stelle].Schluessel, zonierung.Regel, StringComparison.Ordinal))
        {
            RegelSetzen(zonierung.Regeln[stelle].Schluessel);
        }
        BandMelden();
        StateHasChanged();
        return null;
    }

    private string GeruestTrennzeichen(char zeichen)
    {
        var zonierung = _stand?.Zonierung;
        // Only valid for a naming-scheme rule and a character from Wahlzeichen.
        if (zonierung is null
            || !GebaeudeNamensschema.Ist(zonierung.Regel ?? "")
            || Beschaeftigt
            || !GebaeudeNamensschema.Wahlzeichen.Contains(zeichen))
        {
            return Resource.GIMP_DLG_NICHT_GELESEN;
        }
        // Rebuilds the rule from the current rule's Kennung and the new character; setting it
        // happens only if the result differs.
        string regel = GebaeudeNamensschema.Regel(GebaeudeNamensschema.Kennung(zonierung.Regel), zeichen);
        if (!string.Equals(regel, zonierung.Regel, StringComparison.Ordinal))
        {
            RegelSetzen(regel);
        }
        BandMelden();
        StateHasChanged();
        return null;
    }

    private (string Art, string Kennung, string Name)? Bezug(GebaeudeImportMeldung m)
    {
        var werte = m?.Werte;
        // Needs message values and a plan; otherwise there is nothing to link.
        if (werte is not { Count: > 0 } || Plan is not { } plan)
        {
            return null;
        }
        // Rooms come from every zone plus the unassigned ones, so a message can point at a room
        // not yet placed.
        var raeume = plan.Zonen
            .SelectMany(z => z.Raumliste)
            .Concat(plan.NichtZugeordnet)
            .Select(r => (Kennung: r.Kennung, Name: r.Name))
            .ToList();
        var zonen = plan.Zonen.Select(z => (Kennung: z.Schluessel, Name: z.Name)).ToList();
        if (Meldungsbezug.Finden(werte, raeume, zonen) is not { } treffer)
        {
            return null;
        }
        // The display name is looked up in the list that matches the kind Meldungsbezug.Finden
        // returned.
        string name = treffer.Item1 == "RAUM"
            ? raeume.First(r => r.Kennung == treffer.Item2).Name
            : zonen.First(z => z.Kennung == treffer.Item2).Name;
        return (treffer.Item1, treffer.Item2, name);
    }

    /// <summary>Ob die Fundstelle der Meldung im Plan dieses Imports liegt, also ein Raum oder eine
    /// Zone, zu dem der Sprungknopf führen kann.</summary>
    private bool FundOertlichIstKante(GebaeudeImportMeldung m) => Bezug(m) is not null;

    /// <summary>
    /// Renders nothing when the message has no match; the matched target is fixed at render time
    /// and used by the click handler.
    /// </summary>
    private RenderFragment Sprungknopf(GebaeudeImportMeldung m) => builder =>
    {
        if (Bezug(m) is not { } bezug)
        {
            return;
        }
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-gebimport-meldung-sprung");
        // Written as kind and key joined by a colon, e.g. "RAUM:" followed by the room key.
        builder.AddAttribute(3, "data-sprung", bezug.Art + ":" + bezug.Kennung);
        // The button is disabled while work is in progress.
        builder.AddAttribute(4, "disabled", Beschaeftigt);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
        {
            if (bezug.Art == "RAUM")
            {
                ZumRaum(bezug.Kennung);
                return;
            }
            ZurZone(bezug.Kennung);
        }));
        builder.AddContent(6, Format(bezug.Art == "RAUM" ? Resource.GIMP_MELDUNG_ZUM_RAUM : Resource.GIMP_MELDUNG_ZUR_ZONE, new object[] { bezug.Name }));
        builder.CloseElement();
    };

    private async Task SprungzielZeigen()
    {
        // Nothing to do until a jump has set a target.
        if (_sprungziel is not { } ziel)
        {
            return;
        }
        try
        {
            // The module is imported on each call and disposed when the method leaves.
            await using var modul = await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-sprung.js");
            // Scrolls within the zone column, matching rows by data-raum for rooms and by
            // data-zone for any other kind.
            await modul.InvokeVoidAsync("zeileInSicht", ".epos-gebimport-zonenspalte", ziel.Item1 == "RAUM" ? "data-raum" : "data-zone", ziel.Item2);
        }
        catch (Exception)
        {
        }
    }

    private void BeiZonenprofil(GebaeudeZoneOhneProfilDaten z)
    {
        // Only zones that come with a usage can take this step.
        if (Beschaeftigt || z.Nutzung == null)
        {
            return;
        }
        // Goes straight to Schritt, without the confirmation question of Profilschritt.
        Schritt(new GebaeudePlanschritt("NUTZUNG", null, z.Zone, null, null, z.Nutzung, null, null, false, null, false));
    }

    private void BeiProfilZuruecknehmen(IReadOnlyList<string> raeume)
    {
        Profilschritt(new GebaeudePlanschritt("PROFIL_ZURUECK", raeume, null, null, null, null, null, null, false, null, false));
    }

    private void BeiVorschlaegeUebernehmen()
    {
        Profilschritt(new GebaeudePlanschritt("VORSCHLAEGE", null, null, null, null, null, null, null, false, null, false));
    }

    private void BeiVorschlaegeZuruecknehmen()
    {
        Profilschritt(new GebaeudePlanschritt("VORSCHLAEGE_ZURUECK", null, null, null, null, null, null, null, false, null, false));
    }

    private void BeiInZoneZuordnen(GebaeudeProfilwahl wahl)
    {
        // Also bypasses Profilschritt and its question.
        Schritt(new GebaeudePlanschritt("RESTPROFIL", wahl.Raeume, null, null, null, wahl.Profil, null, null, false, null, false));
    }

    private void Profilschritt(GebaeudePlanschritt schritt)
    {
        // While the count is positive the step is only stored; a second call before an answer
        // replaces the stored step.
        if (GebaeudePlanschrittArt.Gefaehrdet(_planschritte) > 0)
        {
            _profilFrage = schritt;
            return;
        }
        Schritt(schritt);
    }

    private void ProfilBeantwortet(bool? antwort)
    {
        var frage = _profilFrage;
        // The question is cleared first, so any answer closes it; false or null discards the step.
        _profilFrage = null;
        if (antwort == true && frage is not null)
        {
            Schritt(frage);
        }
    }

    private void ProfilzuordnungOeffnen()
    {
        if (Beschaeftigt || ImGeruest || Plan?.Profilzuordnung is null)
        {
            return;
        }
        // Opens the assignment without a preselected room.
        _profilvorwahl = null;
        _profilzuordnung = true;
    }

    private void ProfilzuordnungAufRaum(string kennung)
    {
        if (Beschaeftigt || ImGeruest || Plan?.Profilzuordnung is null)
        {
            return;
        }
        _profilvorwahl = kennung;
        _profilzuordnung = true;
    }

    private void BeiProfiloffenWahl(GebaeudeProfiloffenDaten raum, ChangeEventArgs e)
    {
        // An empty value is ignored, so choosing the placeholder entry changes nothing.
        string wert = e.Value?.ToString() ?? "";
        if (wert.Length == 0 || Beschaeftigt)
        {
            return;
        }
        // The WEITERE entry opens the full assignment with this room preselected instead of
        // assigning a profile.
        if (wert == WEITERE)
        {
            ProfilzuordnungAufRaum(raum.Kennung);
            return;
        }
        // Otherwise the value is the profile key; the choice is remembered unless the room is
        // listed in _nichtMerken.
        BeiProfilZuordnen(new GebaeudeProfilwahl(new[] { raum.Kennung }, wert, !_nichtMerken.Contains(raum.Kennung)));
    }

    private void BeiProfiloffenVorschlag(GebaeudeProfiloffenDaten raum)
    {
        if (Beschaeftigt || raum.Vorschlag is not { } vorschlag)
        {
            return;
        }
        // An applied suggestion is never remembered.
        BeiProfilZuordnen(new GebaeudeProfilwahl(new[] { raum.Kennung }, vorschlag, false));
    }

    private void ProfilzuordnungSchliessen()
    {
        // The dialog stays open while a confirmation question is pending.
        if (_profilFrage is null)
        {
            _profilzuordnung = false;
        }
    }

    private void NutzungsprofileGeschlossen()
    {
        _nutzungsblatt = false;
        // Closing the usage sheet triggers a fresh assignment.
        NeuZuordnen();
    }

    private void BeiBaustoffzuordnungen()
    {
        if (BaustoffzuordnungenGaben == null)
        {
            return;
        }
        // Stores the host's snapshot; the non-null value opens the view.
        _baustoffzuordnungenGaben = BaustoffzuordnungenGaben();
    }

    private void BaustoffzuordnungenFertig(int? entfernt)
    {
        _baustoffzuordnungenGaben = null;
        // Only a positive count sets a hint; null or zero leaves the current message untouched.
        if (entfernt is > 0)
        {
            _meldung = string.Format(CultureInfo.CurrentCulture, Resource.GEB_MSG_BAUSTOFFZUORDNUNGEN_ENTFERNT, entfernt.Value);
            _meldungStufe = WarnStufe.Hinweis;
        }
    }

    private RenderFragment Verwendungsblock(GebaeudeVerwendungsfrageDaten vf, bool imBlatt = false) => builder =>
    {
        // Wraps the content so it can be placed inline or in the sheet depending on imBlatt.
        builder.AddContent(0, VerwendungsblockInhalt(vf, imBlatt));
    };

    /// <summary>Der Inhalt der Frage Wohn-/Nichtwohngebäude, aufgebaut aus diesem Zustand.</summary>
    private RenderFragment VerwendungsblockInhalt(GebaeudeVerwendungsfrageDaten vf, bool imBlatt)
        => new VerwendungsfrageAufbau { vf = vf, zustand = this, imBlatt = imBlatt }.Aufbauen;

    public int OffeneLuecken
    {
        get
        {
            // Before anything has been read there are no gaps.
            if (_stand is null)
            {
                return 0;
            }
            int sperrend = SperrendeLuecken;
            var zahl = Lueckenzahl;
            // With a counter, its FlaechenOhneBauteil is added to those component gaps that are
            // not a plain "fehlt" without component; without it every component gap counts. E.g. 2
            // blocking gaps, a counter with 3, and gaps [fehlt without component, fehlt with
            // component, other] give 2+3+2 = 7; without the counter 2+3 = 5.
            return sperrend + (zahl is not null
                ? zahl.FlaechenOhneBauteil + Bauteilluecken.Count(f => f.Art != "fehlt" || f.Bauteil != null)
                : Bauteilluecken.Count);
        }
    }

    public Lueckenzaehler Lueckenzahl
    {
        get
        {
            if (_stand is null)
            {
                return null;
            }
            var weg = FehlendeBauteileWeg();
            if (weg == null)
            {
                return null;
            }
            var bestand = weg.Lesen();
            // A counter exists only when the stored data has MitQuelle set; otherwise null, which
            // OffeneLuecken treats as no counter.
            return bestand is { MitQuelle: true } ? weg.Zaehler(bestand) : null;
        }
    }

    /// <summary>
    /// Unassigned rooms plus one for each of a profile block, an open source question and an open
    /// usage question; e.g. 4 unassigned rooms and an open usage question give 5.
    /// </summary>
    private int SperrendeLuecken => _stand is null
        ? 0
        : NichtZugeordnet
          + (ProfilSperrgrund != null ? 1 : 0)
          + (AufbauquelleFrageOffen ? 1 : 0)
          + (VerwendungFrageOffen ? 1 : 0);
}
