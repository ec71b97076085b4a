using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Fehlergründe der BHKW-Wirtschaftlichkeit: warum ein Satz nicht gespeichert wurde (der
        /// letzte Schreibweg, der scheiterte oder eine Ausnahme warf) und warum der Projektstand nicht
        /// vollständig geladen ist (kein Simulationsergebnis; ohne Zeile in
        /// <c>Tab_ProjektWirtschaftlichkeit</c> gelten die Voreinstellungen).
        /// </summary>
        private sealed class BhkwFehler
        {
            private readonly int _idProjekt;

            public BhkwFehler(int idProjekt) => _idProjekt = idProjekt;

            /// <summary>Der Grund des letzten gescheiterten Speicherns; leer nach einem gelungenen.</summary>
            public string Grund { get; private set; } = "";

            /// <summary>Führt einen Schreibweg aus und merkt sich, warum er scheiterte.</summary>
            public bool Schreiben(Func<bool> weg, string was)
            {
                try
                {
                    bool ok = weg();
                    Grund = ok ? "" : string.Format(CultureInfo.CurrentCulture, "„{0}“ wurde nicht gespeichert: kein passender Satz in der Datenbank.", was);
                    return ok;
                }
                catch (Exception ausnahme)
                {
                    Grund = string.Format(CultureInfo.CurrentCulture, "„{0}“ wurde nicht gespeichert: {1}", was, ausnahme.Message);
                    return false;
                }
            }

            /// <summary>
            /// Leer, wenn das Projekt ein Simulationsergebnis und eigene Wirtschaftlichkeitsvorgaben
            /// führt; sonst, was fehlt.
            /// </summary>
            public string Ladefehler()
            {
                var gruende = new System.Collections.Generic.List<string>();
                if (ErgebnisCtrl.LetzteErgebnisId(_idProjekt) <= 0)
                    gruende.Add("Das Projekt ist noch nicht simuliert; ohne Ergebnis fehlen Strom, Wärme und Erlöse der BHKW.");
                if (!DataRepository.TabelleVorhanden("Tab_ProjektWirtschaftlichkeit") || Ganz(DataRepository.ExecuteScalar(
                        "SELECT COUNT(*) FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ?", new DbParam("?", _idProjekt))) == 0)
                    gruende.Add("Das Projekt führt keine eigenen Wirtschaftlichkeitsvorgaben; es gelten die Voreinstellungen.");
                return string.Join(" ", gruende);
            }
        }
    }
}
