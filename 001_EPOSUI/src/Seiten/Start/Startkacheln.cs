/*
 * Defines the start page's tab key constants, with Alle listing all seven in declaration order. It
 * also defines a mutable start tile that carries an optional state plus key, tab, title and
 * description text.
 */
namespace EPOS.UI.Seiten.Start;

public static class Reiterschluessel
{
    public const string Projekt = "PROJEKT";
    public const string Waermebedarf = "WAERMEBEDARF";
    public const string Kaeltebedarf = "KAELTEBEDARF";
    public const string Strombedarf = "STROMBEDARF";
    public const string Erzeuger = "ERZEUGER";
    public const string Simulation = "SIMULATION";
    public const string BerichteKosten = "BERICHTE_KOSTEN";

    /// <summary>
    /// Code that iterates Alle only sees the keys listed here, so a new constant must also be added
    /// to this array.
    /// </summary>
    public static readonly string[] Alle =
    {
        Projekt, Waermebedarf, Kaeltebedarf, Strombedarf, Erzeuger, Simulation, BerichteKosten
    };
}

public sealed class StartKachel
{
    /// <summary>
    /// Null means no state has been set, while the string properties start as empty strings rather
    /// than null.
    /// </summary>
    public EPOS.UI.Bausteine.Kachelstand? Zustand { get; set; }
    public string Schluessel { get; set; } = "";
    public string Reiter { get; set; } = "";
    public string Titel { get; set; } = "";
    public string Beschreibung { get; set; } = "";
}
