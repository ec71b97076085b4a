using System;
using System.Data;
using System.Linq;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>Die Stunden einer Woche.</summary>
        private const int WOCHENSTUNDEN = 168;

        /// <summary>
        /// Das Bild einer Woche aus ihren 168 Stundenwerten (Montag zuerst) als Stundenprofil mit
        /// einem Teilstrich je Tag; eine Stunde ohne Wert (NaN) bleibt eine Lücke.
        /// </summary>
        public static Zeichenmodell Wochenbild(double[] woche) =>
            ChartRenderer.StundenprofilModell(Resource.KOND_LBL_VORSCHAU_WOCHE, woche, 24, Resource.KOND_LBL_WOCHENTAG, "", "");

        /// <summary>
        /// Die Woche des Nutzungsprofils <paramref name="id"/> aus seinen Nutzungstagen
        /// (<c>Nutzungstage_Woche</c>, Montag zuerst, 1 = genutzt) und seiner Nutzungszeit
        /// (<c>Nutzung_Von</c> bis <c>Nutzung_Bis</c>, über Mitternacht, wo das Ende vor dem Beginn
        /// liegt; ohne Nutzungszeit der ganze Tag): 1 in einer genutzten Stunde, sonst 0.
        /// <c>null</c> ohne Profil oder ohne gültige Nutzungstage.
        /// </summary>
        public static double[]? Profilwoche(long id)
        {
            if (!DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            string? tage = StilleDb.Text(StilleDb.Feld(r, "Nutzungstage_Woche"))?.Trim();
            if (tage is not { Length: 7 } || !tage.All(c => c == '0' || c == '1')) return null;
            int von = Ganzzahl(StilleDb.Feld(r, "Nutzung_Von")) ?? 0, bis = Ganzzahl(StilleDb.Feld(r, "Nutzung_Bis")) ?? 24;
            var woche = new double[WOCHENSTUNDEN];
            for (int h = 0; h < WOCHENSTUNDEN; h++)
            {
                int stunde = h % 24;
                bool genutzt = von < bis ? stunde >= von && stunde < bis : stunde >= von || stunde < bis;
                woche[h] = tage[h / 24] == '1' && genutzt ? 1 : 0;
            }
            return woche;
        }
    }
}
