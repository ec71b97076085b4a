/*
 * Copies the extra economic parameters (risk, CO₂ price, power plant park, balance year, emission
 * and biomass choices, sustainability proof, KWKG deduction) between a WirtschaftlichkeitParameter
 * and the project's row in Tab_ProjektWirtschaftlichkeit. Reading fills p from the lowest-ID row
 * and keeps p's values where the row is empty; writing updates every row of p.IdStamm. Both stop
 * early when the schema check fails.
 */
using System;
using System.Data;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Liest Risiko, CO₂-Preis, Kraftwerkspark, Bilanz und KWKG-Abschlag der Vorgaben des Projekts
        /// (<see cref="WirtschaftlichkeitParameterSchema"/>); leer gilt die Vorgabe der Parameter.
        /// </summary>
        private static void WirtParameterZusatzLesen(WirtschaftlichkeitParameter p, int idProjekt)
        {
            // When the schema check fails, p keeps all its current values and no query runs.
            if (!WirtschaftlichkeitParameterSchema.Vollstaendig()) return;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Risiko_Art\", \"Risiko_Zinszuschlag\", \"Risiko_Verlust\", \"Risiko_Wahrscheinlichkeit\", \"CO2_Preis\", \"ID_Kraftwerkspark\", "
                + "\"Bilanzjahr\", \"Emissionsmethode\", \"Biomasse_Konvention\", \"Nachhaltigkeitsnachweis\", \"KWKG_Abschlag_Negativ\" "
                + "FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            // No row for the project: p stays unchanged.
            if (dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            // Empty text keeps the existing value, while the three risk figures below take a null
            // from the row as it is.
            p.RisikoArt = Text(r[0]) is { Length: > 0 } art ? art : p.RisikoArt;
            (p.RisikoZinszuschlag, p.RisikoVerlust, p.RisikoWahrscheinlichkeit) = (Zahl(r[1]), Zahl(r[2]), Zahl(r[3]));
            p.CO2Preis = Zahl(r[4]) ?? p.CO2Preis;
            // Unlike the text and price fields, these integers have no fallback and always
            // overwrite p.
            p.IdKraftwerkspark = Ganz(r[5]);
            p.BilanzJahr = Ganz(r[6]);
            p.EmissionsMethode = Text(r[7]) is { Length: > 0 } methode ? methode : p.EmissionsMethode;
            p.BiomasseKonvention = Text(r[8]) is { Length: > 0 } konvention ? konvention : p.BiomasseKonvention;
            // DBNull keeps the current flag; any nonzero integer counts as true.
            p.NachhaltigkeitsnachweisBiomasse = r[9] is DBNull ? p.NachhaltigkeitsnachweisBiomasse : Ganz(r[9]) != 0;
            p.KwkgAbschlagNegativ = Zahl(r[10]) ?? p.KwkgAbschlagNegativ;
        }

        /// <summary>Schreibt Risiko, CO₂-Preis, Kraftwerkspark, Bilanz und KWKG-Abschlag an die Zeile des Projekts.</summary>
        private static bool WirtParameterZusatzSchreiben(WirtschaftlichkeitParameter p)
        {
            // A failed schema check reports success, so callers do not treat the skipped columns
            // as a write error.
            if (!WirtschaftlichkeitParameterSchema.Vollstaendig()) return true;
            // Maps null to DBNull.Value so nullable fields are written as SQL NULL.
            object Db(object? w) => w ?? DBNull.Value;
            // The placeholders are positional, so the parameter order must match the SET list; the
            // result is true only if at least one row matched p.IdStamm.
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Risiko_Art\" = ?, \"Risiko_Zinszuschlag\" = ?, \"Risiko_Verlust\" = ?, \"Risiko_Wahrscheinlichkeit\" = ?, "
                + "\"CO2_Preis\" = ?, \"ID_Kraftwerkspark\" = ?, \"Bilanzjahr\" = ?, \"Emissionsmethode\" = ?, \"Biomasse_Konvention\" = ?, "
                + "\"Nachhaltigkeitsnachweis\" = ?, \"KWKG_Abschlag_Negativ\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("?", Db(p.RisikoArt)), new DbParam("?", Db(p.RisikoZinszuschlag)), new DbParam("?", Db(p.RisikoVerlust)),
                new DbParam("?", Db(p.RisikoWahrscheinlichkeit)), new DbParam("?", p.CO2Preis), new DbParam("?", p.IdKraftwerkspark),
                new DbParam("?", p.BilanzJahr), new DbParam("?", Db(p.EmissionsMethode)), new DbParam("?", Db(p.BiomasseKonvention)),
                new DbParam("?", p.NachhaltigkeitsnachweisBiomasse ? 1 : 0), new DbParam("?", p.KwkgAbschlagNegativ), new DbParam("?", p.IdStamm)) > 0;
        }
    }
}
