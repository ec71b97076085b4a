using System.Globalization;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Übernimmt den Arbeitsstand der 3D-Ansicht (Aufbaustufen und Dreieckszuordnungen)
/// anhand der Bauteile der Zonen in die <see cref="GebaeudeAnsichtDaten"/>.
/// </summary>
/// <remarks>
/// <para>
/// Vorhandene Aufbaustufen werden nur ersetzt, wenn die Stufe des zugehörigen Bauteils
/// einen niedrigeren Rang (A vor B vor C) hat.
/// </para>
/// <para>
/// Die Dreieckszuordnung (<see cref="Flaechenzuordnung"/>) belegt nur Dreiecke, die noch
/// keinem Bauteil zugewiesen sind. Ein Bauteil ohne Aufbaustufe erhält dabei die Stufe C.
/// </para>
/// </remarks>
public static class GebaeudeAnsichtArbeitsstand
{
    /// <summary>
    /// Präfix der Schlüssel für Bauteile, die in den Bauteilschlüsseln der Ansicht
    /// noch keinen Eintrag haben.
    /// </summary>
    public const string PRAEFIX_NEU = "neu:";

    public static GebaeudeAnsichtDaten Anwenden(GebaeudeAnsichtDaten d,
        IReadOnlyList<ZoneDaten> zonen, IEnumerable<Flaechenzuordnung> zuordnungen)
    {
        // Null view data, null zones or an empty zone list return the input unchanged.
        if (d is null || zonen is null || zonen.Count == 0) return d!;

        var nach = new Dictionary<int, BauteilDaten>();
        foreach (var b in zonen.SelectMany(z => z.Bauteile))
        {
            // Id 0 is never indexed, so such components are ignored; with duplicate ids the first
            // one across the zones is kept.
            if (b.Id != 0) nach.TryAdd(b.Id, b);
        }

        // Working copies, so the passed view data is never changed; a new record is returned only
        // if something changed.
        var bauteile = new Dictionary<string, int>(d.BauteilIds, StringComparer.Ordinal);
        var stufen = new Dictionary<string, Aufbaustufe>(d.Bauteilstufen, StringComparer.Ordinal);
        bool geaendert = false;

        // 1) Vorhandene Stufen auf den niedrigeren Rang der Bauteilstufe setzen.
        foreach (var (raum, idBauteil) in d.BauteilIds)
        {
            if (!nach.TryGetValue(idBauteil, out var bauteil)) continue;
            // Only keys whose stage is already A, B or C are lowered; keys without a stage or with
            // any other stage are left as they are.
            if (!stufen.TryGetValue(raum, out var bisher)
                || (bisher != Aufbaustufe.A && bisher != Aufbaustufe.B && bisher != Aufbaustufe.C)) continue;
            var kandidat = GebaeudebereichDaten.Stufe(bauteil);
            // Lower rank wins, so an existing B becomes A but never C; an unchanged stage leaves
            // geaendert false.
            if (Rang(kandidat) < Rang(bisher)) { stufen[raum] = kandidat; geaendert = true; }
        }

        // 2) Dreieckszuordnung: nur noch freie Dreiecke dem Bauteil zuweisen.
        var raeume = d.Koerperraeume.ToList();
        foreach (var z in zuordnungen ?? [])
        {
            if (!nach.TryGetValue(z.IdBauteil, out var bauteil)) continue;
            // Reuses the first existing key mapped to this component; otherwise a new key "neu:"
            // plus the id is made, e.g. id 42 gives "neu:42".
            var raumKennung = bauteile.FirstOrDefault(kv => kv.Value == z.IdBauteil).Key
                              ?? PRAEFIX_NEU + z.IdBauteil.ToString(CultureInfo.InvariantCulture);

            int raumIdx = raeume.FindIndex(r =>
                string.Equals(r.Kennung, z.Raum, StringComparison.Ordinal));
            if (raumIdx < 0 || raeume[raumIdx].Dreiecksbauteile is not { } dreiecke) continue;

            // Copy so the room's existing triangle list stays untouched until the record is
            // replaced.
            var dt = dreiecke.ToArray();
            int zugeordnet = 0;
            foreach (int i in z.Dreiecke)
            {
                // Only free slots are filled: an index outside the triangle array or a triangle
                // already held by a component is skipped, so earlier assignments always win.
                if (i < 0 || i >= dt.Length || dt[i] is not null) continue;
                dt[i] = raumKennung;
                zugeordnet++;
            }
            if (zugeordnet == 0) continue;

            raeume[raumIdx] = raeume[raumIdx] with { Dreiecksbauteile = dt };
            bauteile[raumKennung] = z.IdBauteil;
            var bauteilstufe = GebaeudebereichDaten.Stufe(bauteil);
            // A component without a stage gets C so the assigned triangles still carry a stage.
            var neueStufe = bauteilstufe == Aufbaustufe.OhneBauteil ? Aufbaustufe.C : bauteilstufe;
            if (!stufen.TryGetValue(raumKennung, out var vorhanden) || Rang(neueStufe) < Rang(vorhanden))
                stufen[raumKennung] = neueStufe;
            geaendert = true;
        }

        if (!geaendert) return d;

        return d with
        {
            BauteilIds = bauteile,
            Bauteilstufen = stufen,
            Koerperraeume = raeume,
        };
    }

    /// <summary>
    /// Any stage other than A, B or C ranks 9, below all three.
    /// </summary>
    private static int Rang(Aufbaustufe s) => s switch
    {
        Aufbaustufe.A => 0,
        Aufbaustufe.B => 1,
        Aufbaustufe.C => 2,
        _ => 9,
    };
}
