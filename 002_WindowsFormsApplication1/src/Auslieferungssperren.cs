using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace WindowsFormsApplication1
{
  /// <summary>
  /// Die Auslieferungssperren: welche sperrbaren Entwicklerbereiche in der Auslieferung
  /// zurueckgehalten werden.
  ///
  /// Datei Auslieferungssperren.json neben der Auslieferungsvorlage
  /// (Dienste.Pfade.Auslieferungsvorlage) oder in Setup\Vorlage eines uebergeordneten Ordners.
  ///
  /// Ist die Datei unlesbar, gelten die Vorgaben der Bereiche (Entwicklerbereich.VorgabeGesperrt).
  /// </summary>
  public static class Auslieferungssperren
  {
    public const string DATEINAME = "Auslieferungssperren.json";
    public const int VERSION = 1;
    public const string KOMMENTAR = "Bereiche, die in der Auslieferung (noch) nicht vorliegen "
      + "sollen. Gepflegt über Entwicklung > „Auslieferung: Bereiche zurückhalten…“. "
      + "Schlüssel aus Entwicklerbereiche.Alle (Art Sperrbar).";

    /// <summary>
    /// A snapshot of one read of the file. Gelesen false means each area's default applies and
    /// Gesperrt is ignored.
    /// </summary>
    private sealed class Stand
    {
      public bool Gelesen;
      public string Pfad = "";
      /// <summary>
      /// Ordinal comparison, so keys match only with exact case.
      /// </summary>
      public HashSet<string> Gesperrt = new HashSet<string>(StringComparer.Ordinal);
      public List<string> Unbekannte = new List<string>();
    }

    private static readonly object _sperre = new object();
    private static Stand _stand;
    private static string _testpfad;

    /// <summary>Gesetzter Pfad zur Sperrdatei (statt der Suche); das Setzen verwirft den
    /// gelesenen Stand.</summary>
    public static string Testpfad
    {
      get { return _testpfad; }
      set
      {
        // Clearing the cache makes the next access read the new path rather than the previously
        // found file.
        lock (_sperre)
        {
          _testpfad = value;
          _stand = null;
        }
      }
    }

    /// <summary>Pfad der Sperrdatei. Lesen und Schreiben sehen dieselbe Datei.</summary>
    public static string Pfad
    {
      get { return Laden().Pfad; }
    }

    /// <summary>Gibt es die Datei mit einem lesbaren, erkannten Inhalt; sonst gelten die
    /// Vorgaben der Bereiche.</summary>
    public static bool DateiGelesen
    {
      get { return Laden().Gelesen; }
    }

    /// <summary>Schlüssel der Datei, die kein sperrbarer Bereich sind.</summary>
    public static IReadOnlyList<string> Unbekannte
    {
      // A copy, so callers cannot change the cached list.
      get { return Laden().Unbekannte.ToList(); }
    }

    /// <summary>Zurueckgehalten? Fuer Bereiche ohne Sperrart gibt es keine Sperre.</summary>
    public static bool Gesperrt(Entwicklerbereich bereich)
    {
      if (bereich == null || bereich.Art != Bereichsart.Sperrbar) { return false; }
      Stand stand = Laden();
      // A missing, unreadable or unrecognised file falls back to the area's own default.
      if (!stand.Gelesen) { return bereich.VorgabeGesperrt; }
      return stand.Gesperrt.Contains(bereich.Schluessel);
    }

    /// <summary>Schlüssel der Bereiche unter Entwicklerbereiche.Sperrbare, die
    /// zurueckgehalten werden.</summary>
    public static IReadOnlyList<string> GesperrteSchluessel()
    {
      // The result follows the order of Entwicklerbereiche.Sperrbare, not the file order.
      return Entwicklerbereiche.Sperrbare.Where(Gesperrt).Select(b => b.Schluessel).ToList();
    }

    /// <summary>Verwirft den gelesenen Stand; die Datei wird beim naechsten Zugriff neu
    /// gelesen.</summary>
    public static void NeuLaden()
    {
      lock (_sperre) { _stand = null; }
    }

    /// <summary>Schreibt die Datei; nur Schlüssel sperrbarer Bereiche sind erlaubt.</summary>
    public static bool Schreiben(IEnumerable<string> gesperrt, out string grund)
    {
      grund = "";
      // Null counts as an empty list, and duplicate keys collapse into one.
      HashSet<string> gewuenscht = new HashSet<string>(gesperrt ?? Enumerable.Empty<string>(), StringComparer.Ordinal);
      // One unknown or non-lockable key rejects the whole call, and nothing is written.
      List<string> fremde = gewuenscht.Where(k => Entwicklerbereiche.Finde(k)?.Art != Bereichsart.Sperrbar).ToList();
      if (fremde.Count > 0)
      {
        grund = string.Format(MyResource.Resource.AUSL_FEHLER_SCHLUESSEL, string.Join(", ", fremde));
        return false;
      }
      // Empty when no template path is known, so writing is refused rather than guessing a
      // location.
      string pfad = Pfad;
      if (string.IsNullOrEmpty(pfad))
      {
        grund = MyResource.Resource.AUSL_FEHLER_KEIN_ORT;
        return false;
      }
      // in der Reihenfolge von Entwicklerbereiche.Sperrbare
      List<string> sortiert = Entwicklerbereiche.Sperrbare.Select(b => b.Schluessel)
                                          .Where(gewuenscht.Contains).ToList();
      try
      {
        string ordner = Path.GetDirectoryName(pfad);
        // Testpfad may name a folder that does not exist yet.
        if (!string.IsNullOrEmpty(ordner)) { Directory.CreateDirectory(ordner); }
        // UTF-8 without a byte order mark.
        File.WriteAllText(pfad, Text(sortiert), new UTF8Encoding(false));
      }
      catch (Exception e)
      {
        grund = string.Format(MyResource.Resource.AUSL_FEHLER_SCHREIBEN, pfad, e.Message);
        return false;
      }
      // The next access rereads the written file, including its Unbekannte list.
      NeuLaden();
      return true;
    }

    /// <summary>Der Dateiinhalt: JSON mit Kommentar, Version und den gesperrten
    /// Schlüsseln, einer je Zeile.</summary>
    public static string Text(IEnumerable<string> gesperrt)
    {
      StringBuilder b = new StringBuilder();
      b.Append("{\n");
      // Uses the relaxed encoder so umlauts and typographic quotes stay readable. Keys on line 186
      // use default escaping.
      b.Append("  \"Kommentar\": ").Append(JsonSerializer.Serialize(KOMMENTAR, JsonOptionen)).Append(",\n");
      b.Append("  \"Version\": ").Append(VERSION).Append(",\n");
      b.Append("  \"Gesperrt\": [");
      List<string> eintraege = (gesperrt ?? Enumerable.Empty<string>()).ToList();
      for (int i = 0; i < eintraege.Count; i++)
      {
        b.Append(i == 0 ? "\n" : ",\n").Append("    ")
         .Append(JsonSerializer.Serialize(eintraege[i]));
      }
      // An empty list is written as "Gesperrt": [] on one line.
      b.Append(eintraege.Count > 0 ? "\n  ]\n" : "]\n");
      b.Append("}\n");
      return b.ToString();
    }

    private static readonly JsonSerializerOptions JsonOptionen = new JsonSerializerOptions
    {
      // Nicht-ASCII-Zeichen unmaskiert schreiben
      Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    /// <summary>
    /// The first check runs without the lock. The lock only guards the single read, so concurrent
    /// first calls share one Stand.
    /// </summary>
    private static Stand Laden()
    {
      // einmal lesen; NeuLaden verwirft den Stand
      Stand gelesen = _stand;
      if (gelesen != null) { return gelesen; }
      lock (_sperre)
      {
        // Testpfad takes precedence over the search.
        if (_stand == null) { _stand = Lesen(_testpfad ?? Suchen()); }
        return _stand;
      }
    }

    /// <summary>Sperrdatei neben der Auslieferungsvorlage; fehlt sie, Setup\Vorlage in den
    /// uebergeordneten Ordnern. Wird keine gefunden, ist das Ergebnis der (noch nicht
    /// vorhandene) Pfad neben der Vorlage.</summary>
    private static string Suchen()
    {
      string vorlage = "";
      try { vorlage = Dienste.Pfade?.Auslieferungsvorlage ?? ""; }
      catch { vorlage = ""; } // Pfade nicht verfuegbar -> Vorgaben
      // With no template, the empty path means defaults apply and Schreiben refuses.
      if (string.IsNullOrWhiteSpace(vorlage)) { return ""; }
      string ordner;
      try { ordner = Path.GetDirectoryName(vorlage) ?? ""; }
      catch { return ""; }
      if (ordner.Length == 0) { return ""; }
      string daNebenAn = Path.Combine(ordner, DATEINAME);
      try
      {
        if (File.Exists(daNebenAn)) { return daNebenAn; }
        DirectoryInfo hoch = new DirectoryInfo(ordner);
        // Checks the template folder and up to 7 parents, stopping early at the root where Parent
        // is null.
        for (int ebene = 0; ebene < AUFSTIEG_EBENEN && hoch != null; ebene++, hoch = hoch.Parent)
        {
          string datei = Path.Combine(hoch.FullName, "Setup", "Vorlage", DATEINAME);
          if (File.Exists(datei)) { return datei; }
        }
      }
      catch { } // Ordnerlesen scheitert -> wie fehlende Datei (Vorgaben gelten)
      // If nothing is found, the path beside the template is returned, so Schreiben creates the
      // file there.
      return daNebenAn;
    }

    private const int AUFSTIEG_EBENEN = 8;

    private static Stand Lesen(string pfad)
    {
      Stand stand = new Stand { Pfad = pfad ?? "" };
      if (string.IsNullOrEmpty(pfad)) { return stand; } // Vorgaben
      try
      {
        // A missing file is not logged and simply means defaults.
        if (!File.Exists(pfad)) { return stand; }
        // Tolerates comments and trailing commas in hand-edited files.
        JsonDocumentOptions optionen = new JsonDocumentOptions
        {
          CommentHandling = JsonCommentHandling.Skip,
          AllowTrailingCommas = true
        };
        using (JsonDocument dokument = JsonDocument.Parse(File.ReadAllText(pfad), optionen))
        {
          JsonElement wurzel = dokument.RootElement;
          // Version must be exactly 1. A non-integer such as 1.5 makes GetInt32 throw, and the
          // catch below then applies the defaults.
          if (wurzel.ValueKind != JsonValueKind.Object
              || !wurzel.TryGetProperty("Version", out JsonElement version)
              || version.ValueKind != JsonValueKind.Number || version.GetInt32() != VERSION
              || !wurzel.TryGetProperty("Gesperrt", out JsonElement gesperrt)
              || gesperrt.ValueKind != JsonValueKind.Array)
          {
            // unbekanntes Format -> Vorgaben
            Ausnahmeprotokoll.Vermerken("Auslieferungssperren: " + pfad
                                   + " hat kein lesbares Format (Version " + VERSION + "); "
                                   + "es gelten die Vorgaben der Bereiche.");
            return stand;
          }
          foreach (JsonElement eintrag in gesperrt.EnumerateArray())
          {
            // Strings are trimmed. Other values are kept as their JSON text, so 5 becomes "5" and
            // lands in Unbekannte.
            string schluessel = eintrag.ValueKind == JsonValueKind.String
                                  ? (eintrag.GetString() ?? "").Trim()
                                  : eintrag.ToString();
            if (Entwicklerbereiche.Finde(schluessel)?.Art == Bereichsart.Sperrbar)
            {
              stand.Gesperrt.Add(schluessel);
            }
            else
            {
              stand.Unbekannte.Add(schluessel);
            }
          }
          // Set even for an empty or all-unknown list. Then nothing is held back, and the defaults
          // no longer apply.
          stand.Gelesen = true; // Inhalt erkannt
          if (stand.Unbekannte.Count > 0)
          {
            Ausnahmeprotokoll.Vermerken("Auslieferungssperren: übergangen (kein sperrbarer "
                                   + "Bereich): " + string.Join(", ", stand.Unbekannte));
          }
        }
      }
      catch (Exception e)
      {
        // unlesbar: Vorgaben
        Ausnahmeprotokoll.Vermerken("Auslieferungssperren: " + pfad + " ist unlesbar (" + e.Message
                               + "); es gelten die Vorgaben der Bereiche.");
        // Partial results are discarded, so any exception leaves the state as if no file existed.
        stand.Gesperrt.Clear();
        stand.Unbekannte.Clear();
        stand.Gelesen = false;
      }
      return stand;
    }
  }
}
