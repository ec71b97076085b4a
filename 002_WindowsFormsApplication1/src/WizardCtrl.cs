using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Energieerzeuger, die der Assistent anlegt und wieder entfernt (<c>Tab_Energieanlagen</c>).
    /// </summary>
    public class WizardCtrl
    {
        /// <summary>
        /// Legt die Wärmepumpen-Erzeuger im Projekt an (Typ, Bezeichner, Gerät, Energieträger) und
        /// trägt die neue ID in das Modell ein; fehlt dem Projekt ein Stromträger, bekommt es den des Katalogs
        /// (<see cref="ProjektDatenquelle.StromtraegerZuordnen"/>). Alles oder nichts: <c>false</c>, wenn einer fehlt
        /// oder das Schreiben scheitert.
        /// </summary>
        public bool Add_WP_Waermeerzeuger(int idProjekt, List<WErzeugerModel> erzeuger)
        {
            if (idProjekt <= 0 || erzeuger == null || erzeuger.Count == 0 || erzeuger.Exists(e => e == null || e.ID_WP <= 0)) return false;
            var neu = new List<(WErzeugerModel Modell, int Id)>();
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (WErzeugerModel e in erzeuger)
                    {
                        int id = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\", \"ID_Carrier\") "
                            + "VALUES (?, ?, ?, ?, ?)", new DbParam("?", idProjekt), new DbParam("?", e.ID_Type > 0 ? e.ID_Type : (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe),
                            new DbParam("?", e.Bezeichner ?? ""), new DbParam("?", e.ID_WP),
                            new DbParam("?", e.ID_Carrier > 0 ? e.ID_Carrier : DBNull.Value));
                        neu.Add((e, id));
                    }
                    v.Commit();
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Die Wärmepumpen ließen sich nicht anlegen: " + ausnahme.Message);
                    return false;
                }
            }
            foreach (var (modell, id) in neu) { modell.ID = id; modell.ID_Projekt = idProjekt; }
            ProjektDatenquelle.StromtraegerZuordnen(idProjekt);
            return true;
        }

        /// <summary>
        /// Entfernt den Energieerzeuger des Projekts samt seinen Senkenzeilen; <c>true</c>, wenn er
        /// entfernt wurde.
        /// </summary>
        public bool Del_Projekt_ID_Waermeerzeuger(int idProjekt, int id)
        {
            if (idProjekt <= 0 || id <= 0) return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int n = v.Ausfuehren("DELETE FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", id), new DbParam("?", idProjekt));
                    if (n > 0 && Convert.ToInt64(v.Skalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'Z_AnlageSenke'"),
                            CultureInfo.InvariantCulture) > 0)
                        v.Ausfuehren("DELETE FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = ?", new DbParam("?", id));
                    v.Commit();
                    return n > 0;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Der Energieerzeuger " + id.ToString(CultureInfo.InvariantCulture) + " ließ sich nicht entfernen: " + ausnahme.Message);
                    return false;
                }
            }
        }
    }
}
