using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Dialoge.Import;

/// <summary>Was die Importmaske beim Übernehmen eines Gebäudes meldet: die Wahl des Nutzers zu einem gelesenen Gebäude.</summary>
/// <param name="GebaeudeIndex">Das gewählte Gebäude der Datei (Stelle, ab 0).</param>
/// <param name="Baualtersklasse">Die gewählte Baualtersklasse; <c>null</c> ohne.</param>
/// <param name="Name">Der Name, unter dem das Gebäude angelegt wird.</param>
/// <param name="Uebersteuert">Je Zielfeld, ob der Nutzer den Haken anders als vorgeschlagen gesetzt hat.</param>
/// <param name="Zeilen">Die Feldzeilen der Maske, wie sie beim Übernehmen stehen.</param>
/// <param name="AlsZone">Ob die Bauteile als eigene Zone übernommen werden.</param>
/// <param name="Baustoffzuordnungen">Je Baustoffname der zugeordnete Katalogbaustoff; <c>null</c> für keinen.</param>
/// <param name="Zonenregel">Die Regel, nach der die Räume Zonen bilden.</param>
/// <param name="Restregel">Die Regel für die Räume, die keine Zonenregel trifft; <c>null</c>, wo die Zonenregel gilt.</param>
/// <param name="CadSollwert">Ob die Sollwerte aus der CAD-Datei gelten.</param>
/// <param name="Planschritte">Die Schritte der Zonenplanung; <c>null</c> ohne.</param>
/// <param name="Plangrundhaken">Die Haken, von denen die Zonenplanung ausging; <c>null</c> ohne Planung.</param>
/// <param name="Typwahl">Je Element der gewählte Typ; <c>null</c> ohne Wahl.</param>
/// <param name="KlasseGewaehlt">Ob der Nutzer die Baualtersklasse selbst gewählt hat.</param>
/// <param name="Aufbauwahl">Je Bauteil der gewählte Aufbau; <c>null</c> ohne Wahl.</param>
/// <param name="VerwendungWohnen">Ob das Gebäude als Wohngebäude gilt; <c>null</c>, solange die Frage offen ist.</param>
/// <param name="Aufbauaenderungen">Die Änderungen an Aufbauten; <c>null</c> ohne.</param>
/// <param name="ZonenDateisollwert">Die Zonen, deren Sollwert aus der Datei gilt; <c>null</c> ohne.</param>
public sealed record GebaeudeImportErgebnis(
    int GebaeudeIndex,
    int? Baualtersklasse,
    string Name,
    IReadOnlyDictionary<string, bool> Uebersteuert,
    IReadOnlyList<GebaeudeFeldzeileDaten> Zeilen,
    bool AlsZone,
    IReadOnlyDictionary<string, int?> Baustoffzuordnungen,
    string? Zonenregel,
    string? Restregel,
    bool CadSollwert,
    IReadOnlyList<GebaeudePlanschritt>? Planschritte,
    IReadOnlyDictionary<string, bool>? Plangrundhaken,
    IReadOnlyDictionary<string, string>? Typwahl,
    bool KlasseGewaehlt,
    IReadOnlyDictionary<string, int>? Aufbauwahl,
    bool? VerwendungWohnen,
    IReadOnlyList<AufbaubearbeitungDaten>? Aufbauaenderungen,
    IReadOnlyList<string>? ZonenDateisollwert);
