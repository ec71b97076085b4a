using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using SpeicherEngine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Einlesen in die Kataloge der PV- und Solarthermie-Ganglinien (<see cref="GanglinienKatalogwege"/>):
    /// die gelesene Reihe (<see cref="GanglinieEinlesen"/>) legt <see cref="GanglinienZiel.Anlegen"/> unter dem
    /// Dateinamen an; bei der PV steht die Nennleistung [kWp] am Satz (<see cref="PvGanglinieNennleistungSchema"/>),
    /// vorgeschlagen aus der Spitze der Reihe [kW], geprüft gegen sie und an einem eigenen Satz nachzutragen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Liest die Datei mit den erkannten Optionen, legt den Satz an und schreibt die Nennleistung.</summary>
        private static async Task<GanglinienKatalogimport> GanglinieKatalogEinlesen(Ganglinienart art, string pfad, double? kwp) =>
            Katalogimport(art, await GanglinieEinlesen(art.Ziel, pfad, GanglinienRaster.Default, null), kwp);

        /// <summary>Legt die schon gelesene Reihe an; ein vergebener Name schreibt nichts.</summary>
        private static GanglinienKatalogimport GanglinieGelesenAnlegen(Ganglinienart art, GanglinienImportErgebnis gelesen, double? kwp)
        {
            if (gelesen is not { Erfolgreich: true }) return Katalogimport(art, gelesen ?? new GanglinienImportErgebnis(), kwp);
            if (art.Stamm.StammId(gelesen.Bezeichner) > 0)
                return new GanglinienKatalogimport(false, true, gelesen.Bezeichner, string.Format(CultureInfo.CurrentCulture, R.IMPORT_MSG_BEREITS_VORHANDEN, gelesen.Bezeichner), "");
            if (!art.Ziel.Anlegen(gelesen.Bezeichner, gelesen.Zeitinterval, gelesen.Werte))
                return new GanglinienKatalogimport(false, true, gelesen.Bezeichner, R.IMPORT_MSG_FEHLER_SPEICHERN, "");
            return Katalogimport(art, gelesen, kwp);
        }

        /// <summary>Der Ausgang des Einlesens; nach dem Anlegen steht die Nennleistung am Satz.</summary>
        private static GanglinienKatalogimport Katalogimport(Ganglinienart art, GanglinienImportErgebnis erg, double? kwp)
        {
            string protokoll = string.Join(" ", erg.Protokoll.Select(GanglinienProtokollText.Text));
            if (!erg.Erfolgreich) return new GanglinienKatalogimport(false, erg.MeldungStufe == PruefStufe.Fehler, erg.Bezeichner, erg.Meldung, protokoll);
            if (kwp is > 0 && art == PV_GANGLINIE) NennleistungSchreiben(art, erg.Bezeichner, kwp);
            return new GanglinienKatalogimport(true, false, erg.Bezeichner, "", protokoll);
        }

        /// <summary>Die Nennleistung aus der gelesenen Reihe: ihre Spitze [kW]; ohne Reihe kein Vorschlag.</summary>
        private static GanglinienNennleistungsvorschlag Nennleistungsvorschlag(GanglinienImportErgebnis gelesen)
        {
            if (gelesen is not { Erfolgreich: true } || gelesen.Werte.Length == 0) return new GanglinienNennleistungsvorschlag(null, false, 0);
            double spitze = gelesen.Werte.Max();
            return new GanglinienNennleistungsvorschlag(spitze > 0 ? Math.Round(spitze, 2) : null, false, spitze);
        }

        /// <summary>Der Hinweis zu Spitze [kW] und Nennleistung [kWp]: keine positive Nennleistung, oder die Spitze liegt über ihr.</summary>
        private static string NennleistungPruefen(double spitzeKw, double? kwp) =>
            kwp is not double p ? ""
            : p <= 0 ? R.PVG_MSG_NENN_UNGUELTIG
            : spitzeKw > p ? string.Format(CultureInfo.CurrentCulture, R.PVG_IMP_HINWEIS_SPITZE, spitzeKw, p) : "";

        /// <summary>Die Spitze [kW] der Werte des Katalogsatzes; 0 ohne Satz.</summary>
        private static double GanglinieSpitze(Ganglinienart art, string name) =>
            Zahl(DataRepository.ExecuteScalar($"SELECT MAX(\"Wert\") FROM \"{art.DatenStamm}\" WHERE \"ID_Ganglinie\" = ?",
                new DbParam("?", art.Stamm.StammId(name ?? "")))) ?? 0;

        /// <summary>Schreibt die Nennleistung eines eigenen Katalogsatzes; ein ausgelieferter bleibt.</summary>
        private static GanglinienNennleistungsschrieb NennleistungSchreiben(Ganglinienart art, string name, double? kwp)
        {
            int id = art.Stamm.StammId(name ?? "");
            if (id <= 0) return new GanglinienNennleistungsschrieb(false, R.PVG_MSG_NENN_UNBEKANNT, "");
            if (kwp is <= 0) return new GanglinienNennleistungsschrieb(false, R.PVG_MSG_NENN_UNGUELTIG, "");
            int n = DataRepository.ExecuteNonQuery($"UPDATE \"{art.KopfStamm}\" SET \"{PvGanglinieNennleistungSchema.SPALTE}\" = ? WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0",
                new DbParam("?", kwp is double p ? p : DBNull.Value), new DbParam("?", id));
            return n > 0
                ? new GanglinienNennleistungsschrieb(true, string.Format(CultureInfo.CurrentCulture, R.PVG_MSG_NENN_GESPEICHERT, name), R.PVG_NENN_PROJEKTKOPIEN)
                : new GanglinienNennleistungsschrieb(false, R.PVG_MSG_NENN_SCHREIBGESCHUETZT, "");
        }
    }
}
