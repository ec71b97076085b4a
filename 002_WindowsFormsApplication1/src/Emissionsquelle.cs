using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Quelle der maßgeblichen Emissionsfaktoren eines Projekts: der Ausweismodus des Projekts
    /// (<c>Tab_Projekt.Emissionsmodus</c>), der Strom- und der Wärmeträger des Projekts
    /// (<c>energy_project_settings</c>) und deren CO₂-Wert im Emissionskatalog
    /// (<c>emissionswert</c>/<c>emissionsart</c>). Führt das Projekt keinen eigenen Träger der
    /// Gattung, wird der Träger des Katalogs geliehen; ist kein Wert gepflegt, gilt die Vorgabe aus
    /// <see cref="EmissionsVorgaben"/>.
    /// </summary>
    public static class Emissionsquelle
    {
        /// <summary>Ebene eines Faktors aus dem Emissionskatalog des Trägers.</summary>
        public const string EBENE_TRAEGER = "Träger";

        /// <summary>Ebene der festen Vorgabe, wenn kein Wert gepflegt ist.</summary>
        public const string EBENE_VORGABE = "Vorgabe";

        /// <summary>Preismodell der Wärmeträger im Katalog.</summary>
        public const string PREISMODELL_WAERME = "HEAT";

        /// <summary>Name eines Energieträgers aus dem Katalog; leer, wenn es ihn nicht gibt.</summary>
        public static string TraegerName(int idTraeger)
        {
            if (idTraeger <= 0) return "";
            return StilleDb.Text(StilleDb.Scalar("SELECT \"name\" FROM \"energy_carrier\" WHERE \"id\" = ?",
                new DbParam("@c", idTraeger)))?.Trim() ?? "";
        }

        /// <summary>
        /// Ausweismodus des Projekts: <see cref="EmissionsAusweis.CO2E"/>, wenn das Projekt
        /// CO₂-Äquivalente ausweist, sonst <see cref="EmissionsAusweis.CO2"/>.
        /// </summary>
        public static string Modus(int idProjekt)
        {
            if (idProjekt <= 0) return EmissionsAusweis.CO2;
            object wert = StilleDb.Scalar("SELECT \"Emissionsmodus\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("@p", idProjekt));
            return EmissionsAusweis.IstAequivalent(StilleDb.Text(wert)) ? EmissionsAusweis.CO2E : EmissionsAusweis.CO2;
        }

        /// <summary>Maßgeblicher Faktor des Netzstroms im Projekt.</summary>
        public static Emissionsfaktoren Netzstrom(int idProjekt, string modus)
        {
            int eigen = KostenEmissionRechner.StromTraegerId(idProjekt);
            int rueckfall = eigen > 0 ? 0 : KostenEmissionRechner.StromTraegerRueckfall(idProjekt, false);
            return Faktoren(eigen > 0 ? eigen : rueckfall, rueckfall, modus,
                EmissionsVorgaben.CO2_NETZSTROM_KG_JE_KWH * 1000.0);
        }

        /// <summary>Maßgeblicher Faktor der Wärme im Projekt.</summary>
        public static Emissionsfaktoren Waerme(int idProjekt, string modus)
        {
            int eigen = idProjekt <= 0 ? 0 : StilleDb.Zahl(StilleDb.Scalar(
                "SELECT MIN(ec.\"id\") FROM \"energy_project_settings\" s INNER JOIN \"energy_carrier\" ec "
                + "ON s.\"ID_Energieträger\" = ec.\"id\" WHERE s.\"ID_Projekt\" = ? AND ec.\"pricing_model\" = ?",
                new DbParam("@p", idProjekt), new DbParam("@m", PREISMODELL_WAERME)));
            int rueckfall = eigen > 0 ? 0 : StilleDb.Zahl(StilleDb.Scalar(
                "SELECT MIN(\"id\") FROM \"energy_carrier\" WHERE \"pricing_model\" = ?",
                new DbParam("@m", PREISMODELL_WAERME)));
            return Faktoren(eigen > 0 ? eigen : rueckfall, rueckfall, modus,
                EmissionsVorgaben.CO2_WAERME_KG_JE_KWH * 1000.0);
        }

        /// <summary>
        /// Der CO₂-Faktor (g/kWh) eines Trägers aus dem Emissionskatalog; im Äquivalenzmodus
        /// zuerst der aktive CO2e-Wert, sonst der aktive CO2-Wert. Fehlt beides, gilt die Vorgabe.
        /// </summary>
        internal static Emissionsfaktoren Faktoren(int idTraeger, int rueckfallTraeger, string modus, double vorgabeGKwh)
        {
            var f = new Emissionsfaktoren
            {
                Modus = EmissionsAusweis.IstAequivalent(modus) ? EmissionsAusweis.CO2E : EmissionsAusweis.CO2,
                RueckfallTraegerId = rueckfallTraeger,
                Co2GKwh = vorgabeGKwh,
                Ebene = EBENE_VORGABE,
                Herkunft = EBENE_VORGABE,
            };
            if (idTraeger <= 0) return f;
            try
            {
                double? wert = null;
                if (f.Modus == EmissionsAusweis.CO2E) wert = WertGKwh(idTraeger, EmissionsAusweis.CO2E);
                if (!wert.HasValue) wert = WertGKwh(idTraeger, EmissionsAusweis.CO2);
                if (wert.HasValue)
                {
                    f.Co2GKwh = wert.Value;
                    f.Co2Gepflegt = true;
                    f.CarrierId = idTraeger;
                    f.Ebene = EBENE_TRAEGER;
                    f.Herkunft = TraegerName(idTraeger);
                }
            }
            catch (Exception ex)
            {
                f.Lesefehler = ex.Message;
            }
            return f;
        }

        /// <summary>Aktiver Wert einer Emissionsart eines Trägers, in g/kWh; null, wenn keiner gepflegt ist.</summary>
        private static double? WertGKwh(int idTraeger, string kuerzel)
        {
            DataTable dt = DataRepository.GetDataTable(
                "SELECT w.\"wert\", a.\"einheit\" FROM \"emissionswert\" w INNER JOIN \"emissionsart\" a "
                + "ON a.\"id\" = w.\"emissionsart_id\" WHERE w.\"carrier_id\" = ? AND UPPER(a.\"kuerzel\") = ? "
                + "AND w.\"ist_aktiv\" = 1 AND w.\"wert\" IS NOT NULL ORDER BY w.\"id\" LIMIT 1",
                new DbParam("@c", idTraeger), new DbParam("@k", kuerzel.ToUpperInvariant()));
            if (dt == null || dt.Rows.Count == 0) return null;
            // Without a unit the value counts as g/kWh, the unit of the factor itself.
            var art = new EmissionsartModel { Einheit = StilleDb.Text(dt.Rows[0]["einheit"]) ?? "g/kWh" };
            return art.NormiertGKwh(Convert.ToDouble(dt.Rows[0]["wert"], CultureInfo.InvariantCulture));
        }
    }
}
