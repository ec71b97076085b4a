/*
 * Defines two immutable data types: a field description, and a group that ties a read-only list of
 * those descriptions to two strings and an integer id. Every property is get-only and set once by
 * its constructor.
 */
namespace WindowsFormsApplication1
{
    public sealed class Katalogkostenfeld          // Member of WindowsFormsApplication1
    {
    /// <summary>
    /// When the optional arguments are omitted, Bezugsspalte and Einheitspalte are null and
    /// Bezugsteiler is 1.
    /// </summary>
    public Katalogkostenfeld(string spalte, int kategorie, string bemessung, string bezeichnung, string kostenart, int sortierung, string bezugsspalte = null, double bezugsteiler = 1, string einheitspalte = null) { Spalte = spalte; Kategorie = kategorie; Bemessung = bemessung; Bezeichnung = bezeichnung; Kostenart = kostenart; Sortierung = sortierung; Bezugsspalte = bezugsspalte; Bezugsteiler = bezugsteiler; Einheitspalte = einheitspalte; }
    public string Spalte { get; }
    public int Kategorie { get; }
    public string Bemessung { get; }
    public string Bezeichnung { get; }
    public string Kostenart { get; }
    public int Sortierung { get; }
    public string Bezugsspalte { get; }
    public double Bezugsteiler { get; }
    public string Einheitspalte { get; }
    }

    public sealed class Katalogkostengewerk        // Member of WindowsFormsApplication1
    {
    /// <summary>
    /// The list is stored as passed, not copied, so later changes to a mutable list behind it show
    /// through Felder.
    /// </summary>
    public Katalogkostengewerk(string katalog, string kopie, int komponentenId, System.Collections.Generic.IReadOnlyList<Katalogkostenfeld> felder) { Katalog = katalog; Kopie = kopie; KomponentenId = komponentenId; Felder = felder; }
    public string Katalog { get; }
    public string Kopie { get; }
    public int KomponentenId { get; }
    public System.Collections.Generic.IReadOnlyList<Katalogkostenfeld> Felder { get; }
    }
}
