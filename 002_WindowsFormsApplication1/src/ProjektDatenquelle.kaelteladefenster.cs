using System.Data;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>Das Kälte-Ladefenster der Pufferauslegung: die Stunden, in denen das Band den Kältespeicher laden darf.</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt das Ladefenster der Kältezone des geöffneten Kältespeichers und rechnet sie neu
        /// (<see cref="KaeltezoneRechner"/>, <see cref="KaeltespeicherEingang.Ladefenster"/>); die
        /// Startdaten tragen danach die neue Kältezone mit dem Fenster und ihr Volumen. Beide Stunden leer: jede
        /// Stunde. Ohne Kältespeicher, mit nur einer Stunde oder außerhalb 0…24 h <c>null</c>
        /// (der Stand bleibt).
        /// </summary>
        internal static PufferAuslegungStartDaten KaelteLadefensterSetzen(int idProjekt, PufferAuslegungStartDaten start, int? vonH, int? bisH)
        {
            if (start?.Kaelte == null || start.IdPuffer is not int id || vonH.HasValue != bisH.HasValue) return null;
            if (vonH is < 0 or > 24 || bisH is < 0 or > 24) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", id), new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return null;
            start.Kaelte = Pufferkaelte(idProjekt, t.Rows[0], start.SchwelleEin, Ladefenster(vonH, bisH));
            (start.Kaelte.LadefensterVonH, start.Kaelte.LadefensterBisH) = (vonH, bisH);
            start.KaelteVolumenL = start.Kaelte.VolumenL;
            return start;
        }

        /// <summary>
        /// Die Stunden des Tages von <paramref name="vonH"/> (einschließlich) bis <paramref name="bisH"/>
        /// (ausschließlich), über Mitternacht, wenn der Anfang hinter dem Ende liegt (22 bis 6);
        /// ohne Stunden oder mit gleichem Anfang und Ende <c>null</c>: jede Stunde.
        /// </summary>
        internal static bool[] Ladefenster(int? vonH, int? bisH)
        {
            if (vonH is not int von || bisH is not int bis || von % 24 == bis % 24) return null;
            var fenster = new bool[24];
            for (int h = von % 24; h != bis % 24; h = (h + 1) % 24) fenster[h] = true;
            return fenster;
        }
    }
}
