using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Grundriss eines Raumes: seine Ringe auf einer Bodenebene mit Höhe, die Ringfläche und ihre
/// Abweichung von der angegebenen Grundfläche. Gespeichert in <c>Tab_Raumgrundriss</c> mit der
/// Zone, der der Raum zugeordnet ist.
/// </summary>
internal sealed class Raumgrundriss
{
    /// <summary>Relative Abweichung der Ringfläche von der angegebenen Grundfläche, bis zu der kein
    /// Vermerk <see cref="Grundrissvermerk.Flaeche"/> entsteht.</summary>
    internal const double FLAECHE_TOLERANZ = 0.05;

    /// <summary>Die ID in <c>Tab_Raumgrundriss</c>; null, solange nicht gespeichert.</summary>
    public int? ID { get; init; }

    /// <summary>Die Zone des Raumes; null für einen Raum ohne Zone.</summary>
    public int? IdZone { get; init; }

    public string Quellkennung { get; init; } = "";
    public string? Raumname { get; init; }
    public string? Geschoss { get; init; }

    /// <summary>Höhenlage [m] des Geschosses.</summary>
    public double? GeschossLageM { get; init; }

    /// <summary>Die in der Datei angegebene Grundfläche [m²].</summary>
    public double? FlaecheM2 { get; init; }

    /// <summary>Der in der Datei angegebene Rauminhalt [m³].</summary>
    public double? VolumenM3 { get; init; }

    public Umrissherleitung Herleitung { get; init; }

    /// <summary>Nur die Deckengrenzen stammen allein aus den Raumgrenzen; alle übrigen
    /// Herleitungen aus dem Körper.</summary>
    public Geometrieherkunft Herkunft => Herleitung == Umrissherleitung.Decke ? Geometrieherkunft.Raumgrenzen : Geometrieherkunft.Koerper;

    public IReadOnlyList<Grundrissring> Ringe { get; init; } = Array.Empty<Grundrissring>();

    /// <summary>Bodenebene [m].</summary>
    public double EbeneM { get; init; }

    /// <summary>Lichte Höhe [m].</summary>
    public double HoeheM { get; init; }

    /// <summary>Fläche der Ringe [m²], Löcher abgezogen.</summary>
    public double RingflaecheM2 { get; init; }

    /// <summary>(Ringfläche − Grundfläche) / Grundfläche; null ohne positive Grundfläche.</summary>
    public double? Abweichung { get; init; }

    public IReadOnlyList<Grundrissvermerk> Vermerke { get; init; } = Array.Empty<Grundrissvermerk>();

    /// <summary>Der Körper des Raumes ist nicht beschnitten.</summary>
    public bool OhneBeschnitt { get; init; }

    /// <summary>
    /// Baut den Grundriss aus den Ringen: Ringfläche ist die Summe der Ringe ohne die Löcher, z. B.
    /// 20 m² mit einem Loch von 2 m² gibt 18 m². Weicht sie um mehr als
    /// <see cref="FLAECHE_TOLERANZ"/> von der angegebenen Grundfläche ab, kommt der Vermerk
    /// <see cref="Grundrissvermerk.Flaeche"/> hinzu.
    /// </summary>
    internal static Raumgrundriss Bilden(string kennung, string? name, string? geschossName, double? geschossM,
        double? flaecheM2, double? volumenM3, Umrissherleitung herleitung, IReadOnlyList<Grundrissring> ringe,
        double ebeneM, double hoeheM, IReadOnlyList<Grundrissvermerk> vermerke, bool ohneBeschnitt)
    {
        var liste = (ringe ?? Array.Empty<Grundrissring>()).Where(r => r != null).ToList();
        double ringflaeche = Math.Round(liste.Sum(r => r.IstLoch ? -r.FlaecheM2 : r.FlaecheM2), 6);
        double? abweichung = flaecheM2 is > 0 ? (ringflaeche - flaecheM2.Value) / flaecheM2.Value : null;
        var alleVermerke = (vermerke ?? Array.Empty<Grundrissvermerk>()).Distinct().ToList();
        if (abweichung is double a && Math.Abs(a) > FLAECHE_TOLERANZ && !alleVermerke.Contains(Grundrissvermerk.Flaeche))
            alleVermerke.Add(Grundrissvermerk.Flaeche);
        return new Raumgrundriss
        {
            Quellkennung = kennung ?? "",
            Raumname = name,
            Geschoss = geschossName,
            GeschossLageM = geschossM,
            FlaecheM2 = flaecheM2,
            VolumenM3 = volumenM3,
            Herleitung = herleitung,
            Ringe = liste,
            EbeneM = ebeneM,
            HoeheM = hoeheM,
            RingflaecheM2 = ringflaeche,
            Abweichung = abweichung,
            Vermerke = alleVermerke,
            OhneBeschnitt = ohneBeschnitt,
        };
    }
}
