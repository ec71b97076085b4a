using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Klimaregion, wie der Export sie liest (<see cref="KlimaExportCtrl"/>): die Angaben der
    /// Region, ihre Rechenwerte je Spalte und, wo die Region sie führt, die Rohwerte des Jahres je
    /// Stunde mit ihrem Zeitbezug.
    /// </summary>
    public sealed class KlimaExportDaten
    {
        public int IdRegion { get; set; }
        public string Name { get; set; } = "";
        public string Quelle { get; set; } = "";
        public string Szenario { get; set; } = "";
        public int? Bezugsjahr { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string Ausfuehrung { get; set; } = "";
        public double? StandortHoeheM { get; set; }
        public string BezugspunktName { get; set; } = "";
        public double? BezugspunktLatitude { get; set; }
        public double? BezugspunktLongitude { get; set; }
        public double? BezugspunktHoeheM { get; set; }
        public string Sommerklimaregion { get; set; } = "";
        public string SommerklimaregionHerkunft { get; set; } = "";

        /// <summary>Die Rechenwerte je Spalte, ein Wert je Zeile der Region (NaN für NULL).</summary>
        public Dictionary<string, double[]> Rechenwerte { get; } = new Dictionary<string, double[]>();

        /// <summary>Der Zeitbezug der Rohwerte (UTC oder MEZ); leer, wenn die Region keinen nennt.</summary>
        public string RohZeitbezug { get; set; } = "";

        /// <summary>Die Rohwerte je Rohspalte über 8760 Stunden (NaN ohne Wert).</summary>
        public Dictionary<string, double[]> Rohwerte { get; } = new Dictionary<string, double[]>();

        /// <summary>Wurde mindestens eine Rohspalte gelesen?</summary>
        public bool Rohdaten { get; set; }

        /// <summary>Die Region trägt Stundenwerte: Rechenwerte mit Zeilen oder Rohwerte.</summary>
        public bool HatStunden => Rechenwerte.Values.Any(w => w != null && w.Length > 0) || Rohdaten;

        /// <summary>
        /// Warum sich eine Größe aus dieser Region nicht exportieren lässt; leer, wenn sie sich exportieren
        /// lässt. Eine Rohgröße braucht Rohdaten, jede Größe eine geführte Spalte (gerechnete alle ihre Quellen).
        /// </summary>
        public string Sperrgrund(KlimaExportGroesse groesse)
        {
            if (groesse == null) return MyResource.Resource.KEXP_GRUND_NICHT_GEFUEHRT;
            if (groesse.Gruppe == KlimaGroessengruppe.Rohwerte)
            {
                if (!Rohdaten) return MyResource.Resource.KEXP_GRUND_OHNE_ROHDATEN;
                return Rohwerte.TryGetValue(groesse.Spalte, out var roh) && Gefuehrt(roh)
                    ? "" : MyResource.Resource.KEXP_GRUND_NICHT_GEFUEHRT;
            }
            IEnumerable<string> spalten = groesse.Gerechnet ? groesse.Quellen : new[] { groesse.Spalte };
            return spalten.All(s => Rechenwerte.TryGetValue(s, out var w) && Gefuehrt(w))
                ? "" : MyResource.Resource.KEXP_GRUND_NICHT_GEFUEHRT;
        }

        /// <summary>Eine Spalte ist geführt, wenn sie wenigstens einen Wert trägt.</summary>
        private static bool Gefuehrt(double[] werte) => werte != null && werte.Any(w => !double.IsNaN(w));
    }
}
