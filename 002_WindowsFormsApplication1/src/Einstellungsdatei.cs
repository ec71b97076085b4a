using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Einstellungsdatei des Programms: ein JSON-Objekt aus Schlüssel und Text, etwa
    /// <c>{ "Datenbank": "Daten/Planung.db", "BedarfEinheit": "MWh" }</c>.  Eine fehlende Datei
    /// gilt als leer; sie entsteht beim ersten Schreiben.  Die Datei gehört zum Programm auf
    /// diesem Gerät und ist darum zugleich die gerätegebundene Ablage.
    /// </summary>
    public sealed class Einstellungsdatei : IEinstellungen
    {
        /// <summary>Der Name der Datei im Arbeitsordner des Programms.</summary>
        public const string DATEINAME = "Einstellungen.json";

        /// <summary>Der Schlüssel des Datenbankpfads.</summary>
        public const string SCHLUESSEL_DATENBANK = "Datenbank";

        /// <summary>Die Datenbank ohne Einstellung, vom Ordner der Datei aus.</summary>
        public const string VORGABE_DATENBANK = "Daten/Planung.db";

        private readonly object _sperre = new object();

        public Einstellungsdatei(string pfad)
        {
            Pfad = Path.GetFullPath(pfad);
        }

        /// <summary>Der volle Pfad der Datei.</summary>
        public string Pfad { get; }

        /// <summary>Der Ordner der Datei; relative Pfade in den Einstellungen gelten von hier.</summary>
        public string Ordner => Path.GetDirectoryName(Pfad);

        /// <summary>Der volle Pfad der Datenbankdatei nach der Einstellung <c>Datenbank</c>.</summary>
        public string Datenbankpfad()
        {
            string wert = Lies(SCHLUESSEL_DATENBANK, null);
            return Path.GetFullPath(Path.Combine(Ordner, string.IsNullOrWhiteSpace(wert) ? VORGABE_DATENBANK : wert));
        }

        public string Lies(string schluessel, string vorgabe = null)
        {
            lock (_sperre)
            {
                return Laden().TryGetValue(schluessel, out string wert) ? wert : vorgabe;
            }
        }

        public void Schreib(string schluessel, string wert)
        {
            lock (_sperre)
            {
                var alle = Laden();
                alle[schluessel] = wert;
                Speichern(alle);
            }
        }

        public int LiesZahl(string schluessel, int vorgabe)
        {
            string wert = Lies(schluessel, null);
            return int.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out int zahl) ? zahl : vorgabe;
        }

        public void SchreibZahl(string schluessel, int wert) =>
            Schreib(schluessel, wert.ToString(CultureInfo.InvariantCulture));

        public void Loesche(string schluessel)
        {
            lock (_sperre)
            {
                var alle = Laden();
                if (alle.Remove(schluessel)) Speichern(alle);
            }
        }

        public string LiesMaschine(string schluessel) => Lies(schluessel, null);

        /// <summary>Liest die Datei; Zahlen und Wahrheitswerte gelten als ihr Text.</summary>
        private Dictionary<string, string> Laden()
        {
            var alle = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!File.Exists(Pfad)) return alle;
            using (var dokument = JsonDocument.Parse(File.ReadAllText(Pfad)))
            {
                foreach (var eintrag in dokument.RootElement.EnumerateObject())
                {
                    switch (eintrag.Value.ValueKind)
                    {
                        case JsonValueKind.String: alle[eintrag.Name] = eintrag.Value.GetString(); break;
                        case JsonValueKind.Null: break;
                        default: alle[eintrag.Name] = eintrag.Value.GetRawText(); break;
                    }
                }
            }
            return alle;
        }

        /// <summary>Schreibt über eine Nebendatei, damit ein Abbruch die alte Datei nicht zerstört.</summary>
        private void Speichern(Dictionary<string, string> alle)
        {
            Directory.CreateDirectory(Ordner);
            string neu = Pfad + ".neu";
            File.WriteAllText(neu, JsonSerializer.Serialize(alle, new JsonSerializerOptions
            {
                WriteIndented = true,
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            }));
            File.Move(neu, Pfad, true);
        }
    }
}
