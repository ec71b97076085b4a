namespace EPOS.UI.Bausteine;

/// <summary>
/// Das fertig angeordnete Hydraulikschema, wie es der Schemabauer im Projektkern liefert: Knoten,
/// Kanten, die Kaskadenkette als Band, die Legende und die Maße. Das <see cref="Schema"/> malt es nur.
/// Alle Längen in SVG-Einheiten (ein Pixel bei natürlicher Größe).
/// </summary>
public sealed class SchemaBild
{
    /// <summary>Ein Bild ohne Knoten: das Schema zeigt den Leerhinweis.</summary>
    public static SchemaBild Leer { get; } = new();

    public int Breite { get; init; }
    public int Hoehe { get; init; }
    public int Rand { get; init; }
    public int KopfHoehe { get; init; }

    /// <summary>Die Strichbreite der Kanten, gewöhnlich und hervorgehoben.</summary>
    public int LinienBreite { get; init; } = 2;
    public int LinienBreiteHervor { get; init; } = 3;

    public IReadOnlyList<SchemaKnoten> Knoten { get; init; } = Array.Empty<SchemaKnoten>();
    public IReadOnlyList<SchemaKante> Kanten { get; init; } = Array.Empty<SchemaKante>();

    /// <summary>Die Spalten der Wärmebahn: ihre Köpfe, ihr linker Rand und ihre Breite.</summary>
    public IReadOnlyList<string> Spaltenkoepfe { get; init; } = Array.Empty<string>();
    public IReadOnlyList<int> SpaltenX { get; init; } = Array.Empty<int>();
    public IReadOnlyList<int> SpaltenBreite { get; init; } = Array.Empty<int>();

    /// <summary>Die Kältebahn unter der Wärmebahn; <see cref="KaelteOben"/> ist ihr oberer Rand.</summary>
    public bool HatKaelte { get; init; }
    public int KaelteOben { get; init; } = -1;
    public string KaelteTitel { get; init; } = "";
    public IReadOnlyList<string> KaelteSpaltenkoepfe { get; init; } = Array.Empty<string>();

    /// <summary>Die Kaskadenkette als Pillen; <see cref="HatKaskade"/> auch, wenn sie leer gezeichnet wird.</summary>
    public IReadOnlyList<SchemaBandglied> Band { get; init; } = Array.Empty<SchemaBandglied>();
    public bool HatKaskade { get; init; }
    public int BandOben { get; init; }

    /// <summary>Die Zeile der Kältekette; negativ, wenn es keine gibt.</summary>
    public int KaelteKetteOben { get; init; } = -1;
    public string KaelteKetteText { get; init; } = "";

    public IReadOnlyList<SchemaLegendeeintrag> Legende { get; init; } = Array.Empty<SchemaLegendeeintrag>();
    public int LegendeOben { get; init; }

    /// <summary>Ohne Knoten gibt es nichts zu zeichnen.</summary>
    public bool IstLeer => Knoten.Count == 0;
}

/// <summary>Was ein Knoten des Schemas ist; der Name wird zur CSS-Klasse.</summary>
public enum SchemaKnotenart
{
    Quelle,
    Erzeuger,
    Speicher,
    Abnehmer,
}

/// <summary>Welche Strecke eine Kante ist; danach Farbe und Pfeil.</summary>
public enum SchemaKantenart
{
    Quelle,
    Kaskade,
    Ladung,
    Versorgung,
    Prozess,
}

/// <summary>Ein Kasten des Schemas mit Titel, Zeilen, Badges und Warnzeile.</summary>
public sealed class SchemaKnoten
{
    public string Schluessel { get; init; } = "";
    public SchemaKnotenart Art { get; init; }
    public string Titel { get; init; } = "";

    /// <summary>Der Titel, wie er in den Kasten passt (gekürzt).</summary>
    public string TitelAnzeige { get; init; } = "";

    /// <summary>Der Rang in der Kaskade; leer ohne.</summary>
    public string Rang { get; init; } = "";
    public int X { get; init; }
    public int Y { get; init; }
    public int Breite { get; init; }
    public int Hoehe { get; init; }
    public IReadOnlyList<string> Zeilen { get; init; } = Array.Empty<string>();
    public IReadOnlyList<string> Badges { get; init; } = Array.Empty<string>();
    public string Hinweis { get; init; } = "";
    public bool Warnung { get; init; }
    public string Warntext { get; init; } = "";
    public bool IstWaermepumpe { get; init; }
    public bool Kaskade { get; init; }
    public bool Kaelte { get; init; }
}

/// <summary>Ein Glied der Kaskadenkette: eine Pille mit dem Pfeil davor.</summary>
public sealed class SchemaBandglied
{
    public string Schluessel { get; init; } = "";
    public SchemaKnotenart Art { get; init; }
    public string Text { get; init; } = "";
    public int X { get; init; }
    public int Y { get; init; }
    public int Breite { get; init; }
    public int Hoehe { get; init; }

    /// <summary>Beginnt hier eine neue Kette (kein Pfeil vom Vorgänger)?</summary>
    public bool Kettenanfang { get; init; }

    /// <summary>Die Art des Pfeils vom Vorgänger.</summary>
    public SchemaKantenart PfeilDavor { get; init; }
}

/// <summary>Ein Eintrag der Legende: eine Marke mit Text oder ein Linienmuster.</summary>
public sealed class SchemaLegendeeintrag
{
    public string Text { get; init; } = "";

    /// <summary>Eine Marke (Badge) statt einer Linie.</summary>
    public bool Marke { get; init; }
    public string MarkeText { get; init; } = "";
    public SchemaKantenart Art { get; init; }
    public bool Gestrichelt { get; init; }
}
