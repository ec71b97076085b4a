using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Seiten.Berichte;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Varianten eines Projekts: eine Variante ist die Kopie eines Projekts
    /// (<see cref="ProjektKopieren"/>), gebunden an ihr Stammprojekt und mit ihrem Bezeichner
    /// (<c>Tab_Projektvariante</c>, je Variante eine Zeile). Ihr Projektname ist „Stammprojekt -
    /// Bezeichner“. Die Bindung hat keine <c>ID</c>-Spalte: „Speichern unter“ kopiert sie nicht
    /// mit, die Kopie ist ein eigener Stamm. Ohne die Tabelle (ältere Datenbank) ist jedes Projekt
    /// ein Stamm, und es entsteht keine Variante.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Tabelle der Bindungen Variante → Stammprojekt.</summary>
        internal const string TAB_PROJEKTVARIANTE = "Tab_Projektvariante";

        /// <summary>
        /// Die Bindungen aller Varianten: je Projekt-Id der Variante ihr Stamm (Id und Name) und ihr
        /// Bezeichner; leer ohne die Tabelle.
        /// </summary>
        internal static Dictionary<int, (int StammId, string StammName, string Bezeichner)> Variantenbindungen()
        {
            var bindungen = new Dictionary<int, (int, string, string)>();
            if (!DataRepository.TabelleVorhanden(TAB_PROJEKTVARIANTE)) return bindungen;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT v.\"ID_Projekt\", v.\"ID_Stamm\", s.\"Projektname\", v.\"Bezeichner\" FROM \"Tab_Projektvariante\" v "
                         + "INNER JOIN \"Tab_Projekt\" s ON s.\"ID\" = v.\"ID_Stamm\" INNER JOIN \"Tab_Projekt\" p ON p.\"ID\" = v.\"ID_Projekt\"").Rows)
                bindungen[Ganz(r[0])] = (Ganz(r[1]), Text(r[2]), Text(r[3]));
            return bindungen;
        }

        /// <summary>
        /// Das Stammprojekt zum Projekt: bei einer Variante ihr Stamm, sonst das Projekt selbst;
        /// <c>null</c>, wenn das Projekt nicht besteht.
        /// </summary>
        internal static (int Id, string Name)? VariantenStamm(int idProjekt)
        {
            if (Variantenbindungen().TryGetValue(idProjekt, out var b)) return (b.StammId, b.StammName);
            object name = DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt));
            return name == null || name is System.DBNull ? null : (idProjekt, Text(name));
        }

        /// <summary>Der Projektname einer Variante: „Stammprojekt - Bezeichner“.</summary>
        internal static string Variantenname(string stammName, string bezeichner) => stammName + " - " + (bezeichner ?? "").Trim();

        /// <summary>Die Zahl der Varianten, die an das Projekt als Stamm gebunden sind.</summary>
        internal static int Variantenzahl(int idProjekt)
        {
            int n = 0;
            foreach (var b in Variantenbindungen().Values)
                if (b.StammId == idProjekt) n++;
            return n;
        }

        /// <summary>
        /// Die Versionen zum Projekt für die Übersicht der Berichte: sein Stammprojekt
        /// (<see cref="Stammzeile"/>), danach dessen Varianten nach Namen, je mit Bezeichner.
        /// </summary>
        internal static IReadOnlyList<VarianteZeile> Versionszeilen(int idProjekt)
        {
            int idStamm = VariantenStamm(idProjekt)?.Id ?? idProjekt;
            var zeilen = new List<VarianteZeile> { Stammzeile(idStamm) };
            foreach (var v in Variantenbindungen().Where(b => b.Value.StammId == idStamm))
            {
                VarianteZeile z = Stammzeile(v.Key);
                z.IstStamm = false;
                z.Art = Resource.BK_ART_VARIANTE;
                z.Bezeichner = v.Value.Bezeichner;
                zeilen.Add(z);
            }
            return zeilen.Take(1).Concat(zeilen.Skip(1).OrderBy(z => z.Projektname, System.StringComparer.CurrentCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// Der künftige Name einer Variante in der Übersicht der Berichte: zum Projekt
        /// <paramref name="id"/> (0 beim Anlegen: das geöffnete Projekt) „Stammprojekt - Bezeichner“.
        /// </summary>
        internal static string UebersichtZielname(int idProjekt, int id, string bezeichner) =>
            Variantenname(VariantenStamm(id > 0 ? id : idProjekt)?.Name ?? "", bezeichner);

        /// <summary>
        /// Anlegen aus der Übersicht der Berichte: eine Variante aus der Quelle
        /// (<see cref="ProjektVarianteUebernehmen"/>) mit Meldung.
        /// </summary>
        internal VariantenAktionErgebnis UebersichtVarianteAnlegen(int idQuelle, string bezeichner)
        {
            string name = ProjektVarianteUebernehmen(idQuelle, new ProjektVarianteWahl(bezeichner, 0));
            return name.Length > 0
                ? new VariantenAktionErgebnis(true, string.Format(CultureInfo.CurrentCulture, Resource.BK_MSG_VARIANTE_ANGELEGT, name))
                : new VariantenAktionErgebnis(false, Resource.BK_MSG_ANLEGEN_FEHLGESCHLAGEN);
        }

        /// <summary>
        /// „Als Variante speichern“: kopiert die gewählte Quelle (ohne Wahl das geöffnete Projekt)
        /// unter dem Namen „Stammprojekt - Bezeichner“ und bindet die Kopie an das Stammprojekt des
        /// geöffneten Projekts. Liefert den Namen der Variante, leer, wenn keine entstand (kein
        /// Bezeichner, Projekt oder Quelle fehlt, Name vergeben, Datenbank ohne Bindungstabelle).
        /// </summary>
        public string ProjektVarianteUebernehmen(int idProjekt, ProjektVarianteWahl wahl)
        {
            string bezeichner = (wahl.Bezeichner ?? "").Trim();
            if (bezeichner.Length == 0 || !DataRepository.TabelleVorhanden(TAB_PROJEKTVARIANTE)) return "";
            var stamm = VariantenStamm(idProjekt);
            if (stamm == null) return "";
            var (idStamm, stammName) = stamm.Value;
            object quelle = DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("?", wahl.IdQuelle > 0 ? wahl.IdQuelle : idProjekt));
            string ziel = Variantenname(stammName, bezeichner);
            int idNeu = ProjektKopieren(Text(quelle), ziel, null, CancellationToken.None);
            if (idNeu <= 0) return "";
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (?, ?, ?)",
                new DbParam("?", idNeu), new DbParam("?", idStamm), new DbParam("?", bezeichner));
            return ziel;
        }
    }
}
