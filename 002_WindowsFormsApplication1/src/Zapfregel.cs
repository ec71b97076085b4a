using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Eine Zapfregel des Bedarfstag-Konstruktors: ein Zapfvorgang mit Volumenstrom, Dauer und
    /// Zapftemperatur. Aus <c>Tab_TwwZapfregel_STAMM</c> (mit Id) oder als Projektwert aus dem
    /// Parametersatz (Id 0).
    /// </summary>
    /// <param name="Name">Bezeichner, die Fachidentität der Regel.</param>
    /// <param name="VolumenstromLJeMin">Volumenstrom [l/min].</param>
    /// <param name="DauerMin">Dauer des Zapfvorgangs [min].</param>
    /// <param name="ZapftemperaturC">Zapftemperatur [°C].</param>
    /// <param name="Kategorie">Regelkategorie (<see cref="TwwZapfregelSchema.REGELKATEGORIEN"/>).</param>
    /// <param name="Id">Zeilen-ID der Tabelle; 0 für eine Regel aus dem Parametersatz.</param>
    /// <param name="Herkunftsart">Herkunftsart der Zeile.</param>
    /// <param name="Status">Status der Zeile.</param>
    /// <param name="ReadOnly">Schreibgeschützt.</param>
    internal sealed record Zapfregel(
        string Name,
        double VolumenstromLJeMin,
        double DauerMin,
        double ZapftemperaturC,
        string Kategorie,
        int Id,
        string Herkunftsart,
        string Status,
        bool ReadOnly) {

        /// <summary>Vorsatz der Regelparameter im Parametersatz (<see cref="TwwParameterkatalog"/>).</summary>
        internal const string VORSATZ = "Konstruktor.Regel.";

        /// <summary>Die Felder einer Regel unter <c>Konstruktor.Regel.&lt;Name&gt;.&lt;Feld&gt;</c>.</summary>
        internal const string FELD_VOLUMENSTROM = "Volumenstrom";
        internal const string FELD_DAUER = "Dauer";
        internal const string FELD_ZAPFTEMPERATUR = "Zapftemperatur";

        /// <summary>
        /// Die Projektregeln des Parametersatzes: je Name unter <see cref="VORSATZ"/> eine Regel, sobald
        /// Volumenstrom, Dauer und Zapftemperatur angegeben sind; unvollständige Namen entfallen.
        /// Reihenfolge nach Name (ordinal). Ohne Parametersatz keine Regeln.
        /// </summary>
        internal static IReadOnlyList<Zapfregel> AusParametern(Parametersatz ps) {
            if (ps == null) return new Zapfregel[0];
            var felder = new SortedDictionary<string, Dictionary<string, double>>(StringComparer.Ordinal);
            foreach (var eintrag in ps.Werte) {
                if (!eintrag.Key.StartsWith(VORSATZ, StringComparison.Ordinal)) continue;
                string rest = eintrag.Key.Substring(VORSATZ.Length);
                // Der Name darf Punkte enthalten; das Feld ist der Teil nach dem letzten Punkt.
                int punkt = rest.LastIndexOf('.');
                if (punkt <= 0 || punkt == rest.Length - 1) continue;
                string name = rest.Substring(0, punkt);
                if (!felder.TryGetValue(name, out var werte))
                    felder[name] = werte = new Dictionary<string, double>(StringComparer.Ordinal);
                werte[rest.Substring(punkt + 1)] = eintrag.Value;
            }
            var regeln = new List<Zapfregel>();
            foreach (var paar in felder) {
                if (!paar.Value.TryGetValue(FELD_VOLUMENSTROM, out double strom)
                    || !paar.Value.TryGetValue(FELD_DAUER, out double dauer)
                    || !paar.Value.TryGetValue(FELD_ZAPFTEMPERATUR, out double temperatur))
                    continue;
                regeln.Add(new Zapfregel(paar.Key, strom, dauer, temperatur, "SONSTIGES", 0,
                    "VERFAHREN", "AUSLIEFERUNG", true));
            }
            return regeln.AsReadOnly();
        }
    }
}
