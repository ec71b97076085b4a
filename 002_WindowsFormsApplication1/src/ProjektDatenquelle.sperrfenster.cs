using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sperrfenster der Erzeugerdialoge (<see cref="EPOS.UI.Dialoge.Erzeuger.SperrzeitenGruppe"/>) in
    /// <c>Tab_Sperrfenster</c>, aus der der Lauf die Sperre liest (<see cref="Sperrprofil.Lesen"/>), und die Gruppe
    /// Betriebszeiten der Kessel und BHKW mit Sperrzeit und Sperrfenster ihrer Anlage.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Sperrfenster der Anlage für die Gruppe; <c>null</c> (die einfache Sperrzeit) nur für eine
        /// Anlage ohne Fenster mit eingeschalteter Sperrung.
        /// </summary>
        private static List<SperrfensterZeile>? SperrfensterZeilen(int idAnlage, bool sperrung)
        {
            List<SperrfensterZeile> fenster = Sperrprofil.Lesen(idAnlage).Select(f => new SperrfensterZeile
                { VonH = f.VonH, DauerH = f.DauerH, Wochentage = f.Wochentage, HeizstabGesperrt = f.HeizstabGesperrt }).ToList();
            return fenster.Count == 0 && sperrung ? null : fenster;
        }

        /// <summary>Gibt der Zeile die Betriebszeiten ihrer Anlage (<see cref="Betriebszeiten"/>); ihr Dialog zeigt dann die Gruppe.</summary>
        private static ErzeugerZeile BetriebszeitenSetzen(int idProjekt, ErzeugerZeile z)
        {
            if (Betriebszeiten(idProjekt, z.Id) is { } b)
                (z.Betriebszeiten, z.Sperrung, z.SperrzeitVon, z.SperrzeitBis, z.Sperrfenster) = (true, b.Sperrung, b.SperrzeitVon, b.SperrzeitBis, b.Sperrfenster);
            return z;
        }

        /// <summary>Schreibt Sperrzeit und Sperrfenster der Betriebszeiten einer Zeile in ihre Anlage.</summary>
        private static void BetriebszeitenSchreiben(int idProjekt, ErzeugerZeile z)
        {
            if (!z.Betriebszeiten) return;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Sperrung\" = ?, \"Sperrzeit_von\" = ?, \"Sperrzeit_bis\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", z.Sperrung ? 1 : 0), new DbParam("?", (object?)z.SperrzeitVon ?? DBNull.Value), new DbParam("?", (object?)z.SperrzeitBis ?? DBNull.Value),
                new DbParam("?", z.Id), new DbParam("?", idProjekt));
            SperrfensterSchreiben(v, new[] { z.Id }, z.Sperrfenster);
            v.Commit();
        }

        /// <summary>Ersetzt die Sperrfenster der Anlagen durch <paramref name="fenster"/>; ohne Liste bleiben sie.</summary>
        private static void SperrfensterSchreiben(DbVorgang v, IEnumerable<int> anlagen, List<SperrfensterZeile>? fenster)
        {
            if (fenster == null) return;
            foreach (int id in anlagen)
            {
                v.Ausfuehren("DELETE FROM \"Tab_Sperrfenster\" WHERE \"ID_Energieanlage\" = ?", new DbParam("?", id));
                for (int i = 0; i < fenster.Count; i++)
                    v.Ausfuehren("INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\", \"Reihenfolge\", \"Wochentage\", \"HeizstabGesperrt\") VALUES (?, ?, ?, ?, ?, ?)",
                        new DbParam("?", id), new DbParam("?", fenster[i].VonH ?? 0), new DbParam("?", fenster[i].DauerH ?? 0), new DbParam("?", i),
                        new DbParam("?", fenster[i].Wochentage), new DbParam("?", fenster[i].HeizstabGesperrt ? 1 : 0));
            }
        }
    }
}
