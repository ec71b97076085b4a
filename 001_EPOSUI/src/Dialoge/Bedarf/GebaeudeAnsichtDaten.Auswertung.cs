using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial record GebaeudeAnsichtDaten
{
    /// <summary>Das leere Körperfeld: ohne Dateinetz zeichnet die Ansicht keine Dateikörper.</summary>
    private static readonly GebaeudeAnsichtKoerperfeld LEERES_FELD = new([], [], []);

    /// <summary>Die Höhe eines Raums ohne eigene Höhe, in m; sein Körper gilt dann als vorgegeben.</summary>
    public const double VORGABEHOEHE_M = 2.5;

    /// <summary>Je Bauteilschlüssel der Steckbrief des Bauteils.</summary>
    public IReadOnlyDictionary<string, BauteilsteckbriefDaten> Steckbriefe { get; init; } = new Dictionary<string, BauteilsteckbriefDaten>(StringComparer.Ordinal);

    /// <summary>Je Zonenschlüssel das Nutzungsprofil; Zonen ohne Profil fehlen.</summary>
    public IReadOnlyDictionary<string, string> Zonenprofile { get; init; } = new Dictionary<string, string>(StringComparer.Ordinal);

    /// <summary>Je Nutzungsprofil seine Kategorie; Profile ohne Kategorie fehlen.</summary>
    public IReadOnlyDictionary<string, string> Profilkategorien { get; init; } = new Dictionary<string, string>(StringComparer.Ordinal);

    /// <summary>Je Randgruppe Fläche und Dreieckzahl der Hülle.</summary>
    public IReadOnlyList<GebaeudeAnsichtFlaechengruppe> Flaechengruppen { get; init; } = [];

    /// <summary>Das Netz der Dateikörper (Punkte, Dreiecke, Kanten); <c>null</c> ohne gelesene Geometrie.</summary>
    public GebaeudeAnsichtKoerperfeld? Dateinetz { get; init; }

    /// <summary>Die Lage des Bezugspunkts der Gebäudedatei (X, Y, Z in m).</summary>
    public IReadOnlyList<double> Bezugspunkt { get; init; } = [0d, 0d, 0d];

    /// <summary>Die in der Gebäudedatei benannten Teile der Körper.</summary>
    public IReadOnlyList<GebaeudeAnsichtKoerpernennung> Koerpernennungen { get; init; } = [];

    /// <summary>Ob ein Geschoss oder eine Zone der Ansicht nur schematisch vorliegt.</summary>
    public bool Schematisch => Geschosse.Any(g => g.Schematisch) || Zonen.Any(z => z.Schematisch);

    /// <summary>Die Farbgebung nach Nutzung ist wählbar, sobald eine Zone ein Profil trägt.</summary>
    public bool NutzungWaehlbar => Zonen.Any(z => Nutzungsstelle(z.Schluessel) >= 0);

    /// <summary>Die benannten Bauteilkerne des Dateinetzes.</summary>
    public IReadOnlyList<GebaeudeAnsichtKoerperfeldEintrag> Bauteilkoerper => Koerperfeld().Bauteile;

    /// <summary>Das Körperfeld der Dateikörper; ohne Dateinetz das leere.</summary>
    public GebaeudeAnsichtKoerperfeld Koerperfeld() => Dateinetz ?? LEERES_FELD;

    /// <summary>Die Nutzungsprofile in der Reihe, in der sie zuerst an einer Zone (nach Stelle) vorkommen.</summary>
    private List<string> Profile() =>
        Zonen.OrderBy(z => z.Stelle)
            .Select(z => Zonenprofile.TryGetValue(z.Schluessel, out var p) ? p : "")
            .Where(p => p.Length > 0)
            .Distinct(StringComparer.Ordinal)
            .ToList();

    /// <summary>Die Stelle des Nutzungsprofils einer Zone in <see cref="Profile"/>; ohne Profil -1.</summary>
    public int Nutzungsstelle(string? zone) =>
        zone is not null && Zonenprofile.TryGetValue(zone, out var profil) && profil.Length > 0
            ? Profile().IndexOf(profil)
            : -1;

    /// <summary>Je Nutzungsprofil Kategorie, Stelle und die Zahl seiner Zonen, in der Reihe der Stellen.</summary>
    public IReadOnlyList<GebaeudeAnsichtNutzungssumme> Nutzungssummen()
    {
        var profile = Profile();
        return profile.Select((p, stelle) => new GebaeudeAnsichtNutzungssumme(p,
                Profilkategorien.TryGetValue(p, out var k) ? k : "",
                stelle,
                Zonen.Count(z => Zonenprofile.TryGetValue(z.Schluessel, out var zp) && string.Equals(zp, p, StringComparison.Ordinal))))
            .ToList();
    }

    /// <summary>Die Zahl der Zonen ohne Nutzungsprofil.</summary>
    public int ZonenOhneProfil => Zonen.Count(z => Nutzungsstelle(z.Schluessel) < 0);

    /// <summary>Die Dreiecke der Dateikörper, die keinem Bauteil angehören.</summary>
    public int DreieckeOhneBauteilbezug() =>
        Koerperraeume.Where(k => k.Dateikoerper is not null)
            .Sum(k => Enumerable.Range(0, k.Dateikoerper!.Gruppen.Count)
                .Count(i => k.Dreiecksbauteile is not { } b || i >= b.Count || b[i] is null));

    /// <summary>
    /// Die Körper der Räume mit Umriss: Geschoss auf Geschoss gestapelt, jedes so hoch wie sein
    /// höchster Raum; ein Raum ohne Höhe erhält die <see cref="VORGABEHOEHE_M"/> als Vorgabe.
    /// </summary>
    public IReadOnlyList<GebaeudeAnsichtKoerper> Koerper()
    {
        var koerper = new List<GebaeudeAnsichtKoerper>();
        double unterkante = 0;
        foreach (var g in Geschosse)
        {
            double geschosshoehe = 0;
            foreach (var r in g.Raeume.Where(r => r.Polygone.Any(p => p.Count >= 3)))
            {
                double hoehe = r.HoeheM is double h && h > 0 ? h : VORGABEHOEHE_M;
                koerper.Add(new GebaeudeAnsichtKoerper(r, unterkante, hoehe, r.HoeheM is not > 0, Koerperraum(r.Kennung)));
                geschosshoehe = Math.Max(geschosshoehe, hoehe);
            }
            unterkante += geschosshoehe;
        }
        return koerper;
    }

    /// <summary>
    /// Die Räume, wie der Dateimodus sie zeigt: mit Dateikörper aus der Datei (abgeleitet, wenn jedes
    /// seiner Bauteile einen abgeleiteten Körperweg hat), sonst mit dem Prisma aus <see cref="Koerper"/>.
    /// </summary>
    public IReadOnlyList<GebaeudeAnsichtDateiraum> Dateiansicht() =>
        Koerper().Select(k =>
        {
            var datei = k.Angaben?.Dateikoerper;
            var bauteile = k.Angaben?.Dreiecksbauteile ?? [];
            var herkunft = datei is null ? k.Herkunft
                : bauteile.Any(b => b is not null)
                  && bauteile.Where(b => b is not null).All(b => Koerperwege.TryGetValue(b!, out var w) && w.Abgeleitet)
                    ? Koerperherkunft.Abgeleitet
                    : Koerperherkunft.Datei;
            return new GebaeudeAnsichtDateiraum(k.Raum, herkunft, datei, datei is null ? k : null)
            {
                Farbe = Zone(k.Raum.Zone) is { } z ? Math.Abs(z.Stelle) : -1,
                Dreiecksbauteile = bauteile,
            };
        }).ToList();

    /// <summary>Die Bauteilartgruppe eines Bauteils nach der Art seines Steckbriefs; ohne Art <c>null</c>.</summary>
    public Bauteilartgruppe? BauteilartgruppeVon(string? bauteil) =>
        bauteil is not null && Steckbriefe.TryGetValue(bauteil, out var sb) && sb.ArtSchluessel.Length > 0
            ? GebaeudeAnsichtBauteilartgruppen.Von(sb.ArtSchluessel)
            : null;

    /// <summary>Je vorkommender Bauteilartgruppe die Zahl ihrer Bauteile, in der Reihe der Gruppen.</summary>
    public IReadOnlyList<(Bauteilartgruppe Gruppe, int Zahl)> Bauteilgruppenzahlen() =>
        Steckbriefe.Keys.Select(BauteilartgruppeVon).OfType<Bauteilartgruppe>()
            .GroupBy(g => g).OrderBy(g => g.Key).Select(g => (g.Key, g.Count())).ToList();

    /// <summary>
    /// Je Bauteil Geschoss und Zone des ersten Raums (in der Reihe der Geschosse), dessen Dreiecke,
    /// Kanten oder Kantenmarken es tragen; Geschoss und Zone mit Namen, ohne Namen mit Schlüssel.
    /// </summary>
    public IReadOnlyDictionary<string, (string Geschoss, string Zone)> Bauteillage()
    {
        var lage = new Dictionary<string, (string Geschoss, string Zone)>(StringComparer.Ordinal);
        foreach (var g in Geschosse)
        {
            foreach (var r in g.Raeume)
            {
                if (Koerperraum(r.Kennung) is not { } k) continue;
                var zone = Zone(r.Zone) is { Name.Length: > 0 } z ? z.Name : r.Zone;
                var geschoss = g.Name.Length > 0 ? g.Name : g.Kennung;
                var bauteile = (k.Dreiecksbauteile ?? [])
                    .Concat((k.Kantenbauteile ?? []).SelectMany(p => p))
                    .Concat(k.Kantenmarken.Select(m => m.Bauteil));
                foreach (var b in bauteile)
                {
                    if (b is not null) lage.TryAdd(b, (geschoss, zone));
                }
            }
        }
        return lage;
    }
}

public sealed partial record GebaeudeAnsichtKoerperraum
{
    /// <summary>Die Randgruppe des Bodens; <c>null</c> ohne Klassifikation.</summary>
    public Randgruppe? Bodengruppe { get; init; }

    /// <summary>Je Polygon und Kante die Randgruppe der Wand; <c>null</c> ohne Klassifikation.</summary>
    public IReadOnlyList<IReadOnlyList<Randgruppe?>>? Kantengruppen { get; init; }
}

public sealed partial record GebaeudeAnsichtDateikoerper
{
    /// <summary>Die Vermerke beim Lesen eines Körpers in der Reihe, in der die Aufstellung sie nennt.</summary>
    public static readonly string[] VERMERKE =
        ["bezugsebene-angenommen", "bogen", "loch", "mehrschale", "offen", "ohnebeschnitt", "uneben", "vorgabedicke"];
}
