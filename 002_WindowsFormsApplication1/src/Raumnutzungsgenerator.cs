using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Woraus ein Raumnutzungsprofil den Verlauf einer Größe bildet.</summary>
    public enum Raumnutzungsweg
    {
        /// <summary>Das Profil trägt für die Größe keinen Wert.</summary>
        Keiner,
        /// <summary>Aus den Vorgabezeilen (Tag, Nacht, Wochenende, Ferien).</summary>
        Zeilen,
        /// <summary>Aus den Stundenwerten je Tagesart.</summary>
        Stunden,
        /// <summary>Aus den Kennwerten des Profils.</summary>
        Kennwerte,
    }

    /// <summary>Eine Größe eines Raumnutzungsprofils mit dem Weg, auf dem das Profil sie bildet.</summary>
    public sealed partial record Raumnutzungsgroesse(Konditionierungsgroesse Groesse, Raumnutzungsweg Weg);

    /// <summary>
    /// Bildet aus einem Raumnutzungsprofil die Größen der Konditionierung: je Größe der Weg, auf dem
    /// das Profil sie trägt – Vorgabezeilen vor Stundenwerten vor Kennwerten.
    /// </summary>
    public static partial class Raumnutzungsgenerator
    {
        /// <summary>Je Größe (in der Reihenfolge von <see cref="Konditionierungsgroessen.Alle"/>) ihr Weg.</summary>
        public static IReadOnlyList<Raumnutzungsgroesse> Erzeugen(Raumnutzungsprofil profil)
        {
            if (profil == null) throw new ArgumentNullException(nameof(profil));
            return Konditionierungsgroessen.Alle.Select(g => new Raumnutzungsgroesse(g, Weg(profil, g))).ToList();
        }

        /// <summary>Der Weg einer Größe: ein Zeilenbild vor Stundenwerten, dann die Kennwerte, sonst keiner.</summary>
        internal static Raumnutzungsweg Weg(Raumnutzungsprofil p, Konditionierungsgroesse g)
        {
            string kennwort = Konditionierungsgroessen.Kennwort(g);
            // A row counts only when it says something: a value or "off".
            if ((p.Zeilen ?? new List<Vorgabezeile>()).Any(z => z != null && string.Equals(z.Groesse, kennwort, StringComparison.Ordinal)
                    && (z.Aus || z.Wert.HasValue)))
                return Raumnutzungsweg.Zeilen;
            if ((p.Stunden ?? new List<Raumnutzungsstunden>()).Any(s => s != null && s.Groesse == g && s.Werte is { Count: > 0 }))
                return Raumnutzungsweg.Stunden;
            double? kennwert = g switch
            {
                Konditionierungsgroesse.Heizsoll => p.Heiz_Soll,
                Konditionierungsgroesse.Kuehlsoll => p.Kuehl_Soll,
                Konditionierungsgroesse.Lueftung => p.Aussenluft ?? p.Aussenluft_Person,
                Konditionierungsgroesse.Personen => p.Personen_Flaeche ?? p.Personen_Waerme,
                Konditionierungsgroesse.Geraete => p.Geraete_Leistung,
                _ => null,
            };
            return kennwert.HasValue ? Raumnutzungsweg.Kennwerte : Raumnutzungsweg.Keiner;
        }
    }
}
