using System.Globalization;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Darstellungsdaten der Detailseite eines Wärmeerzeugers (die gesonderte Seite zum
/// <see cref="ErzeugerZeile"/>). Reine Darstellungsschicht: die Felder entstehen als
/// <c>(Bezeichnung, Wert)</c> und bleiben Text — die für Berechnungen (Volumenstrom,
/// Mindestvolumenstrom, Verlust) erforderlichen Zahlen enthält <see cref="Kennwerte"/>.
/// </summary>
/// <param name="Bezeichner">Anzeigename des Erzeugers (Bezeichner, ggf. Variante).</param>
/// <param name="Beschreibung">Beschreibung des Wärmeerzeugers, sofern vorhanden.</param>
/// <param name="Felder">Bezeichnung und heruntergebrochener Wert je Zeile.</param>
/// <param name="Schalter">Eigenschaftsname und Ja/Nein-Wert (Anlaufstrategie), sofern der Erzeuger eine hat.</param>
/// <param name="Kennwerte">
/// Die Zahlen, aus denen der Wärmepumpering seinen Pflichtteil und die Produkttypen herleitet;
/// <c>null</c>, wo der Erzeuger keine Kennwerte liefert.
/// </param>
public sealed record ErzeugerDetail(
    string Bezeichner,
    string Beschreibung,
    IReadOnlyList<(string Bezeichnung, string Wert)> Felder,
    (string Eigenschaft, bool Wert)? Schalter = null,
    ErzeugerKennwerte? Kennwerte = null)
{
    /// <summary>
    /// Ob ein Feldwert als Zahl gelesen werden kann — derselbe Maßstab wie im Konfigurations-
    /// formular (<c>WaermepumpeKonfigurationsWerte.IstZahl</c>), damit Detailseite und
    /// Konfigurationsformular aus einem Feldwert dasselbe machen.
    /// </summary>
    public static bool IstZahl(string wert)
    {
        // Blank or whitespace-only values are rejected before any parsing. The current culture is
        // tried first and the invariant culture second, so both "1,5" under a German culture and
        // "1.5" are accepted. NumberStyles.Any also admits thousands separators, currency symbols,
        // exponents and parentheses. A value like "1.500" therefore counts as a number whichever
        // culture reads it. Only the yes/no answer is used here, never the parsed value, so it
        // does not matter that the two cultures would read such a string as different numbers.
        return !string.IsNullOrWhiteSpace(wert)
               && (double.TryParse(wert, NumberStyles.Any, CultureInfo.CurrentCulture, out _)
                   || double.TryParse(wert, NumberStyles.Any, CultureInfo.InvariantCulture, out _));
    }
}

/// <summary>
/// Die berechnungsfähigen Kennwerte eines Wärmeerzeugers — Kopie der für den Wärmepumpering
/// maßgeblichen Felder, aus denen der Pflichtteil und die Produkttypen hergeleitet werden
/// (siehe FLOW.md §2.4).
/// </summary>
public sealed record ErzeugerKennwerte
{
    /// <summary>Wärmeleistung PthermKw [kW] — Nennung im Katalog; <c>null</c>, wo der Erzeuger keine hat.</summary>
    public double? PthermKw { get; init; }

    /// <summary>
    /// Elektrische Aufnahme PelKw [kW]. <c>0</c> ist erlaubt (FLOW.md §1.3); ob sie fehlt
    /// oder nicht lesbar ist, entscheidet der WP-Pflichtteil (§2.4).
    /// </summary>
    public double? PelKw { get; init; }

    /// <summary>Nennwärmeleistung LeistungKw [kW] — der Zähler des Mindestvolumenstroms.</summary>
    public double? LeistungKw { get; init; }

    /// <summary>Tankvolumen VolumenLiter [l] — eigene Quelle des Mindestvolumenstroms neben dem umgebenden Puffer.</summary>
    public double? VolumenLiter { get; init; }

    /// <summary>Speicherkapazität KapazitaetKwh [kWh] — Bedingung des Boiler-Produkttyps <c>T</c>.</summary>
    public double? KapazitaetKwh { get; init; }

    /// <summary>Modulleistung ModulleistungW [W] — Bedingung 4 des Photovoltaik-Produkttyps.</summary>
    public double? ModulleistungW { get; init; }
}

/// <summary>
/// Die für die Trägerwahl im Hinzufügen-Hintergrund vorgesehenen Daten (FLOW.md §3.1):
/// die zum Erzeuger verträglichen Energieträger und der nach den Vorgaben am meisten
/// vormerkende zulässige Eintrag. Den Pflichtteil (<see cref="ErzeugerKennwerte"/>) führt
/// der Erzeuger selbst mit der Detailseite mit.
/// </summary>
/// <param name="Energietraeger">Die zugelassenen Energieträger: Id (= Access-AutoWert) und Bezeichnung.</param>
/// <param name="VorwahlId">Id des Energieträgers mit der höchsten Vormerkung; <c>null</c>, wenn keiner gelesen werden kann.</param>
/// <param name="Meldung">Text bei leerer Auswahl (der Erzeuger ist mit keinem Energieträger verträglich).</param>
public sealed record TraegerVorbereitung(
    IReadOnlyList<(int Id, string Bezeichner)> Energietraeger,
    int? VorwahlId,
    string Meldung = "");

/// <summary>
/// Ergebnis der Einfüge-Aktion einer Hinzufügen-Übertragung (FLOW.md §3.4): den
/// übernommenen Erzeugereintrag und die Meldung, mit der die Abfrage (weitere oder nicht)
/// geschlossen wird.
/// </summary>
/// <param name="Zeile">Der nach dem Erzeuger und dem Energieträger eingefügte Eintrag.</param>
/// <param name="Meldung">
/// Was die Einfüge-Aktion vorgefunden hat und welcher Zugang bereinigt wird — leer, wenn
/// der Vorgang lückenlos verlief.
/// </param>
/// <param name="Fehler">
/// <c>true</c>, wenn die Anlage den Eintrag bereits mit der Erstbelegung angelegt hatte
/// (2008-X1-2). Eine solche Zeile trägt keinen Rückweg; die Abfrage bleibt geöffnet,
/// damit der EPOS-Bediener den Eintrag entfernt und den Vorgang mit nein beenden kann.
/// </param>
public sealed record AufnahmeErgebnis(
    ErzeugerZeile Zeile,
    string Meldung = "",
    bool Fehler = false);

/// <summary>
/// Anbindung eines im Katalog aufgenommenen Wärmepufferspeichers (FLOW.md §3.9): der
/// Vorlauf-Bezugserzeuger, der Rücklauf-Bezugserzeuger und die Schwellen für die Pufferwahl.
/// Das Anbindungs-Objekt (<see cref="Schichten.AnlagenschemaAnbindung"/>) mit den zugehörigen
/// Regeln besteht längst — diese Angabe nutzt es, statt eine zweite, abweichende Beziehung
/// aufzubauen. <c>null</c>-Vorlauf bedeutet: Vermerk am Wärmepufferspeicher bleibt, keine
/// Anbindung wird angelegt.
/// </summary>
/// <param name="Verwendung">Bezeichnung des Wärmepufferspeichers für den Vermerk in der Bezeichnung (→ Bezeichnung des Puffers).</param>
public sealed record Pufferangaben(
    int? Vorlauf,
    int? Ruecklauf,
    double? SchwelleEin,
    double? SchwelleAus,
    string Verwendung);
