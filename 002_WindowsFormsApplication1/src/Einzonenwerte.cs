/*
 * Holds the ten single-zone fields as an immutable record and lets callers read or replace any one
 * of them through an Einzonenfeld key, so code can handle the fields generically. Mit returns a
 * changed copy and leaves the original as it was. Einzonenvorgabe bundles such values with an
 * identifier and origin flags. Einzonenposten pairs an old and a new value of one field to tell
 * whether it changes.
 */
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>Die zehn Felder des Einzoneneinschubs als Wert.</summary>
public sealed record Einzonenwerte(
  double? UAussenwand, double? UFenster, double? UDach, double? UGrund, double? USonstige,
  double? PsiFensterWand, double? PsiAussenwandKeller, double? PsiWandDach,
  double? Fensterdurchlassgrad, int? Bauart)
{
  /// <summary>
  /// An unlisted field gives null, the same as an unset field. The int Bauart is widened to double.
  /// </summary>
  public double? Wert(Einzonenfeld feld) => feld switch
  {
    Einzonenfeld.UAussenwand => UAussenwand,
    Einzonenfeld.UFenster => UFenster,
    Einzonenfeld.UDach => UDach,
    Einzonenfeld.UGrund => UGrund,
    Einzonenfeld.USonstige => USonstige,
    Einzonenfeld.PsiFensterWand => PsiFensterWand,
    Einzonenfeld.PsiAussenwandKeller => PsiAussenwandKeller,
    Einzonenfeld.PsiWandDach => PsiWandDach,
    Einzonenfeld.Fensterdurchlassgrad => Fensterdurchlassgrad,
    Einzonenfeld.Bauart => Bauart,
    _ => null
  };

  /// <summary>
  /// Bauart is rounded with the default Math.Round mode, so 2.5 becomes 2 and 3.5 becomes 4. Null
  /// clears the field.
  /// </summary>
  public Einzonenwerte Mit(Einzonenfeld feld, double? wert)
  {
    return feld switch
    {
      Einzonenfeld.UAussenwand => this with { UAussenwand = wert },
      Einzonenfeld.UFenster => this with { UFenster = wert },
      Einzonenfeld.UDach => this with { UDach = wert },
      Einzonenfeld.UGrund => this with { UGrund = wert },
      Einzonenfeld.USonstige => this with { USonstige = wert },
      Einzonenfeld.PsiFensterWand => this with { PsiFensterWand = wert },
      Einzonenfeld.PsiAussenwandKeller => this with { PsiAussenwandKeller = wert },
      Einzonenfeld.PsiWandDach => this with { PsiWandDach = wert },
      Einzonenfeld.Fensterdurchlassgrad => this with { Fensterdurchlassgrad = wert },
      Einzonenfeld.Bauart => this with { Bauart = wert.HasValue ? (int)System.Math.Round(wert.Value) : null },
      _ => this
    };
  }
}

/// <summary>Eine Vorgabe mit Kennung, Herkunft und den zehn Feldern.</summary>
public sealed record Einzonenvorgabe(string Kennung, bool AusStandard, bool Frei, int Katalogsaetze, Einzonenwerte Werte);

/// <summary>Ein Feld des Einzoneneinschubs mit altem und neuem Wert.</summary>
public sealed record Einzonenposten(Einzonenfeld Feld, double? Alt, double? Neu)
{
  /// <summary>
  /// Uses Einzonenvorgaben.Gleich, so whatever counts as equal there counts as no change here.
  /// </summary>
  public bool Aendert => !Einzonenvorgaben.Gleich(Alt, Neu);
}
