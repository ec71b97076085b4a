using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zuordnung der Kälteerzeuger zu Raum- und Prozesskälte aus den Kälte-Lieferzeilen, und welche
    /// Kältespeicher an Prozesszeilen gebunden sind.
    /// </summary>
    public sealed class Kaeltezuordnung
    {
        /// <summary>Was ein Erzeuger beliefern darf.</summary>
        public sealed class Erzeugerrecht
        {
            public bool Raum;
            public bool Prozess;

            /// <summary>Raum und Prozess: keine Schranke.</summary>
            public bool Geteilt => Raum && Prozess;
            public bool ExklusivRaum => Raum && !Prozess;
            public bool ExklusivProzess => Prozess && !Raum;
        }

        /// <summary>Die Rechte je Erzeuger, in der Reihenfolge der übergebenen Erzeuger.</summary>
        public Erzeugerrecht[] Erzeuger = Array.Empty<Erzeugerrecht>();

        /// <summary>Je Speicher (Reihenfolge der übergebenen Speicher): an Prozesszeilen gebunden.</summary>
        public bool[] SpeicherGebunden = Array.Empty<bool>();

        /// <summary>
        /// Bildet die Zuordnung aus den Kälte-Lieferzeilen (ohne Kopplungszeilen): „Raumkuehlung“ gibt das
        /// Raumrecht, „Prozesskaelte“ das Prozessrecht, „PufferKaelte“ an einen gebundenen Speicher das
        /// Prozessrecht, an einen ungebundenen beide (der ungebundene Speicher liegt im gemeinsamen Topf).
        /// Ein Erzeuger ohne eigene Zeile bleibt ohne Schranke. Ohne eine einzige Kältezeile der Erzeuger
        /// gibt es keine Zuordnung (null).
        /// </summary>
        /// <param name="gebundeneSpeicher">Die IDs der an Prozesszeilen gebundenen Kältespeicher; null: keine.</param>
        public static Kaeltezuordnung Bilden(IReadOnlyList<Z_AnlageSenkeModel> lieferzeilen,
            IReadOnlyList<Kaelteerzeuger> erzeuger, IReadOnlyList<SimulationPufferspeicher> speicher,
            ISet<int> gebundeneSpeicher)
        {
            erzeuger ??= Array.Empty<Kaelteerzeuger>();
            speicher ??= Array.Empty<SimulationPufferspeicher>();
            var zeilen = (lieferzeilen ?? Array.Empty<Z_AnlageSenkeModel>())
                .Where(z => z != null && z.Kaeltesenke && !z.IstKopplungszeile).ToList();
            var ids = new HashSet<int>(erzeuger.Where(e => e != null).Select(e => e.AnlagenID));
            if (!zeilen.Any(z => ids.Contains(z.ID_Anlage)))
                return null;

            bool Gebunden(int idPuffer) => gebundeneSpeicher != null && gebundeneSpeicher.Contains(idPuffer);
            var erg = new Kaeltezuordnung
            {
                Erzeuger = new Erzeugerrecht[erzeuger.Count],
                SpeicherGebunden = speicher.Select(s => s != null && Gebunden(s.ID_Pufferspeicher)).ToArray(),
            };
            for (int i = 0; i < erzeuger.Count; i++)
            {
                // A null generator keeps a null right, which callers read as no restriction.
                if (erzeuger[i] == null) continue;
                var eigene = zeilen.Where(z => z.ID_Anlage == erzeuger[i].AnlagenID).ToList();
                var recht = new Erzeugerrecht();
                if (eigene.Count == 0) { recht.Raum = recht.Prozess = true; erg.Erzeuger[i] = recht; continue; }
                foreach (var z in eigene)
                {
                    switch ((z.Ziel ?? "").Trim())
                    {
                        case "Raumkuehlung": recht.Raum = true; break;
                        case "Prozesskaelte": recht.Prozess = true; break;
                        case "PufferKaelte":
                            recht.Prozess = true;
                            if (!Gebunden(z.ID_Puffer)) recht.Raum = true;
                            break;
                    }
                }
                erg.Erzeuger[i] = recht;
            }
            return erg;
        }
    }
}
