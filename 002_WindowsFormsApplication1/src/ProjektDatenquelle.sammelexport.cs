using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Sammelexport des Projekttransfers: der Zielordner aus der Dateiwahl des Programms und je
    /// Gruppe (Stamm mit gewählten Varianten) ein Paket <c>&lt;Stamm&gt;.wpx</c> in diesem Ordner,
    /// geschrieben wie die Einzelausfuhr (<see cref="PaketExportieren"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Zielordner eines Sammelexports; <c>null</c> ohne Wahl.</summary>
        private static async Task<string?> PaketordnerWaehlen() => await Dienste.Datei.OrdnerWaehlen(Resource.PTR_MSG_EXPORT_TITEL, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.DbExportPfad)));

        /// <summary>
        /// Schreibt jede Gruppe als Paket in den Ordner; ein vergebener Dateiname bekommt eine
        /// Zählung („Name (2).wpx“), damit keine Gruppe eine andere überschreibt. Je Gruppe eine
        /// Bilanzzeile, der Fortschritt nennt Nummer, Zahl und Stamm.
        /// </summary>
        internal static ExportBilanz PaketeExportieren(IReadOnlyList<Transfergruppe> gruppen, string ordner, IProgress<ImportFortschritt> melder)
        {
            var bilanz = new ExportBilanz();
            var vergeben = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < (gruppen?.Count ?? 0); i++)
            {
                Transfergruppe g = gruppen![i];
                melder?.Report(new ImportFortschritt("PTR_LAUF_PAKET", (double)i / gruppen.Count,
                    (i + 1).ToString(), gruppen.Count.ToString(), g.Stamm));
                string stamm = ZeitreihenCsv.Dateistamm(g.Stamm);
                string pfad = Path.Combine(ordner ?? "", stamm + ".wpx");
                for (int n = 2; vergeben.Contains(pfad) || File.Exists(pfad); n++)
                    pfad = Path.Combine(ordner ?? "", stamm + " (" + n + ").wpx");
                vergeben.Add(pfad);
                bool ok;
                string grund = "";
                try
                {
                    ok = PaketExportieren(g.Stamm, g.Varianten, pfad, null!);
                }
                catch (Exception e) when (e is IOException or UnauthorizedAccessException)
                {
                    ok = false;
                    grund = e.Message;
                }
                bilanz.Zeilen.Add(new ExportBilanzZeile(g.Stamm, ok ? pfad : "", ok, ok ? "" : grund.Length > 0 ? grund : Resource.PTR_STATUS_EXPORT_FEHLER));
            }
            melder?.Report(new ImportFortschritt("PTR_LAUF_PAKET", 1.0));
            return bilanz;
        }
    }
}
