using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine in der Modellansicht hervorgehobene Bauteilmenge mit ihren Zonen und Räumen.
/// </summary>
/// <param name="Bauteile">Kennungen der hervorgehobenen Bauteile.</param>
/// <param name="Zonen">Schlüssel der hervorgehobenen Zonen.</param>
/// <param name="Raeume">Kennungen der hervorgehobenen Räume bzw. Körperräume.</param>
public sealed record GebaeudeAnsichtHervorhebung(
    IReadOnlySet<string> Bauteile,
    IReadOnlySet<string> Zonen,
    IReadOnlySet<string> Raeume)
{
    /// <summary>
    /// Die hervorzuhebenden Bereiche einer <see cref="GebaeudeAnsichtPruefung"/> über einem
    /// <see cref="GebaeudeAnsichtDaten"/>; <c>null</c>, wenn kein Bereich markiert ist.
    /// </summary>
    public static GebaeudeAnsichtHervorhebung Von(
        GebaeudeAnsichtDaten daten,
        GebaeudeAnsichtPruefung pruefung)
    {
        // A missing model, a missing check, or a check that marks nothing in this model all give
        // null instead of an empty highlight.
        if (daten is null || pruefung is null || !pruefung.HebtHervor(daten))
        {
            return null;
        }

        return new GebaeudeAnsichtHervorhebung(
            pruefung.Bauteilkennungen(daten),
            pruefung.Zonenschluessel(daten),
            pruefung.Raeume(daten));
    }

    /// <summary>
    /// Die gewählten Bauteile innerhalb von <see cref="Bauteile"/>, die stärker hervorgehoben
    /// werden. <c>null</c> markiert keine besonders.
    /// </summary>
    public IReadOnlySet<string> Gewaehlt { get; init; }

    /// <summary>
    /// Gibt an, ob die Hervorhebung je Dreieck der Modellansicht bestimmt wird.
    /// </summary>
    public bool JeFlaeche { get; init; }

    /// <summary>
    /// Hebt <paramref name="bauteile"/> hervor und nimmt jeden Körperraum auf, in dem eines
    /// davon als Dreiecksbauteil, als Kantenbauteil oder als Kantenmarke vorkommt.
    /// </summary>
    public static GebaeudeAnsichtHervorhebung AusBauteilen(
        GebaeudeAnsichtDaten daten,
        IReadOnlySet<string> bauteile,
        IReadOnlySet<string> gewaehlt = null)
    {
        // Die Körperräume, in denen eines der Bauteile vorkommt
        var koerperraeume = new HashSet<string>(StringComparer.Ordinal);
        foreach (var koerperraum in daten.Koerperraeume)
        {
            // All three sources are checked because a part may touch a solid space only through
            // edges or edge marks and never through a triangle. Null triangle or edge part lists
            // count as no match, but Kantenmarken must not be null.
            var geschneidet = koerperraum.Dreiecksbauteile?.Any(b => b is not null && bauteile.Contains(b)) is true
                || (koerperraum.Kantenbauteile ?? [])
                    .Any(p => p.Any(b => b is not null && bauteile.Contains(b)))
                || koerperraum.Kantenmarken.Any(m => bauteile.Contains(m.Bauteil));
            if (geschneidet)
            {
                koerperraeume.Add(koerperraum.Kennung);
            }
        }

        // Zones stay empty since parts are marked per triangle; only the solid spaces found above
        // are carried along as rooms.
        return new GebaeudeAnsichtHervorhebung(
            bauteile,
            new HashSet<string>(StringComparer.Ordinal),
            koerperraeume)
        {
            Gewaehlt = gewaehlt,
            JeFlaeche = true
        };
    }

    /// <summary>
    /// Die Indizes der hervorgehobenen und der gewählten Dreiecke zu
    /// <paramref name="dreiecksbauteile"/>; <c>null</c>, wenn nicht je Dreieck hervorgehoben wird.
    /// </summary>
    public (int[] umrandet, int[] gewaehltUmrandet)? Dreiecke(
        IReadOnlyList<string> dreiecksbauteile)
        => Dreiecke(null, dreiecksbauteile);

    /// <summary>
    /// Die Dreiecke zu <paramref name="raum"/>: mit <see cref="Flaechen"/> die dort für den Raum
    /// hinterlegten Dreiecke als gewählt, sonst je Eintrag von
    /// <paramref name="dreiecksbauteile"/> hervorgehoben, soweit das Bauteil zu
    /// <see cref="Bauteile"/> gehört, bzw. gewählt, soweit es zu <see cref="Gewaehlt"/> gehört.
    /// </summary>
    public (int[] umrandet, int[] gewaehltUmrandet)? Dreiecke(
        string raum,
        IReadOnlyList<string> dreiecksbauteile)
    {
        // Flaechen takes precedence over JeFlaeche and Gewaehlt: once set, only the stored
        // per-room triangle lists count.
        if (Flaechen is not null)
        {
            if (raum is null || !Flaechen.TryGetValue(raum, out var flaeche))
            {
                return null;
            }

            // Room-bound triangles are all returned as chosen, so the first array is always empty
            // here; a room with no entry in Flaechen gets null rather than empty arrays.
            return ([], flaeche.ToArray());
        }

        // Without per-triangle highlighting, or with no triangle list, null tells the caller there
        // is nothing to draw per triangle.
        if (!JeFlaeche || dreiecksbauteile is null)
        {
            return null;
        }

        var umrandet = new List<int>();
        var gewaehlt = new List<int>();
        // The index i is the triangle's position in the model list, so dreiecksbauteile must
        // follow the same order as the rendered triangles.
        for (var i = 0; i < dreiecksbauteile.Count; i++)
        {
            var bauteil = dreiecksbauteile[i];
            // Triangles without a part, or whose part is outside Bauteile, get no highlight, so a
            // chosen part that is missing from Bauteile is never shown.
            if (bauteil is null || !Bauteile.Contains(bauteil))
            {
                continue;
            }

            // Each index lands in exactly one of the two arrays; chosen wins over plain highlight.
            // For parts ["a", null, "b"] with Bauteile {a, b} and Gewaehlt {b} the result is ([0],
            // [2]).
            if (Gewaehlt is not null && Gewaehlt.Contains(bauteil))
            {
                gewaehlt.Add(i);
            }
            else
            {
                umrandet.Add(i);
            }
        }

        return (umrandet.ToArray(), gewaehlt.ToArray());
    }

    /// <summary>
    /// Hebt die Dreiecke <paramref name="dreiecke"/> des Raums <paramref name="raum"/> hervor.
    /// </summary>
    public static GebaeudeAnsichtHervorhebung AusFlaeche(
        string raum,
        IReadOnlyList<int> dreiecke)
    {
        // The room is also put into Raeume so that room-based filters still find the area;
        // Bauteile stays empty, which is why Dreiecke takes the Flaechen path.
        var hervorhebung = new GebaeudeAnsichtHervorhebung(
            new HashSet<string>(StringComparer.Ordinal),
            new HashSet<string>(StringComparer.Ordinal),
            new HashSet<string>(StringComparer.Ordinal) { raum })
        {
            JeFlaeche = true,
            Flaechen = new Dictionary<string, IReadOnlyList<int>>(StringComparer.Ordinal)
            {
                [raum] = dreiecke
            }
        };
        return hervorhebung;
    }

    /// <summary>
    /// Die hervorzuhebenden Dreiecke je Raum; <c>null</c>, wenn nicht nach Flächen
    /// hervorgehoben wird.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<int>> Flaechen { get; init; }

    /// <summary>
    /// Ein stabiler Vergleichsschlüssel des Inhalts – nicht der Instanz, da die Hervorhebung
    /// bei jeder Anzeige neu entsteht.
    /// </summary>
    public string Schluessel => $"{string.Join(",", Bauteile.OrderBy(x => x, StringComparer.Ordinal))}"
        + $"|{string.Join(",", Zonen.OrderBy(x => x, StringComparer.Ordinal))}"
        + (Gewaehlt is null
            ? ""
            : $"|{string.Join(",", Gewaehlt.OrderBy(x => x, StringComparer.Ordinal))}")
        + (Flaechen is null
            ? ""
            : "|F" + string.Join(";", Flaechen
                .OrderBy(x => x.Key, StringComparer.Ordinal)
                .Select(x => x.Key + ":" + string.Join(",", x.Value))));
}
