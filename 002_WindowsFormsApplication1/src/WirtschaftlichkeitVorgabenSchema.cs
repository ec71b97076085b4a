using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 335: die Spalten der Wirtschaftlichkeitsvorgaben, die die Masken zeigen und
    /// das Basisschema nicht führt: am Projekt (<c>Tab_ProjektWirtschaftlichkeit</c>) die
    /// Einspeisevergütungen, die KWKG-Termine und die Szenariosätze Best/Worst; am BHKW
    /// (<c>Tab_BHKW</c>) seine KWKG-Angaben (<see cref="KwkgAnlagenAngabe"/>). Reine Ergänzungen,
    /// bestehende Zeilen bleiben NULL.
    /// </summary>
    public static class WirtschaftlichkeitVorgabenSchema
    {
        public const int SCHRITT = 335;
        public const string PROJEKT = "Tab_ProjektWirtschaftlichkeit";
        public const string BHKW = "Tab_BHKW";

        /// <summary>Die Spalten je Tabelle mit ihrem SQLite-Typ.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Name, string Typ)> SPALTEN = new[]
        {
            (PROJEKT, "Einspeiseverguetung", "REAL"),
            (PROJEKT, "EinspeiseverguetungKWK", "REAL"),
            (PROJEKT, "KWKG_Stichtag", "TEXT"),
            (PROJEKT, "KWKG_Inbetriebnahme", "TEXT"),
            (PROJEKT, "Szenario_Best", "TEXT"),
            (PROJEKT, "Szenario_Worst", "TEXT"),
            (BHKW, "KWKG_Stichtag", "TEXT"),
            (BHKW, "KWKG_Inbetriebnahme", "TEXT"),
            (BHKW, "KWKG_Anlagenart", "TEXT"),
            (BHKW, "KWKG_Eigenstromfall", "TEXT"),
            (BHKW, "KWKG_Satz_Einspeisung", "REAL"),
            (BHKW, "KWKG_Satz_Eigen", "REAL"),
            (BHKW, "KWKG_Vbh_Kontingent", "REAL"),
            (BHKW, "KWKG_Vbh_Jahresdeckel", "REAL"),
            (BHKW, "KWKG_Kostenanteil", "REAL"),
        };

        private static IEnumerable<(string Tabelle, string Name, string Typ)> Fehlend() =>
            SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

        /// <summary>Ob alle Spalten der vorhandenen Tabellen stehen.</summary>
        public static bool Vollstaendig() => !Fehlend().Any();

        /// <summary>Legt die fehlenden Spalten in einem Vorgang an; liefert ihre Zahl.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            var offen = Fehlend().ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits; nichts zu tun");
                return 0;
            }
            using (var v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var s in offen)
                        v.Ausfuehren("ALTER TABLE \"" + s.Tabelle + "\" ADD COLUMN \"" + s.Name + "\" " + s.Typ);
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            foreach (var s in offen) bericht?.Add(s.Tabelle + "." + s.Name + " angelegt (" + s.Typ + ", leer)");
            return offen.Count;
        }
    }
}
