using System;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kategorie eines Energieträgers (<c>energy_carrier</c>), wenn der Katalog keine eigene
    /// führt: aus dem Namen des Trägers und seines Brennstoffs abgeleitet (Rückfall).
    /// </summary>
    public static class EnergietraegerRueckfall
    {
        /// <summary>Die Schlüsselwörter je Kategorie, in der Folge der Prüfung (Fett vor Öl, Öl vor Gas).</summary>
        private static readonly (string Kategorie, string[] Woerter)[] REGELN =
        {
            ("ANIMAL_FAT", new[] { "fett", "talg" }),
            ("ELECTRICITY", new[] { "strom" }),
            ("DISTRICT_HEATING", new[] { "fernwaerme", "nahwaerme" }),
            ("LIQUID_FUEL", new[] { "oel", "diesel", "ethanol", "methanol", "petroleum" }),
            ("GASEOUS_FUEL", new[] { "gas", "propan", "butan", "wasserstoff", "methan" }),
            ("SOLID_FUEL", new[] { "holz", "pellet", "hackschnitzel", "kohle", "koks", "brikett", "stroh" }),
        };

        /// <summary>
        /// Die Kategorie des Trägers: die Spalte <c>category</c>, wenn der Katalog sie führt und sie
        /// gesetzt ist; sonst nach den Schlüsselwörtern im Namen des Trägers oder seines Brennstoffs.
        /// Leer ohne Träger oder ohne Treffer.
        /// </summary>
        public static string Kategorie(int idCarrier)
        {
            if (idCarrier <= 0) return "";
            DataTable? dt = StilleDb.Tabelle("SELECT * FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", idCarrier));
            if (dt == null || dt.Rows.Count == 0) return "";
            DataRow r = dt.Rows[0];
            string eigene = (StilleDb.Text(StilleDb.Feld(r, "category")) ?? "").Trim();
            if (eigene.Length > 0) return eigene.ToUpperInvariant();
            string name = StilleDb.Text(StilleDb.Feld(r, "name")) ?? "";
            int idBrennstoff = StilleDb.Zahl(StilleDb.Feld(r, "ID_Brennstoff"));
            if (idBrennstoff > 0)
                name += " " + (StilleDb.Text(StilleDb.Scalar(
                    "SELECT \"Bezeichner\" FROM \"Tab_Brennstoff_Stamm\" WHERE \"ID\" = ?", new DbParam("?", idBrennstoff))) ?? "");
            return AusName(name);
        }

        /// <summary>Die Kategorie nach dem ersten Schlüsselwort, das im Namen vorkommt; leer ohne Treffer.</summary>
        public static string AusName(string name)
        {
            string n = (name ?? "").ToLowerInvariant()
                .Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
            foreach (var (kategorie, woerter) in REGELN)
                foreach (string w in woerter)
                    if (n.Contains(w, StringComparison.Ordinal)) return kategorie;
            return "";
        }
    }
}
