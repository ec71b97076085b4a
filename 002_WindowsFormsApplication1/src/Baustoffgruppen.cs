/*
 * Holds a fixed table of building-material groups and checks material values against it. Each
 * group has a display value, a resource key and three value bands: thermal conductivity, density
 * and heat capacity. Finden looks a group up by its trimmed display value, ignoring case. Hinweise
 * checks up to three values against the found group's bands and returns one localized message per
 * value that falls outside. Hinweis joins those messages into one text.
 */
namespace WindowsFormsApplication1
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using WindowsFormsApplication1.MyResource;

  public static class Baustoffgruppen
  {
    public const string SONSTIGE = "Sonstige";

    /// <summary>
    /// Arguments are min then max; every band in the table below depends on this order.
    /// </summary>
    private static Wertband B(double min, double max) { return new Wertband(min, max); }

    /// <summary>
    /// Bands in each entry run lambda, rho, cp, matching the constructor order. The Sonstige entry
    /// has no bands, so it is a known group but is never checked.
    /// </summary>
    public static readonly IReadOnlyList<Baustoffgruppe> Alle = new[]
    {
      new Baustoffgruppe("Mauerwerk", "BST_GRUPPE_MAUERWERK",
        B(0.06, 2.5), B(250, 2800), B(800, 1200)),
      new Baustoffgruppe("Beton", "BST_GRUPPE_BETON",
        B(0.1, 2.6), B(300, 2600), B(800, 1200)),
      new Baustoffgruppe("Estriche", "BST_GRUPPE_ESTRICHE",
        B(0.3, 1.8), B(1000, 2500), B(800, 1200)),
      new Baustoffgruppe("Putze und Mörtel", "BST_GRUPPE_PUTZE",
        B(0.05, 1.6), B(200, 2200), B(800, 1200)),
      new Baustoffgruppe("Dämmstoffe", "BST_GRUPPE_DAEMMSTOFFE",
        B(0.015, 0.1), B(8, 500), B(700, 2200)),
      new Baustoffgruppe("Holz und Holzwerkstoffe", "BST_GRUPPE_HOLZ",
        B(0.04, 0.3), B(100, 1200), B(1200, 2500)),
      new Baustoffgruppe("Platten", "BST_GRUPPE_PLATTEN",
        B(0.04, 0.8), B(150, 1600), B(800, 2000)),
      new Baustoffgruppe("Bodenbeläge", "BST_GRUPPE_BODENBELAEGE",
        B(0.04, 1.6), B(100, 2800), B(700, 2000)),
      new Baustoffgruppe("Abdichtungen", "BST_GRUPPE_ABDICHTUNGEN",
        B(0.1, 0.5), B(700, 1500), B(800, 2300)),
      new Baustoffgruppe("Metalle und Glas", "BST_GRUPPE_METALLE",
        B(0.5, 400), B(2000, 8000), B(350, 950)),
      new Baustoffgruppe("Erdreich", "BST_GRUPPE_ERDREICH",
        B(0.5, 3.5), B(1200, 2400), B(800, 2200)),
      new Baustoffgruppe(SONSTIGE, "BST_GRUPPE_SONSTIGE", null, null, null),
    };

    public static Baustoffgruppe? Finden(string? gruppe)
    {
      // Null, empty and whitespace-only input all end here with null.
      string? t = gruppe?.Trim();
      if (string.IsNullOrEmpty(t)) { return null; }
      foreach (Baustoffgruppe g in Alle)
      {
        if (string.Equals(g.Wert, t, StringComparison.OrdinalIgnoreCase)) { return g; }
      }
      return null;
    }

    /// <summary>Liegt der Wert unter einer Festgruppe der Norm?</summary>
    public static bool IstFest(string? gruppe)
    {
      return Finden(gruppe) is not null;
    }

    public static string Anzeigename(string? gruppe)
    {
      // An unknown group is returned unchanged, without trimming, and null becomes an empty
      // string.
      return Finden(gruppe)?.Anzeigename ?? (gruppe ?? "");
    }

    /// <summary>Prüft die Stoffwerte gegen die typischen Bereiche der Gruppe.</summary>
    public static IReadOnlyList<string> Hinweise(string? gruppe,
      double? lambda, double? rho, double? cp)
    {
      List<string> liste = new List<string>(3);
      CultureInfo c = CultureInfo.CurrentCulture;
      string g = gruppe?.Trim() ?? "";
      Baustoffgruppe? fest = Finden(g);
      // An unknown non-empty group yields one message that names the Sonstige group. An empty
      // group yields an empty list.
      if (fest is null)
      {
        if (g.Length > 0)
        { liste.Add(string.Format(c, Resource.BST_HINWEIS_GRUPPE_FREI, g, Anzeigename(SONSTIGE))); }
        return liste;
      }
      Pruefen(liste, c, fest, Resource.KFLT_SP_LAMBDA, lambda, fest.Lambda, "0.0##");
      Pruefen(liste, c, fest, Resource.KFLT_SP_RHO, rho, fest.Rho, "0");
      Pruefen(liste, c, fest, Resource.KFLT_SP_CP, cp, fest.Cp, "0");
      return liste;
    }

    public static string Hinweis(string? gruppe, double? lambda, double? rho, double? cp)
    {
      return string.Join(" ", Hinweise(gruppe, lambda, rho, cp));
    }

    private static void Pruefen(List<string> liste, CultureInfo c, Baustoffgruppe g,
      string feld, double? wert, Wertband? band, string format)
    {
      // A value is skipped if the group has no band, the value is missing or NaN, or the value
      // lies in the band. For example, Dämmstoffe with lambda 0.2 lies outside 0.015–0.1. All
      // numbers are formatted in the current culture.
      if (!band.HasValue || !wert.HasValue || double.IsNaN(wert.Value)
        || band.Value.Enthaelt(wert)) { return; }
      liste.Add(string.Format(c, Resource.BST_HINWEIS_BAND, feld,
        wert.Value.ToString(format, c), g.Anzeigename,
        band.Value.Min.ToString(format, c), band.Value.Max.ToString(format, c)));
    }
  }
}
