/*
 * Builds the input for a zone geometry from stored room floor plans and zones, and reads stored
 * room bodies back from JSON. Zustand ranks saved bodies or surfaces above bare floor plans, and
 * Koerperbilder pairs each room key with a triangle mesh and an edge picture that matches it.
 * Eingang removes duplicate zones and plans and resolves each room's zone. Geometrie keeps the
 * result only if some room came from a floor plan.
 */
namespace WindowsFormsApplication1;

using System.Globalization;

/// <summary>Die Zonen eines Gebaeudes, wie sie dieses Programm aufbaut.</summary>
internal sealed record AnsichtZone(int Id, string Name, bool IstBeheizt, double? FlaecheM2 = null, double? VolumenM3 = null, double? HoeheM = null);

/// <summary>Ein Planungsstand des Gebaeudes ohne die Datei, aus der er gelesen worden.</summary>
internal sealed record GespeicherteAnsicht(int? IdImportquelle, IReadOnlyList<Raumgrundriss> Grundrisse, IReadOnlyList<Raumkoerperzeile> Koerper,
    IReadOnlyList<Bauteilflaechenzeile> Flaechen)
{
    /// <summary>
    /// Shared empty state with all three lists empty and no import source, so Zustand yields
    /// OhneGrundriss.
    /// </summary>
    internal static GespeicherteAnsicht Leer { get; } = new(null, Array.Empty<Raumgrundriss>(), Array.Empty<Raumkoerperzeile>(), Array.Empty<Bauteilflaechenzeile>());

    /// <summary>
    /// Bodies or surfaces win over floor plans: 0 bodies, 2 surfaces and 5 plans give Gespeichert,
    /// while only 5 plans give Altbestand; null lists count as empty.
    /// </summary>
    internal Ansichtsstand Zustand
        => Koerper?.Count > 0 || Flaechen?.Count > 0 ? Ansichtsstand.Gespeichert
           : Grundrisse?.Count > 0 ? Ansichtsstand.Altbestand : Ansichtsstand.OhneGrundriss;

    // Der Koerper ist als JSON gespeichert, gelesen wird er hier.
    internal IReadOnlyDictionary<string, (Dateikoerper Koerper, Raumkantenbild Kanten)> Koerperbilder()
    {
        Dictionary<string, (Dateikoerper, Raumkantenbild)> karte = new(StringComparer.Ordinal);
        // Only the first row per room key counts; rows without a key and later duplicates are
        // skipped.
        foreach (Raumkoerperzeile zeile in Koerper ?? Array.Empty<Raumkoerperzeile>())
            if (zeile != null && !string.IsNullOrEmpty(zeile.Raumkennung) && !karte.ContainsKey(zeile.Raumkennung))
            {
                Raumkantenbild kanten = Raumkantenbild.AusJson(zeile.KantenJson);
                Dateikoerper koerper = Kantenregel.Netz(zeile.DreieckeJson, kanten, zeile.Vereinfacht);
                // Rows whose mesh comes back null or without triangles are left out of the map
                // entirely.
                if (koerper == null || koerper.DreieckZahl == 0)
                    continue;
                // Auf berechneten Dreiecken stimmt das Kantenbild nicht ueberein: ein falsches Bild waere aergerlicher als keines.
                if (kanten != null && kanten.Gruppen.Length != koerper.DreieckZahl)
                    kanten = null;
                karte[zeile.Raumkennung] = (koerper, kanten);
            }
        return karte;
    }
}

/// <summary>das Zonenmodell, aufgebaut aus Grundrissen und Zonen</summary>
internal static class GebaeudeAnsichtStand
{
    /// <summary>
    /// Zone ids become culture-invariant string keys, so 12 gives "12" and -3 gives "-3"; IdAus
    /// reverses this.
    /// </summary>
    internal static string Schluessel(int idZone) => idZone.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Only a leading sign is allowed, so "12" gives 12, while " 12", "1.5" or "1,000" give null.
    /// </summary>
    internal static int? IdAus(string schluessel)
        => int.TryParse(schluessel, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int wert) ? wert : (int?)null;

    internal static Zonengeometrie Geometrie(IReadOnlyList<Raumgrundriss> grundrisse, IReadOnlyList<AnsichtZone> zonen,
        IReadOnlyDictionary<string, int> umhaengungen = null, IReadOnlyDictionary<string, Dateikoerper> koerper = null)
    {
        Umrisseingang eingang = Eingang(grundrisse, zonen, umhaengungen, koerper);
        if (eingang.Raeume.Count == 0)
            return null;
        Zonengeometrie geometrie = Zonengeometrie.AusRaumgrenzen(eingang);
        return geometrie.Raeume.Any(r => r.AusGrundriss) ? geometrie : null;
    }

    // Den Eingang bauen greift weder auf das Repository noch auf ein Fenster zu.
    internal static Umrisseingang Eingang(IReadOnlyList<Raumgrundriss> grundrisse, IReadOnlyList<AnsichtZone> zonen,
        IReadOnlyDictionary<string, int> umhaengungen = null, IReadOnlyDictionary<string, Dateikoerper> koerper = null)
    {
        Umrisseingang eingang = new();
        List<AnsichtZone> bekannt = (zonen ?? Array.Empty<AnsichtZone>()).Where(z => z != null).ToList();
        // dieselbe Zone kann mehrfach auftreten: der Eingang will sie jedoch nur einmal.
        Dictionary<int, int> ordner = new();
        foreach (AnsichtZone zone in bekannt)
            if (!ordner.ContainsKey(zone.Id))
            {
                ordner[zone.Id] = eingang.Zonen.Count;
                eingang.Zonen.Add(new Umrisszone(Schluessel(zone.Id), zone.Name ?? "", zone.IstBeheizt, zone.FlaecheM2,
                    zone.VolumenM3, zone.HoeheM));
            }

        HashSet<string> eingehalten = new(StringComparer.Ordinal);
        foreach (Raumgrundriss g in grundrisse ?? Array.Empty<Raumgrundriss>())
        {
            // A floor plan is skipped if it has no source key, no positive height or no rings, or
            // if an earlier plan already took its source key.
            if (g == null || string.IsNullOrEmpty(g.Quellkennung) || g.HoeheM <= 0 || g.Ringe.Count == 0 || !eingehalten.Add(g.Quellkennung))
                continue;
            string geschoss = string.IsNullOrWhiteSpace(g.Geschoss) ? "" : g.Geschoss.Trim();
            if (geschoss.Length > 0 && !eingang.Geschosse.Any(x => string.Equals(x.Kennung, geschoss, StringComparison.Ordinal)))
                eingang.Geschosse.Add(new Umrissgeschoss(geschoss, geschoss, g.GeschossLageM));
            // A reassignment keyed by source key overrides the plan's own zone; umhaengungen
            // {"R1": 7} moves R1 to zone 7 even when IdZone is 3.
            int? idZone = umhaengungen != null && umhaengungen.TryGetValue(g.Quellkennung, out int neu) ? neu : g.IdZone;
            // A room whose zone is missing or not in the zone list gets index -1 and counts as
            // unheated.
            int zonenindex = idZone.HasValue && ordner.TryGetValue(idZone.Value, out int index) ? index : -1;
            eingang.Raeume.Add(new Umrissraum
            {
                Kennung = g.Quellkennung,
                Name = string.IsNullOrWhiteSpace(g.Raumname) ? g.Quellkennung : g.Raumname.Trim(),
                GeschossKennung = geschoss,
                Zone = zonenindex,
                Beheizt = zonenindex >= 0 && eingang.Zonen[zonenindex].IstBeheizt,
                FlaecheM2 = g.RingflaecheM2 > 0 ? g.RingflaecheM2 : null,
                VolumenM3 = g.RingflaecheM2 > 0 ? g.RingflaecheM2 * g.HoeheM : null,
                HoeheM = g.HoeheM,
                Grundrisse = new[] { g },
                Koerper = koerper != null && koerper.TryGetValue(g.Quellkennung, out Dateikoerper zeile) ? zeile : null,
            });
        }
        return eingang;
    }
}
