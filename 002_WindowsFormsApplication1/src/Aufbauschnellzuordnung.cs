// Schnellzuordnung — Rechenschicht ohne Oberfläche: Bauteile ohne Aufbau → Gruppen
// (je Bauteilart, Rand und Gruppierungsart) mit Vorschlag und Alternativen → Auflösung
// der gewählten Aufbauten je Bauteil im Umfang der gewählten Geltung.

using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Finds parts that have no build-up, groups them, and turns a build-up choice per group into one
/// assignment step per part. Bauteile collects parts whose kind carries a build-up. Gruppen groups
/// them by kind, edge and a third key, and gives each group an area-weighted target U, a suggestion
/// and catalogue alternatives. Aufloesen expands each group's choice over its chosen scope, and the
/// first group to reach a part claims it. Vorschau summarises that resolution. Importstand,
/// Vorschlaege and Importwahl wrap loose source parts in a fresh state so the same grouping runs on
/// them.
/// </summary>
internal static class Aufbauschnellzuordnung
{
    // Abweichungsgrenze 0,005 W/(m²·K), Suche 30 Treffer.
    internal const double ABWEICHUNG_MIN  = 0.005;
    /// <summary>
    /// Default result count for Suchen, which still returns at least one hit when a smaller or
    /// negative max is passed.
    /// </summary>
    internal const int    SUCHE_MAX       = 30;

    // Namensstamm einer Bauteilbezeichnung als gemeinsamer Gruppierungsschlüssel:
    // normalisiert, in Wörter zerlegt, abschließende reine Ziffernwörter (Laufnummern) weg.
    internal static string Namensstamm(string name)
    {
        // Every blank name maps to the same empty stem, so unnamed parts group together.
        if (string.IsNullOrWhiteSpace(name)) return "";
        // If normalisation leaves nothing, the trimmed lower-case raw name is used instead.
        string s = Baustoffabgleich.Normalisieren(name).Kern;
        if (string.IsNullOrWhiteSpace(s)) s = name.Trim().ToLowerInvariant();
        // For example, a normalised "aw-03 2" splits into "aw", "03", "2". Trailing all-digit
        // tokens are then dropped while more than one token remains, which leaves "aw". A name
        // made only of digits keeps its single token.
        var tok = s.Split([' ', '-', '_', ':', '#', '(', ')', '.'],
                          StringSplitOptions.RemoveEmptyEntries).ToList();
        while (tok.Count > 1 && tok[^1].All(char.IsDigit)) tok.RemoveAt(tok.Count - 1);
        // Joining with single spaces lets names that differ only in their separators produce the
        // same stem.
        return string.Join(" ", tok);
    }

    // ─── BAUTEILE — ohne Aufbau, deren Bauteilart einen Aufbau trägt ─────────────
    internal static List<(Schnellbauteil s, BauteilModel b)> Bauteile(Modellpruefstand s,
                                                                   Func<int, string>? geschoss)
    {
        // The order of this list, zone by zone and part by part, is the first-appearance order
        // that Gruppen uses to sort groups.
        var liste = new List<(Schnellbauteil s, BauteilModel b)>();
        foreach (var z in s.Zonen)
            foreach (var b in z.Bauteile ?? new())
            {
                // Parts that already reference a build-up are never offered again.
                if (b.ID_Aufbau.HasValue) continue;
                if (!Modellvorschlagsregeln.MitAufbau(b.Bauteilart)) continue;
                // A zero or negative U is treated as missing.
                double? u = b.U_Wert is { } x && x > 0 ? x : null;
                // Ziel-U: eigenes U, ersatzweise das Klassen-U.
                double? uKlasse = u ?? Modellvorschlagsregeln.KlassenU(s, b);
                // With no floor callback, the floor is "". Gruppen then falls back from floor
                // grouping, and floor scopes stay limited to the group's own parts.
                liste.Add((new Schnellbauteil(b.ID, z.ID, z.Bezeichner ?? "",
                    geschoss?.Invoke(z.ID) ?? "", b.Bezeichner ?? "", b.Flaeche, u,
                    uKlasse, Modellvorschlagsregeln.Aufbau(s, b)), b));
            }
        return liste;
    }

    // Vorschlagsgleichheit nach Herkunft und Kennung.
    private static string Vorschlagsschluessel(Pruefvorschlag? p) => p == null ? ""
        : p.Herkunft + "|" + (p.Herkunft == Vorschlagsherkunft.Typaufbau ? "TYP"
                                : p.IdAufbau?.ToString(CultureInfo.InvariantCulture));

    // ─── GRUPPEN — Herleitung + Vorschlag je Gruppe ──────────────────────────────
    internal static List<Schnellgruppe> Gruppen(Modellpruefstand s,
                                                Aufbaugruppierungsart art,
                                                Func<int, string>? geschoss)
    {
        // Groups are always derived fresh from the state, so a part that has received a build-up
        // since the last call drops out.
        var alle = Bauteile(s, geschoss);
        // Gruppierung nach Geschoss ohne Geschosszuordnung → nach Name.
        if (art == Aufbaugruppierungsart.ArtGeschoss &&
            !alle.Any(x => !string.IsNullOrEmpty(x.s.Geschoss)))
            art = Aufbaugruppierungsart.ArtNameTypgruppe;

        var liste = new List<Schnellgruppe>();
        // Catalogue entries indexed by id for the NurU flag of the alternatives; with duplicate
        // ids the last one wins.
        var nachId = new Dictionary<int, Aufbaukennung>();
        foreach (var k in s.Katalogaufbauten) nachId[k.Id] = k;
        // The key is (kind, edge, third part), where the third part is the zone id as text, the
        // floor, or the name stem. Groups sort by the fixed kind order, then by edge, then by the
        // earliest position of any member in the part list.
        foreach (var g in alle
            .GroupBy(x => (x.b.Bauteilart, Modellpruefung.Rand(x.b),
                art == Aufbaugruppierungsart.ArtZone
                    ? x.s.IdZone.ToString(CultureInfo.InvariantCulture)
                    : art == Aufbaugruppierungsart.ArtGeschoss
                        ? x.s.Geschoss : Namensstamm(x.s.Name)))
            .OrderBy(g => Artfolge(g.Key.Item1))
            .ThenBy(g => g.Key.Item2, StringComparer.Ordinal)
            .ThenBy(g => g.Min(x => alle.IndexOf(x))))
        {
            // Each member pairs the computed part record with its model part; both halves are
            // needed below.
            var mitg = g.ToList();
            var bauteile = mitg.Select(x => x.s).ToList();
            double flaeche = bauteile.Sum(x => x.Flaeche);
            // Only parts with a target U enter the average, but their own areas weight it.
            var uW = bauteile.Where(x => x.ZielU.HasValue).Select(x => (x.ZielU!.Value, x.Flaeche)).ToList();
            // For example, 10 m² at 0.30 and 30 m² at 0.20 give (3 + 6) / 40 = 0.225.
            double? ziel = Gewichtet(uW);

            // Gruppenvorschlag: der Vorschlag mit der größten Gesamtfläche, gleich nach
            // Herkunft und Kennung.
            var mitVor = bauteile.Where(x => x.Vorschlag != null)
                                 .GroupBy(x => Vorschlagsschluessel(x.Vorschlag)).OrderByDescending(c => c.Sum(y => y.Flaeche))
                                 .ThenBy(c => c.Key, StringComparer.Ordinal).FirstOrDefault();
            // Suggestions are bucketed by origin and id, and the bucket with the largest total
            // area wins, ties going to the ordinally smaller key. Its suggestion object comes from
            // its largest part, so buckets of 50 m² against 40 m² pick the 50 m² one.
            var vorschlag = mitVor?.OrderByDescending(x => x.Flaeche).First().Vorschlag;

            // The label comes from the first part's zone or floor, or otherwise the shortest part
            // name with ties in culture order.
            string? geschossG = art == Aufbaugruppierungsart.ArtZone ? bauteile[0].Zone
                              : art == Aufbaugruppierungsart.ArtGeschoss ? bauteile[0].Geschoss
                              : bauteile.Select(x => x.Name).OrderBy(x => x.Length)
                                        .ThenBy(x => x, StringComparer.CurrentCulture).First();
            // Typgruppe nur, wenn alle Bauteile derselben angehören.
            var typgruppen = bauteile.Select(x => Aufbaugruppenabgleich.Abgleichen(x.Name)?.Gruppe)
                                     .Distinct(StringComparer.Ordinal).ToList();
            // A null match counts as one distinct value, so a mix of matched and unmatched names
            // also yields no type group.
            string? typgruppeG = typgruppen.Count == 1 ? typgruppen[0] : null;
            // Zone and floor are kept only when uniform. Otherwise "" makes the Zone and Geschoss
            // scopes in Geltung cover only the group's own parts.
            string zoneG = bauteile.Select(x => x.Zone).Distinct(StringComparer.Ordinal).Count() == 1
                         ? bauteile[0].Zone : "";
            string geschossR = bauteile.Select(x => x.Geschoss).Distinct(StringComparer.Ordinal).Count() == 1
                         ? bauteile[0].Geschoss : "";

            // Anderer Aufbau wählbar: passende Katalogaufbauten nach Nähe zum Ziel-U,
            // ohne den gewählten Katalogvorschlag, höchstens fünf.
            var repr = mitg.OrderByDescending(x => x.s.Flaeche).First().b;
            // Candidates are rated at the largest part, and six are requested so that five can
            // remain after the chosen catalogue suggestion is removed.
            var kandidaten = AufbauzuordnungCtrl.Vorschlaege(
                Kandidaten(s, g.Key.Item1, repr), g.Key.Item1,
                Modellvorschlagsregeln.Aufbauklasse(repr), geschossG, ziel, 6);
            // When the suggestion is not a catalogue build-up, nothing is removed and simply the
            // first five candidates are kept.
            var alternativen = kandidaten
                .Where(k => vorschlag?.Herkunft != Vorschlagsherkunft.Katalogaufbau
                            || vorschlag?.IdAufbau != k.Id)
                .Take(5)
                .Select(k => new Schnellalternative(k.Id, k.Bezeichner,
                    k.U, nachId.TryGetValue(k.Id, out var ka) && ka.NurU))
                .ToList();

            // The key uses the grouping kind actually applied, after any fallback from floor to
            // name. Aufloesen matches each choice to its group through this key.
            string key = string.Join("|", (int)art, g.Key.Item1, g.Key.Item2, g.Key.Item3);
            // The record is built with empty scopes first, because Geltung needs the finished
            // group to measure each scope.
            var schnellgruppe = new Schnellgruppe(
                key, g.Key.Item1, g.Key.Item2, geschossG, typgruppeG, geschossR, zoneG, bauteile,
                flaeche, ziel, vorschlag, alternativen, Array.Empty<Aufbaugeltungsweite>());
            // Geltungen: die Gruppe selbst und jede Weite, die mehr Bauteile erfasst.
            var geltungen = new List<Aufbaugeltungsweite> { Aufbaugeltungsweite.Gruppe };
            // A wider scope is offered only if it reaches more parts than the group itself; the
            // group scope is always offered first.
            foreach (var weite in new[] { Aufbaugeltungsweite.GleicherName,
                                          Aufbaugeltungsweite.Typgruppe,
                                          Aufbaugeltungsweite.Geschoss, Aufbaugeltungsweite.Zone })
                if (Geltung(alle, schnellgruppe, weite).Count() > bauteile.Count)
                    geltungen.Add(weite);
            // The with-expression stores a copy that carries the measured scopes.
            liste.Add(schnellgruppe with { Geltungen = geltungen });
        }
        return liste;
    }

    // Katalogaufbauten für die Bauteilart — ohne Aufbauten mit Schichten ohne Stoffwert,
    // im Nur-Katalog-Modus ohne reine U-Wert-Aufbauten.
    private static List<Aufbaukandidat> Kandidaten(Modellpruefstand s, string? art,
                                                   BauteilModel b)
        => s.Katalogaufbauten
            .Where(k => !k.SchichtOhneStoffwert
                     && !(s.NurKatalogaufbau && k.NurU)
                     && (k.Bauteilart == null || k.Bauteilart == art))
            .Select(k => new Aufbaukandidat(k.Id, k.Bezeichner ?? "", k.Bauteilart,
                                null, k.Klasse, k.UAm(b), 0, k.Ungeeignet,
                                null, null, null, null, null, null, null, null, false, null))
            .ToList();

    // ─── FREIE SUCHE ─────────────────────────────────────────────────────────────
    // Alle Stichwörter im Bezeichner; Anfangstreffer zuerst, dann nach Abstand zum
    // Ziel-U der Gruppe. Bewertet am flächengrößten Bauteil der Gruppe.
    internal static List<Schnellalternative> Suchen(Modellpruefstand s, Schnellgruppe g,
                                                    string text, int max = SUCHE_MAX)
    {
        // A missing group or blank search text gives an empty list rather than the whole
        // catalogue.
        if (g == null || string.IsNullOrWhiteSpace(text)) return new();
        // The whole trimmed text ranks prefix hits, while every space-separated word must occur in
        // the name, ignoring case.
        string stichwoerter = text.Trim();
        var woerter = stichwoerter.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var ids = new HashSet<int>(g.Bauteile.Select(x => x.IdBauteil));
        // Candidate U is rated at the group's largest part, and entries whose U is not above zero
        // are dropped. Prefix hits come first, then closeness to the group's target U (no effect
        // when it is missing), then name and id. For a target of 0.25 and the search "holz", a
        // prefix hit at 0.30 therefore still ranks ahead of a non-prefix hit at exactly 0.25.
        var erstes = s.Zonen.SelectMany(z => z.Bauteile ?? new())
                            .Where(b => ids.Contains(b.ID)).OrderByDescending(b => b.Flaeche)
                            .FirstOrDefault();
        // Ungeeignete Aufbauten und solche mit Schichten ohne Stoffwert fallen aus der Suche.
        return s.Katalogaufbauten
            .Where(k => !k.Ungeeignet
                     && !k.SchichtOhneStoffwert
                     && !(s.NurKatalogaufbau && k.NurU)
                     && (k.Bauteilart == null || k.Bauteilart == g.Bauteilart)
                     && woerter.All(w => (k.Bezeichner ?? "").IndexOf(w,
                         StringComparison.CurrentCultureIgnoreCase) >= 0))
            .Select(k => new { k, u = k.UAm(erstes) })
            .Where(x => x.u > 0)
            .OrderBy(x => (x.k.Bezeichner ?? "").StartsWith(stichwoerter,
                StringComparison.CurrentCultureIgnoreCase) ? 0 : 1)
            .ThenBy(x => g.ZielU is { } z ? Math.Abs(x.u!.Value - z) : 0)
            .ThenBy(x => x.k.Bezeichner, StringComparer.CurrentCulture)
            .ThenBy(x => x.k.Id)
            .Take(Math.Max(1, max))
            .Select(x => new Schnellalternative(x.k.Id, x.k.Bezeichner ?? "", x.u, x.k.NurU))
            .ToList();
    }

    // Sortierfolge der Bauteilarten.
    private static int Artfolge(string? art)
    {
        // Unknown or null kinds get 99 and sort after the five listed kinds.
        int i = Array.IndexOf(new[] { "AUSSENWAND", "DACH", "BODENPLATTE", "INNENWAND", "DECKE" }, art);
        return i >= 0 ? i : 99;
    }

    // U-Gewichtung nach Fläche; fehlt jede Fläche, der einfache Mittelwert der Werte.
    private static double? Gewichtet(IEnumerable<(double u, double f)> werte)
    {
        // An empty list gives null. A total area of zero gives the plain mean, so (0.4, 0 m²) and
        // (0.2, 0 m²) yield 0.3.
        var l = werte.ToList();
        double summe = l.Sum(x => x.f);
        return l.Count == 0 ? null
                            : summe > 0 ? l.Sum(x => x.u * x.f) / summe : l.Average(x => x.u);
    }

    // Geltungsbereich einer Gruppenwahl — die eigenen Bauteile gelten immer mit, dazu
    // alle Bauteile gleicher Bauteilart im gewählten Umfang. Ohne Typgruppe, Geschoss
    // oder Zone der Gruppe gelten ausschließlich die eigenen Bauteile.
    internal static IEnumerable<(Schnellbauteil s, BauteilModel b)> Geltung(
        List<(Schnellbauteil s, BauteilModel b)> alle, Schnellgruppe g, Aufbaugeltungsweite w)
    {
        // Own parts are always included, whatever their name, floor or zone.
        var eigen = new HashSet<int>(g.Bauteile.Select(x => x.IdBauteil));
        // Widening looks only at parts of the same kind and ignores the edge, so a scope can reach
        // parts from groups with another edge.
        var umfeld = alle.Where(x => x.b.Bauteilart == g.Bauteilart);
        // Stems of all own names, so a group that mixes stems widens to every one of them.
        var namen = new HashSet<string>(g.Bauteile.Select(x => Namensstamm(x.Name)),
                                        StringComparer.Ordinal);
        // GleicherName always applies. The other scopes apply only when the group has the matching
        // value, and otherwise fall through to the own parts alone. The result is lazy and is
        // evaluated against the list passed in.
        return w switch
        {
            Aufbaugeltungsweite.GleicherName =>
                umfeld.Where(x => eigen.Contains(x.s.IdBauteil)
                                  || namen.Contains(Namensstamm(x.s.Name))),
            Aufbaugeltungsweite.Typgruppe when g.Typgruppe != null =>
                umfeld.Where(x => eigen.Contains(x.s.IdBauteil)
                                  || Aufbaugruppenabgleich.Abgleichen(x.s.Name)?.Gruppe == g.Typgruppe),
            Aufbaugeltungsweite.Geschoss when !string.IsNullOrEmpty(g.Geschoss) =>
                umfeld.Where(x => eigen.Contains(x.s.IdBauteil) || x.s.Geschoss == g.Geschoss),
            Aufbaugeltungsweite.Zone when !string.IsNullOrEmpty(g.Zone) =>
                umfeld.Where(x => eigen.Contains(x.s.IdBauteil) || x.s.Zone == g.Zone),
            _ => alle.Where(x => eigen.Contains(x.s.IdBauteil))
        };
    }

    // Löst die Wahlen je Gruppe in Schritte je Bauteil auf; jedes Bauteil wird nur
    // einmal vergeben. Zweiter Rückgabewert: die Schlüssel der wirksam gewordenen Gruppen.
    internal static (List<Schnellschritt> aufloesung, HashSet<string> hauptIds) Aufloesen(
        Modellpruefstand s, IReadOnlyList<Schnellgruppe> gruppen,
        IEnumerable<Schnellwahl> wahlen, Func<int, string>? geschoss)
    {
        // The part list is rebuilt from the state, so a scope only reaches parts that still have
        // no build-up.
        var alle = Bauteile(s, geschoss);
        var neu = new List<Schnellschritt>();
        // Groups are resolved in list order, and the first group whose scope reaches a part claims
        // it; later, wider scopes skip that part.
        var vergeben = new HashSet<int>();
        var hauptIds = new HashSet<string>(StringComparer.Ordinal);
        // A null choice sequence and null entries are tolerated; with several choices for one
        // group key, only the first counts.
        var eintraege = (wahlen ?? Enumerable.Empty<Schnellwahl>()).Where(w => w != null)
            .GroupBy(w => w.Gruppe, StringComparer.Ordinal).ToDictionary(x => x.Key, x => x.First(), StringComparer.Ordinal);
        foreach (var g in gruppen)
        {
            if (!eintraege.TryGetValue(g.Schluessel, out var w)) continue;
            var vorschlag = Wahlaufbau(s, g, w);
            // A group with no choice, or whose choice resolves to no build-up, leaves its parts
            // open for later groups.
            if (vorschlag == null) continue;
            foreach (var (smle, realb) in Geltung(alle, g, w.Geltung))
            {
                if (vergeben.Contains(realb.ID)) continue;
                var vs = vorschlag;
                if (vorschlag.Herkunft == Vorschlagsherkunft.Typaufbau)
                {
                    // TYP-Vorschlag: je Bauteil das Ziel-U, ersatzweise das Typ-U; ohne Wert
                    // oder ohne Typaufbau bleibt das Bauteil offen.
                    double? uz = smle.ZielU ?? Modellvorschlagsregeln.TypU(s, realb);
                    if (uz is not { } uZiel) continue;
                    if (Modellvorschlagsregeln.Typaufbau(s, realb, uZiel) == null) continue;
                    // The U is set per part, and UBauteil is filled only when the part had no own
                    // U, which happens when the value came from the class or type U.
                    vs = vorschlag with { U = uZiel,
                        UBauteil = smle.U.HasValue ? null : uZiel };
                }
                else if (!vorschlag.NurU)
                {
                    // Der angenommene Vorschlag trägt das U am jeweiligen Bauteil.
                    if (vorschlag.IdAufbau is { } vid && Kennung(s, vorschlag.Herkunft, vid)
                            is { } vk) vs = vorschlag with { U = vk.UAm(realb) };
                }
                // Parts are marked only once a step is actually produced, so a part skipped by the
                // TYP checks stays free for a later group.
                vergeben.Add(realb.ID);
                hauptIds.Add(g.Schluessel);
                // Type build-ups, U-only entries and project build-ups flagged as substitute give
                // stage B; everything else gives stage A.
                bool ersatz = vs.Herkunft == Vorschlagsherkunft.Typaufbau || vs.NurU
                    || vs.Herkunft == Vorschlagsherkunft.Projektaufbau && vs.IdAufbau is { } pid
                       && s.Projektaufbauten.TryGetValue(pid, out var a0) && a0.Ersatz;
                // The U after the step is the suggestion's U, or else the part's own U.
                neu.Add(new(realb, vs, vs.U ?? smle.U, ersatz ? 'B' : 'A'));
            }
        }
        return (neu, hauptIds);
    }

    /// <summary>
    /// Resolves an id to its catalogue entry (first match) or project entry; any other origin gives
    /// null, so the suggestion's U is not recomputed per part.
    /// </summary>
    private static Aufbaukennung? Kennung(Modellpruefstand s, Vorschlagsherkunft herkunft, int id) => herkunft switch
    {
        Vorschlagsherkunft.Katalogaufbau => s.Katalogaufbauten.FirstOrDefault(x => x.Id == id),
        Vorschlagsherkunft.Projektaufbau => s.Projektaufbauten.TryGetValue(id, out var k) ? k : null,
        _ => null
    };

    // Der gewählte Katalogaufbau als Vorschlag; ohne Wahl der Gruppenvorschlag.
    // Ungeeignete Aufbauten und solche mit Schichten ohne Stoffwert liefern keinen;
    // reine U-Wert-Aufbauten nur außerhalb des Nur-Katalog-Modus und mit U > 0.
    internal static Pruefvorschlag? Wahlaufbau(Modellpruefstand s, Schnellgruppe g,
                                               Schnellwahl w)
    {
        // Without a catalogue id the group suggestion applies, and if that is null too, Aufloesen
        // skips the group.
        if (w.IdKatalogaufbau is not { } id) return g.Vorschlag;
        var k = s.Katalogaufbauten.FirstOrDefault(x => x.Id == id);
        if (k == null || k.Ungeeignet || k.SchichtOhneStoffwert) return null;
        // "not > 0" also rejects a null U.
        if (k.NurU && (s.NurKatalogaufbau || k.U is not > 0)) return null;
        // The U text is rounded to three decimals and drops trailing zeros, so 0.250 prints as
        // 0.25 with the current culture's decimal separator. The trailing flag marks the U-only
        // variant.
        return k.NurU
            ? new Pruefvorschlag(Vorschlagsart.BauteilAufbau,
                Vorschlagsherkunft.Katalogaufbau,
                Modellpruefung.Ressource("SZA_VORSCHLAG_NURU", k.Bezeichner, Math.Round(k.U!.Value, 3)
                    .ToString("0.###", CultureInfo.CurrentCulture)),
                k.Id, null, null, null, null, k.U, null, null, null, null, null, true, null)
            : new Pruefvorschlag(Vorschlagsart.BauteilAufbau,
                Vorschlagsherkunft.Katalogaufbau,
                Modellpruefung.Ressource("MP_VORSCHLAG_KATALOGAUFBAU", k.Bezeichner, k.U is { } u
                    ? Math.Round(u, 3).ToString("0.###", CultureInfo.CurrentCulture) : "—"),
                k.Id, null, null, null, null, k.U, null, null, null, null, null, false, null);
    }

    // Vorschläge für ein einzelnes Quellbauteil: der Katalogvorschlag seiner Gruppe,
    // dann die Alternativen — ohne reine U-Wert-Aufbauten, ohne Doppelte.
    internal static IReadOnlyList<Schnellalternative> Vorschlaege(
        IEnumerable<(string Kennung, BauteilModel Bauteil)>? bauteile,
        IEnumerable<Aufbaukennung>? katalog, string kennung, string? baualtersklasse = null,
        Aufbaugruppierungsart art = Aufbaugruppierungsart.ArtNameTypgruppe)
    {
        // An empty identifier, an unknown one (id 0 from FirstOrDefault) or a part that lands in
        // no group all yield an empty list.
        if (string.IsNullOrEmpty(kennung)) return Array.Empty<Schnellalternative>();
        var (stand, kennungen) = Importstand(bauteile, katalog, baualtersklasse);
        int id = kennungen.Where(kv => kv.Value == kennung).Select(kv => kv.Key).FirstOrDefault();
        if (id <= 0) return Array.Empty<Schnellalternative>();
        // No floor callback is passed, so floor grouping falls back to name grouping here.
        var gruppe = Gruppen(stand, art, null)
            .FirstOrDefault(x => x.Bauteile.Any(b => b.IdBauteil == id));
        if (gruppe == null) return Array.Empty<Schnellalternative>();
        var liste = new List<Schnellalternative>();
        // The group suggestion leads only when it is not U-only and its id exists in the
        // catalogue; its U falls back to the catalogue U.
        if (gruppe.Vorschlag is { } v && v.IdAufbau is { } vid && !v.NurU
            && stand.Katalogaufbauten.FirstOrDefault(k => k.Id == vid) is { } ka)
            liste.Add(new Schnellalternative(vid, ka.Bezeichner ?? "", v.U ?? ka.U, false));
        // Alternatives already in the list by id, and U-only ones, are left out.
        foreach (var a in gruppe.Alternativen)
            if (!a.NurU && liste.All(x => x.IdAufbau != a.IdAufbau))
                liste.Add(a);
        return liste;
    }

    // ─── Quelldatei-Import ───────────────────────────────────────────────────────
    // Quellbauteile (je Kennung einmal) als Kopien in einer eigenen Zone eines neuen
    // Standes; die neuen IDs zeigen auf die Quell-Kennungen. Katalog flach übernommen.
    internal static (Modellpruefstand Stand, Dictionary<int, string> Kennungen) Importstand(
        IEnumerable<(string Kennung, BauteilModel Bauteil)>? bauteile,
        IEnumerable<Aufbaukennung>? katalog, string? baualtersklasse = null)
    {
        // Catalogue-only mode keeps U-only build-ups out of the candidates, the search and the
        // chosen build-up.
        var s = new Modellpruefstand { NurKatalogaufbau = true, Baualtersklasse = baualtersklasse };
        // A single zone with id 1 and an empty name holds every copied part.
        var zone = new ZoneModel { ID = 1, Bezeichner = "", Bauteile = new() };
        var kennungen = new Dictionary<int, string>();
        var gesehen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var (kennung, quelle) in bauteile ?? Enumerable.Empty<(string, BauteilModel)>())
        {
            if (string.IsNullOrEmpty(kennung) || quelle == null) continue;
            if (!gesehen.Add(kennung)) continue;          // dieselbe Quell-Kennung zählt einmal
            var b = quelle.Kopie();
            // Ids are numbered 1..n in input order, so three distinct identifiers become parts 1,
            // 2 and 3.
            b.ID = kennungen.Count + 1; b.ID_Zone = zone.ID;
            zone.Bauteile.Add(b);
            kennungen[b.ID] = kennung;
        }
        s.Zonen.Add(zone);
        // The catalogue is copied into a new list, and no project build-ups are set.
        s.Katalogaufbauten = (katalog ?? Enumerable.Empty<Aufbaukennung>()).ToList();
        return (s, kennungen);
    }

    /// <summary>
    /// Resolves the choices on an import state and maps each source identifier to its catalogue
    /// build-up id. Type, project and U-only steps produce no entry, and a later step for the same
    /// identifier would overwrite an earlier one.
    /// </summary>
    internal static Dictionary<string, int> Importwahl(
        Modellpruefstand s, IReadOnlyList<Schnellgruppe> gruppen,
        IEnumerable<Schnellwahl> wahlen, IReadOnlyDictionary<int, string> kennungen)
    {
        var zuordnungen = new Dictionary<string, int>(StringComparer.Ordinal);
        foreach (var sz in Aufloesen(s, gruppen, wahlen, null).aufloesung)
            if (sz.Vorschlag.Herkunft == Vorschlagsherkunft.Katalogaufbau
                && !sz.Vorschlag.NurU && sz.Vorschlag.IdAufbau is { } zid
                && kennungen.TryGetValue(sz.Bauteil.ID, out var zk))
                zuordnungen[zk] = zid;
        return zuordnungen;
    }

    // Opakes Bauteil ohne Nachbarzone, nicht an eine Zone grenzend.
    internal static bool IstAussen(BauteilModel b)
        => Modellpruefung.Opak(b.Bauteilart) && !b.ID_Nachbarzone.HasValue
           && Modellpruefung.Rand(b) != "ZONE";

    // Vorschau der Wahlen: vergebene Bauteile und Fläche, Stufenwechsel, flächengewichtetes
    // U der Außenbauteile vorher/nachher, Gruppen mit noch offenen Bauteilen und Bauteile,
    // deren U sich um mindestens ABWEICHUNG_MIN ändert.
    internal static Schnellvorschau Vorschau(Modellpruefstand s, IReadOnlyList<Schnellgruppe> gruppen,
                                             IEnumerable<Schnellwahl> wahlen, Func<int, string>? geschoss)
    {
        var schritte = Aufloesen(s, gruppen, wahlen, geschoss).aufloesung;
        // Aufloesen gives each part at most one step, so ids are unique here.
        var neu = schritte.ToDictionary(x => x.Bauteil.ID);
        var heute = new List<(double u, double f)>();
        var nachher = new List<(double u, double f)>();
        foreach (var b in s.Zonen.SelectMany(z => z.Bauteile ?? new()).Where(IstAussen))
        {
            // The current U is the part's own positive U, else the U of its project build-up at
            // that part, else none.
            double? u = b.U_Wert is { } x && x > 0 ? x
                      : b.ID_Aufbau is { } ida && s.Projektaufbauten.TryGetValue(ida, out var a)
                          ? a.UAm(b) : null;
            if (u is { } uh) heute.Add((uh, b.Flaeche));
            // Parts without a step keep their current U in the after value.
            double? un = neu.TryGetValue(b.ID, out var sz) ? sz.UNachher : u;
            if (un is { } uw) nachher.Add((uw, b.Flaeche));
        }
        // Open parts are those still without a build-up after the steps.
        var offen = new HashSet<int>(Bauteile(s, geschoss).Select(x => x.s.IdBauteil)
                                                          .Where(id => !neu.ContainsKey(id)));
        int gruppenOffen = gruppen.Count(g => g.Bauteile.Any(x => offen.Contains(x.IdBauteil)));
        // Only parts that had their own positive U can count. For example, 0.30 to 0.28 counts,
        // while 0.30 to 0.298 does not.
        int geaendert = schritte.Count(x => x.Bauteil.U_Wert is { } alt && alt > 0
                                            && x.UNachher is { } nach
                                            && Math.Abs(nach - alt) >= ABWEICHUNG_MIN);
        // Stage changes are counted as C to A, B to A and C to B, with the before-stage taken from
        // StufeVorher.
        return new Schnellvorschau(schritte.Count, schritte.Sum(x => x.Bauteil.Flaeche),
            schritte.Count(x => StufeVorher(x) == 'C' && x.StufeNachher == 'A'),
            schritte.Count(x => StufeVorher(x) == 'B' && x.StufeNachher == 'A'),
            schritte.Count(x => StufeVorher(x) == 'C' && x.StufeNachher == 'B'),
            Gewichtet(heute), Gewichtet(nachher), gruppenOffen, geaendert);
    }

    // Stufe vor der Wahl: B mit eigenem U, sonst C.
    internal static char StufeVorher(Schnellschritt x)
        => x.Bauteil.U_Wert is { } u && u > 0 ? 'B' : 'C';
}
