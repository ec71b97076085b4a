/*
 * Holds every visible label of the year calendar as a settable property with a German default, so
 * a caller can replace any text before the calendar is shown. There is no logic here and no
 * property depends on another.
 */
namespace EPOS.UI.Bausteine;

/// <summary>Beschriftungen des Jahreskalenders.</summary>
public sealed class JahreskalenderTexte
{
  public string Titel { get; set; } = "Jahr auf einen Blick";

  /// <summary>Platzhalter {0}: der Wochentag des 1. Januar.</summary>
  public string Kopf { get; set; } = "Gemeinjahr · 1. Januar = {0} · 365 Tage";
  public string Groesse { get; set; } = "Größe";
  /// <summary>
  /// Brush labels, one for each of the five JahreskalenderPinsel values.
  /// </summary>
  public string Pinsel { get; set; } = "Pinsel";
  public string PinselFerien { get; set; } = "Ferien";
  public string PinselWieSonntag { get; set; } = "wie Sonntag";
  public string PinselWieSamstag { get; set; } = "wie Samstag";
  public string PinselAus { get; set; } = "„aus“";
  public string PinselWerktag { get; set; } = "Werktag (zurück)";
  /// <summary>
  /// Day-type names matching the JahreskalenderTagtyp values Werktag, Wochenendtag, Feiertag,
  /// Ferien, Ausnahme and AusserhalbSaison.
  /// </summary>
  public string Werktag { get; set; } = "Werktag";
  public string Wochenendtag { get; set; } = "Wochenendtag";
  public string Feiertag { get; set; } = "Feiertag";
  public string Ferien { get; set; } = "Ferien";
  public string Ausnahme { get; set; } = "Ausnahme";
  public string AusserhalbSaison { get; set; } = "außerhalb der Saison";
  /// <summary>
  /// Plural forms of the day types, used as legend entries.
  /// </summary>
  public string LegendeWerktage { get; set; } = "Werktage";
  public string LegendeWochenendtage { get; set; } = "Wochenendtage";
  public string LegendeFeiertage { get; set; } = "Feiertage";
  public string LegendeFerientage { get; set; } = "Ferientage";
  public string LegendeAusnahmen { get; set; } = "Ausnahmen";
  /// <summary>
  /// Label for days whose JahreskalenderTag has Brueckentag set.
  /// </summary>
  public string Brueckentag { get; set; } = "Brückentag (Vorschlag)";
  /// <summary>
  /// The literals are joined with +, so the default is still one constant string; it describes
  /// clicking, dragging, the arrow keys and Enter, hatching and the dashed border.
  /// </summary>
  public string Hinweis { get; set; } = "Klicken setzt den Pinsel auf einen Tag, " +
    "Ziehen über mehrere Tage legt einen Zeitraum an; " +
    "mit der Tastatur wählen die Pfeiltasten den Tag, Umschalt + Pfeil einen Bereich, " +
    "Enter setzt den Pinsel. Die Schraffur zeigt die Tage außerhalb der Saison der " +
    "gewählten Größe; gestrichelt umrandete Tage sind Brückentage zum Vorschlag.";
  public string GruppeGebaeude { get; set; } = "Gebäude, alle Größen";
  /// <summary>
  /// States which scope holidays and exceptions apply to; GeltungBedienung repeats the controls in
  /// short form.
  /// </summary>
  public string Geltung { get; set; } = "Ferien gehören dem Gebäude und gelten für " +
    "alle Größen und Zonen; Ausnahmen gelten nur für die gewählte Größe am gewählten Ort.";
  public string GeltungBedienung { get; set; } = "Klick setzt den Pinsel auf einen Tag, " +
    "Ziehen legt einen Zeitraum an; Pfeiltasten wählen, Umschalt + Pfeil spannt, Enter setzt.";
  public string Leer { get; set; } = "Kein Kalender zum Anzeigen.";
}
