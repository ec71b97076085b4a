/*
 * Matches import entries that carry a new designation to existing catalogue rows of the same kind,
 * and renames a matched row in place. The static constructor registers four rules in a table-keyed
 * registry, which Regel looks up. Zuordnen indexes the rows from Bestand by normalized designation
 * and, for each entry, keeps the IDs whose identifying fields all match as text or as numbers
 * within a tolerance; it then flags ambiguous results. Ersetzen renames one row, runs a caller
 * callback, and refreshes the row's checksum only if the checksum matched before the rename. The
 * rest of the file holds data classes for duplicate scans and import checks, plus builders for
 * side-by-side duplicate comparisons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
  /// <summary>
  /// Bezeichnungszuordnung: Eine Importdatei mit einer neuen Bezeichnung wird einem
  /// vorhandenen Bestandssatz *gleicher Art* zugeordnet. Die Zuordnung gilt nur, wenn die
  /// identifizierenden Felder des Aufbaus (Firma, Typ, Nennleistung, Volumen) übereinstimmen.
  /// Vergleichsform: kleingeschrieben, ohne Leerzeichen; Zahlenwerte mit Toleranz.
  /// </summary>
  public static class Bezeichnungszuordnung
  {
    /// <summary>
    /// Absolute tolerances used by Passt, which also adds a 1e-9 margin: 24.00 kW against 24.05 kW
    /// still matches, while 24.00 against 24.06 does not.
    /// </summary>
    public const double KESSEL_LEISTUNG_TOLERANZ_KW = 0.05;
    public const double SPEICHER_VOLUMEN_TOLERANZ_L = 0.5;
    public const double SOLAR_FLAECHE_TOLERANZ_M2 = 0.005;

    /// <summary>
    /// Built once in the static constructor; each rule bundles the table name, the read SQL, the
    /// rename SQL and the fields to compare.
    /// </summary>
    public static readonly Zuordnungsregel Heizkessel;
    public static readonly Zuordnungsregel Waermepumpe;
    public static readonly Zuordnungsregel Speicher;
    public static readonly Zuordnungsregel Solarkollektor;

    /// <summary>
    /// Keys are table names compared ignoring case; every access takes a lock because the public
    /// Anmelden can add or replace rules at any time.
    /// </summary>
    private static readonly Dictionary<string, Zuordnungsregel> REGELN;

    static Bezeichnungszuordnung()
    {
      // The read SQL has to return ID, Bezeichner and every comparison column, because Zuordnen
      // reads exactly those columns from each row.
      Heizkessel = new Zuordnungsregel("Tab_Heizkessel_STAMM",
        "SELECT ID, Bezeichner, Firma, Ptherm, Brennstoff, ReadOnly FROM Tab_Heizkessel_STAMM ORDER BY ID",
        "UPDATE Tab_Heizkessel_STAMM SET Bezeichner = ? WHERE ID = ?",
        new Zuordnungsfeld("Firma", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Ptherm", ZuordnungsVergleich.Zahl, KESSEL_LEISTUNG_TOLERANZ_KW),
        // Der Brennstoff ist ein numerischer Schlüssel — Zahlenvergleich.
        new Zuordnungsfeld("Brennstoff", ZuordnungsVergleich.Zahl));
      Waermepumpe = new Zuordnungsregel("Tab_WP_STAMM",
        "SELECT ID, Bezeichner, Firma, Typ, Nennleistung, Bauart, Aufstellung, ReadOnly FROM Tab_WP_STAMM ORDER BY ID",
        "UPDATE Tab_WP_STAMM SET Bezeichner = ? WHERE ID = ?",
        new Zuordnungsfeld("Firma", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Typ", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Nennleistung", ZuordnungsVergleich.Zahl, KESSEL_LEISTUNG_TOLERANZ_KW),
        new Zuordnungsfeld("Bauart", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Aufstellung", ZuordnungsVergleich.Text));
      Speicher = new Zuordnungsregel("Tab_Pufferspeicher_STAMM",
        "SELECT ID, Bezeichner, Hersteller, Speichertyp, Gesamtvolumen, ReadOnly FROM Tab_Pufferspeicher_STAMM ORDER BY ID",
        "UPDATE Tab_Pufferspeicher_STAMM SET Bezeichner = ? WHERE ID = ?",
        new Zuordnungsfeld("Hersteller", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Speichertyp", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Gesamtvolumen", ZuordnungsVergleich.Zahl, SPEICHER_VOLUMEN_TOLERANZ_L));
      Solarkollektor = new Zuordnungsregel("Tab_Solarkollektoren_STAMM",
        "SELECT ID, Bezeichner, Firma, Kollektortyp, Aperturflaeche, ReadOnly FROM Tab_Solarkollektoren_STAMM ORDER BY ID",
        "UPDATE Tab_Solarkollektoren_STAMM SET Bezeichner = ? WHERE ID = ?",
        new Zuordnungsfeld("Firma", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Kollektortyp", ZuordnungsVergleich.Text),
        new Zuordnungsfeld("Aperturflaeche", ZuordnungsVergleich.Zahl, SOLAR_FLAECHE_TOLERANZ_M2));

      // Must be assigned before the Anmelden calls below, since Anmelden locks on this instance.
      REGELN = new Dictionary<string, Zuordnungsregel>(StringComparer.OrdinalIgnoreCase);
      Anmelden(Heizkessel);
      Anmelden(Waermepumpe);
      Anmelden(Speicher);
      Anmelden(Solarkollektor);
    }

    public static void Anmelden(Zuordnungsregel regel)
    {
      if (regel == null) throw new ArgumentNullException("regel");
      // Registering a second rule for the same table, even with different casing, replaces the
      // first one.
      lock (REGELN) REGELN[regel.Tabelle] = regel;
    }

    /// <summary>Zuordnungsregel zu einer Katalogtabelle — null: keine Zuordnung eingerichtet.</summary>
    public static Zuordnungsregel Regel(string tabelle)
    {
      // A null or empty name returns null before the dictionary lookup, which would throw on a
      // null key.
      if (string.IsNullOrEmpty(tabelle)) return null;
      lock (REGELN)
      {
        Zuordnungsregel r;
        return REGELN.TryGetValue(tabelle, out r) ? r : null;
      }
    }

    /// <summary>
    /// Vergleichsform einer Bezeichnung: kleingeschrieben, ohne Leerzeichen; Zeichen außerhalb
    /// von ASCII werden zu '?'.
    /// </summary>
    public static string Vergleichsform(string name)
    {
      // Example: " Vitodens 200 " becomes "vitodens200". Every non-ASCII character maps to the
      // same '?', so names that differ only in such characters compare as equal.
      return new string((name ?? "").ToLowerInvariant().Where(c => !char.IsWhiteSpace(c))
        .Select(c => c < 128 ? c : '?').ToArray());
    }

    /// <summary>Vorhandene Sätze des Aufbaus als Tabelle (ID, Bezeichner, ReadOnly, Zuordnungsfelder).</summary>
    public static DataTable Bestand(Zuordnungsregel regel)
    {
      // The columns of the result follow regel.SqlLesen, which is what Zuordnen expects as its
      // bestand argument.
      return DataRepository.GetDataTable(regel.SqlLesen);
    }

    /// <summary>
    /// Ordnet die Bezeichnungsposten zu: je Posten die Bestandssätze mit der alten Bezeichnung, deren
    /// Zuordnungsfelder mit den Wertspalten der Datei übereinstimmen. zeilenfilter schließt Bestandssätze
    /// von der Zuordnung aus. Passen mehrere Sätze oder wird derselbe Satz verschiedenen neuen
    /// Bezeichnungen zugeordnet, ist der Treffer uneindeutig.
    /// </summary>
    public static List<Bezeichnungstreffer> Zuordnen(Zuordnungsregel regel, DataTable bestand,
      IEnumerable<Zuordnungsposten> posten, Func<DataRow, bool> zeilenfilter = null)
    {
      // Several rows can share one normalized designation, so each key holds a list; ordinal
      // comparison is enough because the keys are already normalized.
      Dictionary<string, List<DataRow>> nachBezeichnung = new Dictionary<string, List<DataRow>>(StringComparer.Ordinal);
      if (bestand != null)
        foreach (DataRow zeile in bestand.Rows)
        {
          // Rows rejected by the filter never become candidates for any entry.
          if (zeilenfilter != null && !zeilenfilter(zeile)) continue;
          string vergleich = Vergleichsform(Convert.ToString(zeile["Bezeichner"], CultureInfo.InvariantCulture));
          List<DataRow> liste;
          if (!nachBezeichnung.TryGetValue(vergleich, out liste))
            nachBezeichnung[vergleich] = liste = new List<DataRow>();
          liste.Add(zeile);
        }

      List<Bezeichnungstreffer> treffer = new List<Bezeichnungstreffer>();
      // A null sequence yields an empty list; otherwise each entry gets exactly one hit, in input
      // order, even when it is skipped below.
      foreach (Zuordnungsposten p in posten ?? Enumerable.Empty<Zuordnungsposten>())
      {
        Bezeichnungstreffer t = new Bezeichnungstreffer { Posten = p };
        treffer.Add(t);
        string alt = Vergleichsform(p.AlterName);
        string neu = Vergleichsform(p.NeuerName);
        List<DataRow> kandidaten;
        // Skipped entries keep no IDs and are not ambiguous: an empty old or new name, names that
        // differ only in case or spacing, or no row carrying the old name.
        if (alt.Length == 0 || neu.Length == 0 || alt == neu ||
            !nachBezeichnung.TryGetValue(alt, out kandidaten))
          continue;
        foreach (DataRow z in kandidaten)
          if (regel.Felder.All(f => Passt(f, z[f.Spalte], p.Werte.TryGetValue(f.Spalte, out var w) ? w : null)))
            t.Ids.Add(Convert.ToInt32(z["ID"], CultureInfo.InvariantCulture));
        // More than one matching row makes the hit ambiguous; zero rows leave it unambiguous but
        // empty.
        t.Uneindeutig = t.Ids.Count > 1;
      }

      // Derselbe Bestandssatz für verschiedene neue Bezeichnungen: keine eindeutige Zuordnung.
      foreach (IGrouping<int, Bezeichnungstreffer> gruppe in treffer.Where(t => t.Ids.Count == 1)
                                                                    .GroupBy(t => t.Ids[0]))
        if (gruppe.Select(t => Vergleichsform(t.Posten.NeuerName)).Distinct(StringComparer.Ordinal).Count() > 1)
          foreach (Bezeichnungstreffer t in gruppe) t.Uneindeutig = true;

      return treffer;
    }

    private static bool Passt(Zuordnungsfeld f, object bestand, object datei)
    {
      // Both sides are normalized first, so " Buderus" matches "buderus".
      if (f.Vergleich == ZuordnungsVergleich.Text)
        return string.Equals(Vergleichsform(Text(bestand)), Vergleichsform(Text(datei)), StringComparison.Ordinal);
      double? a = Zahl(bestand), b = Zahl(datei);
      // An unparsable value counts as missing: two missing values match, but one missing value
      // against a number does not.
      if (!a.HasValue || !b.HasValue) return !a.HasValue && !b.HasValue;
      return Math.Abs(a.Value - b.Value) <= f.Toleranz + 1e-9;
    }

    /// <summary>
    /// "Vorhanden ersetzen": Änderung der Bezeichnung an einem Bestandssatz desselben Aufbaus
    /// ohne Neuanlage. nachUmbenennen wird nach der Änderung aufgerufen; liefert es false, liefert
    /// auch Ersetzen false.
    /// </summary>
    public static bool Ersetzen(Zuordnungsregel regel, int id, string neuerName, Func<bool> nachUmbenennen = null)
    {
      // Invalid arguments return false without touching the database.
      if (regel == null || id <= 0 || string.IsNullOrWhiteSpace(neuerName)) return false;
      // Read before the rename so that only a checksum that was correct beforehand gets refreshed;
      // a stale checksum stays stale.
      bool stimmig = PruefsummeStimmt(regel.Tabelle, id);
      // The "?" placeholders are positional, so the parameters must stay in the order name, then
      // id, as in the SQL. The name is stored trimmed.
      if (!DataRepository.ExecuteSQL(regel.SqlUmbenennen,
            new DbParam("@name", neuerName.Trim()),
            new DbParam("@id", id)))
        return false;
      // A failing callback returns false after the rename has already been executed, and the
      // checksum refresh is then skipped.
      if (nachUmbenennen != null && !nachUmbenennen())
        return false;
      // Eine zuvor stimmige Prüfsumme wird der geänderten Zeile nachgeführt.
      if (stimmig)
        GeraetekostenEntfallSchema.PruefsummenNeuBilden(
          new Dictionary<string, List<long>> { [regel.Tabelle] = new List<long> { id } }, null);
      return true;
    }

    /// <summary>
    /// Stimmt die vorhandene Prüfsumme der Zeile mit der Neuberechnung über die Fachspalten überein?
    /// Ohne Katalog, Zeile oder Prüfsumme: false.
    /// </summary>
    internal static bool PruefsummeStimmt(string tabelle, int id)
    {
      // An unknown catalogue, or a table without the checksum columns, counts as not matching.
      Katalogtabelle katalog = Katalogfassung.Tabelle(tabelle);
      if (katalog == null || !Katalogfassung.SpaltenVorhanden(tabelle)) return false;
      List<string> fach = Katalogfassung.VorhandeneFachspalten(katalog);
      // Only the existing domain columns are read, so the recomputation sees the same columns that
      // the stored checksum is checked against.
      DataTable zeilen = DataRepository.GetDataTable("SELECT \"ID\", \"Katalog_Pruefsumme\", "
        + Katalogfassung.Spaltentext(fach) + " FROM \"" + tabelle + "\" WHERE \"ID\" = ?",
        new DbParam("@id", id));
      // A row without a stored checksum returns false, so Ersetzen never creates a checksum that
      // was not there before.
      if (zeilen == null || zeilen.Rows.Count == 0 || zeilen.Rows[0]["Katalog_Pruefsumme"] == DBNull.Value)
        return false;
      DataRow zeile = zeilen.Rows[0];
      // The stored and recomputed checksums must be equal character for character.
      return string.Equals(Convert.ToString(zeile["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
        Katalogfassung.PruefsummeDerZeile(katalog, fach, zeile, Katalogfassung.LeseOhneVorgang),
        StringComparison.Ordinal);
    }

    private static string Text(object v)
    {
      return v == null || v == DBNull.Value
        ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    private static double? Zahl(object v)
    {
      if (v == null || v == DBNull.Value) return null;
      string s = v as string;
      if (s != null)
      {
        double d;
        return ZahlText.Parsen(s.Trim(), out d) ? (double?)d : null;
      }
      try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); }
      catch { return null; }
    }
  }

  /// <summary>
  /// Gegenüberstellung zweier Sätze: je abweichende Spalte steht der Inhalt des einen neben dem
  /// des anderen.
  /// </summary>
  public sealed class Gegenueberstellung
  {
    /// <summary>
    /// Null names become empty strings and null rows become an empty array, so readers never see
    /// null.
    /// </summary>
    public Gegenueberstellung(int idA, string nameA, int idB, string nameB,
      IReadOnlyList<(string, string, string)> zeilen)
    {
      IdA = idA; NameA = nameA ?? ""; IdB = idB; NameB = nameB ?? "";
      Zeilen = zeilen ?? Array.Empty<(string, string, string)>();
    }

    public int IdA { get; }
    public string NameA { get; }
    public int IdB { get; }
    public string NameB { get; }
    /// <summary>Spalte, Inhalt von Satz A, Inhalt von Satz B.</summary>
    public IReadOnlyList<(string, string, string)> Zeilen { get; }
  }

  /// <summary>
  /// Gegenüberstellung der Sätze einer Dublettenprüfung.
  /// </summary>
  public static class DublettenBefundText
  {
    /// <summary>
    /// Bezeichnung und Vergleichsspalten eines Satzes.
    /// </summary>
    public static IReadOnlyList<(string, string)> Blatt(KatalogDefinition k, KatalogSatz satz)
    {
      // Returns an empty list for missing input. Otherwise the name column comes first, followed
      // by the comparison columns that DublettenPruefung chooses for the row's table.
      List<(string, string)> blatt = new List<(string, string)>();
      if (k == null || satz == null || satz.Zeile == null) return blatt;
      blatt.Add((k.NamensSpalte, Zelle(satz.Zeile, k.NamensSpalte)));
      foreach (string s in DublettenPruefung.VergleichsSpalten(k, satz.Zeile.Table))
        blatt.Add((s, Zelle(satz.Zeile, s)));
      return blatt;
    }

    /// <summary>
    /// Alle weiteren Sätze der Gruppe je gegenüber dem ersten.
    /// </summary>
    public static IReadOnlyList<Gegenueberstellung> Gruppe(KatalogDefinition k, DublettenGruppe g)
    {
      List<Gegenueberstellung> ausgabe = new List<Gegenueberstellung>();
      // Groups with fewer than two records give nothing. Each further record is compared only with
      // the first: a group of three gives the pairs 1–2 and 1–3, not 2–3.
      if (k == null || g == null || g.Saetze.Count < 2) return ausgabe;
      KatalogSatz erster = g.Saetze[0];
      for (int i = 1; i < g.Saetze.Count; i++)
      {
        KatalogSatz zweiter = g.Saetze[i];
        List<(string, string, string)> zeilen = new List<(string, string, string)>();
        foreach (string s in DublettenPruefung.AbweichendeSpalten(k, erster, zweiter))
          zeilen.Add((s, Zelle(erster.Zeile, s), Zelle(zweiter.Zeile, s)));
        ausgabe.Add(new Gegenueberstellung(erster.Id, erster.Name, zweiter.Id, zweiter.Name, zeilen));
      }
      return ausgabe;
    }

    private static string Zelle(DataRow r, string spalte)
    {
      // A missing row or column gives an empty cell; values are formatted with the current
      // culture, unlike the invariant culture used for matching.
      if (r == null || !r.Table.Columns.Contains(spalte)) return "";
      object v = r[spalte];
      return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
    }
  }

  /// <summary>
  /// Holds one catalogue row together with its name, normalized name, read-only flag and content
  /// hash.
  /// </summary>
  public class KatalogSatz
  {
    /// <summary>Satzschlüssel.</summary>
    public int Id;
    public string Name;
    public string NameNormalisiert;
    public bool ReadOnly;
    public string InhaltsHash;
    public DataRow Zeile;
  }

  public class DublettenGruppe
  {
    public List<KatalogSatz> Saetze = new List<KatalogSatz>();
    public string Schluesselwert;

    /// <summary>true, wenn die Sätze verschiedene normalisierte Namen tragen.</summary>
    public bool VerschiedeneNamen
    {
      get
      {
        // Every record is compared with the first; groups with zero or one record report false.
        for (int i = 1; i < Saetze.Count; i++)
          if (!string.Equals(Saetze[i].NameNormalisiert, Saetze[0].NameNormalisiert,
                             StringComparison.Ordinal)) return true;
        return false;
      }
    }
  }

  /// <summary>
  /// Collects the records and name and content groups of one catalogue scan, and an error text.
  /// </summary>
  public class ScanErgebnis
  {
    public KatalogDefinition Katalog;
    public List<KatalogSatz> Saetze = new List<KatalogSatz>();
    public List<DublettenGruppe> Namensgruppen = new List<DublettenGruppe>();
    public List<DublettenGruppe> Inhaltsgruppen = new List<DublettenGruppe>();
    public string Fehler;
  }

  public class ImportKandidat
  {
    public string Name;
    public object Tag;
    public Dictionary<string, IList<object[]>> Bloecke;
    /// <summary>
    /// Value keys are looked up ignoring case.
    /// </summary>
    public Dictionary<string, object> Werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    public string AlterName;
  }

  /// <summary>
  /// Holds the result of checking one import candidate against the stock rows: the existing match,
  /// name conflicts, differing columns and replaceable rows.
  /// </summary>
  public class ImportPruefung
  {
    public ImportKandidat Kandidat;
    public ImportBefund Befund;
    public KatalogSatz Vorhanden;
    public bool NameMehrfachInDb;
    public bool NameDoppeltInAuswahl;
    public List<string> AbweichendeSpalten = new List<string>();
    public List<KatalogSatz> Ersetzbar = new List<KatalogSatz>();
    public bool ZuordnungUneindeutig;
    public Zuordnungsregel Zuordnungsregel;
  }
}
