/*
 * Loads and stores each cooling line's own profile. The input kind comes from the assignment
 * table, and only when that table has the column. Monthly shares and the weekly profile come
 * through Bedarfsprofilkopie on the project copy tables, and the type days through
 * KaeltetyptagCtrl. Both methods resolve the same table set from BedarfStammCtrl.ProjektTabellen.
 * Writing clears a line's change flag only after the matching write reports success.
 */
using System.Collections.Generic;
using System.Data;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Das eigene Profil der Kältezeilen, wie der Lauf es liest (<see cref="BedarfsVorschauCtrl"/>): die Eingabeart an der
        /// Zuordnung, Monatsanteile und Woche der Projektkopie, ihre Typtage (<see cref="KaeltetyptagCtrl"/>).
        /// </summary>
        private static void KaelteprofilLesen(List<BedarfsProfilZeile> zeilen)
        {
            var (kopie, typKopie, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            var t = new Bedarfsprofilkopie.Tabellen(kopie, typKopie, bezug);
            // Checked once per call; without the column the input kind is neither read nor
            // written.
            bool mitArt = DataRepository.SpalteVorhanden(zuordnung, KaeltebedarfsprofilVorlagenSchema.SPALTE_EINGABEART);
            foreach (BedarfsProfilZeile z in zeilen)
            {
                // An empty or missing stored value becomes null, which KaelteprofilSchreiben
                // treats as nothing to write.
                if (mitArt) z.Eingabeart = Text(DataRepository.ExecuteScalar("SELECT \"" + KaeltebedarfsprofilVorlagenSchema.SPALTE_EINGABEART + "\" FROM \""
                    + zuordnung + "\" WHERE \"ID\" = ?", new DbParam("?", z.IdZ))) is { Length: > 0 } art ? art : null;
                z.Monatsanteile = Bedarfsprofilkopie.Monate(t, z.IdStamm);
                z.Wochenprofil = Bedarfsprofilkopie.Woche(t, z.IdStamm);
                z.Typtage = KaeltetyptagCtrl.Lies(z.IdStamm);
            }
        }

        /// <summary>Schreibt das eigene Profil der Kältezeilen (<see cref="KaelteprofilLesen"/>), soweit der Dialog es geändert hat.</summary>
        private static void KaelteprofilSchreiben(int idProjekt, List<BedarfsProfilZeile> zeilen)
        {
            var (kopie, typKopie, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            var t = new Bedarfsprofilkopie.Tabellen(kopie, typKopie, bezug);
            bool mitArt = DataRepository.SpalteVorhanden(zuordnung, KaeltebedarfsprofilVorlagenSchema.SPALTE_EINGABEART);
            foreach (BedarfsProfilZeile z in zeilen)
            {
                // The flag stays set when the write fails, so a later call tries it again.
                if (z.ProfilGeaendert && Bedarfsprofilkopie.Schreiben(t, z.IdStamm, z.Monatsanteile, z.Wochenprofil)) z.ProfilGeaendert = false;
                // Type days that are flagged but null are skipped and keep their flag.
                if (z.TyptageGeaendert && z.Typtage != null && KaeltetyptagCtrl.Schreiben(idProjekt, z.IdStamm, z.Typtage, out _)) z.TyptageGeaendert = false;
                // Written on every call whenever known, regardless of the change flags; the
                // project id limits the update to this project's row.
                if (mitArt && z.Eingabeart != null)
                    DataRepository.ExecuteNonQuery("UPDATE \"" + zuordnung + "\" SET \"" + KaeltebedarfsprofilVorlagenSchema.SPALTE_EINGABEART + "\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", z.Eingabeart), new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
            }
        }
    }
}
