/*
 * Reads one climate region from the database into a KlimaExportDaten object. The region's master
 * row supplies the descriptive fields. The solar table supplies calculation columns in row order,
 * and the hourly table supplies raw values placed on an 8760-hour grid. Lookup by name resolves an
 * id and delegates to the id overload. Full reads and raw-only reads share RohwerteEinlesen, which
 * loads hourly data only when the region row sets its flag and the raw table exists.
 */
using System.Data;
using System.Globalization;
namespace WindowsFormsApplication1
{
    /// <summary>Liest eine Klimaregion aus der Kernmodell-DB als <see cref="KlimaExportDaten"/>.</summary>
    public static class KlimaExportCtrl
    {
        // Rechenwerte der Region.
        private const string SQL_RECHEN =
            "SELECT Temperatur, Luftfeuchte, Globalstrahlung, Direktstrahlung, Diffusstrahlung, " +
            "Gegenstrahlung, Bedeckungsgrad, Sol_Nord, Sol_Ost, Sol_Sued, Sol_West, Sonnenwinkel " +
            "FROM Tab_Solar_STAMM WHERE ID_Klimaregion = ? ORDER BY ID";

        // Stammzeile der Region.
        private const string SQL_REGION =
            "SELECT * FROM Tab_Klimaregion_STAMM WHERE ID_Klimaregion = ?";

        // Rohdaten: Stunde = Ordinalzahl im Jahr (1..8760).
        private const string SQL_ROH =
            "SELECT * FROM Tab_Klimastunde_STAMM WHERE ID_Klimaregion = ? ORDER BY Stunde";

        /// <summary>Liest eine Region über ihren eindeutigen Namen; null, falls sie nicht existiert.</summary>
        public static KlimaExportDaten Lesen(string regionsname)
        {
            int id = KlimaregionStammCtrl.IdVonName(regionsname);
            // Only a positive id counts as found; any other result returns null without running a
            // query.
            return id > 0 ? Lesen(id) : null;
        }

        /// <summary>Liest eine Region; null, falls sie nicht existiert.</summary>
        public static KlimaExportDaten Lesen(int idStamm)
        {
            var region = DataRepository.GetDataTable(SQL_REGION, new DbParam("@id", idStamm));
            // A null or empty result means the region is unknown, so callers of both overloads
            // must check for null.
            if (region == null || region.Rows.Count == 0) return null;
            var z = region.Rows[0];

            var d = new KlimaExportDaten
            {
                IdRegion                  = idStamm,
                Name                      = Text(z, "Name"),
                Quelle                    = Text(z, "Quelle"),
                Szenario                  = Text(z, "Szenario"),
                Bezugsjahr                = Ganz(z, "Bezugsjahr"),
                Latitude                  = Zahl(z, "Latitude"),
                Longitude                 = Zahl(z, "Longitude"),
                Ausfuehrung               = Text(z, "Ausfuehrung"),
                StandortHoeheM            = Zahl(z, "Standort_Hoehe_m"),
                BezugspunktName           = Text(z, "Bezugspunkt_Name"),
                BezugspunktLatitude       = Zahl(z, "Bezugspunkt_Latitude"),
                BezugspunktLongitude      = Zahl(z, "Bezugspunkt_Longitude"),
                BezugspunktHoeheM         = Zahl(z, "Bezugspunkt_Hoehe_m"),
                Sommerklimaregion         = Text(z, "Sommerklimaregion"),
                SommerklimaregionHerkunft = Text(z, "Sommerklimaregion_Herkunft")
            };

            // Each solar column becomes one array under its column name, with one entry per row in
            // ID order. If there are no solar rows, Rechenwerte is left untouched.
            var solar = DataRepository.GetDataTable(SQL_RECHEN, new DbParam("@id", idStamm));
            if (solar != null && solar.Rows.Count > 0)
                foreach (DataColumn spalte in solar.Columns)
                    d.Rechenwerte[spalte.ColumnName] = Spalte(solar, spalte.ColumnName);

            // The master row already read is passed on, so RohwerteEinlesen can take the Zeitbezug
            // and Rohdaten flag from it without a second query.
            RohwerteEinlesen(d, z);
            return d;
        }

        /// <summary>Liest nur die Rohdaten einer Region.</summary>
        public static KlimaExportDaten RohwerteLesen(int idStamm)
        {
            var region = DataRepository.GetDataTable(SQL_REGION, new DbParam("@id", idStamm));
            if (region == null || region.Rows.Count == 0) return null;

            // Only IdRegion and Name are set here; the other master fields keep their defaults.
            var d = new KlimaExportDaten { IdRegion = idStamm, Name = Text(region.Rows[0], "Name") };
            RohwerteEinlesen(d, region.Rows[0]);
            return d;
        }

        /// <summary>
        /// Rohdaten aus Tab_Klimastunde_STAMM, Spalten laut
        /// <see cref="Utils.KlimaRohwerteSchema"/>. Eine NULL-Zelle bleibt NaN (keine Interpolation).
        /// </summary>
        private static void RohwerteEinlesen(KlimaExportDaten d, DataRow r)
        {
            // Zeitbezug nur übernehmen, wenn vorhanden.
            string zb = Text(r, "Zeitbezug");
            // A missing column or a NULL cell gives an empty string, which leaves RohZeitbezug
            // unchanged.
            if (zb.Length > 0) d.RohZeitbezug = zb;

            // A missing Rohdaten column makes Ganz return null, and null != 1 is true, so the
            // method returns early. On every early return, d.Rohdaten is never assigned.
            if (Ganz(r, "Rohdaten") != 1 || !KlimaRohwerteSchema.RohtabelleVorhanden()) return;

            var roh = DataRepository.GetDataTable(SQL_ROH, new DbParam("@id", d.IdRegion));
            if (roh == null || roh.Rows.Count == 0) return;

            // Schema columns that are absent from the table are skipped, so Rohwerte may hold
            // fewer keys than ROHSPALTEN.
            foreach (string spalte in KlimaRohwerteSchema.ROHSPALTEN)
                if (roh.Columns.Contains(spalte))
                    d.Rohwerte[spalte] = RohSpalte(roh, spalte);

            // Rohdaten gilt nur, wenn mindestens eine Rohspalte gelesen wurde.
            d.Rohdaten = d.Rohwerte.Count > 0;
        }

        private static double[] Spalte(DataTable t, string spalte)
        {
            // The array length equals the row count, so index i matches the i-th row of the query
            // order.
            var werte = new double[t.Rows.Count];
            for (int i = 0; i < werte.Length; i++)
                werte[i] = Zahl(t.Rows[i], spalte) ?? double.NaN;
            return werte;
        }

        /// <summary>Eine Rohspalte auf 8760 Stunden des Jahres gesetzt; fehlende Zeilen bleiben NaN.</summary>
        private static double[] RohSpalte(DataTable t, string spalte)
        {
            // The 8760 slots are 365 days of 24 hours. Each slot starts as NaN, so hours with no
            // row can be told apart from a stored zero.
            var werte = new double[8760];
            for (int h = 0; h < werte.Length; h++) werte[h] = double.NaN;
            foreach (DataRow r in t.Rows)
            {
                int? stunde = Ganz(r, "Stunde");
                // A null hour or one outside 1..8760 is dropped. A valid hour maps to index hour -
                // 1, for example hour 1 to index 0 and hour 8760 to index 8759. If an hour appears
                // twice, the later row overwrites the earlier one.
                if (stunde == null || stunde < 1 || stunde > 8760) continue;
                werte[stunde.Value - 1] = Zahl(r, spalte) ?? double.NaN;
            }
            return werte;
        }

        private static string Text(DataRow r, string spalte)
        {
            // InvariantCulture keeps number-to-text conversion independent of the machine's
            // locale.
            return !r.Table.Columns.Contains(spalte) || r[spalte] == System.DBNull.Value
                ? ""
                : System.Convert.ToString(r[spalte], CultureInfo.InvariantCulture) ?? "";
        }

        private static double? Zahl(DataRow r, string spalte)
        {
            // With InvariantCulture, a stored string "1.5" converts to 1.5 even on a machine with
            // a comma decimal separator.
            return !r.Table.Columns.Contains(spalte) || r[spalte] == System.DBNull.Value
                ? (double?)null
                : System.Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }

        private static int? Ganz(DataRow r, string spalte)
        {
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5 gives
            // 2 and 3.5 gives 4.
            return !r.Table.Columns.Contains(spalte) || r[spalte] == System.DBNull.Value
                ? (int?)null
                : System.Convert.ToInt32(r[spalte], CultureInfo.InvariantCulture);
        }
    }
}
