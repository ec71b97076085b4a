using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein Strang einer Photovoltaikanlage: Wechselrichter (Gerät, Gerätenummer, MPPT), Modul,
/// Module je Reihe und parallele Reihen sowie Neigung und Azimut. Leere Zahlen sind <c>null</c>.
/// </summary>
public sealed class StrangZeile
{
    /// <summary>Platz in der Strangliste, ab 1 ohne Lücken.</summary>
    public int Rang { get; set; }
    public string Bezeichner { get; set; } = "";

    /// <summary>Stammsatz des Wechselrichters; 0 ohne Wahl.</summary>
    public int WechselrichterId { get; set; }
    public string WechselrichterName { get; set; } = "";

    /// <summary>Stammsatz des Moduls; 0 ohne Wahl.</summary>
    public int ModulId { get; set; }
    public string ModulName { get; set; } = "";

    /// <summary>Nummer des Wechselrichters gleicher Art (1, 2, …).</summary>
    public int? Geraetenummer { get; set; }
    /// <summary>Nummer des MPP-Trackers am Wechselrichter.</summary>
    public int? Mppt { get; set; }
    /// <summary>Module in Reihe.</summary>
    public int? ModuleReihe { get; set; }
    /// <summary>Parallele Reihen am Tracker.</summary>
    public int? StraengeParallel { get; set; }
    /// <summary>Neigung [°].</summary>
    public int? Neigung { get; set; }
    /// <summary>Azimut [°].</summary>
    public int? Azimut { get; set; }

    /// <summary>Die Module des Stranges: Module je Reihe · parallele Reihen (fehlende Angaben zählen 0).</summary>
    public int Modulzahl => Math.Max(0, ModuleReihe ?? 0) * Math.Max(0, StraengeParallel ?? 0);
}

/// <summary>
/// Die Wahl von Wechselrichter und Modul eines Stranges, wie die Strangmaske sie anbietet (für
/// die Sicht der KI).
/// </summary>
public interface IStrangwahl
{
    /// <summary>Die wählbaren Wechselrichter.</summary>
    IReadOnlyList<KiWahleintrag> GeraeteEintraege();

    /// <summary>Die wählbaren Module.</summary>
    IReadOnlyList<KiWahleintrag> ModulEintraege();

    /// <summary>Der gewählte Wechselrichter des Stranges; <c>null</c>, wenn er nicht in der Wahl steht.</summary>
    int? GeraetAuswahl(StrangZeile strang);

    /// <summary>Das gewählte Modul des Stranges; <c>null</c>, wenn es nicht in der Wahl steht.</summary>
    int? ModulAuswahl(StrangZeile strang);

    /// <summary>Wählt den Wechselrichter (Stammsatz; 0 = keiner).</summary>
    void GeraetWaehlen(StrangZeile strang, int stammId);

    /// <summary>Wählt das Modul (Stammsatz; 0 = keines).</summary>
    void ModulWaehlen(StrangZeile strang, int stammId);
}

/// <summary>Eine Zeile eines Auslegungsvorschlags: Tracker und Beschaltung eines Stranges.</summary>
public sealed record StrangVorgabe
{
    public int? Geraetenummer { get; init; }
    public int? Mppt { get; init; }
    public int? ModuleReihe { get; init; }
    public int? StraengeParallel { get; init; }
}

/// <summary>
/// Ein Auslegungsvorschlag für die Stränge an einem Wechselrichter: ob er möglich ist, sein
/// Satz und die Zeilen.
/// </summary>
public sealed record StrangVorschlag
{
    /// <summary>Kein Vorschlag.</summary>
    public static StrangVorschlag Leer { get; } = new();

    public bool Moeglich { get; init; }
    public string? Satz { get; init; }
    public IReadOnlyList<StrangVorgabe> Zeilen { get; init; } = Array.Empty<StrangVorgabe>();
}

/// <summary>
/// Ein Vorschlag der Auslegungstemperaturen der Module (kältester und heißester Betriebsfall)
/// mit seinem Satz; ohne <see cref="Moeglich"/> bleiben die Werte unbeachtet.
/// </summary>
public sealed record Temperaturvorschlag
{
    public bool Moeglich { get; init; }
    public string Satz { get; init; } = "";
    /// <summary>Kältester Betriebsfall [°C].</summary>
    public double Kalt { get; init; }
    /// <summary>Heißester Betriebsfall [°C].</summary>
    public double Heiss { get; init; }
}

/// <summary>
/// Vorbelegung eines neuen Stranges: die noch nicht verschalteten Module der Anlage in einer
/// Reihe, am nächsten freien MPP-Tracker des Wechselrichters; sind dessen Tracker belegt, am
/// nächsten Gerät gleicher Art.
/// </summary>
public static class Strangvorbelegung
{
    /// <summary>Die vorbelegten Werte des neuen Stranges.</summary>
    public sealed record Vorschlag(int? ModuleReihe, int? StraengeParallel, int? Mppt, int? Geraetenummer);

    /// <param name="anzahlModule">Module der Anlage.</param>
    /// <param name="strangzahl">Schon angelegte Stränge.</param>
    /// <param name="moduleInStraengen">Module der angelegten Stränge.</param>
    /// <param name="hoechsterMppt">Höchster belegter Tracker an Gerät 1 des Wechselrichters (0: keiner).</param>
    /// <param name="trackerzahl">Tracker des Wechselrichters; <c>null</c>, wenn unbekannt.</param>
    public static Vorschlag FuerNeuenStrang(int anzahlModule, int strangzahl, int moduleInStraengen,
        int hoechsterMppt, int? trackerzahl)
    {
        // Beim ersten Strang gehen alle Module der Anlage in ihn ein, sonst der Rest.
        int rest = strangzahl == 0 ? anzahlModule : anzahlModule - moduleInStraengen;
        int? reihe = rest > 0 ? rest : null;
        int mppt = Math.Max(0, hoechsterMppt) + 1;
        int geraet = 1;
        if (trackerzahl is int n && n > 0 && mppt > n)
        {
            mppt = 1;
            geraet = 2;
        }
        return new Vorschlag(reihe, 1, mppt, geraet);
    }
}
