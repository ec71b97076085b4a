using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using PELLABEX.Kern;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Weg „Original anreichern“ der Gebäudeausfuhr: der Nutzer wählt eine gbXML-Datei (etwa die, aus
    /// der das Gebäude kam), <see cref="GbxmlAnreicherung"/> setzt die Daten der Projektkopie hinein, und die
    /// Abschrift geht an den Pfad der Dateiwahl. So bleiben Flächen, Öffnungen und Aufbauten der Datei, die
    /// die eigene Ausfuhr nicht schreibt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Ausfuhrgaben um Angebot, Wahl des Originals und Anreichern.</summary>
        private static IReadOnlyDictionary<string, object> MitAnreicherung(GebaeudeProjektZeile z, Dictionary<string, object> gaben)
        {
            // Das gelesene Original bleibt bis zum Anreichern beim Dialog; eine neue Wahl ersetzt es.
            XDocument? original = null;
            gaben[nameof(GebaeudeExportDialog.AnreicherungMoeglich)] = (Func<Task<bool>>)(() => Task.FromResult(GebaeudeExportRegeln.GbxmlExportFreigegeben));
            gaben[nameof(GebaeudeExportDialog.OriginalWaehlen)] = (Func<Task<GebaeudeAnreicherungWahl>>)(async () =>
            {
                string pfad = await Dienste.Datei.Oeffnen(R.GEXP_ANR_DATEIDIALOG_TITEL, GBXML_FILTER);
                if (string.IsNullOrEmpty(pfad)) return null!;
                string name = Path.GetFileName(pfad);
                original = null;
                XDocument gelesen;
                try { gelesen = XDocument.Load(pfad); }
                catch (Exception ex) when (ex is XmlException or IOException or UnauthorizedAccessException)
                {
                    return new GebaeudeAnreicherungWahl(name, "", Array.Empty<GebaeudeExportMeldung>(), R.GEXP_ANR_MSG_LESEFEHLER + ": " + ex.Message);
                }
                string quelle = "gbXML " + (gelesen.Root?.Attribute("version")?.Value ?? "");
                if (GbxmlAnreicherung.Sperrgrund(gelesen) is { } grund)
                    return new GebaeudeAnreicherungWahl(name, quelle, Array.Empty<GebaeudeExportMeldung>(), grund);
                original = gelesen;
                return new GebaeudeAnreicherungWahl(name, quelle, Array.Empty<GebaeudeExportMeldung>(), null);
            });
            gaben[nameof(GebaeudeExportDialog.Anreichern)] = (Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)(async e =>
            {
                if (original is null) return new GebaeudeExportErgebnis(false, false, R.GEXP_ANR_MSG_NICHTS_GESCHRIEBEN);
                AbbildGebaeude g = Ausfuhrgebaeude(z);
                string pfad = await Dienste.Datei.Speichern(R.GEXP_DATEIDIALOG_TITEL, GBXML_FILTER, g.Name + ".xml");
                if (string.IsNullOrEmpty(pfad)) return GebaeudeExportErgebnis.Abbruch;
                try { GbxmlAnreicherung.Anreichern(original, g, e.Plz).Save(pfad); }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    return new GebaeudeExportErgebnis(false, false, R.GEXP_MSG_FEHLER + ": " + ex.Message);
                }
                return new GebaeudeExportErgebnis(true, false, string.Format(CultureInfo.CurrentCulture, R.GEXP_ANR_MSG_GESPEICHERT, pfad));
            });
            return gaben;
        }
    }
}
