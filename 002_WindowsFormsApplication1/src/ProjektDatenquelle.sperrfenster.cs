using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sperrfenster der Erzeugerdialoge (<see cref="EPOS.UI.Dialoge.Erzeuger.SperrzeitenGruppe"/>) in
    /// <c>Tab_Sperrfenster</c>, aus der der Lauf die Sperre liest (<see cref="Sperrprofil.Lesen"/>), ihr Wochenzeitprogramm
    /// (<see cref="ErzeugerZeitprogrammSchema"/>) und die Gruppe Betriebszeiten der Kessel, BHKW und Kältemaschinen mit Sperrzeit, Sperrfenstern
    /// und Zeitprogramm ihrer Anlage.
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

        /// <summary>Das Wochenzeitprogramm der Anlage; <c>null</c> ohne Programm oder ohne Schritt 494.</summary>
        private static string? ZeitprogrammLesen(int idAnlage) => ErzeugerZeitprogrammSchema.Vollstaendig()
            ? DataRepository.ExecuteScalar("SELECT \"Zeitprogramm\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", idAnlage)) as string : null;

        /// <summary>Gibt der Zeile die Betriebszeiten ihrer Anlage (<see cref="Betriebszeiten"/>); ihr Dialog zeigt dann die Gruppe.</summary>
        private static ErzeugerZeile BetriebszeitenSetzen(int idProjekt, ErzeugerZeile z)
        {
            if (Betriebszeiten(idProjekt, z.Id) is { } b)
                (z.Betriebszeiten, z.Sperrung, z.SperrzeitVon, z.SperrzeitBis, z.Sperrfenster, z.Zeitprogramm) = (true, b.Sperrung, b.SperrzeitVon, b.SperrzeitBis, b.Sperrfenster, b.Zeitprogramm);
            return z;
        }

        /// <summary>Schreibt Sperrzeit, Sperrfenster und Zeitprogramm der Betriebszeiten einer Zeile in ihre Anlage.</summary>
        private static void BetriebszeitenSchreiben(int idProjekt, ErzeugerZeile z) => BetriebszeitenSchreiben(idProjekt, z.Id, z.Betriebszeiten, z);

        /// <summary>Schreibt die Betriebszeiten des Satzes in die Anlage <paramref name="idAnlage"/>, wenn ihr Dialog die Gruppe zeigt.</summary>
        private static void BetriebszeitenSchreiben(int idProjekt, int idAnlage, bool gruppe, IBetriebszeitenSatz z)
        {
            if (!gruppe) return;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Sperrung\" = ?, \"Sperrzeit_von\" = ?, \"Sperrzeit_bis\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", z.Sperrung ? 1 : 0), new DbParam("?", (object?)z.SperrzeitVon ?? DBNull.Value), new DbParam("?", (object?)z.SperrzeitBis ?? DBNull.Value),
                new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            SperrfensterSchreiben(v, new[] { idAnlage }, z);
            v.Commit();
        }

        /// <summary>
        /// Schreibt das Zeitprogramm des Satzes in die Anlagen und ersetzt ihre Sperrfenster durch die des Satzes;
        /// ohne Fensterliste bleiben die Fenster.
        /// </summary>
        private static void SperrfensterSchreiben(DbVorgang v, IEnumerable<int> anlagen, IBetriebszeitenSatz satz)
        {
            List<SperrfensterZeile>? fenster = satz.Sperrfenster;
            foreach (int id in anlagen)
            {
                if (ErzeugerZeitprogrammSchema.Vollstaendig())
                    v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Zeitprogramm\" = ? WHERE \"ID\" = ?",
                        new DbParam("?", string.IsNullOrEmpty(satz.Zeitprogramm) ? DBNull.Value : satz.Zeitprogramm), new DbParam("?", id));
                if (fenster == null) continue;
                v.Ausfuehren("DELETE FROM \"Tab_Sperrfenster\" WHERE \"ID_Energieanlage\" = ?", new DbParam("?", id));
                for (int i = 0; i < fenster.Count; i++)
                    v.Ausfuehren("INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\", \"Reihenfolge\", \"Wochentage\", \"HeizstabGesperrt\") VALUES (?, ?, ?, ?, ?, ?)",
                        new DbParam("?", id), new DbParam("?", fenster[i].VonH ?? 0), new DbParam("?", fenster[i].DauerH ?? 0), new DbParam("?", i),
                        new DbParam("?", fenster[i].Wochentage), new DbParam("?", fenster[i].HeizstabGesperrt ? 1 : 0));
            }
        }
    }
}
