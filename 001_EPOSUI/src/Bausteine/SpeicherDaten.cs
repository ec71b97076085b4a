/*
 * Plain data that a view reads to draw generator and storage tiles and their chips. ChipDaten is
 * immutable. The two tile classes expose public mutable fields whose defaults are empty strings
 * and empty lists, so a new tile has no null text or list.
 */
namespace EPOS.UI.Bausteine;


/// <summary>Text eines Chips mit Stil, Hinweis und Ziel.</summary>
public sealed record ChipDaten(string Text, ChipStil Stil = ChipStil.Neutral,
  string Hinweis = "", ChipZiel Ziel = ChipZiel.Keines);

/// <summary>Kachel eines Erzeugers im Bild: Bezeichner, Zustandssymbole und Chips.</summary>
public sealed class ErzeugerKachelDaten
{
  public string Schluessel = "";
  public string Rang = "";
  public string Titel = "";
  /// <summary>
  /// Left uninitialized, so it starts at the enum's zero value.
  /// </summary>
  public Kachelzustand Zustand;
  public bool Reihenfolge;
  public bool AufMoeglich;
  public bool AbMoeglich;
  public bool Umschaltbar;
  public bool Editierbar;
  public bool Aufgeklappt;
  public bool Hervorgehoben;
  public IReadOnlyList<ChipDaten> Chips = new List<ChipDaten>();
  public IReadOnlyList<ChipDaten> Detailchips = new List<ChipDaten>();
}

/// <summary>Kachel eines Speichers im Bild: Bezeichner, Zeilen, Chips und Text.</summary>
public sealed class SpeicherKachelDaten
{
  public int IdPuffer;
  public string Bezeichner = "";
  public string Verwendung = "";
  public string Schichtung = "";
  public string Volumen = "";
  public string Temperaturpaar = "";
  public string TemperaturpaarHinweis = "";
  public int LaderAnzahl;
  public int AbnehmerAnzahl;
  public IReadOnlyList<string> Detailzeilen = new List<string>();
  public string Schwellentext = "";
  /// <summary>
  /// Default thresholds: switch-on at 10, and both switch-off values at 95. No unit is set here.
  /// </summary>
  public double SchwelleEin = 10;
  public double SchwelleAusNachrang = 95;
  public double SchwelleAus = 95;
  public bool Verbundmitglied;
  public bool Hervorgehoben;
  /// <summary>
  /// Both stay empty unless a caller assigns a warning.
  /// </summary>
  public string Warnchip = "";
  public string Warnhinweis = "";
}
