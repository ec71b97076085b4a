/*
 * Handles moving rooms between zones during a building import, both from the room view and from
 * the zone plan editor, and shows a conflict banner when a move is rejected. Every change goes
 * through Schritt, which appends a step to _planschritte, calls Zuordnen and either adopts the new
 * state or removes the step again. The user's choices (target _ziel, _zonenwahl, _raumwahlen,
 * _raumwahl, _geschoss) are stored as keys, and Schritt drops any that the new plan no longer
 * contains. A heating conflict offers a switch whose change goes to BeiAusweg, which can resend
 * the rejected step.
 */
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Import;

public partial class GebaeudeImportzustand
{
    /// <summary>Hinweis zu einem abgelehnten Schritt; scheitert er an der Beheizung, mit dem Haken des Raums als Ausweg.</summary>
    private RenderFragment Konfliktbanner(Umhaengkonflikt k) => builder =>
    {
        // The data-raum and data-kennung attributes carry the conflict's room key and message code
        // on the wrapper element; the sequence numbers 0 to 13 are fixed constants, one per
        // builder call.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebimport-ausweg");
        builder.AddAttribute(2, "data-raum", k.Raum);
        builder.AddAttribute(3, "data-kennung", k.Kennung);
        builder.OpenComponent<Warnbanner>(4);
        builder.AddComponentParameter(5, "Stufe", WarnStufe.Warnung);
        builder.AddComponentParameter(6, "Text", k.Text);
        builder.CloseComponent();
        // Only heating conflicts get the switch and explanation line; any other rejection shows
        // just the warning text.
        if (k.Beheizung)
        {
            builder.OpenComponent<Schalter>(7);
            builder.AddComponentParameter(8, "Bezeichnung", Format(Texte.BeheiztTitel, new object[] { k.Name }));
            builder.AddComponentParameter(9, "Wert", k.RaumBeheizt);
            builder.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiAusweg));
            // The switch is disabled while Beschaeftigt is true, matching the guard at the top of
            // BeiAusweg.
            builder.AddComponentParameter(11, "Aktiv", !Beschaeftigt);
            builder.CloseComponent();
            builder.OpenComponent<Herleitungszeile>(12);
            builder.AddComponentParameter(13, "Text", Format(Texte.Ausweg, new object[] { k.Name, k.Zielname }));
            builder.CloseComponent();
        }
        builder.CloseElement();
    };

    /// <summary>Der aktuelle Planstand der Zonierung.</summary>
    private GebaeudeZonenplanDaten Plan => _stand?.Zonierung?.Plan;

    private string PlanZiel()
    {
        // Resolves _ziel against the current plan: null without a plan, "" for the room's own
        // zone, the key itself if a plan zone has it, and null otherwise, including when _ziel is
        // null.
        var plan = Plan;
        if (plan is null)
            return null;
        return _ziel switch
        {
            "" => "",
            not null when plan.Zonen.Any(z => z.Schluessel == _ziel) => _ziel,
            _ => null,
        };
    }

    private string Zielzone(GebaeudeAnsichtDaten ansicht)
    {
        // The ansicht parameter is not read; the result is the view key of the plan zone matching
        // PlanZiel, or null when that zone has no view key.
        var ziel = PlanZiel();
        var zone = Plan?.Zonen.FirstOrDefault(z => z.Schluessel == ziel);
        return zone is { Ansichtsschluessel.Length: > 0 } ? zone.Ansichtsschluessel : null;
    }

    /// <summary>Die Zonen des Planstands als Ziele der Ansicht, plus die eigene Zone.</summary>
    private IReadOnlyList<GebaeudeAnsichtZiel> Zuordnungsziele()
    {
        var plan = Plan;
        if (plan is null)
            return System.Array.Empty<GebaeudeAnsichtZiel>();
        // Capacity is one more than the zone count because of the extra "own zone" entry added
        // after the loop.
        var ziele = new List<GebaeudeAnsichtZiel>(plan.Zonen.Count + 1);
        foreach (var z in plan.Zonen)
            ziele.Add(new GebaeudeAnsichtZiel(
                z.Schluessel, z.Name, z.Ansichtsschluessel, Nutzungstext(plan, z), z.HerkunftText, false));
        // The empty key and the true flag mark this entry as the own-zone target, which PlanZiel
        // and Umhaengen treat as "".
        ziele.Add(new GebaeudeAnsichtZiel("", Texte.EigeneZone, "", "", "", true));
        return ziele;
    }

    /// <summary>
    /// Without a usage the result is NutzungKeine; with one, the matching rule's text, or the raw
    /// key if no rule has that key.
    /// </summary>
    private string Zonennutzungstext(GebaeudeZonenplanDaten plan, GebaeudePlanzoneDaten z)
        => z.Nutzung is not { } n
            ? Texte.NutzungKeine
            : plan.Nutzungen.FirstOrDefault(x => x.Schluessel == n)?.Text ?? n;

    /// <summary>Nutzung einer Zone: die Herleitung aus Profil und Kategorie, sonst der Text der Nutzungsregel;
    /// ohne Nutzung der Profiltext.</summary>
    private static string Nutzungstext(GebaeudeZonenplanDaten plan, GebaeudePlanzoneDaten z)
    {
        // Precedence is profile text when there is no usage, then the derivation, then the rule
        // text, then the key. Example: Profil "Büro" with Kategorie "Verwaltung" gives "Büro ·
        // Verwaltung"; with an empty Kategorie just "Büro".
        if (z.Nutzung is not { } n)
            return z.Profiltext;
        if (z.Herleitung is { Profil.Length: > 0 } h)
            return h.Kategorie.Length > 0 ? h.Profil + " · " + h.Kategorie : h.Profil;
        return plan.Nutzungen.FirstOrDefault(x => x.Schluessel == n)?.Text ?? n;
    }

    private void BeiZiel(string schluessel)
    {
        var plan = Plan;
        if (plan is null)
            return;
        // Only null, "" or a key present in the plan is kept; an unknown key becomes null, so
        // PlanZiel then returns null and Umhaengen does nothing.
        _ziel = schluessel is null || schluessel == "" || plan.Zonen.Any(z => z.Schluessel == schluessel)
            ? schluessel
            : null;
        _konflikt = null;
        _notiz = "";
    }

    private void BeiGeschoss(string kennung) => _geschoss = kennung;

    private GebaeudeAnsichtRaum GewaehlterRaum(GebaeudeAnsichtDaten ansicht)
    {
        // Falls back to the first room of the floor when _raumwahl matches no room, so a non-empty
        // floor always yields a room.
        var geschoss = ansicht.GeschossOderVorgabe(_geschoss);
        if (geschoss is null || geschoss.Raeume.Count == 0)
            return null;
        foreach (var r in geschoss.Raeume)
            if (string.Equals(r.Kennung, _raumwahl, System.StringComparison.Ordinal))
                return r;
        // Also reached when _raumwahl is null or points to a room on another floor.
        return geschoss.Raeume[0];
    }

    private IReadOnlyList<(int, string)> Raumliste(GebaeudeAnsichtDaten ansicht)
    {
        var geschoss = ansicht.GeschossOderVorgabe(_geschoss);
        if (geschoss is null)
            return System.Array.Empty<(int, string)>();
        var liste = new List<(int, string)>(geschoss.Raeume.Count);
        // The tuple's int is the room's position in the floor list, which BeiRaumwahl uses to look
        // the room up again.
        for (var i = 0; i < geschoss.Raeume.Count; i++)
        {
            var r = geschoss.Raeume[i];
            var zone = ansicht.Zone(r.Zone)?.Name ?? Texte.Ansicht.OhneZone;
            // Rooms without polygons get the OhneUmriss suffix.
            liste.Add((i, r.Name + " – " + zone + (r.Polygone.Count == 0 ? " " + Texte.OhneUmriss : "")));
        }
        return liste;
    }

    private int? Raumstelle(GebaeudeAnsichtDaten ansicht)
    {
        var geschoss = ansicht.GeschossOderVorgabe(_geschoss);
        if (geschoss is null)
            return null;
        var raum = GewaehlterRaum(ansicht);
        if (raum is null)
            return null;
        // Searches by reference, so it returns the index of the exact object GewaehlterRaum
        // picked, including its fallback to index 0.
        for (var i = 0; i < geschoss.Raeume.Count; i++)
            if (ReferenceEquals(geschoss.Raeume[i], raum))
                return i;
        return null;
    }

    private void BeiRaumwahl(int? id)
    {
        var geschoss = _stand?.Ansicht?.GeschossOderVorgabe(_geschoss);
        // The uint cast makes negative ids huge, so one comparison rejects both negative and
        // too-large ids; e.g. -1 becomes 4294967295.
        if (geschoss is null || id is null || (uint)id.Value >= (uint)geschoss.Raeume.Count)
            return;
        // The key is stored, not the index.
        _raumwahl = geschoss.Raeume[id.Value].Kennung;
    }

    private void BeiUmhaengen(GebaeudeRaumumhaengung wunsch) => Umhaengen(wunsch.Raum);

    /// <summary>Knopf: dieselbe Umhängung für den gewählten Raum.</summary>
    private void BeiUmhaengenKnopf()
    {
        var ansicht = _stand?.Ansicht;
        // Uses GewaehlterRaum, so with no explicit choice the first room of the floor is moved.
        if (ansicht is not { Umhaengbar: true } || GewaehlterRaum(ansicht) is not { } raum)
            return;
        Umhaengen(raum.Kennung);
    }

    /// <summary>Hängt einen Raum der Ansicht in die Zielzone. Geprüft wird gegen den Planstand, also auch
    /// gegen neu angelegte Zonen.</summary>
    private void Umhaengen(string kennung)
    {
        // Ignored while busy, when the view does not allow moving, without a plan, or when the key
        // is not a room of the view.
        if (Beschaeftigt || _stand?.Ansicht is not { Umhaengbar: true} ansicht || Plan is not { } plan
            || ansicht.Raum(kennung) is not { } raum)
            return;
        // Earlier conflict and note are cleared even if no step follows.
        _konflikt = null;
        _notiz = "";
        var ziel = PlanZiel();
        if (ziel is null)
            return;
        // The own-zone target becomes an EIGENE step rather than an assignment.
        if (ziel == "")
        {
            Schritt(new GebaeudePlanschritt("EIGENE", new[] { raum.Kennung }));
            return;
        }
        // A room already in the target zone only gets a note, and no step is sent.
        if (plan.Zonen.FirstOrDefault(z => z.Schluessel == ziel) is { } hin
            && hin.Raumliste.Any(r => r.Kennung == raum.Kennung))
        {
            _notiz = Format(Texte.SchonDort, new object[] { raum.Name, hin.Name });
            return;
        }
        Schritt(new GebaeudePlanschritt("ZUORDNEN", new[] { raum.Kennung }, zone: ziel));
    }

    /// <summary>Hängt einen Schritt an den Planstand und rechnet neu. Lehnt die Zuordnung ihn ab, wird er
    /// zurückgenommen, der bisherige Planstand neu gerechnet und die Ablehnung als Konflikt gezeigt.</summary>
    private bool Schritt(GebaeudePlanschritt schritt)
    {
        if (Beschaeftigt || Zuordnen is null || _lesestand is null)
            return false;
        _meldung = "";
        _konflikt = null;
        _notiz = "";
        _planhinweis = null;
        // The plan before the step is kept for Konflikt, which looks up the rejected rooms in this
        // earlier state.
        var alt = Plan;
        var erster = _planschritte.Count == 0;
        // On the first step of an edit, a copy of _uebersteuert with ordinal comparison is kept in
        // _plangrundhaken; it is reset below if that first step is rejected.
        if (erster)
            _plangrundhaken = new Dictionary<string, bool>(_uebersteuert, System.StringComparer.Ordinal);
        // The step is appended before Anfrage() is built for the first Zuordnen call.
        _planschritte.Add(schritt);
        var stand = Zuordnen(Anfrage());
        var plan = stand.Zonierung?.Plan;
        if (plan is { LetzterAbgelehnt: true })
        {
            // Rejection undoes the append and asks Zuordnen again without the step, so the adopted
            // state never contains a rejected step.
            _planschritte.RemoveAt(_planschritte.Count - 1);
            if (erster)
                _plangrundhaken = null;
            StandUebernehmen(Zuordnen(Anfrage()));
            // _planfassung is incremented only on this rejection path.
            _planfassung++;
            // The message comes from the rejected result, while the rooms are taken from alt.
            if (plan.Schrittmeldung is { } nein)
                _konflikt = Konflikt(schritt, nein, alt);
            return false;
        }
        StandUebernehmen(stand);
        _planhinweis = plan?.Schrittmeldung;
        // Zonenwahl und Ziel folgen dem Planstand: was es nicht mehr gibt, fällt heraus
        if (plan is not null)
        {
            // Selected zones that vanished from the plan, e.g. after LOESCHEN, are dropped.
            _zonenwahl.RemoveWhere(z => plan.Zonen.All(x => x.Schluessel != z));
            // The own-zone target "" is kept, since it names no plan zone.
            if (_ziel is not null and not "" && plan.Zonen.All(z => z.Schluessel != _ziel))
                _ziel = null;
        }
        return true;
    }

    /// <summary>Macht aus der Ablehnung eines Schritts einen Konflikt. Scheitert eine Zuordnung an der Beheizung,
    /// nennt er den ersten gewählten Raum, dessen Haken nicht zur Zielzone passt; sonst bleibt nur der Text der
    /// Meldung.</summary>
    private Umhaengkonflikt Konflikt(GebaeudePlanschritt schritt, GebaeudeImportMeldung grund, GebaeudeZonenplanDaten plan)
    {
        // The special case needs a code ending in _PLAN_BEHEIZUNG, a ZUORDNEN step and a known
        // earlier plan; anything else gives a plain conflict with only text and code.
        if ((grund.Kennung ?? "").EndsWith("_PLAN_BEHEIZUNG", System.StringComparison.Ordinal)
            && schritt.Art == "ZUORDNEN" && plan is not null)
        {
            var alle = plan.Zonen.SelectMany(z => z.Raumliste).Concat(plan.NichtZugeordnet).ToList();
            // Keys not found in the plan give null from FirstOrDefault, which OfType removes, so
            // wahl holds only known rooms.
            var wahl = schritt.Raeume?.Select(k => alle.FirstOrDefault(r => r.Kennung == k))
                           .OfType<GebaeudePlanraumDaten>().ToList() ?? new System.Collections.Generic.List<GebaeudePlanraumDaten>();
            var hin = plan.Zonen.FirstOrDefault(z => z.Schluessel == schritt.Zone);
            // The target's rooms minus the rooms being moved decide the zone's heating state.
            var zone = hin?.Raumliste.Where(r => wahl.All(w => w.Kennung != r.Kennung)).ToList()
                       ?? new System.Collections.Generic.List<GebaeudePlanraumDaten>();
            // Ob die Zone beheizt ist, sagen ihre übrigen Räume; hat sie noch keine, gilt der erste gewählte Raum.
            var warm = zone.Count > 0 ? zone.Any(r => r.Beheizt) : wahl.Count > 0 && wahl[0].Beheizt;
            // Example: target rooms A heated and B unheated give warm true; moving unheated C
            // makes C the conflict room. If every chosen room already matches, the plain conflict
            // is returned.
            var geher = wahl.FirstOrDefault(r => r.Beheizt != warm);
            if (geher is not null)
                return new Umhaengkonflikt(geher.Kennung, geher.Name, schritt.Zone, hin?.Name ?? "",
                    grund.Text, grund.Kennung, true, geher.Beheizt, warm, schritt);
        }
        return new Umhaengkonflikt("", "", schritt.Zone, "", grund.Text, grund.Kennung, false, false, false, schritt);
    }

    /// <summary>Setzt den Haken des Konfliktraums und rechnet neu. Passt er dann zur Zielzone, wird der
    /// abgelehnte Schritt noch einmal geschickt.</summary>
    private void BeiAusweg(bool beheizt)
    {
        if (Beschaeftigt || _konflikt is not { } k)
            return;
        // The hook is set and the assignment recomputed before any retry, so the resent step sees
        // the new value.
        HakenAendern(k.Raum, beheizt);
        _meldung = "";
        NeuZuordnen();
        // Only a value matching the target's heating resends the stored step; switching back just
        // recomputes.
        if (beheizt == k.ZielBeheizt && k.Schritt is { } referenz)
            Schritt(referenz);
    }

    /// <summary>Setzt den Heizungshaken eines Raums; läuft eine Planbearbeitung, wird er auch als Schritt
    /// vermerkt.</summary>
    private void HakenAendern(string raum, bool beheizt)
    {
        RaumhakenSetzen(raum, beheizt);
        // During a plan edit the change is also appended as a HAKEN step alongside the zone steps;
        // before the first step it is only set directly.
        if (_planschritte.Count > 0)
            _planschritte.Add(new GebaeudePlanschritt("HAKEN", new[] { raum }, beheizt: beheizt));
    }

    private void BeiAufklappen(string schluessel)
    {
        // Remove returns false when the key was absent, so this toggles the zone open or closed.
        if (!_offeneZonen.Remove(schluessel))
            _offeneZonen.Add(schluessel);
    }

    private void BeiZoneBeheizt(GebaeudePlanzoneDaten zone, bool beheizt)
    {
        // Each room goes through HakenAendern, but the assignment is recomputed only once
        // afterwards.
        foreach (var raum in zone.Raumliste)
            HakenAendern(raum.Kennung, beheizt);
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiZonenwahl(GebaeudePlanzoneDaten zone, ChangeEventArgs e)
    {
        switch (e.Value)
        {
            // Only a boxed true adds; false, null or any other value removes.
            case true: _zonenwahl.Add(zone.Schluessel); break;
            default: _zonenwahl.Remove(zone.Schluessel); break;
        }
        // With exactly one zone selected, it also becomes the move target; other counts leave
        // _ziel unchanged.
        if (_zonenwahl.Count == 1)
            _ziel = _zonenwahl.First();
    }

    private void BeiRaumwahlHaken(string kennung, ChangeEventArgs e)
    {
        switch (e.Value)
        {
            // Same rule as zone selection: only true adds the room key.
            case true: _raumwahlen.Add(kennung); return;
            default: _raumwahlen.Remove(kennung); return;
        }
    }

    /// <summary>Ausgewählte Zonen in der Reihenfolge des Plans.</summary>
    private IReadOnlyList<string> GewaehlteZonen(GebaeudeZonenplanDaten plan)
        => plan.Zonen.Where(z => _zonenwahl.Contains(z.Schluessel)).Select(z => z.Schluessel).ToList();

    /// <summary>Ausgewählte Räume in der Reihenfolge des Plans, jeder nur einmal.</summary>
    private IReadOnlyList<string> GewaehlteRaeume(GebaeudeZonenplanDaten plan)
        => plan.Zonen.SelectMany(z => z.Raumliste).Concat(plan.NichtZugeordnet)
            .Where(r => _raumwahlen.Contains(r.Kennung)).Select(r => r.Kennung).Distinct().ToList();

    private string Zielzone(GebaeudeZonenplanDaten plan)
    {
        var zielzonen = GewaehlteZonen(plan);
        // Bulk actions need exactly one selected zone; none or several give null.
        return zielzonen.Count == 1 ? zielzonen[0] : null;
    }

    private static IReadOnlyList<(int, string)> Nutzungsliste(GebaeudeZonenplanDaten plan)
        => plan.Nutzungen.Select((n, i) => (i, n.Text)).ToList();

    /// <summary>
    /// Maps the stored usage key back to its position in the list built by Nutzungsliste; null when
    /// unset or unknown.
    /// </summary>
    private int? NeuNutzungStelle(GebaeudeZonenplanDaten plan)
    {
        for (var i = 0; i < plan.Nutzungen.Count; i++)
            if (string.Equals(plan.Nutzungen[i].Schluessel, _neuNutzung, System.StringComparison.Ordinal))
                return i;
        return null;
    }

    private void NeuNutzungWaehlen(GebaeudeZonenplanDaten plan, int? stelle)
        => _neuNutzung = stelle is { } i && i >= 0 && i < plan.Nutzungen.Count
            ? plan.Nutzungen[i].Schluessel
            : null;

    /// <summary>Öffnet das Anlegen einer Zone mit dem vorgeschlagenen Namen und ohne Nutzung.</summary>
    private void BeiZoneHinzufuegen(GebaeudeZonenplanDaten plan)
    {
        _neueZone = true;
        _neuName = plan.NeuerName;
        _neuNutzung = null;
    }

    private void BeiAnlegen(GebaeudeZonenplanDaten plan)
    {
        // The key is checked against the current plan's rules, so a usage no longer present is
        // sent as none.
        var nutzung = NeuNutzungStelle(plan) is { } n ? plan.Nutzungen[n].Schluessel : null;
        if (Schritt(new GebaeudePlanschritt("ANLEGEN", name: _neuName, nutzung: nutzung)))
            _neueZone = false;
    }

    private void BeiLoeschen(GebaeudeZonenplanDaten plan)
    {
        var zielzonen = GewaehlteZonen(plan);
        // Nothing is sent when no zone is selected.
        if (zielzonen.Count == 0)
            return;
        if (Schritt(new GebaeudePlanschritt("LOESCHEN", zielzonen: zielzonen)))
            _zonenwahl.Clear();
    }

    private void AufhebenBeantwortet(bool? antwort)
    {
        // The question closes on any answer; only an explicit true sends AUFHEBEN, while false or
        // null cancels.
        _aufhebenFrage = false;
        if (antwort == true)
            Schritt(new GebaeudePlanschritt("AUFHEBEN"));
    }

    private void BeiRaeumeZuordnen(GebaeudeZonenplanDaten plan)
    {
        var zone = Zielzone(plan);
        if (zone is null)
            return;
        var raeume = GewaehlteRaeume(plan);
        if (raeume.Count == 0)
            return;
        // Needs exactly one target zone and at least one room; the room selection is cleared only
        // if the step is accepted.
        if (Schritt(new GebaeudePlanschritt("ZUORDNEN", raeume, zone)))
            _raumwahlen.Clear();
    }

    private static IReadOnlyList<(int, string)> Geschossliste(GebaeudeZonenplanDaten plan)
        => plan.Geschosse.Select((g, i) => (i, g.Text)).ToList();

    private int? Geschossstelle(GebaeudeZonenplanDaten plan)
        => _plangeschoss is { } i && i >= 0 && i < plan.Geschosse.Count
            ? i
            : plan.Geschosse.Count > 0 ? 0 : null;

    private void BeiGeschossZuordnen(GebaeudeZonenplanDaten plan)
    {
        var zone = Zielzone(plan);
        if (zone is null || Geschossstelle(plan) is not { } stelle)
            return;
        // Assigns a whole floor to the single selected zone via a GESCHOSS step.
        Schritt(new GebaeudePlanschritt("GESCHOSS", zone: zone, geschoss: plan.Geschosse[stelle].Schluessel));
    }

    private int? Reststelle(GebaeudeZonierungDaten zon)
        => _restregel is { } i && i >= 0 && i < zon.Regeln.Count ? i : Regelstelle(zon);

    /// <summary>Nimmt die Zuordnung eines Raums als Schritt zurück.</summary>
    private void BeiRuecknahme(string kennung)
    {
        if (Beschaeftigt)
            return;
        // The room is dropped from the selection only when the withdrawal is accepted.
        if (Schritt(new GebaeudePlanschritt("RUECKNAHME", new[] { kennung })))
            _raumwahlen.Remove(kennung);
    }
}
