/*
 * Converts a body's room-edge picture to and from a versioned JSON sidecar. Json writes each
 * property under a short key, turning enums into names or numbers and flattening the edge pairs.
 * AusJson reads the same keys back, with GruppeAus and TextAus turning JSON values into groups or
 * text. AusJson only accepts text whose "fassung" equals FASSUNG; any other version, blank input
 * or malformed content gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WindowsFormsApplication1;

/// <summary>Eine Marke an der Raumkante: Polygon + Kante + Strecke + Bauteil.</summary>
internal sealed record Raumkantenmarke(int Polygon, int Kante, double Von, double Bis, string Bauteil)
{
    /// <summary>
    /// Json writes each mark as a five-element array in the order Polygon, Kante, Von, Bis,
    /// Bauteil, and AusJson reads it back by position e[0] to e[4].
    /// </summary>
    public int Polygon { get; init; } = Polygon;
    public int Kante { get; init; } = Kante;
    public double Von { get; init; } = Von;
    public double Bis { get; init; } = Bis;
    public string Bauteil { get; init; } = Bauteil;
}

/// <summary>Das Raumkantenbild eines Körpers: Kantengruppen, Kantenbauteile,
/// Kantenmarken, Bodengruppe, Flächengruppen, Rand, Art, Vermerke und
/// Quelle; als JSON ablegbar und daraus lesbar.</summary>
internal sealed class Raumkantenbild
{
    internal const byte KEINE = 255;
    /// <summary>Fassung des Kantenbild-Sidecars; Sidecars anderer Fassung
    /// liest AusJson als null.</summary>
    internal const int FASSUNG = 1;

    /// <summary>Die Bodengruppe. Null = kein Boden.</summary>
    internal Flaechengruppe? Bodengruppe { get; init; }

    /// <summary>Die Quelle des Körpers.</summary>
    internal Koerperquelle Quelle { get; init; }

    /// <summary>Serialisierung als JSON-Text.</summary>
    internal string Json()
    {
        // Edge groups and the floor group are written as integers, or JSON null when absent.
        // Vermerke and Quelle are written as their enum names. Randkanten are flattened, so the
        // pairs [1,2],[3,4] become [1,2,3,4]. A null Art is written as "".
        var o = new Dictionary<string, object?>
        {
            ["fassung"] = FASSUNG,
            ["kanten"] = Kantengruppen.Select(p => p.Select(g => g is not null ? (int?)g.Value : null).ToArray()).ToArray(),
            ["kantenbauteile"] = Kantenbauteile.Select(p => p.ToArray()).ToArray(),
            ["marken"] = Kantenmarken.Select(m => (object)new object[] { m.Polygon, m.Kante, m.Von, m.Bis, m.Bauteil }).ToArray(),
            ["boden"] = Bodengruppe is { } bodengruppe ? (int)bodengruppe : null,
            ["gruppen"] = Gruppen.Select(x => (int)x).ToArray(),
            ["bauteile"] = Dreiecksbauteile,
            ["flaechen"] = Dreiecksflaechen,
            ["rand"] = Randkanten.SelectMany(k => k).ToArray(),
            ["art"] = Art ?? "",
            ["vermerke"] = Vermerke.Select(v => v.ToString()).ToArray(),
            ["quelle"] = Quelle.ToString()
        };
        // The dictionary's values are declared as object, so each one is serialized by its runtime
        // type, giving nested arrays, numbers and strings.
        return JsonSerializer.Serialize(o);
    }

    /// <summary>
    /// A missing key, a value of the wrong JSON kind, or a mark array with fewer than five entries
    /// throws one of the filtered exceptions, and the method returns null. Exceptions of other
    /// types are not caught.
    /// </summary>
    internal static Raumkantenbild AusJson(string json)
    {
        // Null, empty or whitespace-only text returns null without attempting to parse.
        if (string.IsNullOrWhiteSpace(json)) return null;
        try
        {
            // Every sequence below is materialized with ToList or ToArray inside this using scope,
            // because JsonElement values cannot be read once the document is disposed.
            using var d = JsonDocument.Parse(json);
            var wurzel = d.RootElement;
            // A "fassung" that is not a number makes GetInt32 throw InvalidOperationException,
            // which is caught, so it also yields null.
            if (wurzel.ValueKind != JsonValueKind.Object
                || !wurzel.TryGetProperty("fassung", out var fassung)
                || fassung.GetInt32() != FASSUNG) return null;
            // The flat edge list is read first because Randkanten needs its length. With five
            // entries, Range(0, 2) builds the pairs (0,1) and (2,3) and drops the last entry.
            var rand = wurzel.GetProperty("rand").EnumerateArray().Select(x => x.GetInt32()).ToArray();
            // Vermerke names that do not parse as Koerpervermerk are skipped. A Quelle that does
            // not parse falls back to the enum default instead of failing.
            return new Raumkantenbild
            {
                Kantengruppen = wurzel.GetProperty("kanten").EnumerateArray()
                    .Select(p => (IReadOnlyList<Flaechengruppe?>)p.EnumerateArray().Select(GruppeAus).ToList()).ToList(),
                Kantenbauteile = wurzel.GetProperty("kantenbauteile").EnumerateArray()
                    .Select(p => (IReadOnlyList<string>)p.EnumerateArray().Select(TextAus).ToList()).ToList(),
                Kantenmarken = wurzel.GetProperty("marken").EnumerateArray().Select(m =>
                        { var e = m.EnumerateArray().ToArray();
                          return new Raumkantenmarke(e[0].GetInt32(), e[1].GetInt32(), e[2].GetDouble(), e[3].GetDouble(), TextAus(e[4])); }).ToList(),
                Bodengruppe = GruppeAus(wurzel.GetProperty("boden")),
                Gruppen = wurzel.GetProperty("gruppen").EnumerateArray().Select(x => (byte)x.GetInt32()).ToArray(),
                Dreiecksbauteile = wurzel.GetProperty("bauteile").EnumerateArray().Select(TextAus).ToArray(),
                Dreiecksflaechen = wurzel.GetProperty("flaechen").EnumerateArray().Select(TextAus).ToArray(),
                Randkanten = Enumerable.Range(0, rand.Length / 2).Select(i => new[] { rand[2 * i], rand[2 * i + 1] }).ToList(),
                Art = TextAus(wurzel.GetProperty("art")) ?? "",
                Vermerke = wurzel.GetProperty("vermerke").EnumerateArray()
                    .Select(x => { return Enum.TryParse<Koerpervermerk>(TextAus(x), out var v) ? v : (Koerpervermerk?)null;
                                 })
                    .Where(v => v.HasValue).Select(v => v.Value).ToList(),
                Quelle = Enum.TryParse<Koerperquelle>(TextAus(wurzel.GetProperty("quelle")), out var koerperquelle) ? koerperquelle : default
            };
        }
        catch (Exception ex) when (ex is JsonException or InvalidOperationException or KeyNotFoundException
                                          or FormatException or IndexOutOfRangeException) { return null; }
    }

    /// <summary>
    /// Only JSON numbers become a group, cast directly from the integer. JSON null or any other
    /// kind gives null, which is how an absent floor or edge group returns from Json.
    /// </summary>
    internal static Flaechengruppe? GruppeAus(JsonElement e)
        => e.ValueKind == JsonValueKind.Number ? (Flaechengruppe)e.GetInt32() : null;
    /// <summary>
    /// JSON null, numbers or other non-string values become null. AusJson replaces null with "" for
    /// Art.
    /// </summary>
    internal static string TextAus(JsonElement e) => e.ValueKind == JsonValueKind.String ? e.GetString() : null;

    /// <summary>Je Polygon die Flächengruppe jeder Kante (null = keine).</summary>
    internal IReadOnlyList<IReadOnlyList<Flaechengruppe?>> Kantengruppen { get; init; } = Array.Empty<IReadOnlyList<Flaechengruppe?>>();

    /// <summary>Je Polygon die Bauteilnamen der Kanten.</summary>
    internal IReadOnlyList<IReadOnlyList<string>> Kantenbauteile { get; init; } = Array.Empty<IReadOnlyList<string>>();

    /// <summary>Die Marken an den Raumkanten.</summary>
    internal IReadOnlyList<Raumkantenmarke> Kantenmarken { get; init; } = Array.Empty<Raumkantenmarke>();

    /// <summary>Gruppen je Fläche des Körpers.</summary>
    internal byte[] Gruppen { get; init; } = Array.Empty<byte>();
    /// <summary>Bauteilschlüssel je Fläche.</summary>
    internal string[] Dreiecksbauteile { get; init; } = Array.Empty<string>();
    /// <summary>Flächenschlüssel je Fläche.</summary>
    internal string[] Dreiecksflaechen { get; init; } = Array.Empty<string>();
    /// <summary>Die Randkanten als Paare von Eckpunktindizes.</summary>
    internal IReadOnlyList<int[]> Randkanten { get; init; } = Array.Empty<int[]>();
    internal string Art { get; init; } = "";
    /// <summary>Die Vermerke des Körpers.</summary>
    internal IReadOnlyList<Koerpervermerk> Vermerke { get; init; } = Array.Empty<Koerpervermerk>();
}
