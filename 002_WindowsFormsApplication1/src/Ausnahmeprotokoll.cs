using System;
using System.Globalization;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vermerkt Ausnahmen und übergangene Fehler, die den Ablauf nicht anhalten: je eine Zeile
    /// mit Zeitstempel in der Datei Ausnahmeprotokoll.txt der Ablage des Anwenders und in der
    /// Fehlerausgabe des Programms.
    /// </summary>
    public static class Ausnahmeprotokoll
    {
        /// <summary>Der Name der Protokolldatei in der Ablage des Anwenders.</summary>
        public const string DATEINAME = "Ausnahmeprotokoll.txt";

        private static readonly object _sperre = new object();

        /// <summary>
        /// Hängt den Text mit Zeitstempel an das Protokoll. Scheitert das Schreiben, bleibt es
        /// bei der Fehlerausgabe: das Vermerken wirft nie.
        /// </summary>
        public static void Vermerken(string text)
        {
            string zeile = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                + " " + (text ?? "").Replace("\r", " ").Replace("\n", " ");
            try
            {
                Console.Error.WriteLine(zeile);
                string ordner = Dienste.Pfade.BenutzerLokal;
                lock (_sperre)
                {
                    Directory.CreateDirectory(ordner);
                    File.AppendAllText(Path.Combine(ordner, DATEINAME), zeile + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // Das Protokoll darf den Ablauf nicht stören.
            }
        }
    }
}
