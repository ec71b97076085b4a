using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 420: die ausgelieferten Sätze des Brennstoffkatalogs (<c>Tab_Brennstoff_Stamm</c>,
    /// Katalogfassung „BR“), je Brennstoffart, die <see cref="Simulationsbilder.BrennstoffName"/> unterscheidet,
    /// ein Satz unter ihrer ersten Nummer. Heizwert Hi und Brennwert Hs in kWh je Einheit, CO₂ in g/kWh
    /// (bezogen auf Hi, GEG Anlage 9) und der nicht erneuerbare Primärenergiefaktor (GEG Anlage 4); Koks
    /// nach dem Emissionsfaktor des Umweltbundesamts. Nur ein leerer Katalog wird gefüllt.
    /// </summary>
    public static class BrennstoffKatalogSaatSchema
    {
        public const int SCHRITT = 420;
        public const string TABELLE = "Tab_Brennstoff_Stamm";

        /// <summary>Die Sätze: Nummer der Art, Bezeichner, Einheit, Hi, Hs, CO₂, Primärenergiefaktor.</summary>
        public static readonly IReadOnlyList<(int Id, string Bezeichner, string Einheit, double Hi, double Hs, double Co2, double PeFaktor)> SAETZE = new[]
        {
            (1, "Erdgas", "m³", 10.0, 11.1, 240.0, 1.1),
            (6, "Heizöl", "l", 10.0, 10.6, 310.0, 1.1),
            (10, "Koks", "kg", 8.0, 8.1, 385.0, 1.1),
            (11, "Steinkohle", "kg", 8.1, 8.5, 400.0, 1.1),
            (12, "Holz", "kg", 4.0, 4.4, 20.0, 0.2),
            (13, "Strom", "kWh", 1.0, 1.0, 560.0, 1.8),
            (15, "Holzpellets", "kg", 4.9, 5.3, 20.0, 0.2),
            (16, "Rapsöl", "l", 9.6, 10.3, 210.0, 1.1),
            (17, "Tierfette", "kg", 10.3, 11.0, 210.0, 1.1),
        };

        /// <summary>Ob die Tabelle fehlt oder schon Sätze hat.</summary>
        public static bool Vollstaendig() =>
            !DataRepository.TabelleVorhanden(TABELLE)
            || Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + TABELLE + "\""), CultureInfo.InvariantCulture) > 0;

        /// <summary>Füllt den leeren Katalog und gibt den Sätzen Katalogschlüssel und Prüfsumme.</summary>
        public static void Ausfuehren(IList<string> bericht)
        {
            if (Vollstaendig()) return;
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in SAETZE)
                        v.Ausfuehren("INSERT INTO \"" + TABELLE + "\" (\"ID\", \"Bezeichner\", \"Einheit\", \"Hi\", \"Hs\", \"CO2\", \"PE_Faktor\", \"ReadOnly\") "
                            + "VALUES (?, ?, ?, ?, ?, ?, ?, 1)", new DbParam("?", s.Id), new DbParam("?", s.Bezeichner), new DbParam("?", s.Einheit),
                            new DbParam("?", s.Hi), new DbParam("?", s.Hs), new DbParam("?", s.Co2), new DbParam("?", s.PeFaktor));
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            KatalogSchluesselSaat.Ausfuehren(bericht, new[] { Katalogfassung.Tabelle(TABELLE) }, false);
            bericht?.Add(SAETZE.Count.ToString(CultureInfo.InvariantCulture) + " Brennstoffe angelegt");
        }
    }
}
