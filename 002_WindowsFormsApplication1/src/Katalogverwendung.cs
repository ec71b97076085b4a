using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vermerkt an Katalogzeilen, ob ihr Satz im offenen Projekt verwendet wird: setzt
    /// <see cref="Katalogfilterzeile.ImProjekt"/> und die Spalte
    /// <see cref="Katalogfilterprofil.SPALTE_VERWENDET"/>. Jeder Aufruf stempelt alle Zeilen neu.
    /// </summary>
    public static class Katalogverwendung
    {
        /// <summary>Stempelt die Zeilen, deren Bezeichner unter den Namen der Projektsätze steht.</summary>
        public static void Stempeln(IEnumerable<Katalogfilterzeile> katalog, IEnumerable<string> namen)
        {
            var belegt = new HashSet<string>((namen ?? Enumerable.Empty<string>())
                .Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()), StringComparer.Ordinal);
            Setzen(katalog, z => belegt.Contains((z.Bezeichner ?? "").Trim()));
        }

        /// <summary>Stempelt die Zeilen, deren Id unter den Katalog-Ids der Projektsätze steht.</summary>
        public static void StempelnUeberId(IEnumerable<Katalogfilterzeile> katalog, IEnumerable<int> ids)
        {
            var belegt = new HashSet<int>(ids ?? Enumerable.Empty<int>());
            Setzen(katalog, z => belegt.Contains(z.Id));
        }

        private static void Setzen(IEnumerable<Katalogfilterzeile> katalog, Func<Katalogfilterzeile, bool> imProjekt)
        {
            if (katalog == null) return;
            foreach (var z in katalog)
            {
                if (z == null) continue;
                z.ImProjekt = imProjekt(z);
                z.MitKennzeichen(Katalogfilterprofil.SPALTE_VERWENDET, z.ImProjekt);
            }
        }
    }
}
