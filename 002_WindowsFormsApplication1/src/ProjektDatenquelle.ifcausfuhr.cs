using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Format IFC der Gebäudeausfuhr: <see cref="IfcSchreiber.Gebaeude"/> schreibt die Projektkopie mit dem
    /// Inhalt der gbXML-Ausfuhr als IFC4, und die Zusage (Bereich <see cref="Entwicklerbereiche.EXPORT_IDS"/>, nur im
    /// Entwicklermodus) bietet die IDS-Datei dazu als Prüfartefakt zum Speichern an.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string IFC = "IFC";
        private const string IFC_FILTER = "IFC (*.ifc)|*.ifc";
        private const string IDS_FILTER = "IDS (*.ids)|*.ids";

        /// <summary>Schreibt die Projektkopie als IFC an den Pfad der Dateiwahl; der Projektname wird Name des <c>IfcProject</c>.</summary>
        private static async Task<GebaeudeExportErgebnis> IfcAusfuhr(GebaeudeProjektZeile z, string plz)
        {
            AbbildGebaeude g = Ausfuhrgebaeude(z);
            string pfad = await Dienste.Datei.Speichern(R.GEXP_DATEIDIALOG_TITEL, IFC_FILTER, g.Name + ".ifc");
            if (string.IsNullOrEmpty(pfad)) return GebaeudeExportErgebnis.Abbruch;
            var abbild = new GebaeudeAbbild { Plz = plz, Format = IFC };
            abbild.Gebaeude.Add(g);
            string projekt = Convert.ToString(DataRepository.ExecuteScalar(
                "SELECT p.\"Projektname\" FROM \"Tab_Projekt\" p JOIN \"Tab_Gebaeude\" g ON g.\"ID_Projekt\" = p.\"ID\" WHERE g.\"ID\" = ?",
                new DbParam("?", z.IdZ)), CultureInfo.InvariantCulture) ?? "";
            try { File.WriteAllText(pfad, IfcSchreiber.Gebaeude(abbild, 0, projekt, Path.GetFileName(pfad))); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                return new GebaeudeExportErgebnis(false, false, R.GEXP_MSG_FEHLER + ": " + ex.Message);
            }
            return new GebaeudeExportErgebnis(true, false, string.Format(CultureInfo.CurrentCulture, R.GEXP_MSG_GESPEICHERT, pfad));
        }

        /// <summary>Bietet die IDS-Datei der IFC-Ausfuhr zum Speichern an; leer, wenn gespeichert oder abgebrochen, sonst die Fehlermeldung.</summary>
        private static async Task<string> IfcZusageOeffnen(GebaeudeProjektZeile z)
        {
            string pfad = await Dienste.Datei.Speichern(R.GEXP_BTN_ZUSAGE, IDS_FILTER, z.Name + ".ids");
            if (string.IsNullOrEmpty(pfad)) return "";
            try { IfcSchreiber.Zusage(z.Name).Save(pfad); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                return R.GEXP_MSG_ZUSAGE_FEHLER + ": " + ex.Message;
            }
            return "";
        }
    }
}
