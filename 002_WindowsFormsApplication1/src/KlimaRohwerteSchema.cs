/*
 * Adds the hourly raw-value table Tab_Klimastunde_STAMM and the location and reference-point
 * columns to the two region tables, and provides the writers that fill them. Ausfuehren first
 * requires both region tables, then creates whatever is missing of the raw table and the 18 column
 * definitions from Spalten(), all in one DbVorgang. RohwerteSchreiben and HerkunftSchreiben take
 * an open DbVorgang from the caller and expect the schema to be complete. They build SQL with
 * positional ? placeholders, so the parameter order must follow ROHSPALTEN and REGIONSSPALTEN
 * exactly. The CHECK clauses built from the constants here are the rules every written value must
 * satisfy.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// <para>Rohwerte aus Wetterdateien, Wetterstationen und PVGIS: die Stundentabelle
    /// Tab_Klimastunde_STAMM und die Angaben zum Bezugspunkt einer Region
    /// (Tab_Klimaregion_STAMM, Tab_Klimaregion).</para>
    /// <para>Der Schemaschritt ist additiv und idempotent.</para>
    /// </summary>
    /// <remarks>
    /// <para><b>Einheiten:</b> Temperatur °C, Luftdruck hPa,
    /// Windrichtung °, Windgeschwindigkeit m/s, Wasserdampfgehalt g/kg,
    /// Strahlung W/m². NULL heisst "in der Quelle nicht gefuehrt".</para>
    /// <para><b>Zeitbezug je Quelle verschieden</b>: UTC oder MEZ, festgehalten in der
    /// Spalte <c>Zeitbezug</c> der Region.</para>
    /// <para><b>Kein Nachladen bestehender Regionen.</b> Die bestehenden Regionen
    /// tragen Rohdaten = 0; nur ein Neuimport fuellt Tab_Klimastunde_STAMM.
    /// Kein Rechenweg liest diese Spalten, der Referenzlauf bleibt byte-gleich.</para>
    /// </remarks>
    public static class KlimaRohwerteSchema
    {
        /// <summary>
        /// Step number, used only to prefix the exception text in Ausfuehren through Nr.
        /// </summary>
        public const int SCHRITT = 238;

        /// <summary>
        /// Created by SQL_CREATE; its rows reference Tab_Klimaregion_STAMM by ID_Klimaregion and
        /// are removed together with their region through ON DELETE CASCADE.
        /// </summary>
        public const string TAB_ROH = "Tab_Klimastunde_STAMM";
        public const string TAB_REGION_STAMM = "Tab_Klimaregion_STAMM";
        /// <summary>
        /// Receives only the eight REGIONSSPALTEN, not Zeitbezug or Rohdaten, and none of the
        /// writers in this class updates it.
        /// </summary>
        public const string TAB_REGION = "Tab_Klimaregion";

        /// <summary>
        /// Together with Stunde it forms the primary key of the raw table, so a region holds at
        /// most one row per hour; it is also the key matched in both UPDATE statements.
        /// </summary>
        public const string SPALTE_REGION = "ID_Klimaregion";
        public const string SPALTE_STUNDE = "Stunde";

        // Stundenwerte.
        public const string SPALTE_TEMPERATUR = "Temperatur_C";
        public const string SPALTE_LUFTDRUCK = "Luftdruck_hPa";
        public const string SPALTE_WINDRICHTUNG = "Windrichtung_Grad";
        public const string SPALTE_WINDGESCHWINDIGKEIT = "Windgeschwindigkeit_m_s";
        /// <summary>
        /// Bedeckungsgrad has no CHECK in SQL_CREATE, unlike pressure, wind and moisture, so any
        /// real value or NULL is accepted.
        /// </summary>
        public const string SPALTE_BEDECKUNGSGRAD = "Bedeckungsgrad_Achtel";
        public const string SPALTE_WASSERDAMPF = "Wasserdampfgehalt_g_kg";
        public const string SPALTE_LUFTFEUCHTE = "Luftfeuchte_Prozent";
        /// <summary>
        /// The four horizontal and normal radiation columns, like temperature and the two longwave
        /// columns, carry no range CHECK; only NULL versus a real value is distinguished.
        /// </summary>
        public const string SPALTE_DIREKT_HORIZONTAL = "Direkt_Horizontal_W_m2";
        public const string SPALTE_DIREKT_NORMAL = "Direkt_Normal_W_m2";
        public const string SPALTE_DIFFUS = "Diffus_Horizontal_W_m2";
        public const string SPALTE_GLOBAL = "Global_Horizontal_W_m2";
        public const string SPALTE_GEGENSTRAHLUNG = "Gegenstrahlung_W_m2";
        public const string SPALTE_AUSSTRAHLUNG = "Ausstrahlung_W_m2";
        /// <summary>
        /// Stored as INTEGER and written from QualitaetStrahlung as the last of the 14 value
        /// parameters.
        /// </summary>
        public const string SPALTE_QUALITAET = "Qualitaet_Strahlung";

        /// <summary>
        /// The range is used twice, in the CHECK of SQL_CREATE and as the skip filter in
        /// RohwerteSchreiben, so changing it changes both together.
        /// </summary>
        public const int STUNDE_MIN = 1;
        public const int STUNDE_MAX = 8760;

        /// <summary>Angaben zu Standort und Bezugspunkt einer Region.</summary>
        public const string SPALTE_STANDORT_HOEHE = "Standort_Hoehe_m";
        /// <summary>
        /// Bezugspunkt_Art is limited by CHECK to station, datei or pvgis, exactly the keys
        /// Artschluessel returns.
        /// </summary>
        public const string SPALTE_BEZUG_ART = "Bezugspunkt_Art";
        public const string SPALTE_BEZUG_NAME = "Bezugspunkt_Name";
        /// <summary>
        /// When not NULL, latitude must lie within -90..90 and longitude within -180..180, enforced
        /// by the CHECK clauses in REGIONSSPALTEN.
        /// </summary>
        public const string SPALTE_BEZUG_LAT = "Bezugspunkt_Latitude";
        public const string SPALTE_BEZUG_LON = "Bezugspunkt_Longitude";
        public const string SPALTE_BEZUG_HOEHE = "Bezugspunkt_Hoehe_m";
        /// <summary>
        /// Entfernung_km must be zero or positive when set.
        /// </summary>
        public const string SPALTE_ENTFERNUNG = "Entfernung_km";
        public const string SPALTE_AUSFUEHRUNG = "Ausfuehrung";

        /// <summary>
        /// Zeitbezug accepts only UTC, MEZ or NULL; RohwerteSchreiben writes NULL when the series
        /// has an empty Zeitbezug.
        /// </summary>
        public const string SPALTE_ZEITBEZUG = "Zeitbezug";
        /// <summary>
        /// Rohdaten is NOT NULL DEFAULT 0 and limited to 0 or 1, so adding it to a filled table
        /// gives every existing region 0 until RohwerteSchreiben sets it.
        /// </summary>
        public const string SPALTE_ROHDATEN = "Rohdaten";

        /// <summary>Zulaessige Werte der Spalte Bezugspunkt_Art (CHECK).</summary>
        public const string ART_STATION = "station";
        public const string ART_DATEI = "datei";
        public const string ART_PVGIS = "pvgis";

        public const string ZEITBEZUG_UTC = "UTC";
        public const string ZEITBEZUG_MEZ = "MEZ";

        /// <summary>Die Wertespalten von Tab_Klimastunde_STAMM in Schreibreihenfolge.</summary>
        public static readonly IReadOnlyList<string> ROHSPALTEN = new[]
        {
            SPALTE_TEMPERATUR, SPALTE_LUFTDRUCK, SPALTE_WINDRICHTUNG, SPALTE_WINDGESCHWINDIGKEIT,
            SPALTE_BEDECKUNGSGRAD, SPALTE_WASSERDAMPF, SPALTE_LUFTFEUCHTE,
            SPALTE_DIREKT_HORIZONTAL, SPALTE_DIREKT_NORMAL, SPALTE_DIFFUS, SPALTE_GLOBAL,
            SPALTE_GEGENSTRAHLUNG, SPALTE_AUSSTRAHLUNG, SPALTE_QUALITAET
        };

        /// <summary>
        /// Builds the 18 column definitions in creation order: the eight REGIONSSPALTEN and the two
        /// KATALOGSPALTEN on Tab_Klimaregion_STAMM, then the eight REGIONSSPALTEN again on
        /// Tab_Klimaregion. The list is rebuilt on every call.
        /// </summary>
        public static IReadOnlyList<(string Tabelle, string Spalte, string Regel)> Spalten() =>
            REGIONSSPALTEN
                .Select(s => (TAB_REGION_STAMM, s.Spalte, s.Regel))
                .Concat(KATALOGSPALTEN.Select(s => (TAB_REGION_STAMM, s.Spalte, s.Regel)))
                .Concat(REGIONSSPALTEN.Select(s => (TAB_REGION, s.Spalte, s.Regel)))
                .ToList();

        /// <summary>
        /// Both region tables must exist before Ausfuehren runs, since the columns are added to
        /// them and the raw table's foreign key points at Tab_Klimaregion_STAMM.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_REGION_STAMM, TAB_REGION };

        /// <summary>Ein ALTER TABLE je Spalte.</summary>
        public static string Anlegen((string Tabelle, string Spalte, string Regel) s) =>
            "ALTER TABLE " + Q(s.Tabelle) + " ADD COLUMN " + Q(s.Spalte) + " " + s.Regel;

        /// <summary>
        /// Checks the raw table only, not any of its columns.
        /// </summary>
        public static bool RohtabelleVorhanden() => DataRepository.TabelleVorhanden(TAB_ROH);

        /// <summary>
        /// Stehen Rohtabelle und alle Spalten bereit? <see cref="Ausfuehren"/> bringt
        /// Fehlendes nach.
        /// </summary>
        public static bool SchemaVollstaendig()
        {
            // True only when the raw table and all 18 columns from Spalten() exist; a single
            // missing column yields false.
            return RohtabelleVorhanden() && Spalten().All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>
        /// Looks only at the eight region columns on Tab_Klimaregion, not at Tab_Klimaregion_STAMM
        /// or the two catalog columns.
        /// </summary>
        public static bool ProjektspaltenVorhanden() =>
            REGIONSSPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_REGION, s.Spalte));

        /// <summary>
        /// Returns the number of columns added, not counting the table: on a base with neither
        /// table nor columns it creates the table and 18 columns and returns 18; if only the raw
        /// table was missing it returns 0. bericht may be null.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // A missing region table throws before any change is made.
            foreach (string tabelle in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tabelle))
                {
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tabelle + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }

            bool rohtabelleFehlt = !RohtabelleVorhanden();
            // The missing parts are determined once, before the DbVorgang opens; the same list
            // drives both the ALTER TABLE statements and the report lines.
            List<(string Tabelle, string Spalte, string Regel)> fehlend = Spalten().Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (rohtabelleFehlt || fehlend.Count > 0)
            {
                // All statements share one DbVorgang and are committed together; any failure calls
                // Rollback and rethrows, so bericht gets no lines for that run.
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    try
                    {
                        if (rohtabelleFehlt)
                        {
                            // SQL_CREATE uses IF NOT EXISTS, so it does not fail if the table
                            // appeared between the check and this call.
                            v.Ausfuehren(SQL_CREATE, System.Array.Empty<DbParam>());
                        }
                        foreach ((string tabelle, string spalte, string regel) in fehlend)
                        {
                            v.Ausfuehren(Anlegen((tabelle, spalte, regel)), Array.Empty<DbParam>());
                        }
                        v.Commit();
                    }
                    catch
                    {
                        v.Rollback();
                        throw;
                    }
                }
                // Report lines are added only after Commit has returned.
                if (bericht != null)
                {
                    if (rohtabelleFehlt)
                    {
                        bericht.Add("Tab_Klimastunde_STAMM angelegt");
                    }
                    foreach ((string tabelle, string spalte, string regel) in fehlend)
                    {
                        bericht.Add(tabelle + "." + spalte + " angelegt");
                    }
                }
            }
            else
            {
                bericht?.Add("Rohtabelle und Regionsspalten stehen bereits");
            }

            // Appended on every run that reaches this point, whether or not anything was created.
            bericht?.Add("KEIN Nachladen: Bestandsregionen tragen Rohdaten = 0, nur ein Neuimport fuellt Tab_Klimastunde_STAMM; kein Rechenweg liest sie, der Referenzlauf bleibt byte-gleich");
            return fehlend.Count;
        }

        /// <summary>Die Rohwerte einer Region schreiben und <see cref="SPALTE_ROHDATEN"/>
        /// setzen. NULL je Feld heisst in der Quelle nicht gefuehrt.</summary>
        public static int RohwerteSchreiben(DbVorgang v, int idRegion, KlimaRohreihe reihe)
        {
            // The method never commits, so the caller decides between Commit and Rollback on the
            // DbVorgang it passes.
            if (v == null)
            {
                throw new ArgumentNullException(nameof(v));
            }
            // A null or empty series returns 0 before any SQL runs, so Rohdaten and Zeitbezug of
            // the region keep their values.
            if (reihe == null || reihe.Stunden.Count == 0)
            {
                return 0;
            }
            // One statement is reused for every hour: two key placeholders plus one per ROHSPALTEN
            // entry, 2 + 14 = 16 in total.
            string sql = "INSERT INTO " + Q(TAB_ROH) + " (" + Q(SPALTE_REGION) + ", " + Q(SPALTE_STUNDE) + ", "
                + string.Join(", ", ROHSPALTEN.Select(Q)) + ") VALUES (?, ?" + string.Concat(Enumerable.Repeat(", ?", ROHSPALTEN.Count)) + ")";
            int geschrieben = 0;
            foreach (KlimaRohstunde r in reihe.Stunden)
            {
                // Null entries and hours outside STUNDE_MIN..STUNDE_MAX, such as 0 or 8761, are
                // skipped without being counted, so they never reach the CHECK on Stunde.
                if (r == null || r.Stunde < STUNDE_MIN || r.Stunde > STUNDE_MAX)
                {
                    // Stunden ausserhalb 1 bis 8760 werden uebergangen.
                    continue;
                }
                // The 16 arguments are positional and must follow ROHSPALTEN order; a row for a
                // region and hour that already exists violates the primary key, and the exception
                // leaves the loop.
                v.Ausfuehren(sql,
                    new DbParam("?", DbParamTyp.Integer) { Wert = idRegion },
                    new DbParam("?", DbParamTyp.Integer) { Wert = r.Stunde },
                    Reell(r.Temperatur),
                    Reell(r.Luftdruck_hPa),
                    Reell(r.Windrichtung_Grad),
                    Reell(r.Windgeschwindigkeit_m_s),
                    Reell(r.Bedeckungsgrad_Achtel),
                    Reell(r.Wasserdampfgehalt_g_kg),
                    Reell(r.Luftfeuchte_Prozent),
                    Reell(r.DirektHorizontal),
                    Reell(r.DirektNormal),
                    Reell(r.DiffusHorizontal),
                    Reell(r.GlobalHorizontal),
                    Reell(r.Gegenstrahlung),
                    Reell(r.Ausstrahlung),
                    new DbParam("?", DbParamTyp.Integer) { Wert = r.QualitaetStrahlung });
                geschrieben++;
            }
            // Rohdaten-Flag und Zeitbezug der Quelle an der Region festhalten.
            v.Ausfuehren("UPDATE " + Q(TAB_REGION_STAMM) + " SET " + Q(SPALTE_ROHDATEN) + " = ?, " + Q(SPALTE_ZEITBEZUG) + " = ? WHERE " + Q(SPALTE_REGION) + " = ?",
                new DbParam("@roh", geschrieben > 0 ? 1 : 0),
                new DbParam("@zeit", string.IsNullOrEmpty(reihe.Zeitbezug) ? (object)DBNull.Value : reihe.Zeitbezug),
                new DbParam("@id", idRegion));
            // Returns the count of inserted rows, which is 0 when every hour was skipped.
            return geschrieben;
        }

        /// <summary>Den Bezugspunkt der Region festhalten. Null je Feld heisst
        /// ungefuehrt.</summary>
        public static void HerkunftSchreiben(DbVorgang v, int idRegion, KlimaRegionsherkunft h)
        {
            if (v == null)
            {
                throw new ArgumentNullException(nameof(v));
            }
            // A null origin leaves the region row unchanged.
            if (h == null)
            {
                return;
            }
            // Every call sets all eight REGIONSSPALTEN on Tab_Klimaregion_STAMM, with no skipping
            // of empty fields; the arguments follow REGIONSSPALTEN order and end with the region
            // id for the WHERE clause.
            v.Ausfuehren("UPDATE " + Q(TAB_REGION_STAMM) + " SET "
                + string.Join(", ", REGIONSSPALTEN.Select(s => Q(s.Spalte) + " = ?")) + " WHERE " + Q(SPALTE_REGION) + " = ?",
                Reell(h.StandortHoeheM),
                Text(h.BezugspunktArt),
                Text(h.BezugspunktName),
                Reell(h.BezugspunktLatitude),
                Reell(h.BezugspunktLongitude),
                Reell(h.BezugspunktHoeheM),
                Reell(h.EntfernungKm),
                Text(h.Ausfuehrung),
                new DbParam("@id", idRegion));
        }

        /// <summary>
        /// NaN counts as missing, just like null, so both leave Wert null.
        /// </summary>
        private static DbParam Reell(double? w) =>
            new DbParam("?", DbParamTyp.Double) { Wert = w.HasValue && !double.IsNaN(w.Value) ? (object)w.Value : null };

        /// <summary>
        /// Blank or whitespace-only text becomes DBNull; other text is trimmed, so " pvgis " is
        /// stored as pvgis and passes the CHECK on Bezugspunkt_Art.
        /// </summary>
        private static DbParam Text(string w) =>
            new DbParam("?", string.IsNullOrWhiteSpace(w) ? (object)DBNull.Value : w.Trim());

        /// <summary>
        /// Maps the enum to the CHECK keys; every value other than the two named cases, including
        /// undefined ones, falls through to pvgis.
        /// </summary>
        public static string Artschluessel(KlimaBezugspunktArt art)
        {
            switch (art)
            {
                case KlimaBezugspunktArt.Repraesentanzstation: return ART_STATION;
                case KlimaBezugspunktArt.Dateistandort: return ART_DATEI;
                default: return ART_PVGIS;
            }
        }

        /// <summary>
        /// The invariant culture keeps the step number free of locale-specific formatting in the
        /// exception text.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Quotes a name as an SQL double-quoted identifier, so mixed-case table and column names
        /// are taken literally.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";

        private static string Zahl(double d) => d.ToString(CultureInfo.InvariantCulture);

        /// <summary>NULL ist "nicht gefuehrt"; was da ist, muss plausibel sein.</summary>
        private static string Nullbar(string spalte, string bedingung) =>
            "CHECK (" + Q(spalte) + " IS NULL OR (" + bedingung + "))";

        /// <summary>Tab_Klimastunde_STAMM: bis zu 8760 Stundenzeilen je Region aus
        /// Tab_Klimaregion_STAMM.</summary>
        public static readonly string SQL_CREATE =
            "CREATE TABLE IF NOT EXISTS " + Q(TAB_ROH) + " (\n" +
            "    " + Q(SPALTE_REGION) + " INTEGER NOT NULL,\n" +
            "    " + Q(SPALTE_STUNDE) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_STUNDE) + " BETWEEN " + STUNDE_MIN.ToString(CultureInfo.InvariantCulture) + " AND " + STUNDE_MAX.ToString(CultureInfo.InvariantCulture) + "),\n" +
            "    " + Q(SPALTE_TEMPERATUR) + " REAL,\n" +
            "    " + Q(SPALTE_LUFTDRUCK) + " REAL " + Nullbar(SPALTE_LUFTDRUCK, Q(SPALTE_LUFTDRUCK) + " > 0") + ",\n" +
            "    " + Q(SPALTE_WINDRICHTUNG) + " REAL " + Nullbar(SPALTE_WINDRICHTUNG, Q(SPALTE_WINDRICHTUNG) + " >= 0 AND " + Q(SPALTE_WINDRICHTUNG) + " <= 360") + ",\n" +
            "    " + Q(SPALTE_WINDGESCHWINDIGKEIT) + " REAL " + Nullbar(SPALTE_WINDGESCHWINDIGKEIT, Q(SPALTE_WINDGESCHWINDIGKEIT) + " >= 0") + ",\n" +
            "    " + Q(SPALTE_BEDECKUNGSGRAD) + " REAL,\n" +
            "    " + Q(SPALTE_WASSERDAMPF) + " REAL " + Nullbar(SPALTE_WASSERDAMPF, Q(SPALTE_WASSERDAMPF) + " >= 0") + ",\n" +
            "    " + Q(SPALTE_LUFTFEUCHTE) + " REAL " + Nullbar(SPALTE_LUFTFEUCHTE, Q(SPALTE_LUFTFEUCHTE) + " >= 0") + ",\n" +
            "    " + Q(SPALTE_DIREKT_HORIZONTAL) + " REAL,\n" +
            "    " + Q(SPALTE_DIREKT_NORMAL) + " REAL,\n" +
            "    " + Q(SPALTE_DIFFUS) + " REAL,\n" +
            "    " + Q(SPALTE_GLOBAL) + " REAL,\n" +
            "    " + Q(SPALTE_GEGENSTRAHLUNG) + " REAL,\n" +
            "    " + Q(SPALTE_AUSSTRAHLUNG) + " REAL,\n" +
            "    " + Q(SPALTE_QUALITAET) + " INTEGER,\n" +
            "    PRIMARY KEY (" + Q(SPALTE_REGION) + ", " + Q(SPALTE_STUNDE) + "),\n" +
            "    FOREIGN KEY (" + Q(SPALTE_REGION) + ") REFERENCES " + Q(TAB_REGION_STAMM) + " (" + Q(SPALTE_REGION) + ") ON DELETE CASCADE\n" +
            ") STRICT";

        /// <summary>Standort- und Bezugspunktspalten an Tab_Klimaregion_STAMM und
        /// Tab_Klimaregion.</summary>
        public static readonly IReadOnlyList<(string Spalte, string Regel)> REGIONSSPALTEN = new[]
        {
            (SPALTE_STANDORT_HOEHE, "REAL"),
            (SPALTE_BEZUG_ART, "TEXT " + Nullbar(SPALTE_BEZUG_ART, Q(SPALTE_BEZUG_ART) + " IN ('" + ART_STATION + "','" + ART_DATEI + "','" + ART_PVGIS + "')")),
            (SPALTE_BEZUG_NAME, "TEXT"),
            (SPALTE_BEZUG_LAT, "REAL " + Nullbar(SPALTE_BEZUG_LAT, Q(SPALTE_BEZUG_LAT) + " >= -90 AND " + Q(SPALTE_BEZUG_LAT) + " <= 90")),
            (SPALTE_BEZUG_LON, "REAL " + Nullbar(SPALTE_BEZUG_LON, Q(SPALTE_BEZUG_LON) + " >= -180 AND " + Q(SPALTE_BEZUG_LON) + " <= 180")),
            (SPALTE_BEZUG_HOEHE, "REAL"),
            (SPALTE_ENTFERNUNG, "REAL " + Nullbar(SPALTE_ENTFERNUNG, Q(SPALTE_ENTFERNUNG) + " >= 0")),
            (SPALTE_AUSFUEHRUNG, "TEXT")
        };

        /// <summary>Zeitbezug und Rohdaten-Flag an Tab_Klimaregion_STAMM.</summary>
        public static readonly IReadOnlyList<(string Spalte, string Regel)> KATALOGSPALTEN = new[]
        {
            (SPALTE_ZEITBEZUG, "TEXT " + Nullbar(SPALTE_ZEITBEZUG, Q(SPALTE_ZEITBEZUG) + " IN ('" + ZEITBEZUG_UTC + "','" + ZEITBEZUG_MEZ + "')")),
            (SPALTE_ROHDATEN, "INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_ROHDATEN) + " IN (0,1))")
        };
    }
}
