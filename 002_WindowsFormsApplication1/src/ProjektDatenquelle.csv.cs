using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Export;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Speicherwege der CSV-Ausgaben: der Zielpfad kommt aus der Dateiwahl des Programms
    /// (<see cref="Dienste.Datei"/>), ein Schreibfehler geht als Warnung an den Anwender
    /// (<see cref="Dienste.Dialog"/>). Die Ganglinien eines Diagramms werden als Tabelle geschrieben:
    /// Trennzeichen „;“, deutsche Zahlen, je Reihe eine Spalte „Name [Einheit]“ (entschärft wie
    /// <see cref="ZeitreihenCsv.Entschaerft"/>) hinter einer Zählspalte nach dem Zeitraster.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Dateifilter der CSV-Ausgaben.</summary>
        private const string CSV_FILTER = "CSV (*.csv)|*.csv";

        private const string CSV_TRENN = ";";

        /// <summary>Die Ganglinien des Diagramms unter dem Titel als CSV in die gewählte Datei.</summary>
        internal static async Task GanglinienCsvSpeichern(Zeichenmodell modell, string titel, Zeitraster raster)
            => await SpaltenCsvSpeichern(titel, ZeitreihenCsv.AusModell(modell), raster);

        /// <summary>Die Spalten unter dem Titel als CSV in die gewählte Datei; ohne Wahl nichts.</summary>
        private static async Task SpaltenCsvSpeichern(string titel, IReadOnlyList<ZeitreihenSpalte> spalten, Zeitraster raster)
        {
            if (spalten == null || spalten.Count == 0) return;
            string pfad = await Dienste.Datei.Speichern(titel ?? "", CSV_FILTER, ZeitreihenCsv.Dateistamm(titel) + ".csv");
            if (string.IsNullOrEmpty(pfad)) return;
            Schreiben(pfad, SpaltenText(spalten, raster));
        }

        /// <summary>
        /// Der Text der Spalten: die Kopfzeile, dann je Index eine Zeile mit der Zählung (ab 1) und
        /// den Werten; eine kürzere Spalte oder ein nicht endlicher Wert lässt die Zelle leer.
        /// </summary>
        internal static string SpaltenText(IReadOnlyList<ZeitreihenSpalte> spalten, Zeitraster raster)
        {
            int n = spalten.Max(s => s.Werte?.Length ?? 0);
            var sb = new StringBuilder();
            var kopf = new List<string> { Zaehlkopf(raster, n) };
            foreach (ZeitreihenSpalte s in spalten)
                kopf.Add(ZeitreihenCsv.Entschaerft(string.IsNullOrEmpty(s.Einheit) ? s.Name : s.Name + " [" + s.Einheit + "]", CSV_TRENN));
            sb.Append(string.Join(CSV_TRENN, kopf)).Append("\r\n");
            CultureInfo de = CultureInfo.GetCultureInfo("de-DE");
            for (int i = 0; i < n; i++)
            {
                sb.Append((i + 1).ToString(CultureInfo.InvariantCulture));
                foreach (ZeitreihenSpalte s in spalten)
                {
                    sb.Append(CSV_TRENN);
                    if (s.Werte != null && i < s.Werte.Length && double.IsFinite(s.Werte[i])) sb.Append(s.Werte[i].ToString("0.###", de));
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>Der Kopf der Zählspalte: das Raster, ohne eines nach der Zahl der Werte (8760 Stunden, 365 Tage, 12 Monate).</summary>
        private static string Zaehlkopf(Zeitraster raster, int n) => raster switch
        {
            Zeitraster.Stunde => "Stunde",
            Zeitraster.Tag => "Tag",
            Zeitraster.Monat => "Monat",
            Zeitraster.Jahr => "Jahr",
            _ => n == 8760 ? "Stunde" : n == 365 ? "Tag" : n == 12 ? "Monat" : "Nr",
        };

        /// <summary>
        /// Ein fertiger Exporttext (Klima- und Gebäudezeitreihen) unter dem vorgeschlagenen Namen in
        /// die gewählte Datei; ohne Wahl der Abbruch, bei einem Schreibfehler der Grund.
        /// </summary>
        internal static async Task<KlimaExportErgebnis> ExporttextSpeichern(string text, string dateiname)
        {
            string pfad = await Dienste.Datei.Speichern(R.KEXP_TITEL, CSV_FILTER, dateiname ?? "");
            if (string.IsNullOrEmpty(pfad)) return KlimaExportErgebnis.Abgebrochen;
            return Schreiben(pfad, text ?? "") ? new KlimaExportErgebnis(true, false, pfad) : new KlimaExportErgebnis(false, false, pfad);
        }

        /// <summary>Eine CSV-Datei von Sonnenschutz oder Sonneneintragsanteilen aus der Dateiwahl, als Text (UTF-8); <c>null</c> ohne Wahl.</summary>
        private static async Task<EPOS.UI.Dialoge.Bedarf.SonnenschutzCsvDatei?> SonnenCsvWaehlen(string titel)
        {
            string pfad = await Dienste.Datei.Oeffnen(titel, CSV_FILTER);
            return string.IsNullOrEmpty(pfad) ? null : new EPOS.UI.Dialoge.Bedarf.SonnenschutzCsvDatei(Path.GetFileName(pfad), File.ReadAllText(pfad, Encoding.UTF8));
        }

        /// <summary>Die CSV-Vorlage eines Katalogs unter dem vorgeschlagenen Namen in die gewählte Datei.</summary>
        private static async Task<EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis> VorlageSpeichern(string titel, string dateiname, byte[] vorlage)
        {
            string pfad = await Dienste.Datei.Speichern(titel, CSV_FILTER, dateiname);
            if (string.IsNullOrEmpty(pfad)) return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(false, "");
            try
            {
                File.WriteAllBytes(pfad, vorlage ?? Array.Empty<byte>());
                return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(true, string.Format(R.SSV_VORLAGE_GESPEICHERT, pfad));
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                return new EPOS.UI.Dialoge.Bedarf.SonnenschutzErgebnis(false, e.Message);
            }
        }

        /// <summary>Schreibt den Text (UTF-8 mit BOM, damit eine Tabellenkalkulation die Umlaute liest); ein Fehler geht als Warnung an den Anwender.</summary>
        private static bool Schreiben(string pfad, string text)
        {
            try
            {
                File.WriteAllText(pfad, text, new UTF8Encoding(true));
                return true;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                Dienste.Dialog.Warnung(e.Message, Path.GetFileName(pfad));
                return false;
            }
        }
    }
}
