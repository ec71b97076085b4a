using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Berichte;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Komponentenvergleich der Übersicht (<see cref="UebersichtSeite"/>): je gewählter Version
    /// (Stamm zuerst, <see cref="Vergleichswahl"/>) ihre Anlagen und Komponenten
    /// (<see cref="ProjektDetails"/>), je Gewerk verglichen mit dem <see cref="KomponentenVergleich"/>;
    /// eine Zelle, die vom Stamm abweicht, ist markiert.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Anlagen und Komponenten eines Projekts: die Anlagenzeilen nach Id und je Gewerk die
        /// Zeilen seiner Tabelle, auf die die Anlagen seiner Arten zeigen
        /// (<see cref="KomponentenUebernahmeCtrl.Leseplan"/>), in der Folge der Anlagen.
        /// </summary>
        internal static ProjektDetails KomponentenLesen(int idProjekt)
        {
            var d = new ProjektDetails
            {
                Anlagen = DataRepository.GetDataTable("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)),
            };
            foreach (var (gewerk, tabelle) in ProjektDetails.GewerkTabellen)
            {
                KomponentenUebernahmeCtrl.Plan plan = KomponentenUebernahmeCtrl.Leseplan(gewerk);
                if (plan == null || !DataRepository.TabelleVorhanden(tabelle) || !d.Anlagen.Columns.Contains(plan.AnlagenFk)) continue;
                DataTable? komponenten = null;
                foreach (DataRow a in d.Anlagen.Rows)
                {
                    if (Array.IndexOf(plan.AnlagenTypen, Ganz(a["ID_Type"])) < 0 || Ganz(a[plan.AnlagenFk]) <= 0) continue;
                    DataTable zeile = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", Ganz(a[plan.AnlagenFk])));
                    komponenten ??= zeile.Clone();
                    if (zeile.Rows.Count > 0) komponenten.ImportRow(zeile.Rows[0]);
                }
                if (komponenten != null) d.KomponentenAlle[gewerk] = komponenten;
            }
            return d;
        }

        /// <summary>Der Komponentenvergleich der Versionen je Gewerk, in der Folge der Versionen.</summary>
        private static IReadOnlyList<GewerkVergleichZeile> Komponentengewerke(IReadOnlyList<int> versionen) =>
            KomponentenVergleich.JeGewerk(versionen.Select(KomponentenLesen).ToList())
                .Select(g => new GewerkVergleichZeile
                {
                    Gewerk = g.Gewerk,
                    WeichtAb = g.WeichtAb,
                    Zellen = g.Zellen.Select(z => new GewerkVergleichZelle
                    {
                        WeichtAb = z.WeichtAb,
                        Eintraege = z.Eintraege.Select(e => new GewerkVergleichEintrag
                        {
                            Anzahl = e.Anzahl,
                            Bezeichner = e.Bezeichner,
                            Kennwerte = e.Kennwerte,
                            Kurztext = e.Kurztext,
                        }).ToList(),
                    }).ToList(),
                }).ToList();
    }
}
