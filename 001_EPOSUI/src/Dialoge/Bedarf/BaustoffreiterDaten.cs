namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Nicht editierbare Kennzahlen eines Baustoffeintrags.
/// </summary>
public sealed record BaustoffVerwendungDaten(
    int Katalogaufbauten,
    int Projektaufbauten,
    int Bauteile,
    int Katalogbauteile,
    int Projekte,
    int Namenszuordnungen,
    int Synonyme);

/// <summary>
/// Querverweis auf einen Bauteilaufbau.
/// </summary>
public sealed record BaustoffVerwendungZeileDaten(
    string Aufbau,
    int Schicht,
    int Bauteile);

/// <summary>
/// Gemeinsame Darstellung eines echten oder synthetischen Baustoffs.
/// </summary>
/// <param name="Id">Id des zugrunde liegenden Eintrags.</param>
/// <param name="Katalog">True, wenn der Eintrag im Stoff-Katalog liegt.</param>
/// <param name="Bezeichner">Anzeige- und GK-relevante textliche Kennung.</param>
/// <param name="Gruppe">Fest fuer den Baustoffreiter.</param>
/// <param name="Lambda">Wärmeleitfähigkeit in W/(m*K).</param>
/// <param name="Rho">Rohdichte in kg/m^3.</param>
/// <param name="Cp">Spezifische Wärmekapazität in J/(kg*K).</param>
/// <param name="Herkunft">Fachliche Herkunft: Vorhanden, Übernommen oder Neu.</param>
/// <param name="Quelle">Projektquelle: Global, Katalog oder Projekt.</param>
/// <param name="Quellkennung">Interne Kennung der Quelle.</param>
/// <param name="Synonyme">Zusätzliche Namensvarianten dieses Stoffs.</param>
/// <param name="Verwendung">Nicht editierbare Querverweiszähler.</param>
public sealed record BaustoffreiterDaten(
    int Id,
    bool Katalog,
    string Bezeichner,
    string Gruppe,
    double? Lambda,
    double? Rho,
    double? Cp,
    string Herkunft,
    string Quelle,
    string Quellkennung,
    IReadOnlyList<string> Synonyme,
    BaustoffVerwendungDaten Verwendung)
{
    /// <summary>
    /// True, wenn der Eintrag bearbeitet werden darf.
    /// </summary>
    public bool Bearbeitbar { get; init; }

    /// <summary>
    /// Lesbarer "Ist-Stoff ist Quelle-Ziel"-Schlosstext des Eintrags.
    /// </summary>
    public string Schlosstext { get; init; } = "";

    /// <summary>
    /// Visuelle Bedarfspraesentation: GRUEN, GRAU oder ROT.
    /// </summary>
    public string Ampel { get; init; } = "GRUEN";

    /// <summary>
    /// Schluesselwertzeichenfolgen, die der GK-Schluessel-Pruefer fuer diese Zeile sehen wuerde.
    /// </summary>
    public IReadOnlyList<string> Pruefhinweise { get; init; } = Array.Empty<string>();

    /// <summary>
    /// Katalogzeile des zugrunde liegenden Stoffs fuer den Baustoff-Dialog.
    /// </summary>
    public int? IdKatalogstoff { get; init; }

    /// <summary>
    /// Synonymdaten fuer den bearbeitbaren Baustoff-Dialog.
    /// </summary>
    public IReadOnlyList<SynonymDaten> Synonymzeilen { get; init; } = Array.Empty<SynonymDaten>();

    /// <summary>
    /// Baustoffklasse nach DIN 4108-6 (fest/mittel/leicht); leer wenn unbekannt.
    /// </summary>
    public string Klasse { get; init; } = "";

    /// <summary>
    /// Unterer Eckpunkt der mü-Verknüpfungslinie (Klassenmindestmü) oder null.
    /// </summary>
    public double? MueMin { get; init; }

    /// <summary>
    /// Oberer Eckpunkt der mü-Verknüpfungslinie (Klassenhöchstmü).
    /// </summary>
    public double? MueMax { get; init; }

    /// <summary>
    /// Querverweise auf Bauteilaufbauten, die den Baustoff verwenden.
    /// </summary>
    public IReadOnlyList<BaustoffVerwendungZeileDaten> Verwendungszeilen { get; init; } = Array.Empty<BaustoffVerwendungZeileDaten>();
}
