using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>Die Speicherflottenstudie eines Projekts: Anlagenkandidaten und die Vorschau einer Übernahme.</summary>
    public static class SpeicherFlottenStudieCtrl
    {
        /// <summary>Eine Stromspeicheranlage des Projekts, aus der eine Flotteneinheit werden kann.</summary>
        public sealed record FlottenAnlagenkandidat(string AnlageId, string Name, double KapazitaetKWh, double LeistungKw);

        /// <summary>
        /// Was die Übernahme der Einheiten als Projektanlagen täte, ohne etwas zu schreiben: eine
        /// Einheit aus einer Projektanlage ändert diese, jede andere legt eine Anlage an (mit ihrer
        /// Stückzahl, mindestens 1). Einheiten ohne Kapazität bleiben mit einem Hinweis außen vor.
        /// </summary>
        public static FlottenUebernahmeErgebnis Vorschau(IReadOnlyList<FlottenEinheit> einheiten, IReadOnlyList<int> stueckzahlen)
        {
            int angelegt = 0, geaendert = 0;
            var hinweise = new List<string>();
            var anlagen = new List<FlottenUebernommeneAnlage>();
            for (int i = 0; i < (einheiten?.Count ?? 0); i++)
            {
                FlottenEinheit e = einheiten[i];
                if (e == null) continue;
                if (!(e.KapazitaetKWh > 0))
                {
                    hinweise.Add(e.Name ?? e.Id ?? "");
                    continue;
                }
                int stueck = stueckzahlen != null && i < stueckzahlen.Count && stueckzahlen[i] > 1 ? stueckzahlen[i] : 1;
                bool vorhanden = int.TryParse(e.AnlageId, out int anlage) && anlage > 0;
                if (vorhanden) geaendert++; else angelegt++;
                anlagen.Add(new FlottenUebernommeneAnlage(e.Id ?? "", vorhanden ? anlage : 0, stueck));
            }
            return new FlottenUebernahmeErgebnis
            {
                Erfolg = angelegt + geaendert > 0, Angelegt = angelegt, Geaendert = geaendert, Hinweise = hinweise, Anlagen = anlagen,
            };
        }
    }
}
