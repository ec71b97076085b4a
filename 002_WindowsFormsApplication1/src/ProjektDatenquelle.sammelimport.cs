using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Sammelimport des Projekttransfers, das Gegenstück zum Sammelexport (ProjektDatenquelle.sammelexport.cs):
    /// ein Paket oder die Pakete <c>*.wpx</c> eines Ordners aus der Dateiwahl des Programms, je Paket eingelesen wie die
    /// Einzeleinfuhr (<see cref="PaketImportieren"/>), und der Bericht neben dem Paket.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das gewählte Paket oder die Pakete im gewählten Ordner nach Dateinamen; leer ohne Wahl.</summary>
        private static async Task<IReadOnlyList<string>> PaketeZumLesen()
        {
            string? pfad = await Dienste.Datei.DateiOderOrdner(Resource.PTR_MSG_IMPORT_TITEL, PAKET_FILTER, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.DbImportPfad)));
            if (string.IsNullOrEmpty(pfad)) return Array.Empty<string>();
            if (File.Exists(pfad)) return new[] { pfad };
            return Directory.Exists(pfad) ? Directory.GetFiles(pfad, "*.wpx").OrderBy(p => p, StringComparer.OrdinalIgnoreCase).ToList() : Array.Empty<string>();
        }

        /// <summary>
        /// Liest die Pakete in der gegebenen Folge ein, jedes in seinem eigenen Vorgang. Trägt schon ein
        /// Projekt den Namen des Pakets, ist es je nach <paramref name="modus"/> umbenannt, ersetzt (als
        /// eingelesen gezählt) oder übersprungen. Je Paket eine Bilanzzeile mit Grund und Bericht; der
        /// Fortschritt nennt Nummer, Zahl und Datei.
        /// </summary>
        internal static SammelImportBilanz PaketeImportieren(IReadOnlyList<string> pfade, ProjektExportImportCtrl.BeiVorhandenem modus, IProgress<ImportFortschritt> melder)
        {
            var bilanz = new SammelImportBilanz();
            for (int i = 0; i < (pfade?.Count ?? 0); i++)
            {
                string pfad = pfade![i];
                melder?.Report(new ImportFortschritt("PTR_LAUF_PAKET", (double)i / pfade.Count,
                    (i + 1).ToString(), pfade.Count.ToString(), Path.GetFileName(pfad)));
                string name = Paketvorschau(pfad).Quellprojekt.Trim();
                bool vorhanden = name.Length > 0 && Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"Projektname\" = ?", new DbParam("?", name))) > 0;
                var ergebnis = PaketImportieren(pfad, "", modus, null!);
                SammelImportAusgang ausgang = ergebnis.Id <= 0
                    ? vorhanden && modus == ProjektExportImportCtrl.BeiVorhandenem.Abbrechen ? SammelImportAusgang.Uebersprungen : SammelImportAusgang.Fehler
                    : vorhanden && modus == ProjektExportImportCtrl.BeiVorhandenem.NeuerName ? SammelImportAusgang.Umbenannt : SammelImportAusgang.Importiert;
                bilanz.Zeilen.Add(new SammelImportZeile(pfad, ausgang, ergebnis.Fehler, ergebnis.Bericht));
            }
            melder?.Report(new ImportFortschritt("PTR_LAUF_PAKET", 1.0));
            return bilanz;
        }

        /// <summary>
        /// Schreibt den Bericht als <c>&lt;Paket&gt;_Importbericht.txt</c> in den Ordner des Pakets und gibt
        /// seinen Pfad; <c>null</c>, wenn das Schreiben scheitert.
        /// </summary>
        internal static string? ImportberichtSchreiben(string paketpfad, string bericht)
        {
            try
            {
                string pfad = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(paketpfad)) ?? "",
                    Path.GetFileNameWithoutExtension(paketpfad) + "_Importbericht.txt");
                File.WriteAllText(pfad, bericht ?? "");
                return pfad;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                return null;
            }
        }
    }
}
