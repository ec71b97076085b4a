/*
 * Adds two reference columns, ID_KostenVorlage and ID_KostenVorlageInvestition, to each of the
 * eight copy tables listed in GEWERKE. It then turns the cost columns of catalog and copy rows
 * into cost templates with positions. Ausfuehren first checks that the required tables exist, then
 * SpaltenAnlegen adds whichever of the sixteen columns are missing, and then Saeen seeds the
 * templates. Befunde reads each table and builds one finding per row and cost category; Offen and
 * Saeen both rely on it. Seeding writes the new template ID back into the row, so a second run
 * finds nothing open and adds nothing.
 */
namespace WindowsFormsApplication1;

using System.Globalization;

/// <summary>
/// Schemaschritt 226 in Tabellenform: die acht Kostenkopien erhalten die zwei eigenständigen
/// Verweise ID_KostenVorlage (Betriebsbreite) und ID_KostenVorlageInvestition (breite
/// Investition). Je Katalogsatz mit Kosten und ohne Verweis sät der Schritt eine Satzvorlage
/// mit ihren Positionen.
/// </summary>
public static class KatalogkostenSaatSchema
{
    /// <summary>Die Schemaschrittnummer; als Markerkonstante in den Läufer.</summary>
    public const int SCHRITT = 226;

    /// <summary>Die Kostenvorlagen.</summary>
    public const string TAB_KOSTENVORLAGE = "Tab_KostenVorlage";

    /// <summary>Ihre Positionen.</summary>
    public const string TAB_KOSTENVORLAGEPOSITION = "Tab_KostenVorlagePosition";

    /// <summary>cCF_INVEST im Rechenlauf; die Kategorie der breiten Investition.</summary>
    private const int K_INVEST = 1;

    /// <summary>cCF_LEBENSZEIT im Rechenlauf; die Kategorie der Betriebsbreite.</summary>
    private const int K_BETRIEB = 2;

    /// <summary>Herkunftsvermerk der gesäten Sätze.</summary>
    public const string BEMERKUNG = "Aus den Kostenspalten des Katalogsatzes übernommen am";


    /// <summary>
    /// Der Spaltentyp der Verweisspalten.
    /// </summary>
    private static string Verweistyp()
        => "INTEGER REFERENCES \"Tab_KostenVorlage\" (\"ID\") ON DELETE SET NULL";


    // =========================================================================
    //  Was als Voraussetzung gelten muss
    // =========================================================================

    /// <summary>
    /// Welche Tabellen vor dem Anlegen da sein müssen: die Kataloge, ihre Kopien und die Vorlagetabellen.
    /// </summary>
    public static IReadOnlyList<string> Voraussetzungen()
        => GEWERKE.Select(g => g.Katalog)
            .Concat(GEWERKE.Select(g => g.Kopie))
            .Concat([TAB_KOSTENVORLAGE, TAB_KOSTENVORLAGEPOSITION])
            .Distinct(StringComparer.Ordinal)
            .ToArray();

    /// <summary>
    /// Der Name der Verweisspalte am Katalogsatz; je Rechenweg eine.
    /// </summary>
    public static string Verweisspalte(int kategorie)
        => kategorie == K_INVEST ? "ID_KostenVorlageInvestition" : "ID_KostenVorlage";

    /// <summary>
    /// Die Anlege-Anweisung für eine noch fehlende Verweisspalte.
    /// </summary>
    public static string Anlegen((string tabelle, string spalte, string typ) s)
        => "ALTER TABLE \"" + s.tabelle + "\" ADD COLUMN \"" + s.spalte
            + "\" " + s.typ;

    /// <summary>
    /// Stehen alle Verweisspalten bereits?
    /// </summary>
    public static bool SpaltenStehen()
        => SPALTEN.All(s => DataRepository.SpalteVorhanden(s.tabelle, s.spalte));

    /// <summary>
    /// Ist der Schritt vollständig erfüllt? Dann ist Offen() 0, der Aufruf ohne Wirkung.
    /// </summary>
    public static bool Vollstaendig()
        => SpaltenStehen() && Offen() == 0;


    /// <summary>
    /// Katalogsätze mit Kosten ohne Verweis in den Katalogen und ihren Kopien; 0, wenn nichts zu tun ist.
    /// </summary>
    public static int Offen()
        => Offen(GEWERKE);

    /// <summary>
    /// <inheritdoc cref="Offen()"/> Die Menge zu untersuchender Kataloggewerke.
    /// </summary>
    public static int Offen(IReadOnlyList<Katalogkostengewerk> gewerke)
    {
        // Counts row-and-category pairs rather than rows, so a boiler row with both investment and
        // maintenance costs and no references counts as 2.
        int n = 0;
        // A null list falls back to all eight GEWERKE entries.
        foreach (Katalogkostengewerk g in gewerke ?? GEWERKE)
        {
            // Both the catalog and its copy are examined, but Befunde skips any table that lacks
            // the matching reference column.
            foreach (string tabelle in new[] { g.Katalog, g.Kopie })
            {
                foreach (Satzbefund s in Befunde(g, tabelle))
                {
                    // Uses the same test as Saeen, so this count equals what the next Saeen call
                    // would seed. Findings that carry only OhneBezug notes are not counted.
                    if (s.Verweis == 0 && s.Positionen.Count > 0) n++;
                }
            }
        }
        // A result of 0 means a Saeen call would write nothing.
        return n;
    }

    // =========================================================================
    //  Ausführung
    // =========================================================================

    /// <summary>
    /// Den Schritt einspielen: Voraussetzungen prüfen, Spalten anlegen, offene Sätze aussäen.
    /// Liefert die Zahl der angelegten Spalten und der neu angelegten Satzvorlagen; bereits
    /// gesäte Sätze werden nicht gezählt.
    /// </summary>
    public static int Ausfuehren(IList<string>? bericht)
    {
        // Stops before any change when a catalog, copy or template table is missing.
        foreach (string voraussetzung in Voraussetzungen())
        {
            if (!DataRepository.TabelleVorhanden(voraussetzung))
            {
                // Nr gives "226" for the message.
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung
                    + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }
        }

        // C# evaluates left to right, so the columns exist before seeding starts. Befunde only
        // considers categories whose reference column exists, so seeding first would find nothing
        // in the copies. The return value adds new columns (0 to 16) to new templates.
        int neu = SpaltenAnlegen(bericht) + Saeen(bericht, GEWERKE);

        // The report list is optional throughout; null just suppresses messages.
        if (bericht is not null)
        {
            // Fixed note appended after every successful run.
            bericht.Add("Rechenweg unberuehrt: Investition und Betrieb kommen aus Tab_ProjektWerte; der Referenzlauf bleibt byte-gleich");
        }

        return neu;
    }

    /// <summary>
    /// Adds the missing reference columns in one transaction and returns how many it added.
    /// </summary>
    private static int SpaltenAnlegen(IList<string>? bericht)
    {
        // Checks each column separately, so a run that was interrupted earlier only adds what is
        // still missing.
        var fehlend = SPALTEN
            .Where(s => !DataRepository.SpalteVorhanden(s.tabelle, s.spalte))
            .ToList();

        // With all sixteen columns present, nothing is opened or written.
        if (fehlend.Count == 0)
        {
            if (bericht is not null) bericht.Add("steht bereits - die zwei Verweise an den acht Projektkopien; nichts zu tun");
            return 0;
        }

        // Messages are collected first and only reported after the commit, so a rolled-back
        // attempt lists no columns.
        var meldung = new List<string>();

        // Uses the repository's VorgangOhneFremdschluessel transaction; the seeding in Saeen uses
        // plain Vorgang.
        using (DbVorgang vg = DataRepository.VorgangOhneFremdschluessel())
        {
            try
            {
                foreach (var s in fehlend)
                {
                    // The column type comes from Verweistyp: a nullable integer that references
                    // Tab_KostenVorlage with ON DELETE SET NULL.
                    vg.Ausfuehren(Anlegen(s));
                    meldung.Add(s.tabelle + "." + s.spalte + " angelegt (leer)");
                }
                // Commits only after every ALTER statement has succeeded.
                vg.Commit();
            }
            catch
            {
                // Rolls back this call's work and passes the exception on to the caller of
                // Ausfuehren.
                vg.Rollback();
                throw;
            }
        }

        if (bericht is not null)
        {
            foreach (string zeile in meldung) bericht.Add(zeile);
        }

        // Counts the columns that were missing, at most 16 (eight copies times two).
        return fehlend.Count;
    }

    // =========================================================================
    //  Die Aussaat
    // =========================================================================

    /// <summary>
    /// Saat aller Katalogsätze mit Kosten und ohne Verweis. Je Satz wird erst dann die
    /// Kostenvorlage angelegt, wenn feststeht, dass etwas hinzugeschrieben wird.
    /// </summary>
    public static int Saeen(IList<string>? bericht, IReadOnlyList<Katalogkostengewerk> gewerke)
    {
        // Counts committed template rows, one per row and category.
        int vorlagenGesaet = 0;
        // Sums the 1 returned by each PositionAnlegen call.
        int positionen = 0;
        // ISO date in invariant culture, computed once so that every template in the run gets the
        // same remark date and GeaendertAm.
        string heute = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        // Case-insensitive set of the position table's real columns; PositionAnlegen writes only
        // columns found here.
        var positionsspalten = new HashSet<string>(
            DataRepository.SpaltenVonTabelle(TAB_KOSTENVORLAGEPOSITION), StringComparer.OrdinalIgnoreCase);

        // As in Offen, a null list means all GEWERKE entries.
        foreach (Katalogkostengewerk g in gewerke ?? GEWERKE)
        {
            foreach (string tabelle in new[] { g.Katalog, g.Kopie })
            {
                // Open means no reference (0, which includes NULL) and at least one position.
                // Findings are read before the transaction starts.
                var offen = Befunde(g, tabelle).Where(b => b.Verweis == 0 && b.Positionen.Count > 0).ToList();
                // Notes about values without a basis are reported only for rows that also get
                // seeded.
                foreach (var b in offen.Where(x => x.OhneBezug.Count > 0))
                {
                    if (bericht is not null) bericht.Add(tabelle + " ID " + b.Id + ": " + string.Join(", ", b.OhneBezug));
                }

                // Tables with nothing open get no transaction and no report line.
                if (offen.Count == 0) continue;

                // One transaction per table. If one table fails, tables already committed stay
                // seeded and the exception ends the whole run.
                using (DbVorgang vg = DataRepository.Vorgang())
                {
                    try
                    {
                        foreach (var b in offen)
                        {
                            // Creates the template row first, because its new ID is needed for the
                            // positions and for the back-reference.
                            int idVorlage = VorlageAnlegen(vg, g, b, tabelle, heute);
                            foreach (var p in b.Positionen)
                            {
                                positionen += PositionAnlegen(vg, idVorlage, p, positionsspalten);
                            }

                            // Category 1 (K_INVEST) writes ID_KostenVorlageInvestition and any
                            // other category writes ID_KostenVorlage. The nonzero reference
                            // excludes this row and category from later runs.
                            vg.Ausfuehren(
                                "UPDATE \"" + tabelle + "\" SET \"" + Verweisspalte(b.Kategorie) + "\" = ? WHERE \"ID\" = ?",
                                new DbParam("@v", idVorlage), new DbParam("@id", b.Id));
                            vorlagenGesaet++;
                        }
                        // Template, positions and back-reference for all open rows of the table
                        // are committed together.
                        vg.Commit();
                    }
                    catch
                    {
                        // Rolls back this table's work and passes the exception on.
                        vg.Rollback();
                        throw;
                    }
                }

                // After a successful commit, offen.Count equals the number of templates written
                // for this table.
                if (bericht is not null) bericht.Add(tabelle + ": " + offen.Count + " Satzvorlage(n) gesaet");
            }
        }

        if (vorlagenGesaet == 0)
        {
            // Only one summary line is written, either this one or the count line below.
            if (bericht is not null) bericht.Add("Saat: kein Satz mit Kosten ohne Verweis; nichts zu tun");
        }
        else if (bericht is not null)
        {
            bericht.Add("Saat: " + vorlagenGesaet + " Satzvorlage(n) mit " + positionen + " Position(en)");
        }

        // Returns templates only; Ausfuehren adds the column count to it.
        return vorlagenGesaet;
    }

    /// <summary>
    /// Inserts one Tab_KostenVorlage row and returns its ID from EinfuegenUndId.
    /// </summary>
    private static int VorlageAnlegen(DbVorgang v, Katalogkostengewerk g, Satzbefund b, string tabelle, string heute)
    {
        // An empty or missing Bezeichner falls back to table and ID, for example "Tab_PV 17".
        string name = b.Name.Length == 0 ? tabelle + " " + b.Id : b.Name;
        // Names longer than 100 characters are cut to 100.
        if (name.Length > 100) name = name.Substring(0, 100);

        // Component from the GEWERKE entry, category from the finding; IstStandard and ReadOnly
        // are always 0, and the remark is BEMERKUNG plus the date.
        return v.EinfuegenUndId(
            "INSERT INTO \"Tab_KostenVorlage\" (\"KomponentenID\", \"KategorieID\", \"Name\", "
            + "\"IstStandard\", \"ReadOnly\", \"Bemerkung\", \"GeaendertAm\") "
            + "VALUES (?, ?, ?, 0, 0, ?, ?)",
            new DbParam("@c", g.KomponentenId),
            new DbParam("@k", b.Kategorie),
            new DbParam("@n", name),
            new DbParam("@b", BEMERKUNG + " " + heute),
            new DbParam("@g", heute));
    }

    /// <summary>
    /// Inserts one position for the template and returns 1 so that the caller can count positions.
    /// </summary>
    private static int PositionAnlegen(DbVorgang v, int idVorlage, Positionssaat p, HashSet<string> zielspalten)
    {
        // IstErloes and IstPflicht are fixed at 0; the name, cost type and order come from the
        // catalog field.
        var werte = new List<(string spalte, object? wert)>
        {
            ("VorlageID", idVorlage),
            ("Bezeichnung", p.Feld.Bezeichnung),
            ("Kostenart", p.Feld.Kostenart),
            ("Bemessung", p.Bemessung),
            ("Satz", p.Satz),
            ("IstErloes", 0),
            ("Sortierung", p.Feld.Sortierung),
            ("IstPflicht", 0)
        };

        // Nur Spalten setzen, die die Positionstabelle tatsächlich hat.
        werte = werte.Where(w => zielspalten.Contains(w.spalte)).ToList();

        // The column list, the placeholders and the parameters all come from the same filtered
        // list, so their counts always match.
        v.Ausfuehren(
            "INSERT INTO \"Tab_KostenVorlagePosition\" (" + string.Join(", ", werte.Select(w => "\"" + w.spalte + "\"")) + ") "
            + "VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")",
            werte.Select((w, i) => new DbParam("@w" + i, w.wert)).ToArray());

        // Always 1 once the insert has not thrown.
        return 1;
    }

    // =========================================================================
    //  Was die Katalogsätze mitbringen
    // =========================================================================

    /// <summary>
    /// Je Katalogsatz und Kategorie der Befund: die zu säenden Positionen und die Felder ohne Bezug.
    /// </summary>
    internal static IReadOnlyList<Satzbefund> Befunde(Katalogkostengewerk g, string tabelle)
    {
        // Builds one finding per row and category that has positions or notes; an empty list means
        // the table contributes nothing.
        var liste = new List<Satzbefund>();
        // A missing table gives an empty list rather than an error.
        if (!DataRepository.TabelleVorhanden(tabelle)) return liste;

        // Only fields whose cost column exists in this table take part.
        var felder = g.Felder.Where(f => DataRepository.SpalteVorhanden(tabelle, f.Spalte)).ToList();
        if (felder.Count == 0) return liste;

        // Keeps only categories whose reference column exists in this table, so a table without
        // those columns yields nothing.
        var kategorien = felder.Select(f => f.Kategorie).Distinct()
            .Where(k => DataRepository.SpalteVorhanden(tabelle, Verweisspalte(k))).ToList();
        if (kategorien.Count == 0) return liste;

        // ID is always read; Bezeichner is read only if the column exists, and otherwise the name
        // stays empty.
        var spaltenliste = new List<string> { "ID" };
        if (DataRepository.SpalteVorhanden(tabelle, "Bezeichner")) spaltenliste.Add("Bezeichner");
        foreach (var f in felder)
        {
            spaltenliste.Add(f.Spalte);
            // A basis column that is configured but missing is not selected; Zahl then returns
            // null and the field ends up as a note.
            if (!string.IsNullOrEmpty(f.Bezugsspalte) && DataRepository.SpalteVorhanden(tabelle, f.Bezugsspalte))
            {
                spaltenliste.Add(f.Bezugsspalte);
            }
            if (!string.IsNullOrEmpty(f.Einheitspalte) && DataRepository.SpalteVorhanden(tabelle, f.Einheitspalte))
            {
                spaltenliste.Add(f.Einheitspalte);
            }
        }
        // The reference column of each category is read so that already seeded rows can be
        // recognised.
        foreach (var k in kategorien) spaltenliste.Add(Verweisspalte(k));

        // Distinct drops duplicate column names, for example when two fields share a basis column.
        System.Data.DataTable t = DataRepository.GetDataTable(
            "SELECT " + string.Join(", ", spaltenliste.Distinct(StringComparer.Ordinal).Select(s => "\"" + s + "\"")) + " FROM \"" + tabelle + "\"");
        // A null result is treated like an empty table.
        if (t is null) return liste;

        foreach (System.Data.DataRow r in t.Rows)
        {
            // A row with costs in both categories produces two separate findings, each with its
            // own reference.
            foreach (var k in kategorien)
            {
                var s = new Satzbefund
                {
                    Id = Ganz(r, "ID"),
                    Name = Text(r, "Bezeichner"),
                    Kategorie = k,
                    Verweis = Ganz(r, Verweisspalte(k))
                };

                // Positions are collected in Sortierung order, and Saeen inserts them in that
                // order.
                foreach (var f in felder.Where(x => x.Kategorie == k).OrderBy(x => x.Sortierung))
                {
                    double? wert = Zahl(r, f.Spalte);
                    // Missing, NULL, non-numeric, zero or negative costs are skipped silently,
                    // with no note.
                    if (wert is null || wert.Value <= 0) continue;

                    double betrag = wert.Value;
                    // Without a basis column the cost value is used as the rate unchanged.
                    if (!string.IsNullOrEmpty(f.Bezugsspalte))
                    {
                        double? bezug = Zahl(r, f.Bezugsspalte);
                        // The basis is divided by Bezugsteiler; a missing basis yields 0.
                        double bezugswert = bezug.HasValue ? bezug.Value / f.Bezugsteiler : 0;
                        // A basis of zero or below leaves the rate undefined, so no position is
                        // made for this field.
                        if (bezugswert <= 0)
                        {
                            // The note is reported by Saeen; the catalog's cost column is not
                            // changed.
                            s.OhneBezug.Add(f.Spalte + " ohne " + f.Bezugsspalte + " - keine Position, der Kostenwert bleibt stehen");
                            continue;
                        }
                        // With Bezugsteiler 1000, a basis of 5000 gives 5, and a cost of 1200
                        // becomes a rate of 240.
                        betrag = wert.Value / bezugswert;
                    }

                    // Bemessung may be replaced by the row's unit text; see BemessungVon.
                    s.Positionen.Add(new Positionssaat {
                        Feld = f, Bemessung = BemessungVon(f, r), Satz = betrag });
                }

                // Findings that have only notes are kept for reporting, but Offen and Saeen do not
                // seed them.
                if (s.Positionen.Count > 0 || s.OhneBezug.Count > 0) liste.Add(s);
            }
        }

        return liste;
    }

    /// <summary>
    /// Picks the measurement type of a position, letting the row's unit text override the field's
    /// default.
    /// </summary>
    private static string BemessungVon(Katalogkostenfeld f, System.Data.DataRow r)
    {
        // Fields without a unit column always use their configured Bemessung.
        if (string.IsNullOrEmpty(f.Einheitspalte)) return f.Bemessung;
        string e = Text(r, f.Einheitspalte);
        // Only an exact, case-sensitive match switches the type; any other text, empty included,
        // keeps the default.
        if (string.Equals(e, "€/kWh", StringComparison.Ordinal)) return "EUR_PRO_KWH_THERMISCH";
        if (string.Equals(e, "%/a", StringComparison.Ordinal)) return "PROZENT_INVESTITION";
        return f.Bemessung;
    }

    // =========================================================================
    //  Werte aus einem Satz
    // =========================================================================

    private static bool Hat(System.Data.DataRow r, string spalte)
        => r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value;

    /// <summary>
    /// Missing column or NULL gives 0, so a NULL reference counts as no reference.
    /// </summary>
    private static int Ganz(System.Data.DataRow r, string spalte)
        => Hat(r, spalte) ? Convert.ToInt32(r[spalte], CultureInfo.InvariantCulture) : 0;

    /// <summary>
    /// Returns null for a missing column, NULL, or a value that does not convert to a number.
    /// </summary>
    private static double? Zahl(System.Data.DataRow r, string spalte)
    {
        if (!Hat(r, spalte)) return null;
        try
        {
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Missing column or NULL gives an empty string.
    /// </summary>
    private static string Text(System.Data.DataRow r, string spalte)
        => Hat(r, spalte) ? Convert.ToString(r[spalte], CultureInfo.InvariantCulture) ?? "" : "";

    /// <summary>
    /// Step number as invariant text for the error message in Ausfuehren.
    /// </summary>
    private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Ein Katalogsatz in Lese- und Anlegeform.
    /// </summary>
    internal sealed class Satzbefund
    {
        /// <summary>
        /// Ihre ID.
        /// </summary>
        internal int Id;

        /// <summary>
        /// Ihre Kategorie.
        /// </summary>
        internal int Kategorie;

        /// <summary>
        /// Ihr Verweis.
        /// </summary>
        internal int Verweis;

        /// <summary>
        /// Ihr Name.
        /// </summary>
        internal string Name = "";

        /// <summary>
        /// Ihre Positionen.
        /// </summary>
        internal List<Positionssaat> Positionen = new List<Positionssaat>();

        /// <summary>
        /// Ihre Hinweise ohne Bezug.
        /// </summary>
        internal List<string> OhneBezug = new List<string>();
    }

    /// <summary>
    /// Eine zu schreibende Position.
    /// </summary>
    internal sealed class Positionssaat
    {
        /// <summary>
        /// Ihr Feld.
        /// </summary>
        internal Katalogkostenfeld Feld;

        /// <summary>
        /// Ihre Bemessung.
        /// </summary>
        internal string Bemessung;

        /// <summary>
        /// Ihr Satz.
        /// </summary>
        internal double Satz;
    }

    // =========================================================================
    //  Aufbau und Repräsentation
    // =========================================================================

    /// <summary>
    /// Die acht Projektkopien mit ihrem Ursprungskatalog.
    /// </summary>
    public static readonly IReadOnlyList<Katalogkostengewerk> GEWERKE =
    [
        new Katalogkostengewerk("Tab_WP_STAMM", "Tab_WP", 1, new[]
        {
            new Katalogkostenfeld("Modulkosten", 1, "BETRAG", "Wärmepumpe (Aggregat)", "KAPITALGEBUNDEN", 10, null, 1, null),
        }),
        new Katalogkostengewerk("Tab_Heizkessel_STAMM", "Tab_Heizkessel", 2, new[]
        {
            new Katalogkostenfeld("Investitionskosten", 1, "BETRAG", "Wärmeerzeuger (Kessel)", "KAPITALGEBUNDEN", 10, null, 1, null),
            new Katalogkostenfeld("Wartungskosten", 2, "JAHRESBETRAG", "Vollwartung / Wartung Kessel", "BETRIEBSGEBUNDEN", 10, null, 1, "Wartungskosten_Einheit"),
        }),
        new Katalogkostengewerk("Tab_PV_STAMM", "Tab_PV", 3, new[]
        {
            new Katalogkostenfeld("Modulkosten", 1, "EUR_PRO_KWP", "PV-Module", "KAPITALGEBUNDEN", 10, "Leistung", 1000, null),
        }),
        new Katalogkostengewerk("Tab_Solarkollektoren_STAMM", "Tab_Solarkollektoren", 4, new[]
        {
            new Katalogkostenfeld("Investitionskosten", 1, "EUR_PRO_M2_KOLLEKTOR", "Sonnenkollektoren", "KAPITALGEBUNDEN", 10, "Aperturflaeche", 1, null),
        }),
        new Katalogkostengewerk("Tab_Stromspeicher_STAMM", "Tab_Stromspeicher", 5, new[]
        {
            new Katalogkostenfeld("Modulkosten", 1, "EUR_PRO_KWH_KAPAZITAET", "Speicher", "KAPITALGEBUNDEN", 10, null, 1, null),
            new Katalogkostenfeld("Leistungskosten", 1, "EUR_PRO_KW_LEISTUNG", "Leistungsteil (Wechselrichter)", "KAPITALGEBUNDEN", 20, null, 1, null),
            new Katalogkostenfeld("Investition_Fix", 1, "BETRAG", "Sonstiges", "KAPITALGEBUNDEN", 30, null, 1, null),
            new Katalogkostenfeld("Verschleisskosten", 2, "EUR_PRO_KWH_ELEKTRISCH", "Verschleiß (je entladener kWh)", "BETRIEBSGEBUNDEN", 10, null, 1, null),
        }),
        new Katalogkostengewerk("Tab_Pufferspeicher_STAMM", "Tab_Pufferspeicher", 6, new[]
        {
            new Katalogkostenfeld("Investitionskosten", 1, "BETRAG", "Speicher", "KAPITALGEBUNDEN", 10, null, 1, null),
        }),
        new Katalogkostengewerk("Tab_BHKW_STAMM", "Tab_BHKW", 7, new[]
        {
            new Katalogkostenfeld("Kosten_Modul", 1, "BETRAG", "BHKW-Modul (Kompaktaggregat)", "KAPITALGEBUNDEN", 10, null, 1, null),
            new Katalogkostenfeld("Kosten_Montage", 1, "BETRAG", "Montage", "KAPITALGEBUNDEN", 20, null, 1, null),
            new Katalogkostenfeld("Kosten_Lieferung", 1, "BETRAG", "Lieferung", "KAPITALGEBUNDEN", 30, null, 1, null),
            new Katalogkostenfeld("Kosten_Schallschutzhaube", 1, "BETRAG", "Schallschutzhaube", "KAPITALGEBUNDEN", 40, null, 1, null),
            new Katalogkostenfeld("Kosten_Abgasreinigung", 1, "BETRAG", "Abgasreinigung", "KAPITALGEBUNDEN", 50, null, 1, null),
            new Katalogkostenfeld("Wartungskosten_kwhel", 2, "EUR_PRO_KWH_ELEKTRISCH", "Wartung BHKW", "BETRIEBSGEBUNDEN", 10, null, 1, null),
        }),
        new Katalogkostengewerk("Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine", 11, new[]
        {
            new Katalogkostenfeld("Modulkosten", 1, "EUR_PRO_KW_LEISTUNG", "Kältemaschine (Aggregat)", "KAPITALGEBUNDEN", 10, "Nennkaelteleistung_kW", 1, null),
        }),
    ];

    /// <summary>
    /// Alle anzulegenden Verweisspalten mit ihrem Typ.
    /// </summary>
    public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN =
        GEWERKE.SelectMany(g => new[]
        {
            (g.Kopie, "ID_KostenVorlage", Verweistyp()),
            (g.Kopie, "ID_KostenVorlageInvestition", Verweistyp()),
        }).ToArray();
}
