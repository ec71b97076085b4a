using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Konditionierungsstand einer Ebene. Dieser Teil gibt die Vorgaben als Zeilen zum
    /// Speichern, die benannten Wochen der Ebene und die Stelle eines Zeilenkennworts.
    /// </summary>
    public sealed partial class Konditionierungsstand
    {
        /// <summary>
        /// Die benannten Wochen der Ebene (je Größe mit eigenem Namen), auf die Regeln ihrer
        /// Kalender mit <see cref="Kalenderangabe.IdWoche"/> zeigen; ohne Wochen leer.
        /// </summary>
        internal IReadOnlyList<BenannteWoche> Wochen { get; init; } = Array.Empty<BenannteWoche>();

        /// <summary>
        /// Die Stelle eines Zeilenkennworts in <see cref="DbWerte.KOND_ZEILEN"/> (NENNWERT = 0 …
        /// SAISON = 5); -1 für ein unbekanntes Kennwort. Nur die gespeicherte Schreibweise gilt.
        /// </summary>
        public static int Zeilenindex(string zeile)
        {
            for (int i = 0; i < DbWerte.KOND_ZEILEN.Count; i++)
            {
                if (string.Equals(DbWerte.KOND_ZEILEN[i], zeile, StringComparison.Ordinal))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Die Vorgaben als Zeilen zum Speichern: je Größe (in der Reihenfolge von
        /// <see cref="Konditionierungsgroessen.Alle"/>) und Zeile eine Zeile, wo die Zelle etwas
        /// trägt (einen Wert, „aus“, einen Zeitraum oder eine Bedingung); leere Zellen fehlen.
        /// </summary>
        public IEnumerable<Vorgabezeile> Vorgabezeilen()
        {
            foreach (var g in Konditionierungsgroessen.Alle.Where(_vorgaben.ContainsKey))
            {
                foreach (var zeile in DbWerte.KOND_ZEILEN)
                {
                    var z = _vorgaben[g].Zeile(zeile);
                    if (z == null || !z.Belegt && z.Von == null && z.Bis == null && z.BedingtK == null && z.HeizsollwertBedingung == null)
                        continue;
                    yield return new Vorgabezeile
                    {
                        Groesse = Konditionierungsgroessen.Kennwort(g),
                        Zeile = zeile,
                        Wert = z.Belegt && !z.Aus ? z.Wert : null,
                        Aus = z.Aus,
                        Von = z.Von,
                        Bis = z.Bis,
                        BedingtK = z.BedingtK,
                        HeizsollwertBedingung = z.HeizsollwertBedingung,
                    };
                }
            }
        }
    }
}
