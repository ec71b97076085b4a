using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Gibt an, welche Energiequellen beim Laden vorhanden sind.
/// </summary>
public sealed record Ladequellen(bool HatPv, bool HatBhkw)
{
  /// <summary>Alle Quellen vorhanden.</summary>
  public static Ladequellen Alle { get; } = new Ladequellen(true, true);
}

/// <summary>
/// Ergebnis des Speichervorgangs mit den festgestellten Ladebefunden.
/// </summary>
public sealed record Ladespeicherergebnis(
  bool Ok,
  IReadOnlyList<Ladebefund> Befunde,
  double? Summe = null,
  int IdStromverbraucher = 0);

/// <summary>
/// Vorschau der Ladung: Jahreswert, Fahrenergie je Woche, Wochengang und Ankünfte je Woche.
/// </summary>
public sealed record Ladevorschau(
  double JahressummeKwh,
  double FahrenergieJeWocheKwh,
  double[] WochengangSofortKw,
  int AnkuenfteJeWoche);
