using System;
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>Nachschlagewerk für die Raumart.</summary>
internal static class Beheizungsvorgabe
{
  internal const string REGEL = "B7";
  internal const string MELDUNG = "IMP_GEB_PROT_BEHEIZUNG_VORGABE";

  internal enum Raumart
  {
    Unbekannt,
    Beheizt,
    Unbeheizt,
    Treppenhaus
  }

  /// <summary>
  ///   Nachschlagewerk der Raumart.  Die Zeilen werden in Reihenfolge geprueft, der erste Treffer zaehlt; innerhalb
  ///   einer Zeile zaehlt das erste Wort.  Verglichen wird im kleingeschriebenen Text, Umlaute ausgeschrieben, als
  ///   Teilzeichenfolge, damit zusammengesetzte Namen mitfallen.
  /// </summary>
  internal static readonly IReadOnlyList<(string[] Woerter, Raumart Art)> ZEILEN =
  [
    // Unbeheizt
    (["keller", "lager", "abstell", "technik", "heizraum", "heizungsraum", "hausanschluss", "waschkueche", "trockenraum", "trockenboden",
      "garage", "carport", "dachboden", "spitzboden", "speicher", "schacht", "basement", "cellar", "crawl", "storage", "store", "plant",
      "mechanical", "boiler", "laundry", "drying", "attic", "shaft"], Raumart.Unbeheizt),
    // Treppenhaus - beheizt, ausser im Mehrfamilienhaus
    (["treppenhaus", "treppe", "stairwell", "staircase", "stair"], Raumart.Treppenhaus),
    // Beheizt
    (["wohn", "schlaf", "kind", "arbeit", "kueche", "essen", "esszimmer", "essplatz", "essbereich", "bad", "dusch", "wc", "flur", "diele", "gang",
      "galerie", "living", "lounge", "bedroom", "sleep", "child", "kids", "nursery", "study", "office", "kitchen", "dining", "bath", "shower",
      "toilet", "corridor", "hallway", "hall", "gallery", "landing"], Raumart.Beheizt)
  ];

  /// <summary>Kleingeschrieben, getrimmt, Umlaute und ß ausgeschrieben.</summary>
  internal static string Normal(string text)
  {
    // A null text becomes empty, so Nachschlagen returns Unbekannt without matching.
    return (text ?? "").Trim().ToLowerInvariant().Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
  }

  /// <summary>Raumart und Trefferwort eines Textes nach dem Nachschlagewerk.</summary>
  internal static (Raumart Art, string Wort) Nachschlagen(string text)
  {
    var normal = Normal(text);
    if (normal.Length == 0)
    {
      return (Raumart.Unbekannt, null);
    }

    foreach (var (woerter, art) in ZEILEN)
    {
      foreach (var wort in woerter)
      {
        // Substring match, so "stair" also catches "staircase" and "hall" catches "hallway"; row
        // order matters, e.g. "heizungskeller" is unheated because the unheated row is checked
        // first.
        if (normal.Contains(wort, StringComparison.Ordinal))
        {
          return (art, wort);
        }
      }
    }

    return (Raumart.Unbekannt, null);
  }

  internal static (Raumart Art, string Wort) Nachschlagen(AbbildRaum r)
  {
    if (r == null)
    {
      return (Raumart.Unbekannt, null);
    }

    // Long name wins over name, name over room type; the first source giving a known kind decides,
    // later sources are not consulted.
    foreach (var quelle in new[] { r.Langname, r.Name, r.Raumtyp })
    {
      var (art, wort) = Nachschlagen(quelle);
      if (art != Raumart.Unbekannt)
      {
        return (art, wort);
      }
    }

    return (Raumart.Unbekannt, null);
  }

  /// <summary>
  ///   Wohnungsanzahl aus dem Gebaeudemodell.  `true` Mehrfamilienhaus (drei und mehr), `false` Einfamilienhaus,
  ///   `null` unklar.
  /// </summary>
  internal static bool? Mehrfamilienhaus(AbbildGebaeude g, string format)
  {
    var b = Raumprofilzuordnung.Gebaeudeart(g, r => r.Beheizt, format);
    if (b.Wohnprofil == null)
    {
      return null;
    }

    if (b.WohnprofilEindeutig)
    {
      return b.Wohnprofil == "MFH";
    }

    // Without a unique residential profile the kitchen count stands in for dwellings: 3 kitchens
    // gives true, 1 or 2 false, 0 or fewer null.
    return b.Kuechen <= 0 ? null : b.Kuechen > 2;
  }

  /// <summary>
  ///   Die vorzuschlagenden Zuweisungen (Raum, beheizt) dieses Gebaeudes - nur die Raume noch ohne Zustimmung.
  /// </summary>
  internal static IReadOnlyList<(AbbildRaum Raum, bool Beheizt, string Wort)> Zuweisungen(AbbildGebaeude g, string format)
  {
    var ergebnis = new List<(AbbildRaum, bool, string)>();
    if (g == null)
    {
      return ergebnis;
    }

    bool? mehrfamilienhaus = null;
    var geprueft = false;
    foreach (var r in g.Raeume)
    {
      // Only rooms whose heating is merely assumed get a suggestion; any other source is left
      // untouched.
      if (r.BeheiztQuelle != BeheiztQuelle.Annahme)
      {
        continue;
      }

      var (art, wort) = Nachschlagen(r);
      if (art == Raumart.Unbekannt)
      {
        continue;
      }

      // The dwelling check runs at most once per building and only when a staircase is found,
      // since it scans the whole model.
      if (art == Raumart.Treppenhaus && !geprueft)
      {
        mehrfamilienhaus = Mehrfamilienhaus(g, format);
        geprueft = true;
      }

      // Staircases count as heated unless the building is known to be a multi-dwelling house; an
      // unclear result (null) also yields heated. Operator precedence binds && before ||, so
      // Beheizt rooms are always heated.
      ergebnis.Add((r, art == Raumart.Beheizt || art == Raumart.Treppenhaus && mehrfamilienhaus != true, wort));
    }

    return ergebnis;
  }

  /// <summary>Vorgabehaken je Kennung.</summary>
  internal static IReadOnlyDictionary<string, (bool Beheizt, string Wort)> Vorgabehaken(AbbildGebaeude g, string format)
  {
    // Rooms with an empty or null Kennung are skipped; for a duplicate Kennung the last room wins.
    var haken = new Dictionary<string, (bool, string)>(StringComparer.Ordinal);
    foreach (var (r, beheizt, wort) in Zuweisungen(g, format))
    {
      if (!string.IsNullOrEmpty(r.Kennung))
      {
        haken[r.Kennung] = (beheizt, wort);
      }
    }

    return haken;
  }

  /// <summary>
  ///   Setzt die Vorgaben an den Raeumen, deren Beheizung nur angenommen ist, wenn die Verwendung des Gebaeudes aus
  ///   der Datei abgeleitet ist, und meldet die Anzahl als Hinweis.  Rueckgabe ist die Anzahl der gesetzten Raeume.
  /// </summary>
  internal static int Anwenden(AbbildGebaeude g, bool ifc, string format)
  {
    if (g == null || g.Raeume.Count == 0)
    {
      return 0;
    }

    // Nur bei aus der Datei abgeleiteter Verwendung
    var v = Gebaeudeverwendung.AusDatei(g, ifc);
    // Suggestions apply only when the usage was derived from the file and equals the value for
    // true; otherwise nothing is set and no notice is added.
    if (!v.Abgeleitet || v.Verwendung != Gebaeudeverwendung.Wert(true))
    {
      return 0;
    }

    var beheizt = 0;
    var unbeheizt = 0;
    foreach (var (r, behauptet, wort) in Zuweisungen(g, format))
    {
      r.Beheizt = behauptet;
      // Marking the source as Vorgabe removes the room from later runs, since Zuweisungen skips
      // every source other than Annahme.
      r.BeheiztQuelle = BeheiztQuelle.Vorgabe;
      r.Beheizungsregel = REGEL;
      r.Zustandsangabe = wort;
      if (behauptet)
      {
        beheizt++;
      }
      else
      {
        unbeheizt++;
      }
    }

    var anzahl = beheizt + unbeheizt;
    if (anzahl > 0)
    {
      // The notice carries total, heated and unheated counts as invariant-culture integers, e.g.
      // "5", "3", "2".
      g.Meldungen.Add(new PruefMeldung(PruefStufe.Hinweis, MELDUNG, Ganz(anzahl), Ganz(beheizt), Ganz(unbeheizt)));
    }

    return anzahl;
  }

  internal static void AnwendenAlle(GebaeudeAbbild abbild, bool ifc, string format)
  {
    if (abbild == null)
    {
      return;
    }

    foreach (var g in abbild.Gebaeude)
    {
      // Return counts are discarded; each building records its own notice.
      Anwenden(g, ifc, format);
    }
  }

  private static string Ganz(int n) => n.ToString(CultureInfo.InvariantCulture);
}
