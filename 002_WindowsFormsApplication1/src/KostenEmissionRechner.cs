using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kosten- und Emissionsrechnung der Energieträger: Preise und Stromträger eines Projekts aus
    /// dem Trägerkatalog (<c>energy_carrier</c>), den Projektpreisen (<c>energy_price</c>) und den
    /// Trägern des Projekts (<c>energy_project_settings</c>).
    /// </summary>
    public static class KostenEmissionRechner
    {
        /// <summary>Preismodell der Stromträger im Katalog.</summary>
        public const string PREISMODELL_STROM = "ELECTRICITY";

        /// <summary>
        /// Der Arbeitspreis (€/kWh) eines Trägers im Projekt: der heute geltende Preisstand des Projekts
        /// (<c>energy_price</c>, größtes <c>valid_from</c> bis heute), sonst der heute geltende Katalogpreis
        /// (<see cref="PreisSatz"/>); <c>null</c> ohne Träger oder ohne Preis. Mit <paramref name="stichtag"/> der an diesem Tag geltende.
        /// </summary>
        public static double? ArbeitspreisJeKwh(int projektId, int carrier, string? stichtag = null) => Preis(projektId, carrier, "arbeitspreis", "price_work", stichtag);

        /// <summary>Heute als <c>valid_from</c> der Preisstände (<c>yyyy-MM-dd</c>): ein Stand gilt ab seinem Datum.</summary>
        public static string Heute() => DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>
        /// Die drei Preise eines Trägers im Projekt für ein Preisszenario (<c>Erwartet</c>,
        /// <c>Best</c>, <c>Worst</c>): Arbeitspreis, Grundpreis und Leistungspreis, je Preis der
        /// heute geltende gesetzte Preisstand des Projekts (<c>energy_price</c>, jüngstes <c>valid_from</c>
        /// bis heute), sonst der heute geltende Katalogstand (ohne Projekt), sonst der Katalogpreis
        /// (<c>price_work</c>, <c>price_base</c>, <c>price_power</c>); <c>null</c>, wo keiner steht.
        /// Die Preisstände führen kein eigenes Szenario: jedes Szenario beginnt bei denselben
        /// Preisen, seine Abweichung trägt der <see cref="SzenarioSatz"/> (Preissteigerung Energie). Mit
        /// <paramref name="stichtag"/> (<c>yyyy-MM-dd</c>) gelten die Stände dieses Tages statt der heutigen.
        /// </summary>
        public static void PreisSatz(int projektId, int carrier, string szenario,
            out double? arbeitspreis, out double? grundpreis, out double? leistungspreis, string? stichtag = null)
        {
            arbeitspreis = Preis(projektId, carrier, "arbeitspreis", "price_work", stichtag);
            grundpreis = Preis(projektId, carrier, "grundpreis", "price_base", stichtag);
            leistungspreis = Preis(projektId, carrier, "leistungspreis", "price_power", stichtag);
        }

        /// <summary>
        /// Ein Preis eines Trägers: der heute geltende Projektstand der Spalte <paramref name="spalteProjekt"/>,
        /// sonst der heute geltende Katalogstand, sonst die Katalogspalte <paramref name="spalteKatalog"/>.
        /// Ein künftiger Stand gilt ab seinem Datum (am <paramref name="stichtag"/>, ohne ihn heute). Die Spaltennamen sind feste Namen dieser Klasse.
        /// </summary>
        private static double? Preis(int projektId, int carrier, string spalteProjekt, string spalteKatalog, string? stichtag = null)
        {
            if (carrier <= 0) return null;
            object projekt = DataRepository.ExecuteScalar(
                "SELECT \"" + spalteProjekt + "\" FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" = ? "
                + "AND \"" + spalteProjekt + "\" IS NOT NULL AND \"valid_from\" <= ? ORDER BY \"valid_from\" DESC, \"ID\" DESC LIMIT 1",
                new DbParam("@c", carrier), new DbParam("@p", projektId), new DbParam("@h", stichtag ?? Heute()));
            if (projekt != null && projekt != DBNull.Value)
                return Convert.ToDouble(projekt, CultureInfo.InvariantCulture);
            object stand = DataRepository.ExecuteScalar(
                "SELECT \"" + spalteProjekt + "\" FROM \"energy_price\" WHERE \"carrier_id\" = ? AND \"ID_Projekt\" IS NULL "
                + "AND \"" + spalteProjekt + "\" IS NOT NULL AND \"valid_from\" <= ? ORDER BY \"valid_from\" DESC, \"ID\" DESC LIMIT 1",
                new DbParam("@c", carrier), new DbParam("@h", stichtag ?? Heute()));
            if (stand != null && stand != DBNull.Value)
                return Convert.ToDouble(stand, CultureInfo.InvariantCulture);
            object katalog = DataRepository.ExecuteScalar(
                "SELECT \"" + spalteKatalog + "\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("@c", carrier));
            return katalog == null || katalog == DBNull.Value
                ? (double?)null : Convert.ToDouble(katalog, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die Jahre nach dem laufenden bis <paramref name="bisJahr"/>, ab denen ein Preisstand des Projekts oder des Katalogs
        /// (<c>energy_price.valid_from</c>) gilt, aufsteigend.
        /// </summary>
        public static int[] Standjahre(int projektId, int bisJahr)
        {
            var jahre = new System.Collections.Generic.List<int>();
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT DISTINCT CAST(SUBSTR(\"valid_from\", 1, 4) AS INTEGER) FROM \"energy_price\" WHERE (\"ID_Projekt\" = ? OR \"ID_Projekt\" IS NULL) "
                         + "AND \"valid_from\" > ? ORDER BY 1", new DbParam("@p", projektId), new DbParam("@h", Heute())).Rows)
                if (Ganz(r[0]) > DateTime.Today.Year && Ganz(r[0]) <= bisJahr) jahre.Add(Ganz(r[0]));
            return jahre.ToArray();
        }

        /// <summary>
        /// Der Stromträger des Projekts (bei mehreren die kleinste Id); ohne Preismodell im Katalog
        /// ein Träger des Projekts (Einstellungen oder Anlagen) der Kategorie Strom
        /// (<see cref="EnergietraegerRueckfall.Kategorie"/>); 0, wenn das Projekt keinen führt.
        /// </summary>
        public static int StromTraegerId(int projektId)
        {
            if (projektId <= 0) return 0;
            int id = Ganz(DataRepository.ExecuteScalar(
                "SELECT MIN(ec.\"id\") FROM \"energy_project_settings\" s INNER JOIN \"energy_carrier\" ec "
                + "ON s.\"ID_Energieträger\" = ec.\"id\" WHERE s.\"ID_Projekt\" = ? AND ec.\"pricing_model\" = ?",
                new DbParam("@p", projektId), new DbParam("@m", PREISMODELL_STROM)));
            if (id > 0) return id;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID_Energieträger\" FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? UNION "
                         + "SELECT \"ID_Carrier\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY 1",
                         new DbParam("@p", projektId), new DbParam("@p2", projektId)).Rows)
                if (Ganz(r[0]) > 0 && EnergietraegerRueckfall.Kategorie(Ganz(r[0])) == PREISMODELL_STROM) return Ganz(r[0]);
            return 0;
        }

        /// <summary>
        /// Der Rückfall-Stromträger, wenn das Projekt keinen eigenen führt: der Stromträger des
        /// Katalogs mit der kleinsten Id; 0, wenn der Katalog keinen hat. Mit
        /// <paramref name="aufnehmen"/> wird er in die Träger des Projekts aufgenommen, sofern er
        /// dort noch fehlt.
        /// </summary>
        public static int StromTraegerRueckfall(int projektId, bool aufnehmen)
        {
            int id = Ganz(DataRepository.ExecuteScalar(
                "SELECT MIN(\"id\") FROM \"energy_carrier\" WHERE \"pricing_model\" = ?",
                new DbParam("@m", PREISMODELL_STROM)));
            if (aufnehmen && id > 0 && projektId > 0)
                DataRepository.ExecuteNonQuery(
                    "INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") "
                    + "SELECT ?, ? WHERE NOT EXISTS (SELECT 1 FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? AND \"ID_Energieträger\" = ?)",
                    new DbParam("@p", projektId), new DbParam("@c", id), new DbParam("@p2", projektId), new DbParam("@c2", id));
            return id;
        }

        private static int Ganz(object o)
            => o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
    }
}
