/*
 * Builds the remedy offers that the inspector shows for three cases: a single selected component
 * row, a source surface that has no component, and a room that has no zone. It also carries out
 * the remedy the user picks. BehebungVon, FlaechenBehebung and RaumBehebung choose the kind of
 * offer ("u", "aufbau", "anlegen", "zone"), and that choice depends on NaechsteAktion, on Sperre
 * and on which event callbacks have a delegate bound. Aufbauvorschlaege supplies the ordered
 * construction choices. BeiBeheben dispatches the returned BehebungAuftrag by its Art to the
 * matching callback, and on most hand-offs it first stores the shown view and sets
 * _weiterNachBehebung. Identifiers handed to Beheben are kept in _behoben, so BehobenVon reports a
 * row as done once NaechsteAktion returns null for it.
 */
using EPOS.UI.Bausteine;

using Microsoft.AspNetCore.Components;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Die Gerüst-Teile kennt nur die Bausteine – in die Fachbegriffe (Behebung, Aufbauwahl, Auftrag) übersetzt
/// dieser Dialogteil.</summary>
public partial class BereichHuelle
{
    /// <summary>Die Behebung einer Zeile: die fehlenden Werte (bei fehlendem U-Wert mit Aufbauwahl) oder
    /// der Ersatz eines B- oder C-Bauteils durch einen Aufbau.</summary>
    /// <remarks>Liefert nichts ohne Änderungsrecht.</remarks>
    public BehebungDaten? BehebungVon(ArbeitsflaecheInspektorDaten d)
    {
        // A remedy is offered only for exactly one selected row, and never while Sperre is set.
        if (d.Kennungen.Count != 1 || Sperre is not null)
            return null;
        // Only a three-part result from Aufloesen counts, and its third element is the component
        // data used below; an identifier that no longer resolves yields no offer.
        var an = GebaeudebereichDaten.Aufloesen(Stand, d.Kennungen[0]);
        if (an is not (_, _, var wa))
            return null;
        var kennung = d.Kennungen[0];
        var kultur = CultureInfo.CurrentCulture;

        // Only two results of NaechsteAktion lead to an offer: "werte" (missing values) and
        // "zuordnen" (replace a B or C component); any other result returns null further down.
        var aktion = NaechsteAktion(kennung);
        if (aktion == "werte")
        {
            // Construction choices appear only when the effective U-value is missing and a Beheben
            // handler is bound. Example: UWirksam null and Beheben bound gives mitU true, the
            // ranked proposals and the take-over action. With a U-value present, the list is empty
            // and the action asks for the values instead.
            var uOhne = wa.UWirksam is null;
            var mitU = uOhne && Beheben.HasDelegate;
            return new BehebungDaten(
                "u",
                "fehlt",
                Resource.BTI_L_OHNE_U,
                string.Format(kultur, Resource.BTI_L_OHNE_U_LANG, wa.Bezeichner),
                uOhne ? Resource.BTI_H_U : Resource.GANS_VOLLST_OHNE_WERTE,
                mitU ? Aufbauvorschlaege(wa.Bauteilart, kennung) : [],
                mitU ? Resource.BTI_K_UEBERNEHMEN : Resource.GANS_VOLLST_AKTION_WERTE,
                [new Behebungsnebenweg("d", Resource.BTI_NW_D)])
            {
                MitU = mitU,
                WahlBeschriftung = Resource.BTI_ODER_AUFBAU,
                Kennungen = new[] { kennung },
            };
        }

        if (aktion != "zuordnen")
            return null;
        // The replacement covers this row plus same-level siblings of its construction. The action
        // text shows their count, and uses the singular wording when the row alone is affected.
        var gleich = GleicheLuecken(kennung);
        // The level is searched in _daten, while GleicheLuecken searches _gesamt. If the
        // identifier is not found here, stufe is null and the label shows 'B'.
        var stufe = _daten?.Gruppen.SelectMany(a => a.Aufbauten).SelectMany(g => g.Bauteile)
            .FirstOrDefault(b => b.Kennung == kennung)?.Stufe;
        return new BehebungDaten(
            "aufbau",
            "teilweise",
            string.Format(kultur, Resource.BTI_L_ERSATZ, stufe == Aufbaustufe.C ? 'C' : 'B'),
            string.Format(kultur, Resource.BTI_L_ERSATZ_LANG, wa.Bezeichner, stufe == Aufbaustufe.C ? 'C' : 'B'),
            Resource.BTI_H_AUFBAU,
            Beheben.HasDelegate ? Aufbauvorschlaege(wa.Bauteilart, kennung) : [],
            gleich.Count == 1
                ? Resource.BTI_K_ZUORDNEN_EINS
                : string.Format(kultur, Resource.BTI_K_ZUORDNEN, gleich.Count),
            [new Behebungsnebenweg("b", Resource.BTI_NW_B)])
        {
            WahlBeschriftung = Resource.BTI_AUFBAU,
            Kennungen = gleich,
        };
    }

    /// <summary>Die Kennung selbst und dazu die übrigen Bauteile desselben Aufbaus, die auf derselben Stufe
    /// einen Ersatz brauchen.</summary>
    private IReadOnlyList<string> GleicheLuecken(string kennung)
    {
        // Takes the first construction across all groups of _gesamt that contains the identifier;
        // if there is none, the result is the identifier alone.
        var einAufbau = _gesamt?.Gruppen.SelectMany(a => a.Aufbauten)
            .FirstOrDefault(g => g.Bauteile.Any(b => b.Kennung == kennung));
        var ziele = new List<string> { kennung };
        // If the row's own component is at level C, only C siblings are added; otherwise siblings
        // at B or B4 are added. Example: the row is at B, with siblings X (B4), Y (C) and X again.
        // The result is [row, X], because the row is excluded by the filter and the duplicate X is
        // dropped by the ordinal Distinct.
        var eigeneC = einAufbau?.Bauteile.FirstOrDefault(b => b.Kennung == kennung)?.Stufe == Aufbaustufe.C;
        if (einAufbau is not null)
            ziele.AddRange(einAufbau.Bauteile
                .Where(b => b.Kennung != kennung
                            && (eigeneC
                                ? b.Stufe == Aufbaustufe.C
                                : b.Stufe is Aufbaustufe.B or Aufbaustufe.B4))
                .Select(b => b.Kennung).Distinct(StringComparer.Ordinal));
        return ziele;
    }

    /// <summary>Die Aufbauten zur Wahl für eine Bauteilart: vorn die für die Kennung vorgeschlagenen
    /// Katalogaufbauten, danach die passenden Projekt- und Katalogaufbauten.</summary>
    /// <param name="kennung">Das Bauteil, dessen Vorschläge vorn stehen; ohne Kennung gibt es keine.</param>
    public IReadOnlyList<Behebungswahl> Aufbauvorschlaege(string bauteilart, string? kennung = null)
    {
        var vorn = new List<Behebungswahl>();
        // Ranked proposals exist only when an identifier is given and Aufbaurang returns a list.
        // Each ranked Id is looked up in Katalogaufbauten in rank order. Unsuitable entries,
        // entries with a Fenster value and Ids without a match are skipped.
        if (kennung is not null && Aufbaurang?.Invoke(kennung) is { } rang)
            foreach (var id in rang)
                if (Katalogaufbauten.FirstOrDefault(a => a.Id == id && !a.Ungeeignet && a.Fenster is null) is { } a)
                    vorn.Add(new Behebungswahl("k" + id.ToString(CultureInfo.InvariantCulture),
                        Angebot(a, Resource.BTI_HK_VORSCHLAG)));

        // The result order is ranked proposals, then fitting project constructions, then fitting
        // catalog constructions. Values carry a "p" or "k" prefix before the invariant-culture Id,
        // so equal Ids from the two sources stay distinct and BeiBeheben can tell them apart.
        return vorn.Concat(Projektaufbauten.Where(PasstProjektaufbau).Select(ProjektaufbauAngebot))
            .Concat(Katalogaufbauten.Where(PasstKatalogaufbau).Select(KatalogaufbauAngebot))
            .ToList();

        // Passend ist ein geeigneter Aufbau der Bauteilart; Katalogaufbauten, die schon vorn stehen,
        // kommen nicht ein zweites Mal.
        bool PasstProjektaufbau(AufbauWahl a) => PasztInsBauteil(a, bauteilart);
        // Catalog entries already listed among the ranked proposals are left out, so none appears
        // twice. Project entries need no such check because their "p" prefix never matches a "k"
        // value.
        bool PasstKatalogaufbau(AufbauWahl a) => PasztInsBauteil(a, bauteilart)
            && !vorn.Any(w => w.Wert == "k" + a.Id.ToString(CultureInfo.InvariantCulture));
        Behebungswahl ProjektaufbauAngebot(AufbauWahl a) =>
            new("p" + a.Id.ToString(CultureInfo.InvariantCulture), Angebot(a, ""));
        Behebungswahl KatalogaufbauAngebot(AufbauWahl a) =>
            new("k" + a.Id.ToString(CultureInfo.InvariantCulture), Angebot(a, ""));
    }

    /// <summary>Der Text eines Aufbaus in der Aufbauwahl: Bezeichnung, U-Wert (wenn bekannt) und ein
    /// Hinweis (wenn gegeben), durch „ · “ getrennt.</summary>
    private static string Angebot(AufbauWahl a, string hinweis)
    {
        // Example: text "Wand A", U 0.284 and hint h give "Wand A · U = 0.28 W/(m²K) · h" under a
        // culture with a decimal point. The value is rounded to two places with the current
        // culture's separator, and an empty hint is omitted.
        var teile = new List<string>(3) { a.Text };
        if (a.UWert is double u)
            teile.Add("U = " + u.ToString("0.00", CultureInfo.CurrentCulture) + " W/(m²K)");
        if (hinweis.Length > 0)
            teile.Add(hinweis);
        return string.Join(" · ", teile);
    }

    /// <summary>Ob eine Auswahlkennung noch ein Bauteil des Standes trifft.</summary>
    private bool IstBekannteKennung(string kennung) => GebaeudebereichDaten.Aufloesen(Stand, kennung) is not null;

    /// <summary>Die Behebung einer Herkunftsfläche ohne Bauteil: das Anlegen eines Bauteils dafür, mit
    /// vermuteter Bauteilart und vermutetem Aufbau, wenn eine Vorbelegung vorliegt.</summary>
    /// <remarks>
    /// Liefert nichts ohne Änderungsrecht oder wenn weder angelegt noch vorbelegt werden kann.
    /// <br/> Bei Innenflächen stehen die bestehenden Aufbauten als Quelle vorn, dahinter nur Katalogaufbauten.
    /// </remarks>
    public BehebungDaten? FlaechenBehebung(GebaeudeVollstaendigkeitsflaeche f)
    {
        // The prefill is computed only when unlocked and when direct creation is bound; otherwise
        // it stays null.
        var vorbelegung = Sperre is null && FlaecheDirektAnlegen.HasDelegate
            ? VorbelegungVon(f)
            : null;
        // Because && binds tighter than ||, this returns null when locked, or when neither
        // BauteilAnlegen is bound nor a prefill exists.
        if (!BauteilAnlegen.HasDelegate && vorbelegung is null || Sperre is not null)
            return null;
        // Falls back to the surface key when there is no shown view or the room is unknown there.
        var raumName = GezeigteAnsicht?.Raum(f.Raum)?.Name ?? f.Schluessel;

        var alle = vorbelegung is not null ? Aufbauvorschlaege(vorbelegung.Bauteilart) : [];
        var innen = vorbelegung is not null && vorbelegung.Innen;
        // For interior surfaces, the existing constructions come first, followed only by catalog
        // entries (values starting with 'k'); project constructions are dropped.
        if (innen)
            alle = vorbelegung.Bestehende.Concat(alle.Where(w => w.Wert.StartsWith('k'))).ToList();
        // The type choices are the known list of component types, with the presumed type put in
        // front if the list lacks it, so the default stays selectable. Without a prefill the list
        // is empty.
        var arten = vorbelegung is not null
            ? (DbWerte.BAUTEILARTEN.Contains(vorbelegung.Bauteilart)
                    ? DbWerte.BAUTEILARTEN : DbWerte.BAUTEILARTEN.Prepend(vorbelegung.Bauteilart))
                .Select(z => new Behebungswahl(z, BauteilaufbauCtrl.BauteilartText(z))).ToList()
            : [];
        // The gap count is optional. Only a positive count of surfaces without a component puts
        // the number into the side-path labels and uses the counter's text as the short label;
        // otherwise fixed texts are used.
        var zaehler = Lueckenzaehlung?.Invoke();
        var n = zaehler?.FlaechenOhneBauteil;
        var formularKurz = n is > 0
            ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_NW_C_ZAHL_KURZ, n) : Resource.BTI_NW_C_KURZ;
        var formularTitel = n is > 0
            ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_NW_C_ZAHL, n) : Resource.BTI_NW_C;
        var mitNebenweg = FlaecheAnlegen.HasDelegate || BauteilAnlegen.HasDelegate;
        var ack = zaehler is { FlaechenOhneBauteil: > 0 }
            ? zaehler.Text : Resource.BTI_L_FLAECHE;
        // Unheated surfaces are reported as "teilweise", all others as "fehlt". The Marke text and
        // MarkeStufe follow the similarity stage: Sicher and Moeglich show the points, and a
        // prefill without a stage gets the "ohnevorbild" mark only when MitVorschlag is set.
        return new BehebungDaten(
            "anlegen",
            f.Unbeheizt ? "teilweise" : "fehlt",
            ack,
            string.Format(CultureInfo.CurrentCulture, Resource.BTI_L_FLAECHE_LANG, raumName),
            vorbelegung is null ? Resource.BTI_H_ANLEGEN : Resource.BTI_H_ANLEGEN_VERMUTET,
            alle,
            Resource.BTI_K_ANLEGEN,
            [new Behebungsnebenweg("c", formularKurz) { Titel = formularTitel }])
        {
            // Vorgabe is chosen in this order: for interior surfaces with existing constructions,
            // the first existing one; otherwise the presumed construction, but only if it is among
            // the offered choices, so the preselection never points at an absent entry.
            // Zuschlagziel is set only for a non-empty attach list and a bound
            // FlaecheDirektAnhaengen.
            Kennungen = [f.Schluessel],
            ArtWahlen = arten,
            ArtVorgabe = vorbelegung?.Bauteilart,
            Vorgabe = innen && vorbelegung.Bestehende.Count > 0
                ? vorbelegung.Bestehende[0].Wert
                : vorbelegung?.Aufbau is { } ola && alle.Any(w => w.Wert == ola)
                    ? ola
                    : null,
            MitQuelle = innen,
            WahlBeschriftung = vorbelegung is null ? "" : Resource.BTI_AUFBAU_VORSCHLAG,
            Vorbelegt = vorbelegung?.Vorbelegt ?? "",
            Vorschlag = vorbelegung is null ? ""
                : vorbelegung.Vorbild.Length > 0
                    ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_VORSCHLAG_WIE, vorbelegung.Vorbild)
                    : Resource.BTI_VORSCHLAG_NEU,
            Marke = vorbelegung?.Stufe switch
            {
                Aehnlichkeitsstufe.Sicher => string.Format(CultureInfo.CurrentCulture, Resource.BTI_STUFE_SICHER, vorbelegung.Punkte),
                Aehnlichkeitsstufe.Moeglich => string.Format(CultureInfo.CurrentCulture, Resource.BTI_STUFE_MOEGLICH, vorbelegung.Punkte),
                _ => vorbelegung is { MitVorschlag: true } ? string.Format(CultureInfo.CurrentCulture, Resource.BTI_STUFE_OHNE_VORBILD, vorbelegung.Punkte) : ""
            },
            MarkeStufe = vorbelegung?.Stufe == Aehnlichkeitsstufe.Sicher ? "sicher"
                : vorbelegung?.Stufe == Aehnlichkeitsstufe.Moeglich ? "moeglich"
                : vorbelegung is { MitVorschlag: true } ? "ohnevorbild" : "",
            Begruendung = vorbelegung?.Begruendung ?? "",
            MitAnnahme = vorbelegung is not null,
            Zuschlagziel = vorbelegung?.Anhaengen is { Length: > 0 } liste && FlaecheDirektAnhaengen.HasDelegate
                ? liste : null,

            Formular = mitNebenweg ? Resource.BTI_K_FORMULAR_KURZ : null,
            FormularTitel = mitNebenweg
                ? $"{Resource.BTI_K_FORMULAR} – {Resource.BTI_K_FORMULAR_HINWEIS}" : null,
        };
    }

    /// <summary>Die Behebung eines Raums ohne Zone: seine Zuweisung zu einer der Zonen.</summary>
    /// <remarks>Nur wenn Räume zugewiesen werden können und es Zonen gibt.</remarks>
    private BehebungDaten? RaumBehebung(string raum)
    {
        // No offer is made without a room assignment handler, without a Stand, or when there are
        // no zones. The choice values are zone Ids in invariant culture, which the "zone" case of
        // BeiBeheben parses back.
        if (!RaumZuordnen.HasDelegate || Stand is null || Stand.Zonen.Count == 0)
            return null;
        var raumName = GezeigteAnsicht?.Raum(raum)?.Name ?? raum;
        return new BehebungDaten(
            "zone",
            "fehlt",
            Resource.BTI_L_RAUM,
            string.Format(CultureInfo.CurrentCulture, Resource.BTI_L_RAUM_LANG, raumName),
            Resource.BTI_H_ZONE,
            Zoneneintraege.Select(z => new Behebungswahl(z.Id.ToString(CultureInfo.InvariantCulture), z.Bezeichner)).ToList(),
            Resource.BTI_K_ZONE,
            [])
        { WahlBeschriftung = Resource.BTI_ZONE, Kennungen = [raum] };
    }

    /// <summary>Eine gewählte Behebung wird ausgeführt – je nach Art das Anlegen oder Anhängen einer Fläche,
    /// das Flächenformular, die Zonen-Zuweisung eines Raums, die Bauteilbearbeitung, die Aufbauwahl
    /// oder die Weitergabe an den Behebungsweg.</summary>
    /// <remarks>Vor der Weitergabe wird die gezeigte Ansicht gemerkt, damit danach dort weitergemacht wird.</remarks>
    public async Task BeiBeheben(BehebungAuftrag a)
    {
        // Cases are tested top to bottom, so their order decides the path. For "anlegen" the order
        // is: a surcharge request first, then direct creation with a prefill, then the "c" side
        // path, then the form, then BauteilAnlegen. The "u" case with a value or choice, and the
        // "aufbau" case with a choice, break out to the generic hand-off below; every other case
        // returns.
        switch (a.Art)
        {
            // Attaching as a surcharge needs both the room and the triangle of the current gap
            // surface, plus a bound attach handler.
            case "anlegen" when a.Zuschlag
                    && _lueckenflaeche?.Raum is { } rz && _lueckenflaeche.Dreieck is { } ez
                    && FlaecheDirektAnhaengen.HasDelegate:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                // The remembered prefill is discarded before the surface is attached.
                _vorbelegungMerk = null;
                await FlaecheDirektAnhaengen.InvokeAsync(new FlaechenanlageAuftrag(rz, ez, ZoneDerLuecke(_lueckenflaeche), null, null, Annahmeart.Zuschlag));
                return;
            case "formular" when _lueckenflaeche?.Raum is { } rf && _lueckenflaeche.Dreieck is { } ef
                && FlaecheAnlegen.HasDelegate:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                await FlaecheAnlegen.InvokeAsync((rf, ef, ZoneDerLuecke(_lueckenflaeche)));
                return;
            // Without a room or triangle, or without FlaecheAnlegen, the form request falls back
            // to creating a component for the gap's zone. No view is remembered on this path.
            case "formular" when _lueckenflaeche is { } lb && BauteilAnlegen.HasDelegate:
                await BauteilAnlegen.InvokeAsync(ZoneDerLuecke(lb));
                return;
            // The prefill is checked again here, so direct creation happens only if one still
            // exists at the time of the click. The chosen type and construction are passed on with
            // Annahmeart.Kopie.
            case "anlegen" when _lueckenflaeche?.Raum is { } rd && _lueckenflaeche.Dreieck is { } ed
                                && FlaecheDirektAnlegen.HasDelegate && VorbelegungVon(_lueckenflaeche) is not null:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                _vorbelegungMerk = null;
                await FlaecheDirektAnlegen.InvokeAsync(new FlaechenanlageAuftrag(rd, ed, ZoneDerLuecke(_lueckenflaeche), a.ArtWahl, a.Wahl, Annahmeart.Kopie));
                return;
            case "anlegen" when _lueckenflaeche is { } lf && NebenwegOeffnen.HasDelegate:
                await NebenwegOeffnen.InvokeAsync(("c", lf.Schluessel));
                return;
            case "anlegen" when _lueckenflaeche?.Raum is { } rk && _lueckenflaeche.Dreieck is { } ek
                && FlaecheAnlegen.HasDelegate:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                await FlaecheAnlegen.InvokeAsync((rk, ek, ZoneDerLuecke(_lueckenflaeche)));
                return;
            case "anlegen" when _lueckenflaeche is { } ls:
                await BauteilAnlegen.InvokeAsync(ZoneDerLuecke(ls));
                return;
            case "anhaengen" when _lueckenflaeche?.Raum is { } rh && _lueckenflaeche.Dreieck is { } eh
                && FlaecheDirektAnhaengen.HasDelegate:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                _vorbelegungMerk = null;
                await FlaecheDirektAnhaengen.InvokeAsync(new FlaechenanlageAuftrag(rh, eh, ZoneDerLuecke(_lueckenflaeche), null, null, null));
                return;
            // The chosen zone Id is parsed in invariant culture and applies to exactly one room.
            // Afterwards the remembered gap room is cleared.
            case "zone" when a.Wahl is { } wahl
                             && int.TryParse(wahl, NumberStyles.Integer, CultureInfo.InvariantCulture, out var zone)
                             && a.Kennungen.Count == 1:
                _ansichtVorBehebung = GezeigteAnsicht;
                _weiterNachBehebung = true;
                await RaumZuordnen.InvokeAsync((a.Kennungen[0], zone));
                _lueckenraum = null;
                return;
            // With neither a U-value nor a choice, a single row opens component editing. With
            // either one, the next case breaks out to Beheben.
            case "u" when a.U is null && a.Wahl is null:
                if (a.Kennungen.Count == 1)
                    await BauteilBearbeiten.InvokeAsync(a.Kennungen[0]);
                return;
            case "u":
                break;
            case "aufbau" when a.Wahl is not null:
                break;
            // An "aufbau" request without a choice opens the construction picker on _flaeche, when
            // the file catalog is not empty and the table-assignment host is bound. Otherwise the
            // request goes to side path "b", or else to editing the first identifier.
            case "aufbau" when _flaeche is not null && Dateikatalog.Count > 0
                                                    && TabellenzuordnungWirt.HasDelegate:
                _flaeche.AufbauwahlOeffnen();
                return;
            case "aufbau":
                if (NebenwegOeffnen.HasDelegate) await BeiNebenweg("b");
                else if (a.Kennungen.Count > 0) await BauteilBearbeiten.InvokeAsync(a.Kennungen[0]);
                return;
            default:
                return;
        }
        // If no Beheben handler is bound, the cases that broke out end here without effect. The
        // identifiers are recorded in _behoben before the handler runs.
        if (Beheben.HasDelegate)
        {
            _ansichtVorBehebung = GezeigteAnsicht;
            _weiterNachBehebung = true;
            _behoben.UnionWith(a.Kennungen);
            await Beheben.InvokeAsync(a);
        }
    }

    /// <summary>Die Kennungen, deren Lücke eine Behebung dieses Blatts an den Behebungsweg gegeben hat.</summary>
    private readonly HashSet<string> _behoben = new(StringComparer.Ordinal);

    /// <summary>Ob die eine gewählte Zeile hier behoben wurde und keine Aktion mehr braucht; der Inspektor meldet es dann.</summary>
    public bool BehobenVon(ArbeitsflaecheInspektorDaten d) =>
        d.Kennungen.Count == 1 && _behoben.Contains(d.Kennungen[0]) && NaechsteAktion(d.Kennungen[0]) is null;

    /// <summary>Ordnet den gewählten Zeilen über die Aufbauwahl einen Aufbau zu; die Zeilen werden dabei
    /// zur Auswahl.</summary>
    private async Task BeiZeileZuordnen(IReadOnlyList<string> kennungen)
    {
        // An empty list is ignored. Otherwise the rows become the selection and are routed as an
        // "aufbau" request without a choice, which reaches the construction picker or its
        // fallbacks in BeiBeheben.
        if (kennungen.Count == 0)
            return;
        _auswahl = kennungen.ToList();
        await BeiBeheben(new BehebungAuftrag("aufbau", kennungen, null, null));
    }
}
