namespace WindowsFormsApplication1
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Globalization;
  using System.Linq;
  using WindowsFormsApplication1.MyResource;

  /// <summary>
  /// Gruppe, Klasse und Zusatzspalten der Bauteilkataloge (Tab_Bauteil(schicht))
  /// lesen und in ihre Prozeduren übernehmen.
  /// </summary>
  public static class Bauteilkatalog
  {
    /// <summary>Restgruppe: die Datei ordnet das Bauteil nicht ein.</summary>
    public const string GRUPPE_SONSTIGE = "SONSTIGE";

    /// <summary>
    /// All component types known to the catalogue; the three below are openings, which may be
    /// described by a U-value alone.
    /// </summary>
    public static readonly IReadOnlyList<string> BAUTEILARTEN = new string[]
    {
      "AUSSENWAND", "DACH", "BODENPLATTE", "FENSTER", "TUER", "INNENWAND",
      "DECKE", "VORHANGFASSADE", "SONSTIGES",
    };

    public static readonly IReadOnlyList<string> OEFFNUNGSARTEN = new string[]
    {
      "FENSTER", "VORHANGFASSADE", "TUER",
    };

    /// <summary>
    /// Default group and class per component type; a null class means the class comes only from
    /// KLASSE_AUS_TYPAUFBAU or stays open.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, (string Gruppe, string? Klasse)> AUS_BAUTEILART
      = new Dictionary<string, (string Gruppe, string? Klasse)>(StringComparer.Ordinal)
      {
        { "AUSSENWAND", ("WAENDE", "AUSSENWAND") },
        { "INNENWAND", ("WAENDE", "INNENWAND") },
        { "DECKE", ("DECKEN", null) },
        { "BODENPLATTE", ("DECKEN", "BODENPLATTE") },
        { "DACH", ("DAECHER", null) },
        { "FENSTER", ("OEFFNUNGEN", "FENSTER") },
        { "VORHANGFASSADE", ("OEFFNUNGEN", "VORHANGFASSADE") },
        { "TUER", ("OEFFNUNGEN", "TUER") },
        { "SONSTIGES", ("SONSTIGE", "SONSTIGES") },
      };

    /// <summary>Die Klasse kommt aus dem Typ, soweit der Typ die Bauteilart eindeutig benennt.</summary>
    public static readonly IReadOnlyDictionary<(string, string), string> KLASSE_AUS_TYPAUFBAU
      = new Dictionary<(string, string), string>
      {
        { ("DACH", "DA_STAHLBETON_GEDAEMMT"), "FLACHDACH" },
        { ("DACH", "DA_SPARRENDACH"), "STEILDACH" },
        { ("DECKE", "DE_STAHLBETON"), "GESCHOSSDECKE" },
        { ("DECKE", "DE_HOLZBALKEN"), "GESCHOSSDECKE" },
      };

    /// <summary>
    /// Keys are source codes from the import; every other code falls to the remainder group.
    /// </summary>
    public static readonly IReadOnlyDictionary<int, string> GRUPPE_AUS_QUELLCODE
      = new Dictionary<int, string>
      {
        { 2, "BETON" }, { 4, "MAUERWERK" }, { 5, "DAEMMSTOFFE" },
      };

    public const string SPALTE_SCHICHT_KURZTEXT = "Kurztext";
    public const string SPALTE_SCHICHT_LANGTEXT = "Langtext";

    /// <summary>Aus der Stoffgruppe der Norm die Katalog-Gruppe ableiten (Gruppen-Tabelle).</summary>
    public static string? GruppeAusStoffgruppe(string? stoffgruppe)
    {
      Baustoffgruppe? gruppe = Baustoffgruppen.Finden(stoffgruppe);
      // Takes the code from the resource key, e.g. "BST_GRUPPE_BETON" gives "BETON".
      return gruppe is null ? null : gruppe.Ressource.Substring("BST_GRUPPE_".Length);
    }

    /// <summary>Die Stoffgruppe aus einer Katalog-Gruppe.</summary>
    public static string? StoffgruppeAusGruppe(string? code)
    {
      // Reverse of GruppeAusStoffgruppe, matched exactly and case-sensitively on the resource key.
      return code is null ? null : Baustoffgruppen.Alle.FirstOrDefault(g => g.Ressource == "BST_GRUPPE_" + code)?.Wert;
    }

    /// <summary>Die Katalog-Gruppe aus einem Quellcode; ohne Zuordnung die Restgruppe.</summary>
    public static string GruppeAusQuellcode(int? code)
    {
      return code is not null && GRUPPE_AUS_QUELLCODE.TryGetValue(code.Value, out string? gruppe)
        ? gruppe : GRUPPE_SONSTIGE;
    }

    /// <summary>
    /// Die Katalog-Gruppe und Katalog-Klasse aus Bauteilart und Normweg-Typ.
    /// </summary>
    public static (string? Gruppe, string? Klasse) GliederungAusBauteilart(string? bauteilart, string? typaufbau)
    {
      // Unknown or null component types give neither group nor class.
      if (bauteilart is null || !AUS_BAUTEILART.TryGetValue(bauteilart, out (string Gruppe, string? Klasse) grundhaltung))
      { return (null, null); }
      // A type found for this component type overrides only the class; the group always stays the
      // component type's default.
      return KLASSE_AUS_TYPAUFBAU.TryGetValue((bauteilart, typaufbau ?? ""), out string? klasse)
        ? (grundhaltung.Gruppe, klasse) : grundhaltung;
    }

    /// <summary>Die Katalog-Gruppe zu einer Baustoffklasse (ordnender Eintrag der Klassen-Tabelle).</summary>
    public static string? GruppeDerBaustoffklasse(string? klasse)
    {
      // If nothing matches, FirstOrDefault returns the default tuple, whose Gruppe is null, which
      // callers read as "unknown class".
      return BauteilkatalogSchema.BAUSTOFF_KLASSEN.FirstOrDefault(k => k.Klasse == klasse).Gruppe;
    }

    /// <summary>Die Katalog-Gruppe zu einer Aufbauklasse (ordnender Eintrag der Klassen-Tabelle).</summary>
    public static string? GruppeDerAufbauklasse(string? klasse)
    {
      return BauteilkatalogSchema.AUFBAU_KLASSEN.FirstOrDefault(k => k.Klasse == klasse).Gruppe;
    }

    /// <summary>Die fachliche Dreistufigkeit der Zeile: Code, passende Gruppe, keine fremde Klasse.</summary>
    public static string? GliederungPruefen(bool baustoff, string? gruppe, string? klasse)
    {
      // Order of checks: unknown group, then unknown class, then a class belonging to another
      // group; the first message found is returned, null means consistent.
      IReadOnlyList<string> gruppen = baustoff ? BauteilkatalogSchema.BAUSTOFF_GRUPPEN
        : BauteilkatalogSchema.AUFBAU_GRUPPEN;
      if (gruppe is not null && !gruppen.Contains(gruppe))
      { return string.Format(CultureInfo.CurrentCulture, Resource.BKGR_GRUPPE_UNBEKANNT, gruppe); }
      // A missing class is allowed, even without a group.
      if (klasse is null) { return null; }
      string? hoeher = baustoff ? GruppeDerBaustoffklasse(klasse) : GruppeDerAufbauklasse(klasse);
      if (hoeher is null)
      { return string.Format(CultureInfo.CurrentCulture, Resource.BKGR_KLASSE_UNBEKANNT, klasse); }
      if (gruppe is not null && gruppe != hoeher)
      { return string.Format(CultureInfo.CurrentCulture, Resource.BKGR_KLASSE_GEHOERT_ZU, klasse, hoeher); }
      return null;
    }

    /// <summary>
    /// True, wenn für den Aufbau ein Grund vorliegt, der ihn für das Verfahren ungeeignet macht.
    /// </summary>
    public static bool MeistUngeeignet(BauteilaufbauModel m)
    {
      return UngeeignetGrund(m) is not null;
    }

    /// <summary>
    /// Der Grund, aus dem der Aufbau für das Verfahren ungeeignet ist; null, wenn er geeignet ist.
    /// </summary>
    public static string? UngeeignetGrund(BauteilaufbauModel m)
    {
      return UngeeignetBefund(m).Text;
    }

    /// <summary>
    /// Der Befund zur Eignung des Aufbaus mit Grund, betroffener Schicht (Ordnungszahl) und Text.
    /// </summary>
    public static Ungeeignetbefund UngeeignetBefund(BauteilaufbauModel m)
    {
      if (m is null)
      { return new Ungeeignetbefund(Ungeeignetgrund.OhneSchicht, null, Resource.BKAT_GRUND_OHNE_SCHICHT); }
      // Null entries are dropped before indexing, so the layer numbers below count only real
      // layers.
      List<BauteilschichtModel> schichten = (m.Schichten ?? new List<BauteilschichtModel>())
        .Where(s => s is not null).ToList();

      // Schichten in entfallenden Hinterlüftungsabschnitten zählen nicht.
      IReadOnlyList<bool> abschnitte = Aufbaunormweg.Hinterlueftung(m).Entfaellt;

      // Jede übrige Schicht außer einer Luftschicht braucht eine Wärmeleitfähigkeit oder einen
      // Widerstand aus der Quelle.
      for (int i = 0; i < schichten.Count; i++)
      {
        // The layer list and the section flags are indexed alike, so both must have the same order
        // and length; air layers need no conductivity.
        if (abschnitte[i] || schichten[i].IstLuftschicht) { continue; }
        double? lambda = schichten[i].Lambda;
        // A missing, zero or negative lambda fails only if there is also no resistance from the
        // source.
        if (!(lambda > 0) && !Aufbaunormweg.RAusQuelle(schichten[i], out _))
        {
          // The message depends on whether the layer has no value at all or lacks only lambda; the
          // number reported is 1-based.
          return Aufbauherleitung.OhneKennwert(schichten[i])
            ? new Ungeeignetbefund(Ungeeignetgrund.SchichtOhneKennwert, i + 1,
              string.Format(CultureInfo.CurrentCulture, Resource.BKAT_GRUND_SCHICHT_OHNE_KENNWERT, i + 1))
            : new Ungeeignetbefund(Ungeeignetgrund.SchichtOhneLambda, i + 1,
              string.Format(CultureInfo.CurrentCulture, Resource.BKAT_GRUND_SCHICHT_OHNE_LAMBDA, i + 1));
        }
      }

      // Jede Schicht muss innerhalb der Bänder des Verfahrens liegen.
      string namenschor = string.IsNullOrWhiteSpace(m.Bezeichner) ? Resource.BTA_WER_AUFBAU : m.Bezeichner.Trim();
      for (int i = 0; i < schichten.Count; i++)
      {
        // Layers that cannot be turned into a calculation layer are skipped here rather than
        // reported; the first check already covers missing values.
        if (abschnitte[i]) { continue; }
        if (!BauteilaufbauCtrl.SchichtAusModell(schichten[i], i + 1, out Schicht schicht, out _)) { continue; }
        string? befund = Bauteilreduktion.SchichtBefund(schicht, namenschor, i + 1);
        if (befund is not null)
        { return new Ungeeignetbefund(Ungeeignetgrund.AusserhalbBand, i + 1, befund); }
      }

      // An opening with no layers is suitable only when a U-value from the source is present; any
      // other component with no layers is unsuitable.
      if (schichten.Count > 0) { return Ungeeignetbefund.Geeignet; }
      bool oeffnung = m.Bauteilart is not null && OEFFNUNGSARTEN.Contains(m.Bauteilart);
      if (oeffnung && Zahl(m.Zusatz, "U_Quelle") is not null) { return Ungeeignetbefund.Geeignet; }
      return oeffnung
        ? new Ungeeignetbefund(Ungeeignetgrund.OeffnungOhneU, null, Resource.BKAT_GRUND_OEFFNUNG_OHNE_U)
        : new Ungeeignetbefund(Ungeeignetgrund.OhneSchicht, null, Resource.BKAT_GRUND_OHNE_SCHICHT);
    }

    /// <summary>
    /// Der Aufbau hat keine Schichten, aber einen Wärmedurchgangskoeffizienten aus der Quelle.
    /// </summary>
    public static bool NurU(BauteilaufbauModel m)
    {
      // Null layer entries count as none, matching the filtering in UngeeignetBefund.
      return m is not null && (m.Schichten is null || m.Schichten.All(s => s is null))
        && Zahl(m.Zusatz, "U_Quelle") is not null;
    }

    // ============================================================
    //  Auswahllisten
    // ============================================================

    /// <summary>Alle Katalog-Gruppen des Baustoff- bzw. Aufbau-Kataloges, geordnet.</summary>
    public static IReadOnlyList<string> Gruppen(bool baustoff)
    {
      return baustoff ? BauteilkatalogSchema.BAUSTOFF_GRUPPEN : BauteilkatalogSchema.AUFBAU_GRUPPEN;
    }

    /// <summary>Die Katalog-Klassen einer Gruppe, geordnet.</summary>
    public static IReadOnlyList<string> Klassen(bool baustoff, string? gruppe)
    {
      // Without a group there are no classes to offer.
      return string.IsNullOrEmpty(gruppe)
        ? Array.Empty<string>()
        : (baustoff ? BauteilkatalogSchema.BAUSTOFF_KLASSEN : BauteilkatalogSchema.AUFBAU_KLASSEN)
          .Where(k => k.Gruppe == gruppe).Select(k => k.Klasse).ToList();
    }

    /// <summary>Der angezeigte Name der Gruppe; ohne Schlüssel der Code.</summary>
    public static string GruppeText(bool baustoff, string code)
    {
      return Anzeige((baustoff ? "BST_GRUPPE_" : "BKAT_BTA_GRUPPE_") + code, code);
    }

    /// <summary>Der angezeigte Name der Klasse; ohne Schlüssel der Code.</summary>
    public static string KlasseText(bool baustoff, string code)
    {
      return Anzeige((baustoff ? "BKAT_BST_KLASSE_" : "BKAT_BTA_KLASSE_") + code, code);
    }

    /// <summary>
    /// The resource text for the key, in Resource.Culture; if it is missing or empty, the raw code
    /// is shown.
    /// </summary>
    private static string Anzeige(string schluessel, string code)
    {
      if (string.IsNullOrEmpty(code)) { return ""; }
      string? text = Resource.ResourceManager.GetString(schluessel, Resource.Culture);
      return string.IsNullOrEmpty(text) ? code : text;
    }

    // ============================================================
    //  Spaltenverzeichnis der ermittelten Zusatzspalten
    // ============================================================

    /// <summary>Die Zusatzspalten einer Tabelle: ohne Schlüsselspalte, Kennzeichen und Verweise.</summary>
    public static IReadOnlyList<BauteilkatalogSchema.Spalte> Zusatzspalten(string tabelle)
    {
      // The key column stays among the extra columns only for layer tables; flag and reference
      // columns are always left out.
      return Spalten(tabelle)
        .Where(s => s.Art != BauteilkatalogSchema.Spaltenart.Code
          || IstSchicht(tabelle))
        .Where(s => s.Art != BauteilkatalogSchema.Spaltenart.Kennzeichen)
        .Where(s => s.Art != BauteilkatalogSchema.Spaltenart.Verweis).ToList();
    }

    /// <summary>
    /// Die Spalten einer Tabelle -- an einem Ort, damit Lesen, Schreiben und Kopieren dieselbe
    /// Menge meinen. Der Bauteilaufbau ergänzt die Abschnitts- und die Strahlungsspalten,
    /// soweit sie lesbar sind.
    /// </summary>
    public static IReadOnlyList<BauteilkatalogSchema.Spalte> Spalten(string tabelle)
    {
      IReadOnlyList<BauteilkatalogSchema.Spalte> spalten = BauteilkatalogSchema.SpaltenVon(tabelle);
      // Section and radiation columns are added only if the database can read them; radiation
      // columns only together with section columns.
      if ((tabelle == "Tab_Bauteilaufbau" || tabelle == "Tab_Bauteilaufbau_STAMM")
        && BauteilkatalogAbschnittSchema.Lesbar())
      {
        IEnumerable<BauteilkatalogSchema.Spalte> ergebnis = spalten.Concat(BauteilkatalogAbschnittSchema.AUFBAU_SPALTEN);
        if (BauteilStrahlungSchema.Lesbar())
        { ergebnis = ergebnis.Concat(BauteilStrahlungSchema.SPALTEN); }
        return ergebnis.ToList();
      }
      return spalten;
    }

    private static bool IstSchicht(string tabelle)
    {
      return tabelle == "Tab_Bauteilschicht" || tabelle == "Tab_Bauteilschicht_STAMM";
    }

    /// <summary>Die Zusatzspalten der Zeile, in der Reihenfolge der Tabelle; null sind leere Zellen.</summary>
    public static Dictionary<string, object?> ZusatzLesen(DataRow? r, string tabelle)
    {
      // Ordinal keys, so column names must match exactly; columns absent from the row's table are
      // left out rather than set to null.
      Dictionary<string, object?> zusatz = new Dictionary<string, object?>(StringComparer.Ordinal);
      if (r is null) { return zusatz; }
      foreach (BauteilkatalogSchema.Spalte s in Zusatzspalten(tabelle))
      {
        if (r.Table.Columns.Contains(s.Name))
        { zusatz[s.Name] = r[s.Name] == System.DBNull.Value ? null : r[s.Name]; }
      }
      return zusatz;
    }

    /// <summary>Ein Text aus den Zusatzspalten; Leerzeichen sind kein Wert.</summary>
    public static string? Text(IReadOnlyDictionary<string, object?>? zusatz, string spalte)
    {
      if (zusatz is null || !zusatz.TryGetValue(spalte, out object? wert) || wert is null || wert == System.DBNull.Value)
      { return null; }
      // Invariant culture so numbers read back the same way regardless of user settings.
      string? t = Convert.ToString(wert, CultureInfo.InvariantCulture);
      return t is null || t.Trim().Length == 0 ? null : t.Trim();
    }

    /// <summary>Ein manuell vergebener Name aus der Importdatei; ohne Angabe unverändert.</summary>
    public static string? SchichtnameAusDatei(IReadOnlyDictionary<string, object?>? zusatz)
    {
      return Text(zusatz, SPALTE_SCHICHT_KURZTEXT) ?? Text(zusatz, SPALTE_SCHICHT_LANGTEXT);
    }

    /// <summary>Eine Zahlenspalte; ohne Wert null.</summary>
    public static double? Zahl(IReadOnlyDictionary<string, object?>? zusatz, string spalte)
    {
      if (zusatz is null || !zusatz.TryGetValue(spalte, out object? wert) || wert is null || wert == System.DBNull.Value)
      { return null; }
      // Throws if the stored value is not numeric.
      return Convert.ToDouble(wert, CultureInfo.InvariantCulture);
    }

    // ============================================================
    //  Lesen und Schreiben gegen die gewählte Tabelle
    // ============================================================

    /// <summary>
    /// Aufbau-Datensatz schreiben: Gruppe und Klasse (nicht bei Schichttabellen), das
    /// Ungeeignet-Kennzeichen, soweit angegeben, und die Zusatzspalten.
    /// </summary>
    internal static void Schreiben(DbVorgang v, string tabelle, long id,
      string gruppe, string klasse, bool? ungeeignet,
      IReadOnlyDictionary<string, object?>? zusatz, bool lesbar)
    {
      // Without read access nothing is written at all.
      if (!lesbar) { return; }
      List<string> feld = new List<string>();
      List<DbParam> p = new List<DbParam>();
      if (!IstSchicht(tabelle))
      {
        // Empty or whitespace group and class are written as NULL.
        feld.Add("\"Gruppe_Code\" = ?"); p.Add(Textwert("@g", gruppe));
        feld.Add("\"Klasse_Code\" = ?"); p.Add(Textwert("@k", klasse));
      }
      if (ungeeignet.HasValue)
      {
        feld.Add("\"Simulation_Ungeeignet\" = ?"); p.Add(new DbParam("@u", ungeeignet.Value ? 1 : 0));
      }
      // Every extra column is written; columns missing from the dictionary are cleared to NULL, so
      // the caller passes the full set.
      foreach (BauteilkatalogSchema.Spalte s in Zusatzspalten(tabelle))
      {
        feld.Add("\"" + s.Name + "\" = ?");
        object? w = zusatz is not null && zusatz.TryGetValue(s.Name, out object? f) ? f : null;
        p.Add(new DbParam("@" + s.Name, w ?? System.DBNull.Value));
      }
      if (feld.Count == 0) { return; }
      // The ID parameter goes last because the placeholders are positional and the WHERE clause
      // comes after SET.
      p.Add(new DbParam("@id", id));
      v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", feld) + " WHERE \"ID\" = ?", p.ToArray());
    }

    /// <summary>
    /// Die Katalogspalten eines Aufbau-Datensatzes in einen anderen der Datenbank kopieren.
    /// </summary>
    internal static void Uebertragen(DbVorgang v, string quelle, long quelleId, string ziel, long zielId, bool lesbar)
    {
      if (!lesbar) { return; }
      // Uses the target table's columns; the source table must have columns of the same names.
      // Reference columns are not copied.
      List<string> feld = Spalten(ziel).Where(s => s.Art != BauteilkatalogSchema.Spaltenart.Verweis)
        .Select(s => "\"" + s.Name + "\"").ToList();
      if (feld.Count == 0) { return; }
      string liste = string.Join(", ", feld);
      // Parameter order follows the placeholders: source ID in the subquery first, then target ID.
      v.Ausfuehren("UPDATE \"" + ziel + "\" SET (" + liste + ") = (SELECT " + liste + " FROM \"" + quelle + "\" WHERE \"ID\" = ?) WHERE \"ID\" = ?",
        new DbParam[] { new DbParam("@q", quelleId), new DbParam("@z", zielId) });
    }

    private static DbParam Textwert(string name, string? wert)
    {
      return new DbParam(name, DbParamTyp.VarWChar) { Wert = string.IsNullOrWhiteSpace(wert) ? System.DBNull.Value : (object)wert!.Trim() };
    }
  }
}
