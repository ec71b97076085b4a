using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Stellt die Energiebilanzen der Eingabevarianten je Energieform nebeneinander.
/// Eine Karte je Form — Wärme, Strom, Kälte — untereinander; die Formen werden
/// nicht zu einer Summe zusammengezogen. Je Variante eine Zeile mit Bedarf,
/// Bilanzposten und Bedarfsanteilen.
/// </summary>
public static class Bilanzvergleich
{
  /// <summary>Reihenfolge der Karten.</summary>
  public static readonly IReadOnlyList<string> FORMEN = new[] { "WAERME", "STROM", "KAELTE" };

  /// <summary>Stand-Reihen der Eingabevarianten ↔ Karten. Eine Reihe ohne Simulation erscheint als „nicht simuliert" statt mit Balken Null.</summary>
  public static List<BilanzvergleichForm> Aus(
    IReadOnlyList<VariantenDaten> staende,
    IReadOnlyList<string>? namen,
    bool englisch,
    CultureInfo kultur)
  {
    var karten = new List<BilanzvergleichForm>();
    if (staende == null || staende.Count == 0) return karten;
    kultur ??= CultureInfo.InvariantCulture;
    var bilds = Simulationsbildsprache.Bericht(englisch);

    // Variants without a result stay as null entries, so b[i] always lines up with staende[i].
    var b = staende.Select(v => v?.Ergebnis != null ? Standbilanz.Aus(v, bilds, null) : null).ToList();
    foreach (var form in FORMEN)
    {
      // Formen ohne Datenbild in keiner Reihe entfallen statt als leere Karte.
      if (!b.Any(b => b != null && b.Any(x => x.Form == form))) continue;
      var karte = new BilanzvergleichForm { Form = form, Titel = Titel(form, englisch) };
      for (var i = 0; i < staende.Count; i++)
      {
        var v = staende[i];
        // Names are matched by position. A missing or shorter list falls back to Anzeige, then to
        // an empty string.
        var name = namen != null && i < namen.Count ? namen[i] : v?.Anzeige;
        var e = b[i]?.FirstOrDefault(x => x.Form == form);
        var zeile = new BilanzvergleichZeile { Version = name ?? "", Simuliert = b[i] != null };
        if (e != null)
        {
          zeile.BedarfMwh = e.BedarfMwh;
          // Only finite positive amounts are kept. Zero, negative or NaN items never reach the
          // sums or the comparison.
          zeile.Posten.AddRange(e.Posten.Where(p => double.IsFinite(p.Mwh) && p.Mwh > 0));
          zeile.Bedarfsanteile.AddRange(e.Bedarfsanteile.Where(p => double.IsFinite(p.Mwh) && p.Mwh > 0));
        }
        // Unsimulated rows keep an empty SummeText.
        if (zeile.Simuliert) zeile.SummeText = zeile.SummeMwh.ToString("N2", kultur);
        karte.Zeilen.Add(zeile);
      }
      Abweichungen(karte, kultur);
      karten.Add(karte);
    }
    return karten;
  }

  /// <summary>Titel der Karte zur Energieform.</summary>
  public static string Titel(string form, bool englisch) =>
    EnergieflussAbbildung.Filtertext(form == "STROM"
      ? EnergieflussFilter.Strom : form == "KAELTE"
      ? EnergieflussFilter.Kaelte : EnergieflussFilter.Waerme, englisch);

  /// <summary>Abweichung gegen die erste Variante.</summary>
  static void Abweichungen(BilanzvergleichForm karte, CultureInfo kultur)
  {
    // With fewer than two rows, or an unsimulated first row, no row is flagged.
    if (karte.Zeilen.Count < 2) return;
    var bezug = karte.Zeilen[0];
    if (!bezug.Simuliert) return;
    // Vergleichsgröße ist der Aufbau, nicht die Summe: Bedarf und Posten je Schlüssel, auf zwei Stellen gerundet.
    string Vergleichstext(BilanzvergleichZeile z) => string.Join("|", new[] { "B=" + z.BedarfMwh.ToString("N2", kultur) }
      .Concat(z.Posten.GroupBy(p => p.Schluessel).OrderBy(g => g.Key, StringComparer.Ordinal)
        .Select(g => g.Key + "=" + g.Sum(p => p.Mwh).ToString("N2", kultur))));
    // The comparison string uses culture-formatted N2 values, such as "B=12.30|PV=4.00".
    // Differences below rounding count as equal, and ordinal key order makes item order
    // irrelevant.
    var bezugstext = Vergleichstext(bezug);
    for (var i = 1; i < karte.Zeilen.Count; i++)
    {
      var z = karte.Zeilen[i];
      if (!z.Simuliert) continue;
      // Unsimulated rows are skipped and keep WeichtAb false and an empty Abweichung.
      z.WeichtAb = Vergleichstext(z) != bezugstext;
      z.Abweichung = z.WeichtAb ? Energievergleich.Prozent(bezug.SummeMwh, z.SummeMwh, kultur) : "";
    }
  }

  /// <summary>
  /// Texte des Diagramms: ein Block je Karte, je Version eine Zeile mit Bedarf, Summe und
  /// Posten.
  /// </summary>
  public static string KiText(IReadOnlyList<BilanzvergleichForm>? karten, bool englisch, CultureInfo kultur)
  {
    kultur ??= CultureInfo.InvariantCulture;
    var sb = new System.Text.StringBuilder();
    foreach (var k in karten ?? Array.Empty<BilanzvergleichForm>())
    {
      sb.Append(k.Titel).Append(" [MWh/a]").AppendLine();
      foreach (var z in k.Zeilen)
        sb.Append("- ").AppendLine(Zeilentext(z, englisch, kultur));
    }
    return sb.ToString().TrimEnd();
  }

  /// <summary>Eine Zeile im selben Sinn wie das Diagramm.</summary>
  public static string Zeilentext(BilanzvergleichZeile z, bool englisch, CultureInfo kultur)
  {
    kultur ??= CultureInfo.InvariantCulture;
    if (!z.Simuliert) return z.Version + ": " + T("BK_LBL_NICHT_SIMULIERT", englisch);
    var posten = string.Join("; ", z.Posten.Select(p =>
      p.Name + " " + p.Mwh.ToString("N2", kultur) + (p.Ueberschuss ? " (" + T("BILANZ_UEBERSCHUSS", englisch) + ")" : ""))
      .Concat(z.Bedarfsanteile.Select(p =>
        p.Name + " " + p.Mwh.ToString("N2", kultur) + " (" + T("BILANZ_BEDARFSANTEIL", englisch) + ")")));
    // BILANZ_ZEILE takes five arguments: version, demand, sum, deviation in brackets or empty, and
    // items.
    return string.Format(kultur, T("BILANZ_ZEILE", englisch),
      z.Version, z.BedarfMwh.ToString("N2", kultur), z.SummeText,
      z.Abweichung.Length > 0 ? " (" + z.Abweichung + ")" : "", posten);
  }

  /// <summary>
  /// A missing resource returns the key itself instead of null.
  /// </summary>
  internal static string T(string schluessel, bool englisch) =>
    WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(
      schluessel, CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE")) ?? schluessel;
}
