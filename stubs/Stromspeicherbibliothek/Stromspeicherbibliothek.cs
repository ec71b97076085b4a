// Stellvertreter: die Stromspeicher-Bibliothek, aus der der Katalogimport der Stromspeicher über die
// Quelle „BSLIB“ ohne Dateiwahl liest. Die Bibliothek gibt es hier weder im Baum noch als Paket. Der
// Stellvertreter liest stattdessen eine Bibliotheksdatei, die der Anwender selbst ablegt: den Pfad
// nennt die Einstellung „Stromspeicherbibliothek“ (relativ vom Ordner der Einstellungsdatei), ohne
// sie gilt „Stromspeicherbibliothek.csv“ im Ordner der Datenbank. Er kennt keine Geräte von sich aus.
// Format: Text (UTF-8), je Zeile ein Speicher, die Felder durch „;“ getrennt:
//   Bezeichner;Hersteller;Modell;Technologie;Energie kWh;Leistung kW;Wirkungsgrad;Standby W
// Zahlen mit Komma oder Punkt, der Wirkungsgrad eines vollen Zyklus als Anteil (0,92); Wirkungsgrad
// und Standby dürfen leer sein. Leere Zeilen, Zeilen mit „#“ vorn und eine Kopfzeile, die mit
// „Bezeichner“ beginnt, werden übergangen.
using System;
using System.Collections.Generic;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>Stellvertreter der Stromspeicher-Bibliothek: liest die abgelegte Bibliotheksdatei.</summary>
    public static class Stromspeicherbibliothek
    {
        /// <summary>Der Schlüssel der Quelle im Katalogimport.</summary>
        public const string QUELLE = "BSLIB";

        /// <summary>Die Einstellung mit dem Pfad der Bibliotheksdatei.</summary>
        public const string EINSTELLUNG = "Stromspeicherbibliothek";

        /// <summary>Der Name der Bibliotheksdatei ohne Einstellung, im Ordner der Datenbank.</summary>
        public const string DATEINAME = "Stromspeicherbibliothek.csv";

        /// <summary>Die Felder einer Zeile, in ihrer Reihenfolge.</summary>
        public const string FORMAT = "Bezeichner;Hersteller;Modell;Technologie;Energie kWh;Leistung kW;Wirkungsgrad;Standby W";

        /// <summary>Der volle Pfad der Bibliotheksdatei: nach der Einstellung, sonst im Ordner der Datenbank.</summary>
        public static string Pfad()
        {
            IEinstellungen einstellungen = Dienste.Einstellungen;
            string wert = einstellungen.Lies(EINSTELLUNG, null);
            if (!string.IsNullOrWhiteSpace(wert))
                return Path.GetFullPath(Path.Combine((einstellungen as Einstellungsdatei)?.Ordner ?? Directory.GetCurrentDirectory(), wert));
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(DataRepository.Zugriff.Pfad)) ?? "", DATEINAME);
        }

        /// <summary>
        /// Die Speicher der Bibliotheksdatei unter <paramref name="pfad"/>. Fehlt die Datei, gibt es
        /// keine Sätze und in <paramref name="meldungen"/> den Hinweis, wo und wie sie abzulegen ist;
        /// eine unlesbare Zeile wird übergangen und gemeldet.
        /// </summary>
        public static List<StromspeicherImportSatz> Lesen(string pfad, List<string> meldungen)
        {
            var saetze = new List<StromspeicherImportSatz>();
            if (!File.Exists(pfad))
            {
                meldungen.Add("Die Stromspeicher-Bibliothek fehlt: es gibt keine Datei „" + pfad + "“. Legen Sie dort eine Textdatei ab "
                    + "(oder nennen Sie ihren Pfad in der Einstellung „" + EINSTELLUNG + "“), je Zeile ein Speicher: " + FORMAT + ".");
                return saetze;
            }
            string[] zeilen = File.ReadAllLines(pfad);
            for (int i = 0; i < zeilen.Length; i++)
            {
                string zeile = zeilen[i].Trim();
                if (zeile.Length == 0 || zeile.StartsWith('#')) continue;
                string[] f = zeile.Split(';');
                string Feld(int n) => n < f.Length ? f[n].Trim() : "";
                if (Feld(0).Equals("Bezeichner", StringComparison.OrdinalIgnoreCase)) continue;
                double eta = 0, standby = 0;
                if (Feld(0).Length == 0 || !ZahlText.Parsen(Feld(4), out double energie) || !ZahlText.Parsen(Feld(5), out double leistung)
                    || (Feld(6).Length > 0 && !ZahlText.Parsen(Feld(6), out eta)) || (Feld(7).Length > 0 && !ZahlText.Parsen(Feld(7), out standby)))
                {
                    meldungen.Add("Zeile " + (i + 1) + " der Stromspeicher-Bibliothek ist nicht lesbar (erwartet: " + FORMAT + ") und wurde übergangen.");
                    continue;
                }
                saetze.Add(new StromspeicherImportSatz
                {
                    Bezeichner = Feld(0), Hersteller = Feld(1), Modell = Feld(2), Technologie = Feld(3),
                    EnergieKwh = energie, LeistungKw = leistung, WirkungsgradRt = eta, StandbyW = standby,
                });
            }
            return saetze;
        }
    }
}
