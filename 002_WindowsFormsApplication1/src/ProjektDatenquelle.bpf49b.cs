using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Bedarfsseite, die zu Liste und Katalog hinzukommen: die Betriebskalender zur Wahl
    /// (und ihr Neulesen), die Profilgrafik des Kältebedarfs (<see cref="KaelteprofilgrafikCtrl"/>), beim
    /// Brauchwasser der Rechenweg des Projekts (<c>Tab_TwwProjekt.Weg</c>), die Kaltwassertemperatur
    /// (<see cref="BrauchwasserKaltwasserCtrl"/>) und die Projektzeile eines im Zapfprofil geschriebenen Satzes.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben der Bedarfsseite der Art um die Teile dieser Datei.</summary>
        private static void BedarfsseiteMitKalenderUndWeg(BedarfsArt art, int idProjekt, Dictionary<string, object> gaben)
        {
            if (BetriebskalenderCtrl.TabelleVorhanden())
            {
                gaben[nameof(BedarfsProfileDialog.Betriebskalender)] = Betriebskalenderliste();
                gaben[nameof(BedarfsProfileDialog.BetriebskalenderNeuLesen)] = (Func<IReadOnlyList<(int Nr, string Bezeichner)>>)Betriebskalenderliste;
            }
            if (idProjekt <= 0) return;
            if (art == BedarfsArt.Kaelte)
                gaben[nameof(BedarfsProfileDialog.KaelteGrafik)] = (Func<BedarfsProfilZeile, IReadOnlyList<BedarfsProfilZeile>, Kaelteprofilbilder>)((markiert, zeilen) =>
                    KaelteprofilgrafikCtrl.Rechnen(idProjekt, zeilen.Select(Grafikzeile).ToList(), Grafikzeile(markiert)));
            if (art != BedarfsArt.Brauchwasser || !DataRepository.TabelleVorhanden("Tab_TwwProjekt")) return;
            gaben[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)] = string.Equals(Text(DataRepository.ExecuteScalar(
                    "SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt))), "GENERATOR", StringComparison.OrdinalIgnoreCase)
                ? ZapfprofilWeg.Generator : ZapfprofilWeg.Bestand;
            gaben[nameof(BedarfsProfileDialog.RechenwegGesetzt)] = (Action<ZapfprofilWeg>)(weg => BrauchwasserwegSchreiben(idProjekt, weg));
            if (BrauchwasserKaltwasserCtrl.Lesen(idProjekt) is double kalt) gaben[nameof(BedarfsProfileDialog.Kaltwassertemperatur)] = kalt;
            gaben[nameof(BedarfsProfileDialog.KaltwasserGesetzt)] = (Func<double?, string>)(wert => BrauchwasserKaltwasserCtrl.Schreiben(idProjekt, wert));
            gaben[nameof(BedarfsProfileDialog.ZapfprofilProjektzeile)] = (Func<int, BedarfsProfilZeile>)(id => Bedarfszeilen(BedarfsArt.Brauchwasser, idProjekt, id).FirstOrDefault()!);
        }

        /// <summary>Die Betriebskalender (Nummer, Bezeichner) nach Bezeichner.</summary>
        private static IReadOnlyList<(int Nr, string Bezeichner)> Betriebskalenderliste() =>
            DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"" + BetriebskalenderCtrl.TABLE + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows
                .Cast<DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();

        /// <summary>Die Zeile der Bedarfsseite, wie die Profilgrafik des Kältebedarfs sie liest (ihre Kopie, wenn sie gespeichert ist).</summary>
        private static Kaeltegrafikzeile Grafikzeile(BedarfsProfilZeile z) => new(z.Name, z.Summe, z.KalenderId,
            z.ProfilGeaendert ? z.Monatsanteile : null, z.ProfilGeaendert ? z.Wochenprofil : null, z.Eingabeart,
            z.TyptageGeaendert ? z.Typtage : null, z.IdZ > 0 ? z.IdStamm : 0, z.GebaeudeFerienId);

        /// <summary>
        /// Schreibt den Rechenweg des Trinkwarmwassers: <c>GENERATOR</c> für das Zapfprofil, ohne Wert für den
        /// Bestand der Profile (so lesen ihn Vorbelegung und Simulation).
        /// </summary>
        private static void BrauchwasserwegSchreiben(int idProjekt, ZapfprofilWeg weg)
        {
            object wert = weg == ZapfprofilWeg.Generator ? "GENERATOR" : DBNull.Value;
            using DbVorgang v = DataRepository.Vorgang();
            if (v.Ausfuehren("UPDATE \"Tab_TwwProjekt\" SET \"Weg\" = ? WHERE \"ID_Projekt\" = ?", new DbParam("?", wert), new DbParam("?", idProjekt)) == 0
                && weg == ZapfprofilWeg.Generator)
                v.Ausfuehren("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Weg\") VALUES (?, ?)", new DbParam("?", idProjekt), new DbParam("?", wert));
            v.Commit();
        }
    }
}
