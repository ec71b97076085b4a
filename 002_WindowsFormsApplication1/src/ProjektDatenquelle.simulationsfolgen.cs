using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Folgen der Simulationskonfiguration (<see cref="SimulationFolgen"/>, Schritt 383): die
    /// Plätze der Stromfolge, die die Ansicht belegt oder leert, und die Automatik der Wärmekaskade.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Konfiguration mit den Folgen der Ansicht: eine Stromkachel, deren Platz leer ist,
        /// steht verfügbar ohne Rang, jede Stromkachel lässt sich aufnehmen oder entfernen; PV und
        /// Stromspeicher zählen nur auf belegtem Platz. Dazu, ob die Kaskade von Hand gepflegt ist.
        /// </summary>
        private static SimulationKonfigDaten FolgenEintragen(SimulationKonfigDaten daten, Stromplatzstand strom)
        {
            var stromzeilen = daten.Gruppen.SelectMany(g => g.Zeilen).Where(z => z.IstStrom).ToList();
            foreach (ErzeugerZeile z in stromzeilen)
            {
                z.Kachel.Umschaltbar = true;
                if (strom.Belegt(z.DbWert)) continue;
                z.Verfuegbar = true;
                z.Kachel.Zustand = Kachelzustand.Verfuegbar;
                z.Kachel.Rang = "";
            }
            daten.PvGewaehlt = stromzeilen.Any(z => z.DbWert == "PV" && !z.Verfuegbar);
            daten.Stromspeicherstand.Vorhanden = stromzeilen.Any(z => z.DbWert == "SPEICHER" && !z.Verfuegbar);
            daten.KaskadeGepflegt = SimulationFolgen.KaskadeGepflegt(daten.IdProjekt);
            return daten;
        }

        /// <summary>
        /// Schreibt zur gespeicherten Kaskade, ob sie von Hand gepflegt ist, und die Plätze der
        /// Stromfolge; eine Datenbank ohne die Spalten des Schritts 383 hat dafür keinen Ort.
        /// </summary>
        private static bool FolgenSpeichern(int idProjekt, IReadOnlyList<string> kaskade, Stromplatzstand strom) =>
            !SimulationFolgenSchema.Vollstaendig() || SimulationFolgen.GepflegtSchreiben(idProjekt, kaskade) && SimulationFolgen.StromplaetzeSchreiben(idProjekt, strom.Plaetze);

        /// <summary>
        /// Übernimmt die automatische Kaskade (<see cref="SimulationFolgen.AutomatikKaskade"/>) in
        /// die Ansicht und schreibt sie: fortan kommen neue Erzeuger von selbst hinein.
        /// </summary>
        private static void AutomatikUebernehmen(int idProjekt, Kaskadenstand kaskade)
        {
            foreach (string art in kaskade.Arten.ToList()) kaskade.Entfernen(art);
            foreach (string art in SimulationFolgen.AutomatikKaskade(idProjekt)) kaskade.Aufnehmen(art);
            if (KaskadeSpeichern(idProjekt, kaskade.Arten)) SimulationFolgen.GepflegtSchreiben(idProjekt, kaskade.Arten);
        }

        /// <summary>Die belegten Plätze der Stromfolge, wie die Ansicht sie gerade führt.</summary>
        private sealed class Stromplatzstand
        {
            private readonly HashSet<string> _plaetze;

            public Stromplatzstand(IEnumerable<string> plaetze) => _plaetze = new HashSet<string>(plaetze);

            public IEnumerable<string> Plaetze => _plaetze;

            public bool Belegt(string platz) => _plaetze.Contains(platz);

            /// <summary>
            /// Belegt den Platz (1 … Länge von <see cref="Deckungsfolge.STROM"/>) mit seinem Gewerk
            /// oder leert ihn mit einem leeren Wert; ein Wert, der nicht auf den Platz gehört, bleibt
            /// ohne Wirkung.
            /// </summary>
            public void Waehlen(int platz, string wert)
            {
                if (platz < 1 || platz > Deckungsfolge.STROM.Count) return;
                string gewerk = Deckungsfolge.STROM[platz - 1];
                if (string.IsNullOrEmpty(wert)) _plaetze.Remove(gewerk);
                else if (wert == gewerk) _plaetze.Add(gewerk);
            }
        }
    }
}
