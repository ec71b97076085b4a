/*
 * Holds derived heating-up figures as an immutable record with nullable properties set through
 * object initializers, plus a positional record for one row of a layer-build derivation. Zahlen
 * turns whichever numeric figures are set into name/value pairs, so callers iterate only the
 * figures that were actually filled in. The two records share no state and need no call order.
 */
using System.Collections.Generic;
using KiKern;


#nullable enable
#pragma warning disable CS8981
#pragma warning disable CS1591

namespace WindowsFormsApplication1 {
  /// <summary>Aufheizkennzahl-Herleitung.</summary>
  internal sealed record Aufheizkennzahlen
  {
    internal string AufheizZustand { get; init; }
    internal string AufheizBemessung { get; init; }
    internal string AufheizArt { get; init; }
    internal int? AufheizzeitManuellH { get; init; }
    internal double? AuslegungsheizlastKw { get; init; }
    internal double? AufheizzuschlagKw { get; init; }

    /// <summary>
    /// Each figure stays null until an initializer sets it, and a null figure is simply skipped by
    /// Zahlen.
    /// </summary>
    internal int? AufheizzeitMaxH { get; init; }
    internal double? AufheizAussenC { get; init; }
    internal double? AufheizLeistungKw { get; init; }
    internal string AufheizLeistungsquelle { get; init; }
    internal int? Aufheiztage { get; init; }
    internal int? AufheiztageBegrenzt { get; init; }
    internal int? AufheiztageUnerreichbar { get; init; }
    internal int? AufheiztageNachweisband { get; init; }
    internal int? AufheizstundenH { get; init; }
    internal int? AufheizzeitLaengsteH { get; init; }
    internal int? AufheizspruengeAus { get; init; }
    internal double? HeizleistungMaxStundenH { get; init; }
    internal int? AufheizAufschlagVerwendetH { get; init; }
    internal int? AufheizzeitBemessenH { get; init; }

    /// <summary>
    /// Lazily yields, on each enumeration, a pair keyed by the property name for each of the
    /// thirteen checked figures that has a value, with AuslegungsheizlastKw and AufheizzuschlagKw
    /// last; int values widen to double, so AufheiztageBegrenzt = 3 yields ("AufheiztageBegrenzt",
    /// 3.0). The strings, AufheizzeitManuellH, AufheizAufschlagVerwendetH and AufheizzeitBemessenH
    /// are never yielded, and an all-null record yields nothing.
    /// </summary>
    internal IEnumerable<KeyValuePair<string, double>> Zahlen()
    {
      if (AufheizzeitMaxH.HasValue) yield return Paar("AufheizzeitMaxH", AufheizzeitMaxH.Value);
      if (AufheizAussenC.HasValue) yield return Paar("AufheizAussenC", AufheizAussenC.Value);
      if (AufheizLeistungKw.HasValue) yield return Paar("AufheizLeistungKw", AufheizLeistungKw.Value);
      if (Aufheiztage.HasValue) yield return Paar("Aufheiztage", Aufheiztage.Value);
      if (AufheiztageBegrenzt.HasValue) yield return Paar("AufheiztageBegrenzt", AufheiztageBegrenzt.Value);
      if (AufheiztageUnerreichbar.HasValue) yield return Paar("AufheiztageUnerreichbar", AufheiztageUnerreichbar.Value);
      if (AufheiztageNachweisband.HasValue) yield return Paar("AufheiztageNachweisband", AufheiztageNachweisband.Value);
      if (AufheizstundenH.HasValue) yield return Paar("AufheizstundenH", AufheizstundenH.Value);
      if (AufheizzeitLaengsteH.HasValue) yield return Paar("AufheizzeitLaengsteH", AufheizzeitLaengsteH.Value);
      if (AufheizspruengeAus.HasValue) yield return Paar("AufheizspruengeAus", AufheizspruengeAus.Value);
      if (HeizleistungMaxStundenH.HasValue) yield return Paar("HeizleistungMaxStundenH", HeizleistungMaxStundenH.Value);
      if (AuslegungsheizlastKw.HasValue) yield return Paar("AuslegungsheizlastKw", AuslegungsheizlastKw.Value);
      if (AufheizzuschlagKw.HasValue) yield return Paar("AufheizzuschlagKw", AufheizzuschlagKw.Value);
    }
    /// <summary>
    /// Shared by every yield so each pair is built the same way from a name and a double.
    /// </summary>
    static KeyValuePair<string,double> Paar(string k,double v)=>new(k,v);
  }
}
#pragma warning restore CS1591
#pragma warning restore CS8981
#nullable restore

#nullable enable
#pragma warning disable CS8981
#pragma warning disable CS1591

namespace WindowsFormsApplication1 {
  /// <summary>
  /// Only Art and Wert must be given; the other members default to null, false or an empty Grund,
  /// and record equality compares all of them.
  /// </summary>
  public sealed record Aufbauherleitungszeile(Herleitungsart Art,double? Wert,int? Schicht=null,int? Abschnitt=null,
    double? Flaechenanteil=null,double? Dicke_M=null,double? Lambda_WmK=null,Schichtherkunft? Herkunft=null,bool Luftschicht=false,string Grund="");
}
#pragma warning restore CS1591
#pragma warning restore CS8981
#nullable restore
