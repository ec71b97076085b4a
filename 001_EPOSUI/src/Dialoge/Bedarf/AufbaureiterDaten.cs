namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Bauteilstelle im aktuellen Projekt, die einen Katalog-Aufbau adressiert (Bauteil, Zone, Fläche —
/// für „Wo ist das verwendet?“).
/// </summary>
public sealed record VerwendungZeileDaten(int IdBauteil, string Zone, string Bauteil, double Flaeche);

/// <summary>
/// Verwendung eines Katalog-Aufbaus.<br/>
/// <paramref name="ImProjekt"/> = Bauteile im AKTUELLEN Projekt, die diesen Katalog-Aufbau adressieren;
/// <paramref name="FlaecheImProjekt"/> = deren Flächen-Summe.<br/>
/// <paramref name="AndereProjekte"/> = Anzahl ANDERER Projekte, die diesen Katalog-Aufbau ebenfalls benutzen;
/// <paramref name="BauteileAndererProjekte"/> = davon Bauteile dort; <paramref name="Katalogbauteile"/> = Bauteile,
/// die diesen Katalog-Eintrag insgesamt verwenden.
/// </summary>
public sealed record AufbauVerwendungDaten(
    IReadOnlyList<VerwendungZeileDaten> ImProjekt, double FlaecheImProjekt,
    int AndereProjekte, int BauteileAndererProjekte, int Katalogbauteile);

/// <param name="Katalog">Der Aufbau ist ein Katalog-Eintrag.</param>
/// <param name="Gesperrt">Bauteil ist nicht änderbar.</param>
/// <param name="Schlosstext">ℹ-Tooltip zum gesperrten Aufbau. Null ⇒ kein Tooltip.</param>
public sealed record AufbaureiterDaten(
    BauteilaufbauDaten Aufbau, bool Katalog, bool Gesperrt, string? Schlosstext,
    IReadOnlyList<HerleitungszeileDaten> Herleitung, IReadOnlyList<SchichtbildDaten> Schichtbild,
    double? U,
    string Grund, string Ampel, string Ampeltext,
    string Abgleich, string Daemmlage, double? Kapazitaet, double? KapazitaetRaumseitig,
    string? Randbedingung,
    AufbauVerwendungDaten Verwendung,
    MindestwaermeschutzDaten? Mindestwaermeschutz = null);
