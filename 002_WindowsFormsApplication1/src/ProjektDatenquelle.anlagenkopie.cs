using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kopie-Schritt des Anlagenbilds im Gebäudeeditor: die Anlage (Wärmeübergabe) einer Projektkopie auf die
    /// übrigen Gebäude des Projekts übertragen (<see cref="GebaeudeAnlageKopie"/>). Quelle und Ziele sind die
    /// Projektkopien in <c>Tab_Gebaeude</c>, wie sie gespeichert sind (der Schritt schreibt nach dem Gebäude);
    /// ein Gebäude steht hier mit seiner eigenen Nummer, auch ohne Zeile in <c>Z_ProjektGebaeude</c>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben des Projekteditors eines Gebäudes um den Kopie-Schritt der Anlage.</summary>
        private static Dictionary<string, object> AnlageKopieGaben(Dictionary<string, object> gaben, int idProjekt, int idGebaeude)
        {
            gaben[nameof(GebaeudeKatalogDialog.AnlageKopieZiele)] = Anlageziele(idProjekt, idGebaeude, null).Count;
            gaben[nameof(GebaeudeKatalogDialog.AnlageKopieVorschau)] = (Func<AnlageKopieQuelle, IReadOnlyList<int>, Uebertragungsplan>)((q, ziele) =>
                GebaeudeAnlageKopie.Planen(Anlagequelle(q.IdGebaeude)!, Anlageziele(idProjekt, q.IdGebaeude, ziele)));
            gaben[nameof(GebaeudeKatalogDialog.AnlageKopieSchreiben)] = (Func<AnlageKopieQuelle, Zielgebaeudeplan, string>)((q, ziel) =>
                GebaeudeAnlageKopie.Schreiben(idProjekt, Anlagequelle(q.IdGebaeude)!, ziel));
            return gaben;
        }

        /// <summary>Die Projektkopie als Quelle der Anlage mit ihren Zonen; <c>null</c> ohne Kopie.</summary>
        private static Anlagequelle? Anlagequelle(int idGebaeude)
        {
            ProjektGebaeudeModel? g = GebaeudeStammCtrl.LiesProjektkopie(idGebaeude);
            return g == null ? null : GebaeudeAnlageKopie.Quelle(idGebaeude, idGebaeude, g.Gebaeudename ?? "", g, new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude));
        }

        /// <summary>Die übrigen Gebäude des Projekts mit ihren Zonen (nur die genannten, wenn welche genannt sind).</summary>
        private static IReadOnlyList<Anlageziel> Anlageziele(int idProjekt, int idQuelle, IReadOnlyCollection<int>? nur)
        {
            var ziele = new List<Anlageziel>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Gebaeudename\", \"Gebaeude_Modell\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? AND \"ID\" <> ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt), new DbParam("?", idQuelle)).Rows)
            {
                int id = Ganz(r[0]);
                if (nur is { Count: > 0 } && !nur.Contains(id)) continue;
                // Die Nutzung je Zone bildet GebaeudeAnlageKopie.Quelle wie für die Quelle.
                IReadOnlyList<Anlagezone> zonen = GebaeudeAnlageKopie.Quelle(id, id, Text(r[1]), null!, new GebaeudeZonenCtrl().LesenJeGebaeude(id)).Zonen;
                ziele.Add(new Anlageziel(id, id, Text(r[1]), r[2] is DBNull ? null! : Text(r[2]), zonen));
            }
            return ziele;
        }
    }
}
