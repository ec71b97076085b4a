using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorbelegung der Waermesenken eines Erzeugers aus dem Bedarf des Projekts: welche
    /// Kanaele (Heizung, Warmwasser, Prozess, Kaelte) Bedarf haben und welche Senkenzeilen
    /// (Heizkreis, Prozesswaerme) daraus folgen.
    /// </summary>
    public static class Senkenvorbelegung
    {
        /// <summary>
        /// Die Anlagenarten (<c>Tab_Energieanlagen.ID_Type</c>), die Waerme in Senken liefern:
        /// Waermepumpe, Solarthermie, Kessel und BHKW.
        /// </summary>
        private static readonly int[] WAERMEERZEUGER = { (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe, 2, 10, 11 };

        /// <summary>Liefert eine Anlage dieser Art Waerme in Senken?</summary>
        public static bool IstWaermeerzeuger(int idType)
        {
            return Array.IndexOf(WAERMEERZEUGER, idType) >= 0;
        }

        /// <summary>
        /// Welche Kanaele im Projekt Bedarf haben: [0] Heizung (Gebaeude oder Waermelastgaenge
        /// ohne Kaelteart), [1] Warmwasser, [2] Prozesswaerme, [3] Kaelte. Ohne Projekt alles aus.
        /// </summary>
        public static bool[] KanaeleMitBedarf(int idProjekt)
        {
            var b = new bool[4];
            if (idProjekt <= 0)
                return b;
            b[0] = Zeilen("Tab_Gebaeude", "", idProjekt) > 0
                   || Zeilen("Z_ProjektWaermebedarf",
                             DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", "Kaelte_Art")
                                 ? " AND IFNULL(\"Kaelte_Art\", '') = ''" : "", idProjekt) > 0;
            b[1] = Zeilen("Z_Projekt_Brauchwasser", "", idProjekt) > 0;
            b[2] = Zeilen("Z_Projekt_Prozesswaerme", "", idProjekt) > 0;
            b[3] = AssistentPufferzuordnung.UebrigeKaelteziele(idProjekt).Count > 0;
            return b;
        }

        /// <summary>
        /// Die Senkenvorlagen zum Bedarf: ein Heizkreis fuer Heizung und/oder Warmwasser (die
        /// Bedarfsart nach den Kanaelen), dann Prozesswaerme. Kanaele ohne Bedarf ergeben keine
        /// Zeile; ein Feld mit weniger als drei Eintraegen gilt als ohne Bedarf.
        /// </summary>
        public static List<Z_AnlageSenkeModel> Ableiten(bool[] bedarf)
        {
            var liste = new List<Z_AnlageSenkeModel>();
            if (bedarf == null || bedarf.Length < 3)
                return liste;
            bool h = bedarf[0], w = bedarf[1];
            if (h || w)
                liste.Add(new Z_AnlageSenkeModel { Ziel = "Heizkreis", Bedarfsart = h && w ? "Beides" : (h ? "Heizung" : "Warmwasser") });
            if (bedarf[2])
                liste.Add(new Z_AnlageSenkeModel { Ziel = "Prozesswaerme" });
            return liste;
        }

        /// <summary>Zahl der Zeilen des Projekts in einer Tabelle; 0, wenn es die Tabelle nicht gibt.</summary>
        private static int Zeilen(string tabelle, string bedingung, int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(tabelle))
                return 0;
            return StilleDb.Zahl(StilleDb.Scalar(
                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"ID_Projekt\" = ?" + bedingung,
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt)), 0);
        }
    }
}
