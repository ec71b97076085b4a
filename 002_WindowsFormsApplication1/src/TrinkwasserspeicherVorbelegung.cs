/*
 * Works out three temperatures for a project's storage tank (storage, cold water and draw-off) and
 * writes them into a buffer storage row whose type counts as a drinking-water storage. Ermitteln
 * reads the project row first, then takes one of three sources: zone aggregates when the path is
 * GENERATOR, the existing hot-water rows when there are any, and otherwise the constants; any
 * exception also leads to the constants. Anwenden checks the storage type, calls Ermitteln, writes
 * the values, and appends the text from Vermerk to the description.
 */
using System;
using System.Data;
using System.Globalization;

// Der Trinkwasserspeicher wird vorbelegt: Die Temperaturen entstehen aus dem Zapfprofil
// des Projekts. Fehlt es, gelten die Bestandswerte bzw. 60 / 10 / 60.
namespace WindowsFormsApplication1
{
    public static class TrinkwasserspeicherVorbelegung
    {
        public enum Quelle { Zapfprofil = 1, Bestandsprofil = 2, Vorgabe = 3 }

        /// <summary>Die vorbelegten Temperaturen des Speichers und ihre Quelle.</summary>
        public sealed record Temperaturen(double SpeicherC, double KaltwasserC,
                                          double ZapfC, Quelle Quelle);

        /// <summary>Ermittelt die Temperaturen: beim Generatorweg aus dem Zapfprofil der Zonen,
        /// sonst aus dem Brauchwasserbestand; ohne beides 60 / 10 / 60.</summary>
        public static Temperaturen Ermitteln(int idProjekt)
        {
            try
            {
                // k and kalt stay null when the table, the row or the column value is missing, so
                // the later ?? chains fall back to the defaults.
                double? k = null, kalt = null;
                string weg = null;
                if (StilleDb.TabelleVorhanden("Tab_TwwProjekt"))
                {
                    DataTable t = StilleDb.Tabelle(
                        "SELECT Weg, Speicher_C, Kaltwasser_Auslegung_C FROM Tab_TwwProjekt "
                        + "WHERE ID_Projekt = ?", StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
                    if (t != null && t.Rows.Count > 0)
                    {
                        DataRow r = t.Rows[0];
                        weg = r["Weg"] == DBNull.Value ? null
                            : Convert.ToString(r["Weg"], CultureInfo.InvariantCulture);
                        k = Zahl(r["Speicher_C"]);
                        kalt = Zahl(r["Kaltwasser_Auslegung_C"]);
                    }
                }
                // If the project has no row, weg is null, string.Equals returns false, and the
                // code goes on to the inventory check.
                if (string.Equals(weg, "GENERATOR",
                        StringComparison.OrdinalIgnoreCase))
                {
                    // Zapftemperaturen der Zonen: der höchste Sollwert und das kälteste Kaltwasser.
                    double? zapf = null, kaltZone = null;
                    if (StilleDb.TabelleVorhanden("Tab_TwwZone"))
                    {
                        // COALESCE lets a zone's own Zapftemperatur override the reference value
                        // of its usage type, and the LEFT JOIN keeps zones that have no usage
                        // type. MAX picks the highest setpoint and MIN the coldest mean cold
                        // water.
                        DataTable t = StilleDb.Tabelle(
                            "SELECT MAX(COALESCE(z.Zapftemperatur, n.Bezug_Zapftemperatur)) AS Zapf, "
                            + "MIN(z.Kaltwasser_Mittel) AS Kalt FROM Tab_TwwZone z "
                            + "LEFT JOIN Tab_TwwNutzungsart_STAMM n ON n.ID = z.ID_Nutzungsart "
                            + "WHERE z.ID_Projekt = ?", StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
                        if (t != null && t.Rows.Count > 0)
                        {
                            zapf = Zahl(t.Rows[0]["Zapf"]);
                            kaltZone = Zahl(t.Rows[0]["Kalt"]);
                        }
                    }
                    // Project values take precedence over zone values. If Kaltwasser_Auslegung_C
                    // is null and the coldest zone has 8, cold water is 8; if both are null, it is
                    // 10. The storage temperature never comes from the zones.
                    return new Temperaturen(k ?? VORGABE_SPEICHER_C,
                        kalt ?? kaltZone ?? VORGABE_KALTWASSER_C,
                        zapf ?? VORGABE_ZAPF_C, Quelle.Zapfprofil);
                }
                // Bestandsprofil is chosen only when at least one Z_Projekt_Brauchwasser row
                // exists. In that case draw-off is always the default 60 and cold water comes from
                // BrauchwasserKaltwasserCtrl.Wirksam.
                object z = StilleDb.Scalar(
                    "SELECT COUNT(*) FROM Z_Projekt_Brauchwasser WHERE ID_Projekt = ?",
                    StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
                if (z != null && z != DBNull.Value && Convert.ToInt32(z, CultureInfo.InvariantCulture) > 0)
                {
                    return new Temperaturen(k ?? VORGABE_SPEICHER_C,
                        BrauchwasserKaltwasserCtrl.Wirksam(idProjekt), VORGABE_ZAPF_C,
                        Quelle.Bestandsprofil);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Trinkwasserspeicher: Temperaturen des Projekts nicht lesbar: " + ex.Message);
            }
            // Reached when the path is not GENERATOR and there are no inventory rows, or after any
            // exception; a storage temperature already read from the project is then dropped as
            // well.
            return new Temperaturen(VORGABE_SPEICHER_C, VORGABE_KALTWASSER_C, VORGABE_ZAPF_C,
                                    Quelle.Vorgabe);
        }

        /// <summary>Setzt die Werte in den Pufferspeicher des Trinkwasserspeichers
        /// und ergänzt die Beschreibung um einen Vermerk.
        /// Gibt die Belegung zurück, null ohne Trinkwasserspeicher oder bei einem Fehler.</summary>
        public static Temperaturen Anwenden(int idPuffer, int idProjekt)
        {
            try
            {
                // A non-positive id counts as no storage, and the database is not queried.
                if (idPuffer <= 0)
                    return null;
                object art = StilleDb.Scalar(
                    "SELECT Speichertyp FROM Tab_Pufferspeicher WHERE ID = ?",
                    StilleDb.Par("@id", DbParamTyp.Integer, idPuffer));
                if (art == null || art == DBNull.Value
                    || !PufferSpCtrl.IstTrinkwasserspeicher(Convert.ToString(art, CultureInfo.InvariantCulture)))
                    return null;
                Temperaturen t = Ermitteln(idProjekt);
                // Vorlauf and Ruecklauf get integers rounded away from zero, so 59.5 becomes 60
                // and 10.4 becomes 10; T_Nutz_BW below gets the unrounded ZapfC.
                DataRepository.ExecuteSQL(
                    "UPDATE Tab_Pufferspeicher SET Vorlauf = ?, Ruecklauf = ? "
                    + "WHERE ID = ?",
                    new DbParam("@vl", Ganzzahl(t.SpeicherC)),
                    new DbParam("@rl", Ganzzahl(t.KaltwasserC)),
                    new DbParam("@id", idPuffer));
                // The column check lets schemas without T_Nutz_BW still receive the other two
                // values.
                if (DataRepository.SpalteVorhanden("Tab_Pufferspeicher", "T_Nutz_BW"))
                    DataRepository.ExecuteSQL(
                        "UPDATE Tab_Pufferspeicher SET [T_Nutz_BW] = ? WHERE ID = ?",
                        new DbParam("@t", t.ZapfC), new DbParam("@id", idPuffer));
                string bisher = PufferspeicherBeschreibungWerte.Lesen("Tab_Pufferspeicher", idPuffer);
                string zusatz = Vermerk(t);
                // If the combined text is too long, the description is left unchanged, but the
                // temperatures are already written and t is still returned.
                string neu = string.IsNullOrEmpty(bisher) ? zusatz : bisher + "; " + zusatz;
                if (!PufferspeicherBeschreibungWerte.ZuLang(neu))
                    PufferspeicherBeschreibungWerte.Schreiben("Tab_Pufferspeicher", idPuffer,
                        neu, null);
                return t;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Trinkwasserspeicher: Vorbelegung der Temperaturen gescheitert: " + ex.Message);
                return null;
            }
        }

        public static string Vermerk(Temperaturen t)
        {
            // Any source other than Zapfprofil or Bestandsprofil gets the default-value text.
            string quelle = t.Quelle == Quelle.Zapfprofil ? MyResource.Resource.PSP_TWS_QUELLE_ZAPFPROFIL
                : t.Quelle == Quelle.Bestandsprofil ? MyResource.Resource.PSP_TWS_QUELLE_BESTANDSPROFIL
                : MyResource.Resource.PSP_TWS_QUELLE_VORGABE;
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.PSP_TWS_VERMERK_TEMPERATUREN, quelle,
                Grad(t.SpeicherC), Grad(t.KaltwasserC), Grad(t.ZapfC));
        }

        /// <summary>
        /// Shows at most one decimal with the current culture's separator, so 60.0 gives "60".
        /// </summary>
        private static string Grad(double w) => w.ToString("0.#", CultureInfo.CurrentCulture);

        private static int Ganzzahl(double w) => (int)Math.Round(w, MidpointRounding.AwayFromZero);

        private static double? Zahl(object o)
        {
            if (o == null || o == DBNull.Value)
                return null;
            double w = Convert.ToDouble(o, CultureInfo.InvariantCulture);
            return double.IsNaN(w) || double.IsInfinity(w) ? (double?)null : w;
        }

        public const double VORGABE_SPEICHER_C = 60.0;
        public const double VORGABE_KALTWASSER_C = 10.0;
        public const double VORGABE_ZAPF_C = 60.0;
    }
}
