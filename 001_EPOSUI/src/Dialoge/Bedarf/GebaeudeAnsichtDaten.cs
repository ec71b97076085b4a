namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Punkt des 3D-Baukörpers in seiner X/Y-Lage.
/// </summary>
/// <param name="X">X-Koordinate.</param>
/// <param name="Y">Y-Koordinate.</param>
public readonly record struct GebaeudeAnsichtPunkt(double X, double Y);

/// <summary>
/// Ein Raum der 3D-Ansicht.
/// </summary>
/// <param name="Kennung">Schlüssel des Raumes.</param>
/// <param name="Name">Bezeichnung des Raumes.</param>
/// <param name="Zone">Zone des Raumes.</param>
/// <param name="Beheizt">Gibt an, ob der Raum beheizt ist.</param>
/// <param name="Schematisch">Gibt an, ob der Raum nur schematisch dargestellt wird.</param>
/// <param name="Flaeche">Fläche des Raumes als Text.</param>
/// <param name="Polygone">X/Y-Umläufe des Raumes.</param>
public sealed record GebaeudeAnsichtRaum(string Kennung, string Name, string Zone,
    bool Beheizt, bool Schematisch, string Flaeche,
    IReadOnlyList<IReadOnlyList<GebaeudeAnsichtPunkt>> Polygone)
{
    public bool AusDateikoerper { get; init; }
    /// <summary>Höhe des Raumes in m; <c>null</c>, wenn nicht bekannt.</summary>
    public double? HoeheM { get; init; }
    /// <summary>
    /// Area in m² as a number, unlike the text in Flaeche; null when not known.
    /// </summary>
    public double? FlaecheM2 { get; init; }
}

/// <summary>
/// MinX to MaxY give the bounding box of the storey in the same X/Y coordinates as the room
/// polygons.
/// </summary>
public sealed record GebaeudeAnsichtGeschoss(string Kennung, string Name, bool Schematisch,
    double MinX, double MinY, double MaxX, double MaxY,
    IReadOnlyList<GebaeudeAnsichtRaum> Raeume);

/// <summary>
/// Die Darstelldaten der Gebäudeansicht: Geschosse mit ihren Räumen, die Zonen, die Körperräume
/// der 3D-Ansicht und je Bauteilschlüssel die Bauteil-Id, die Aufbaustufe und den Befund.
/// Reine Daten mit Nachschlagen, kein Schreiben.
/// </summary>
public sealed partial record GebaeudeAnsichtDaten
{
    /// <summary>Die Geschosse in ihrer Reihe.</summary>
    public IReadOnlyList<GebaeudeAnsichtGeschoss> Geschosse { get; init; } = [];

    /// <summary>Die Zonen der Ansicht.</summary>
    public IReadOnlyList<GebaeudeAnsichtZone> Zonen { get; init; } = [];

    /// <summary>Die Körperräume der 3D-Ansicht.</summary>
    public IReadOnlyList<GebaeudeAnsichtKoerperraum> Koerperraeume { get; init; } = [];

    /// <summary>Je Bauteilschlüssel der Ansicht die Id des Bauteils.</summary>
    public IReadOnlyDictionary<string, int> BauteilIds { get; init; } = new Dictionary<string, int>(StringComparer.Ordinal);

    /// <summary>Je Zonenschlüssel der Ansicht die Id der Zone.</summary>
    public IReadOnlyDictionary<string, int> ZonenIds { get; init; } = new Dictionary<string, int>(StringComparer.Ordinal);

    /// <summary>Je Bauteilschlüssel die Aufbaustufe.</summary>
    public IReadOnlyDictionary<string, Aufbaustufe> Bauteilstufen { get; init; } = new Dictionary<string, Aufbaustufe>(StringComparer.Ordinal);

    /// <summary>Je Bauteilschlüssel der Befund; Bauteile ohne Befund fehlen.</summary>
    public IReadOnlyDictionary<string, Bauteilbefundstufe> Bauteilbefunde { get; init; } = new Dictionary<string, Bauteilbefundstufe>(StringComparer.Ordinal);

    /// <summary>Je Bauteilschlüssel der Weg, auf dem sein Körper entstand.</summary>
    public IReadOnlyDictionary<string, GebaeudeAnsichtKoerperweg> Koerperwege { get; init; } = new Dictionary<string, GebaeudeAnsichtKoerperweg>(StringComparer.Ordinal);

    /// <summary>Die Aufbauten, die sich den Flächen der Ansicht zuordnen lassen.</summary>
    public IReadOnlyList<Aufbauwahlzeile> Aufbaukatalog { get; init; } = [];

    /// <summary>Je Aufbaustufe Zahl und Fläche der Außen- und Innenbauteile.</summary>
    public IReadOnlyList<GebaeudeAnsichtAufbausumme> Aufbausummen { get; init; } = [];

    /// <summary>Die Ansicht stammt aus dem Altbestand (ohne Flächenbezug der Bauteile).</summary>
    public bool Altbestand { get; init; }

    /// <summary>Der Hinweis zum Altbestand.</summary>
    public string Altbestandhinweis { get; init; } = "";

    /// <summary>Warum kein Vorschlag vorliegt; leer, wenn es keinen Grund gibt.</summary>
    public string Vorschlagsgrund { get; init; } = "";

    /// <summary>Die Hüllbilanz rechnet aus den Flächen der Ansicht.</summary>
    public bool BilanzAusFlaechen { get; init; }

    /// <summary>Räume lassen sich in der Ansicht einer anderen Zone zuordnen.</summary>
    public bool Umhaengbar { get; init; }

    /// <summary>Die Körper tragen Randgruppen (Klassifikation nach Randbedingung).</summary>
    public bool HatRandgruppen { get; init; }

    /// <summary>Die Randgruppen sind für die Darstellung zu groß.</summary>
    public bool RandgruppenZuGross { get; init; }

    /// <summary>Die höchste Zahl an Dateikörper-Dreiecken, die die Ansicht zeichnet.</summary>
    public int Dreiecksgrenze { get; init; }

    /// <summary>
    /// In den Szenendaten vermerkt: es gibt unbeheizte Zonen, deren Lücken nur als teilweise
    /// gelten (siehe <see cref="GebaeudeAnsichtVollstaendigkeit.Szenendaten"/>).
    /// </summary>
    public bool UnbeheizteLueckenEigen { get; init; }

    /// <summary>Ob Aufbaustufen vorliegen.</summary>
    public bool HatAufbaustufen => Bauteilstufen.Count > 0;

    /// <summary>Ob Bauteilbefunde vorliegen.</summary>
    public bool HatBefunde => Bauteilbefunde.Count > 0;

    /// <summary>Ob ein Körperraum einen Dateikörper trägt.</summary>
    public bool HatDateikoerper => Koerperraeume.Any(k => k.Dateikoerper is not null);

    /// <summary>Die Dreiecke aller Dateikörper.</summary>
    public int DateikoerperDreiecke => Koerperraeume.Sum(k => k.Dateikoerper?.Gruppen.Count ?? 0);

    /// <summary>Die Dateikörper haben mehr Dreiecke, als die Ansicht zeichnet.</summary>
    public bool DateikoerperZuGross => DateikoerperDreiecke > Dreiecksgrenze;

    /// <summary>Die Farbgebung nach Randbedingung, Aufbau und Befund ist zu groß für die Darstellung.</summary>
    private bool ZuGross => RandgruppenZuGross || (HatRandgruppen && DateikoerperZuGross);

    /// <summary>Die Farbgebung nach Randbedingung ist wählbar: kein Altbestand, Randgruppen da und nicht zu groß.</summary>
    public bool RandbedingungWaehlbar => !Altbestand && HatRandgruppen && !ZuGross;

    /// <summary>Die Farbgebung nach Aufbau ist wählbar: kein Altbestand, Aufbaustufen da und nicht zu groß.</summary>
    public bool AufbauWaehlbar => !Altbestand && HatAufbaustufen && !ZuGross;

    /// <summary>Die Farbgebung nach Befund ist wählbar: kein Altbestand, Befunde da und nicht zu groß.</summary>
    public bool BefundWaehlbar => !Altbestand && HatBefunde && !ZuGross;

    /// <summary>Die Zone mit dem Schlüssel; <c>null</c>, wenn es sie nicht gibt.</summary>
    public GebaeudeAnsichtZone? Zone(string? schluessel) =>
        schluessel is null ? null : Zonen.FirstOrDefault(z => string.Equals(z.Schluessel, schluessel, StringComparison.Ordinal));

    /// <summary>Der Raum mit der Kennung aus allen Geschossen; <c>null</c>, wenn es ihn nicht gibt.</summary>
    public GebaeudeAnsichtRaum? Raum(string? kennung) =>
        kennung is null ? null : Geschosse.SelectMany(g => g.Raeume)
            .FirstOrDefault(r => string.Equals(r.Kennung, kennung, StringComparison.Ordinal));

    /// <summary>Der Körperraum mit der Kennung; <c>null</c>, wenn es ihn nicht gibt.</summary>
    public GebaeudeAnsichtKoerperraum? Koerperraum(string? kennung) =>
        kennung is null ? null : Koerperraeume.FirstOrDefault(k => string.Equals(k.Kennung, kennung, StringComparison.Ordinal));

    /// <summary>Das Geschoss mit der Kennung, sonst das erste; <c>null</c> ohne Geschosse.</summary>
    public GebaeudeAnsichtGeschoss? GeschossOderVorgabe(string? kennung) =>
        Geschosse.FirstOrDefault(g => string.Equals(g.Kennung, kennung, StringComparison.Ordinal))
        ?? Geschosse.FirstOrDefault();

    /// <summary>Die Aufbaustufe des Bauteils; ohne Bauteil oder ohne Stufe die Stufe ohne Bauteil.</summary>
    public Aufbaustufe StufeVon(string? bauteil) =>
        bauteil is not null && Bauteilstufen.TryGetValue(bauteil, out var stufe) ? stufe : Aufbaustufe.OhneBauteil;

    /// <summary>Die Randgruppe eines Dreiecks, das zu keiner Hüllfläche gehört, und zugleich die Stufe ohne Färbung.</summary>
    public const byte KEINE_GRUPPE = 0xFF;

    /// <summary>
    /// Die Stufe eines Dreiecks als Byte, wie die Szene sie färbt: ein Dreieck ohne Randgruppe
    /// (<see cref="KEINE_GRUPPE"/>) und ohne Bauteil gehört zu keiner Hüllfläche und bleibt ohne
    /// Stufe; sonst die Stufe seines Bauteils (<see cref="StufeVon"/>), ohne Bauteil also die
    /// Stufe ohne Bauteil.
    /// </summary>
    public byte Stufenbyte(byte gruppe, string? bauteil) =>
        bauteil is null && gruppe == KEINE_GRUPPE ? KEINE_GRUPPE : (byte)StufeVon(bauteil);

    /// <summary>Ob der Raum (oder Körperraum) mit der Kennung in einer unbeheizten Zone liegt.</summary>
    public bool RaumUnbeheizt(string? kennung)
    {
        GebaeudeAnsichtRaum? raum = Raum(kennung);
        if (raum is null) return false;
        // The room's own flag counts first; a room in an unheated zone is unheated too.
        return !raum.Beheizt || Zone(raum.Zone) is { Beheizt: false };
    }
}

/// <summary>
/// Ein Körperraum der 3D-Ansicht: je Dreieck seines Dateikörpers das Bauteil, je Polygon und
/// Kante das Bauteil der Kante, die Kantenmarken und die Plattenarten von Boden und Decke.
/// </summary>
/// <param name="Kennung">Schlüssel des Raumes, wie in <see cref="GebaeudeAnsichtRaum.Kennung"/>.</param>
public sealed partial record GebaeudeAnsichtKoerperraum(string Kennung)
{
    /// <summary>Je Dreieck des Dateikörpers der Bauteilschlüssel; <c>null</c> bei freien Dreiecken.</summary>
    public IReadOnlyList<string?>? Dreiecksbauteile { get; init; }

    /// <summary>Je Polygon und Kante der Bauteilschlüssel der Kante.</summary>
    public IReadOnlyList<IReadOnlyList<string?>>? Kantenbauteile { get; init; }

    /// <summary>Je Polygon und Kante die Plattenart der Wand.</summary>
    public IReadOnlyList<IReadOnlyList<string?>>? Kanten { get; init; }

    /// <summary>Die auf Kantenabschnitten eingetragenen Bauteile.</summary>
    public IReadOnlyList<GebaeudeAnsichtKantenmarke> Kantenmarken { get; init; } = [];

    /// <summary>Die Plattenart des Bodens.</summary>
    public string? Boden { get; init; }

    /// <summary>Die Plattenart der Decke.</summary>
    public string? Decke { get; init; }

    /// <summary>Der aus der Gebäudedatei gelesene Körper; <c>null</c> ohne Dateikörper.</summary>
    public GebaeudeAnsichtDateikoerper? Dateikoerper { get; init; }

    /// <summary>Die Grundflächen der Prismen, aus denen der Körper aus dem Grundriss besteht, je als Polygon.</summary>
    public IReadOnlyList<IReadOnlyList<GebaeudeAnsichtPunkt>> Prismen { get; init; } = [];

    /// <summary>Die Vermerke, mit denen der Grundriss für die Prismen vereinfacht wurde.</summary>
    public IReadOnlyList<string> Grundrissvermerke { get; init; } = [];
}

/// <summary>Ein Bauteil auf einem Abschnitt einer Polygonkante.</summary>
/// <param name="Bauteil">Bauteilschlüssel.</param>
/// <param name="Polygon">Stelle des Polygons im Raum.</param>
/// <param name="Kante">Stelle der Kante im Polygon.</param>
/// <param name="Von">Anfang des Abschnitts auf der Kante.</param>
/// <param name="Bis">Ende des Abschnitts auf der Kante.</param>
public sealed record GebaeudeAnsichtKantenmarke(string Bauteil, int Polygon, int Kante, double Von, double Bis);

/// <summary>Der Dateikörper eines Körperraums: je Dreieck die Randgruppe und die Vermerke des Lesens.</summary>
public sealed partial record GebaeudeAnsichtDateikoerper
{
    /// <summary>Je Dreieck die Randgruppe.</summary>
    public IReadOnlyList<byte> Gruppen { get; init; } = [];

    /// <summary>Die Vermerke beim Lesen des Körpers.</summary>
    public IReadOnlyList<string> Vermerke { get; init; } = [];
}

/// <summary>Der Weg, auf dem der Körper eines Bauteils entstand.</summary>
/// <param name="Abgeleitet">Der Körper ist abgeleitet, nicht aus der Datei gelesen.</param>
public sealed record GebaeudeAnsichtKoerperweg(bool Abgeleitet)
{
    /// <summary>Die Vermerke des Körperwegs.</summary>
    public IReadOnlyList<string> Vermerke { get; init; } = [];
}

/// <summary>Zahl und Fläche der Außen- und Innenbauteile einer Aufbaustufe.</summary>
public sealed record GebaeudeAnsichtAufbausumme(Aufbaustufe Stufe, int ZahlAussen, double FlaecheAussenM2,
    int ZahlInnen, double FlaecheInnenM2);

/// <summary>Der Befund eines Bauteils der Ansicht.</summary>
public enum Bauteilbefundstufe : byte
{
    /// <summary>Das Bauteil ist ohne Eigenschaften eingetragen.</summary>
    OhneEigenschaften,
    /// <summary>Der Körper des Bauteils ließ sich nicht lesen.</summary>
    KoerperUnlesbar,
}

/// <summary>Die Gruppen der Bauteilarten; der Wert ist zugleich die Stelle im Sichtbarkeitsfeld.</summary>
public enum Bauteilartgruppe : byte
{
    Aussenwand,
    Innenwand,
    Dach,
    Decke,
    Boden,
    Fenster,
    Tuer,
    Vorhangfassade,
    Sonstiges,
}
