using System.Globalization;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der Zustand der Zonenebene des Gebäudebereichs (GEBAEUDEBEREICHE.md §13/§22): was in der Bereichsansicht gewählt, im
/// Geschossplan markiert, in der Aktionsleiste mitgeführt und unter der Karte bearbeitet wird — ein Objekt, das der
/// Kopf und seine Teile gemeinsam halten, nicht von Aufgabe zu Aufgabe neu angelegt.
/// </summary>
public sealed class Zonenebenenzustand
{
    /// <summary>
    /// These anchor values link each gap in Luecken to WahlZuLuecke, so the two must be kept in
    /// step.
    /// </summary>
    public const string LUECKE_RAUM = "raum";
    public const string LUECKE_LEER = "leer";

    /// <summary>Die Lücke <b>Liegt nicht in der Konditionierung/im Nutzungsprofil</b> (§14.3).</summary>
    public const string LUECKE_KOND = "kond";

    public GebaeudeArbeitsstand? Stand { get; private set; }

    public GebaeudeAnsichtDaten? Ansicht { get; private set; }

    /// <summary>Die Trägerkopf-Geometriewerte je Zonen-ID (§22.2, §10.4) — für die Neusummierung.</summary>
    public Func<IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme>>? Raumsummen { get; private set; }

    /// <summary>Die Vorgabeprofil-Abbildung aus den Vorgabewerten (§14.5).</summary>
    public Func<string, string>? Vorgabeprofil { get; private set; }

    public string? Meldung { get; private set; }

    /// <summary>Ob die letzte Einzelumhängung zurückzunehmen ist (§13.12).</summary>
    public bool KannZuruecknehmen => _letzte is not null;

    /// <summary>
    /// Only 0 or 1, because a single move keeps just the most recent step.
    /// </summary>
    public int Zuruecknehmbar => _letzte is not null ? 1 : 0;

    /// <summary>Bindet den Ebenenzustand an Arbeitsstand und Ansicht; nicht übergebene Rückrufe bleiben erhalten.</summary>
    public void Binden(
        GebaeudeArbeitsstand stand,
        GebaeudeAnsichtDaten ansicht,
        Func<IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme>>? raumsummen,
        Func<string, string>? vorgabeprofil)
    {
        Stand = stand;
        Ansicht = ansicht;
        // Passing null keeps the callback that was bound before, so a later rebind with only stand
        // and view does not turn off re-summing or the default profile.
        Raumsummen = raumsummen ?? Raumsummen;
        Vorgabeprofil = vorgabeprofil ?? Vorgabeprofil;
    }

    /// <summary>Die Räume aller Geschosse der Ansicht.</summary>
    public IEnumerable<GebaeudeAnsichtRaum> Raeume() => Ansicht?.Geschosse.SelectMany(g => g.Raeume)
        ?? Enumerable.Empty<GebaeudeAnsichtRaum>();

    public GebaeudeAnsichtRaum? Raum(string kennung) => Ansicht?.Raum(kennung);

    public GebaeudeAnsichtGeschoss? GeschossVon(string kennung)
        => Ansicht?.Geschosse.FirstOrDefault(g => g.Raeume.Any(r => r.Kennung == kennung));

    /// <summary>Die Zone am Raum (<see cref="GebaeudeAnsichtweg.ZoneAus"/>) — <c>null</c>, wenn der Raum keine Zone
    /// trägt oder die Zone im Arbeitsstand nicht vorkommt.</summary>
    public int? ZoneVonRaum(string raum)
    {
        int? zone = GebaeudeAnsichtweg.ZoneAus(Raum(raum)?.Zone);
        // A zone id on the room that the working state does not contain counts as no zone, so such
        // rooms appear among the unzoned rooms and never among the rooms of any zone.
        return zone.HasValue && Stand?.ZoneMitId(zone.Value) is not null ? zone : null;
    }

    public IReadOnlyList<GebaeudeAnsichtRaum> RaeumeVon(int zone) => Raeume().Where(r => ZoneVonRaum(r.Kennung) == zone).ToList();

    public IReadOnlyList<GebaeudeAnsichtRaum> RaeumeOhneZone() => Raeume().Where(r => ZoneVonRaum(r.Kennung) is null).ToList();

    public ZonenRaumsumme.Raumsumme? Summe(int zone)
    {
        IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme>? roh = Raumsummen?.Invoke();
        return roh is not null && roh.TryGetValue(zone, out ZonenRaumsumme.Raumsumme? s) ? s : null;
    }

    public IReadOnlyList<ZoneDaten> ZonenOhneRaeume()
    {
        if (Ansicht is null || Stand is null) return [];
        // The occupied set is built once, so each zone check is a lookup and does not scan all
        // rooms again.
        HashSet<int> belegt = Raeume().Select(r => ZoneVonRaum(r.Kennung)).OfType<int>().ToHashSet();
        return Stand.Zonen.Where(z => !belegt.Contains(z.Id)).ToList();
    }

    /// <summary>Die Lücke <b>Liegt nicht in der Konditionierung/im Nutzungsprofil</b> (§14.3), festgestellt aus
    /// Nutzungsprofil und Kalendernutzung der Zone gegen das Vorgabeprofil der Gebäudeart.</summary>
    public bool OhneKonditionierung(ZoneDaten z) => ZonenLuecken.OhneKonditionierung(
        z.Nutzungsprofil ?? "", z.Kalendernutzung ?? "",
        Vorgabeprofil?.Invoke(Stand?.Stand.Gebaeudeart) ?? "", !Zonennutzung.GanzGeerbt(z));

    public IReadOnlyList<ZoneDaten> ZonenOhneKonditionierung() => Stand?.Zonen.Where(OhneKonditionierung).ToList() ?? [];

    /// <summary>Die Lücken und Warnungen (§13.11).</summary>
    public IReadOnlyList<Luecke> Luecken() =>
    [
        new("fehlt", RaeumeOhneZone().Count, MyResource.GEBG_GEO_LUE_RAEUME, MyResource.GEBG_GEO_LUE_RAEUME_AKTION,
            LUECKE_RAUM),
        new("teilweise", ZonenOhneRaeume().Count, MyResource.GEBG_GEO_LUE_ZONEN_LEER, MyResource.GEBG_GEO_LUE_ZONEN_LEER_AKTION,
            LUECKE_LEER),
        new("teilweise", ZonenOhneKonditionierung().Count, MyResource.GEBG_GEO_LUE_KOND, MyResource.GEBG_GEO_LUE_KOND_AKTION,
            LUECKE_KOND),
    ];

    public IReadOnlyList<AnlageFeldbefund> Befunde { get; set; } = [];

    /// <summary>Die Ebenensicht einer Lücke: ihr Chip öffnet die Zonenebene in ihrer Situation (§22.5) — die erste zu
    /// findende Arbeitsstelle, an einen Raum oder eine Zone geheftet.</summary>
    public Zonenebenenwahl? WahlZuLuecke(string anker) => anker switch
    {
        LUECKE_RAUM => RaeumeOhneZone().FirstOrDefault() is { } r ? Zonenebenenwahl.Raum(r.Kennung) : null,
        LUECKE_LEER => ZonenOhneRaeume().FirstOrDefault() is { } z ? Zonenebenenwahl.Zone(z.Id) : null,
        LUECKE_KOND => ZonenOhneKonditionierung().FirstOrDefault() is { } z ? Zonenebenenwahl.Zone(z.Id) : null,
        _ => null,
    };

    /// <summary>Der Rückruf, der zu einem Feld springt (§13.10).</summary>
    public Func<string, Task>? ZumFeld { get; set; }

    public Func<(string Kennung, bool IstKopf), Task>? ZonenfehlerMelden { get; set; }

    // ▌ Umhängen (§13.8, §13.10) ─────────────────────────────────────────────────────────────────────────────────────

    /// <summary>Die letzte Einzelumhängung mit den vorigen Werten der betroffenen Zonen — zurücknehmbar (§13.12).</summary>
    private Umhaengung? _letzte;

    /// <summary>Die Abweichungen der letzten Neusummierung (§13.12): zeigt die Zonensumme Flächen, die das Programm nicht
    /// aus der Hüllgeometrie abgeleitet hat (§10.4), nennt die Rückmeldung sie beim Namen. Leer nach einer Rücknahme.</summary>
    public IReadOnlyList<string> Abweichungen { get; private set; } = [];

    private static Zonenwerte Werte(ZoneDaten z) => new(z.Id, z.Nutzflaeche, z.NutzflaecheHerkunft, z.Volumen, z.VolumenHerkunft);

    /// <summary>Hängt einen Raum in eine andere Zone um (§13.10), summiert Quell- und Zielzone neu und merkt deren vorige
    /// Werte für die Rücknahme.
    ///
    /// Die Zielzone nimmt Nutzungsprofil und Konditionierung <b>nicht</b> an (§10.5).</summary>
    public async Task<bool> Umhaengen(string raum, int zielId, Func<string, int, Task> zuordnen)
    {
        if (Stand is null || Raum(raum) is not { } r || Stand.ZoneMitId(zielId) is not { } ziel) return false;
        // 0 stands for "no zone": a room without a zone, or with one the working state does not
        // know, is restored to 0 by an undo.
        int alt = ZoneVonRaum(raum) ?? 0;
        if (alt == zielId) return false;

        // Only real zones are captured; with alt = 0 the list holds just the target zone, so an
        // undo leaves nothing to restore on the zone-less side.
        List<ZoneDaten> betroffen = new[] { alt, zielId }.Where(i => i != 0).Distinct().Select(i => Stand.ZoneMitId(i)).OfType<ZoneDaten>().ToList();
        List<Zonenwerte> vorher = betroffen.Select(Werte).ToList();

        // The room is assigned before re-summing, because the room sums that Raumsummen returns
        // must already reflect the move for both zones.
        await zuordnen(raum, zielId);
        Abweichungen = Neusummieren(betroffen);
        // Only one step is kept; a newer move replaces the undo of the earlier one, and the batch
        // undo is left untouched.
        _letzte = new Umhaengung(raum, alt, vorher);
        Meldung = string.Format(CultureInfo.CurrentCulture, MyResource.GEBG_GEO_ANS_UMGEHAENGT, r.Name, ziel.Bezeichner);
        return true;
    }

    /// <summary>Rechnet die Nutzfläche und das Volumen der betroffenen Zonen aus ihren Raumflächen neu (§10.4, §22.3). Was
    /// dabei abweicht, nennt die Rückmeldung beim Namen.</summary>
    private IReadOnlyList<string> Neusummieren(IEnumerable<ZoneDaten> zonen)
    {
        // With no sum callback bound, the areas and volumes are left as they were and no
        // deviations are reported; the undo still records the values before the move.
        if (Raumsummen is null) return [];
        IReadOnlyDictionary<int, ZonenRaumsumme.Raumsumme> roh = Raumsummen();
        List<string> abweichungen = [];
        foreach (ZoneDaten z in zonen)
        {
            // A zone that now has no rooms has no entry in the sums; r is then null and
            // ZonenRaumsumme.Neusummieren decides what the zone keeps.
            roh.TryGetValue(z.Id, out ZonenRaumsumme.Raumsumme? r);
            (ZonenRaumsumme.Summenwert n, ZonenRaumsumme.Summenwert v) = ZonenRaumsumme.Neusummieren(
                z.Nutzflaeche, z.NutzflaecheHerkunft ?? "", z.Volumen, z.VolumenHerkunft ?? "", r);
            // Only the values are written back, never the origin fields; the undo also restores
            // the origin fields, because it writes back everything that was captured.
            z.Nutzflaeche = n.Wert;
            z.Volumen = v.Wert;
            if (n.Abweichend)
                abweichungen.Add(string.Format(CultureInfo.CurrentCulture, MyResource.GEBG_GEO_ANS_HAND, z.Bezeichner,
                                               MyResource.GEBG_ZNE_SP_FLAECHE, Zahl(n.Wert, 2) + " m²", Zahl(n.Summe, 2) + " m²"));
            if (v.Abweichend)
                abweichungen.Add(string.Format(CultureInfo.CurrentCulture, MyResource.GEBG_GEO_ANS_HAND, z.Bezeichner,
                                               MyResource.GEBG_ZNE_SP_VOLUMEN, Zahl(v.Wert, 0) + " m³", Zahl(v.Summe, 0) + " m³"));
        }
        return abweichungen;
    }

    /// <summary>Nimmt die letzte Einzelumhängung zurück (§13.12): der Raum geht an seine vorige Zone, die Zonen nehmen ihre
    /// gemerkten Werte.</summary>
    public async Task<bool> Zuruecknehmen(Func<string, int, Task> zuordnen)
    {
        Umhaengung? l = _letzte;
        if (l is null || Stand is null) return false;
        // The undo is cleared before awaiting the callback, so a second call made while the first
        // is still waiting returns false and cannot apply the move twice.
        _letzte = null;
        await zuordnen(l.Raum, l.AlteZone);
        foreach ((int id, double? nutzflaeche, string? nutzflaecheHerkunft, double? volumen, string? volumenHerkunft) in l.Vorher)
            if (Stand.ZoneMitId(id) is { } z)
            {
                z.Nutzflaeche = nutzflaeche;
                z.NutzflaecheHerkunft = nutzflaecheHerkunft;
                z.Volumen = volumen;
                z.VolumenHerkunft = volumenHerkunft;
            }
        Abweichungen = [];
        Meldung = null;
        return true;
    }

    /// <summary>Der Zustand der betroffenen Zonen vor einer Umhängung — die einzelne genauso wie jeder Schritt einer Sammelumhängung.</summary>
    private sealed record Zonenwerte(int Id, double? Nutzflaeche, string? NutzflaecheHerkunft, double? Volumen, string? VolumenHerkunft);

    /// <summary>Die zurücknehmbare Einzelumhängung (§13.10): der Raum, seine vorige Zone und die vorigen Werte der betroffenen Zonen.</summary>
    private sealed record Umhaengung(string Raum, int AlteZone, IReadOnlyList<Zonenwerte> Vorher);

    /// <summary>Die <b>Sammel</b>-Umhängung (§13.10): die Schritte in ihrer Folge, je mit der vorigen Zone des Raumes, und die
    /// vorigen Werte aller betroffenen Zonen.</summary>
    private sealed record Sammelumhaengung(
        IReadOnlyList<(string Raum, int AlteZone)> Schritte, IReadOnlyList<Zonenwerte> Vorher);

    private Sammelumhaengung? _sammel;

    /// <summary>Ob eine Sammelumhängung zurückzunehmen ist (§13.10).</summary>
    public bool KannSammelZuruecknehmen => _sammel is not null;

    /// <summary>Ordnet viele Räume zugleich einer Zone zu (§13.10). Jeder Schritt durchläuft denselben Weg wie die
    /// Einzelumhängung (§13.8). Rückgabe: die Zahl der zugeordneten Räume.</summary>
    public async Task<int> SammelUmhaengen(IReadOnlyList<(string Raum, int ZoneId)> paare, Func<string, int, Task> zuordnen)
    {
        if (Stand is null) return 0;
        // Zone values are captured once, before any step, over every source and target zone in the
        // whole batch; restoring this snapshot therefore undoes all re-summing, even where several
        // steps touched the same zone.
        List<Zonenwerte> vorher = paare
            .SelectMany(p => new[] { ZoneVonRaum(p.Raum) ?? 0, p.ZoneId }).Where(i => i != 0).Distinct()
            .Select(i => Stand.ZoneMitId(i)).OfType<ZoneDaten>().Select(Werte).ToList();
        List<(string Raum, int AlteZone)> schritte = [];
        foreach ((string raum, int id) in paare)
        {
            // The old zone is read here and not taken from the single move, because Umhaengen
            // keeps it only in _letzte, which the next step overwrites.
            int alt = ZoneVonRaum(raum) ?? 0;
            if (await Umhaengen(raum, id, zuordnen)) schritte.Add((raum, alt));
        }
        // If every pair was skipped (unknown room or zone, or already in the target zone), the
        // earlier batch undo and single undo stay as they were.
        if (schritte.Count == 0) return 0;
        _sammel = new Sammelumhaengung(schritte, vorher);
        // Each step has set _letzte to its own move, and undoing only that last step would leave
        // the batch half undone; clearing it leaves the batch undo as the only way back.
        _letzte = null;
        return schritte.Count;
    }

    /// <summary>Nimmt eine Sammelumhängung zurück (§13.12): die Schritte rückwärts, jeder Raum an seine vorige Zone, dann die
    /// vorigen Werte aller betroffenen Zonen.</summary>
    public async Task<int> SammelZuruecknehmen(Func<string, int, Task> zuordnen)
    {
        Sammelumhaengung? s = _sammel;
        if (s is null || Stand is null) return 0;

        // As with the single undo, both records are cleared before the first await so that
        // concurrent calls do nothing; clearing _letzte also drops any single move made after the
        // batch.
        _sammel = null;
        _letzte = null;
        // Rooms go back in reverse order, so a room moved twice in the batch ends in the zone it
        // had before the first of its steps: each step's AlteZone is the zone left by the step
        // before it.
        for (int i = s.Schritte.Count - 1; i >= 0; i--) await zuordnen(s.Schritte[i].Raum, s.Schritte[i].AlteZone);
        foreach ((int id, double? nutzflaeche, string? nutzflaecheHerkunft, double? volumen, string? volumenHerkunft) in s.Vorher)
            if (Stand.ZoneMitId(id) is { } z)
            {
                z.Nutzflaeche = nutzflaeche;
                z.NutzflaecheHerkunft = nutzflaecheHerkunft;
                z.Volumen = volumen;
                z.VolumenHerkunft = volumenHerkunft;
            }
        Abweichungen = [];
        Meldung = null;
        return s.Schritte.Count;
    }

    public static string Zahl(double? wert, int stellen) => GebaeudeArbeitsstand.Zahl(wert, stellen);
}
