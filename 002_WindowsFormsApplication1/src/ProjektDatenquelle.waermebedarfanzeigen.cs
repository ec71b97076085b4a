using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// „Anzeigen“ der Wärmebedarfsverwaltung: die gewählte Datei mit dem Programm öffnen, das das
    /// Betriebssystem für sie vorsieht. Das Programm lauscht nur auf 127.0.0.1; wer es bedient, sitzt an
    /// dieser Maschine.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Öffnet die Datei mit dem System; falsch ohne Datei oder wenn das System sie nicht öffnen kann.</summary>
        private static bool MitSystemOeffnen(string pfad)
        {
            if (string.IsNullOrEmpty(pfad) || !File.Exists(pfad)) return false;
            try
            {
                using Process? p = Process.Start(new ProcessStartInfo(pfad) { UseShellExecute = true });
                return true;
            }
            catch (Exception e) when (e is Win32Exception or InvalidOperationException or PlatformNotSupportedException)
            {
                return false;
            }
        }
    }
}
