using System.Data;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Auslegungsspreizung der Kühlung eines Projekts [K]: Rücklauf minus Vorlauf der
        /// Kühlübergabe (<c>Tab_Gebaeude.Kuehl_Auslegung_Vorlauf/_Ruecklauf</c>, ohne eigene Angabe
        /// die Werte der Übergabeart aus <see cref="Waermeuebergabevorgaben"/>) über die Gebäude mit
        /// aktiver Kühlübergabe; bei mehreren die kleinste. <c>null</c>, wenn kein Gebäude eine
        /// positive Spreizung ergibt oder die Tabelle nicht lesbar ist.
        /// </summary>
        public static double? AuslegungsspreizungKuehlung(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            DataTable tab = StilleDb.Tabelle(
                "SELECT Kuehluebergabe_Aktiv, Kuehl_Uebergabe_Art, Kuehl_Auslegung_Vorlauf, Kuehl_Auslegung_Ruecklauf " +
                "FROM Tab_Gebaeude WHERE ID_Projekt = ?",
                StilleDb.Par("@p", DbParamTyp.Integer, idProjekt));
            if (tab == null) return null;
            double? kleinste = null;
            foreach (DataRow r in tab.Rows)
            {
                if (StilleDb.Zahl(StilleDb.Feld(r, "Kuehluebergabe_Aktiv")) == 0) continue;
                string art = StilleDb.Text(StilleDb.Feld(r, "Kuehl_Uebergabe_Art"));
                double? vorlauf = Wert(StilleDb.Feld(r, "Kuehl_Auslegung_Vorlauf")) ?? Waermeuebergabevorgaben.KuehlVorlauf(art);
                double? ruecklauf = Wert(StilleDb.Feld(r, "Kuehl_Auslegung_Ruecklauf")) ?? Waermeuebergabevorgaben.KuehlRuecklauf(art);
                if (vorlauf is not double v || ruecklauf is not double rl) continue;
                double spreizung = rl - v;
                if (!(spreizung > 0) || double.IsInfinity(spreizung)) continue;
                if (!kleinste.HasValue || spreizung < kleinste.Value) kleinste = spreizung;
            }
            return kleinste;
        }

        /// <summary>Die Zahl des Feldes; <c>null</c>, wenn es leer oder keine Zahl ist.</summary>
        private static double? Wert(object feld)
        {
            double d = StilleDb.Kommazahl(feld, double.NaN);
            return double.IsNaN(d) ? null : d;
        }
    }
}
