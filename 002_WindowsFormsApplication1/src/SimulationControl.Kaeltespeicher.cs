using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Stundenreihe des Inhalts an Kälte je Kältespeicher [kWh], nach seiner Folge im Ergebnis (<c>KAELTE:SPEICHER:0</c>).</summary>
        internal const string REIHE_KAELTESPEICHER = "KAELTE:SPEICHER:";

        /// <summary>Die Kältespeicher des Laufs.</summary>
        internal sealed partial class Laufergebnis
        {
            /// <summary>Die Kältespeicher zwischen den Kältemaschinen und dem zentralen Kältebedarf (<see cref="KaeltespeicherLesen"/>).</summary>
            public List<SimulationPufferspeicher> Kaeltespeicher = new List<SimulationPufferspeicher>();
        }

        /// <summary>
        /// Die Kältespeicher des Projekts (<see cref="Kaeltefolge.Lesen"/>) als Speicher der Kältefolge
        /// (<see cref="SimulationPufferspeicher.InitKaelte"/> mit Volumen, Vor- und Rücklauf und Bereitschaftsverlusten);
        /// ein Speicher, der einer Wärmepumpe als Quelle dient (<see cref="Kaeltefolge.IstKaeltequelle"/>), ist kein Ladeziel.
        /// </summary>
        internal static List<SimulationPufferspeicher> KaeltespeicherLesen(int idProjekt)
        {
            var liste = new List<SimulationPufferspeicher>();
            foreach (WaermesenkeClass.PufferInfo p in Kaeltefolge.Lesen(idProjekt).Kaeltespeicher)
            {
                if (!(p.Gesamtvolumen > 0) || Kaeltefolge.IstKaeltequelle(idProjekt, p.ID)) continue;
                var s = new SimulationPufferspeicher { Bezeichner = p.Bezeichner ?? "", ID_Pufferspeicher = p.ID, ID_Projekt = p.ID_Projekt };
                s.InitKaelte(p.Gesamtvolumen, p.Vorlauf, p.Ruecklauf, p.Bereitschaftsverluste);
                liste.Add(s);
            }
            return liste;
        }

        /// <summary>
        /// Die Stunde <paramref name="h"/> eines Kältespeichers zwischen den Kälteerzeugern und dem
        /// Bedarf: außerhalb des Ladefensters (<paramref name="laden"/> falsch) entlädt er zuerst und
        /// wird nicht geladen; die Erzeuger (<paramref name="erzeugen"/>) decken den Bedarf und laden den
        /// freien Speicher, was sie nicht decken, gibt der Speicher ab. Gibt die Kälte an den Bedarf
        /// zurück [kWh] und in <paramref name="geladen"/>, ob der Speicher geladen wurde.
        /// </summary>
        internal static double KaeltespeicherStunde(SimulationPufferspeicher speicher, int h, double bedarf, bool laden,
            Func<double, double> erzeugen, out bool geladen)
        {
            double vorab = laden ? 0 : speicher.Entladen(bedarf, h, 3);
            bedarf -= vorab;
            double frei = laden ? Math.Max(0, speicher.Q_max - speicher.SOC) : 0;
            double gedeckt = erzeugen(bedarf + frei);
            geladen = gedeckt > bedarf && speicher.Laden(gedeckt - bedarf, h) > 0;
            if (gedeckt < bedarf) gedeckt += speicher.Entladen(bedarf - gedeckt, h, 3);
            speicher.StundeAbschliessen(h);
            return vorab + Math.Min(gedeckt, bedarf);
        }

        /// <summary>
        /// Schreibt je Kältespeicher des Laufs seine Zeile (<see cref="KaeltespeicherZeileSchreiben"/>).
        /// </summary>
        private static void KaeltespeicherSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            foreach (SimulationPufferspeicher p in e.Kaeltespeicher)
            {
                KaeltespeicherZeileSchreiben(v, id, p.ID_Pufferspeicher, p.Bezeichner, p.Q_max, p.Ladung_gesamt, p.Entladung_gesamt,
                    p.Verluste_gesamt, p.SOC_stuendlich[STUNDEN_JAHR - 1], p.KaelteueberlaufKwh);
                // Was die Kopplungen mit ihm als Zielkältespeicher an überschüssiger Kälte in ihn luden.
                var kopplungen = e.Kopplungen.Where(k => k.Zielkaeltespeicher == p).ToList();
                if (kopplungen.Count > 0 && KaelteWaermeKopplungSpeicherSchema.LadungKopplungVorhanden())
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisPufferspeicher\" SET \"Ladung_Kopplung_MWh\" = ? WHERE rowid = last_insert_rowid()",
                        new DbParam("@k", kopplungen.Sum(k => k.SpeicherKaelteKwh) / 1000.0));
            }
        }

        /// <summary>
        /// Schreibt einen Kältespeicher in <c>Tab_ErgebnisPufferspeicher</c> (Verwendung Kälte): Kapazität, Ladung,
        /// Entladung, Verluste und Inhalt am Jahresende an Kälte [kWh], dazu den Überlauf (Kälte, die er nicht aufnahm) in MWh.
        /// </summary>
        private static void KaeltespeicherZeileSchreiben(DbVorgang v, int id, int idPuffer, string bezeichner, double kapazitaet,
            double ladung, double entladung, double verluste, double ende, double ueberlauf)
        {
            v.Ausfuehren(
                "INSERT INTO \"Tab_ErgebnisPufferspeicher\" (\"ID_Ergebnis\", \"ID_Puffer\", \"ID_Pufferspeicher\", \"Bezeichner\", \"Verwendung\", "
                + "\"Kapazitaet\", \"Ladung_gesamt\", \"Entladung_gesamt\", \"Verluste_gesamt\", \"Verluste_MWh\", \"SOC_Ende\") "
                + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                new DbParam("@e", id), new DbParam("@p", idPuffer), new DbParam("@ps", idPuffer),
                new DbParam("@b", bezeichner), new DbParam("@v", SimulationPufferspeicher.VERWENDUNG_KAELTE), new DbParam("@k", kapazitaet),
                new DbParam("@l", ladung), new DbParam("@en", entladung), new DbParam("@vg", verluste),
                new DbParam("@vm", verluste / 1000.0), new DbParam("@soc", ende));
            if (KaelteWaermeKopplungErgebnisSchema.PufferspaltenVorhanden())
                v.Ausfuehren("UPDATE \"Tab_ErgebnisPufferspeicher\" SET \"Kaelteueberlauf_MWh\" = ? WHERE rowid = last_insert_rowid()",
                    new DbParam("@u", ueberlauf / 1000.0));
        }
    }
}
