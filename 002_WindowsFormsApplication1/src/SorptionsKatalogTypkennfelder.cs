using System.Text.Json;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Spielt die klassenscharfen Typkennfelder der Sorptionskältemaschinen in die Zentrale ein.
/// </summary>
/// <remarks>
/// <para>
/// Die Sätze stehen in den eingebetteten Ressourcen <see cref="RESSOURCE"/> und
/// <see cref="RESSOURCE_ZWEISTUFIG"/>. Ein Satz steht für eine Nennkälteleistung; er ist
/// aus dem Quellsatz der Datei auf diese Leistungsklasse normiert.
/// </para>
/// <para>
/// Der Name des Satzes wird dem Erzeuger als Bezeichner übergeben. Eingespielte Sätze
/// werden als schreibgeschützt gekennzeichnet.
/// </para>
/// <para>
/// Die Herkunftsangaben – Quelle, Lizenz und Quellsatz – werden aus der JSON-Datei
/// gelesen, nicht zweimal in den Code geschrieben; sie stehen im Beschreibungstext
/// jedes Satzes.
/// </para>
/// <para>
/// Zum Einspielen schreibt die Oberfläche nicht selbst; sie benutzt
/// <see cref="KaeltemaschineStammCtrl"/> und <see cref="KaeltemaschineSorptionCtrl"/>
/// und schreibt wahlweise gegen eine übergebene Verbindung.
/// </para>
/// </remarks>
public static partial class SorptionsKatalogTypkennfelder
{
    /// <summary>Ressourcenname der mitgelieferten Datei.</summary>
    public const string RESSOURCE = "EPOS.Kern.Katalog.SorptionsKatalogTypkennfelder.json";

    /// <summary>
    /// Ressourcenname der Zusatzdatei der zweistufigen Sätze; <see cref="Satzwahl.Alle"/>
    /// schließt sie ein.
    /// </summary>
    public const string RESSOURCE_ZWEISTUFIG =
        "EPOS.Kern.Katalog.SorptionsKatalogTypkennfelderZweistufig.json";

    /// <summary>
    /// Cached once per process; the first call to Lesen fills both this list and _herkunft, and
    /// later calls return the same list without reading the resource again.
    /// </summary>
    private static IReadOnlyList<Typkennfeld>? _gelesen;
    private static Herkunftsangaben? _herkunft;
    /// <summary>
    /// Separate cache for the two-stage file, so asking for one file never forces the other to be
    /// parsed.
    /// </summary>
    private static IReadOnlyList<Typkennfeld>? _gelesenZwei;
    private static Herkunftsangaben? _herkunftZwei;

    /// <summary>Inhalt der mitgelieferten einstufigen Datei.</summary>
    public static string RessourcenText() => Text(RESSOURCE);

    /// <summary>Inhalt der mitgelieferten zweistufigen Datei.</summary>
    public static string RessourcenTextZweistufig() => Text(RESSOURCE_ZWEISTUFIG);

    private static string Text(string name)
    {
        // A missing resource throws here rather than yielding an empty catalogue, so a renamed
        // file or build item fails loudly.
        using var strom = typeof(SorptionsKatalogTypkennfelder).Assembly.GetManifestResourceStream(name)
            ?? throw new InvalidOperationException("Ressource " + name + " fehlt.");
        using var leser = new StreamReader(strom);
        return leser.ReadToEnd();
    }

    /// <summary>Alle Sätze beider Dateien, erst die einstufigen, dann die zweistufigen.</summary>
    public static IReadOnlyList<Typkennfeld> Alle()
    {
        // Order matters to callers: the single-stage sets come first, then the two-stage ones,
        // never interleaved.
        var alle = new List<Typkennfeld>(Lesen());
        alle.AddRange(LesenZweistufig());
        return alle;
    }

    /// <summary>Die Herkunftsangaben der einstufigen Datei.</summary>
    public static Herkunftsangaben Herkunft()
    {
        // Called for its side effect of filling _herkunft; without it the null-forgiving read
        // below could return null on a first call.
        Lesen();
        return _herkunft!;
    }

    /// <summary>Die Herkunftsangaben der zweistufigen Datei.</summary>
    public static Herkunftsangaben HerkunftZweistufig()
    {
        LesenZweistufig();
        return _herkunftZwei!;
    }
}
