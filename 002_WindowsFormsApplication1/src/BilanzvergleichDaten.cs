using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Eine Bilanzzeile je Eingabevariante und je Energieform.</summary>
public sealed class BilanzvergleichZeile
{
  public string Version = "";

  public double BedarfMwh;

  /// <summary>
  /// Aus overwrites this default, so a row is unsimulated only when its variant had no result.
  /// </summary>
  public bool Simuliert = true;
  public List<Bilanzposten> Posten = new();
  public List<Bilanzposten> Bedarfsanteile = new();
  public string SummeText = "";
  public string Abweichung = "";
  public bool WeichtAb;
  public double BedarfsanteileMwh => Bedarfsanteile.Sum(p => p.Mwh);
  /// <summary>
  /// Surplus items are left out here and counted only in UeberschussMwh. Example: demand 10, items
  /// 8, surplus 3 gives DeckungEndeMwh 10 and a card-scale contribution of 13.
  /// </summary>
  public double SummeMwh => Posten.Where(p => !p.Ueberschuss).Sum(p => p.Mwh);
  public double UeberschussMwh => Posten.Where(p => p.Ueberschuss).Sum(p => p.Mwh);

  /// <summary>Unterstes Band im Ausschnitt: der größere Wert aus Bedarf und Summe der Posten ohne Überschuss. Ein Überschuss liegt immer oberhalb.</summary>
  public double DeckungEndeMwh => Math.Max(BedarfMwh, SummeMwh);
}

/// <summary>Eine Karte im Bilanzvergleich: je Energieform eine, vertikal.</summary>
public sealed class BilanzvergleichForm
{
  public string Form = "";
  public string Titel = "";
  public List<BilanzvergleichZeile> Zeilen = new();

  /// <summary>Gemeinsamer Maßstab der Karte: das größte Ende aus Deckung und Überschuss über alle Zeilen.</summary>
  public double MassstabMwh => Zeilen.Count == 0 ? 0 : Zeilen.Max(z => z.DeckungEndeMwh + z.UeberschussMwh);

  /// <summary>
  /// True as soon as one row differs from the first.
  /// </summary>
  public bool WeichtAb => Zeilen.Any(z => z.WeichtAb);
}
