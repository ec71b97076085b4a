using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bildet aus der Wahl der Exportliste die Gruppen des Projekttransfers: je Stammprojekt ein
    /// Paket mit seinen Varianten. Eine gewählte Variante zieht ihren Stamm nach; die Varianten
    /// eines Stammes gehen mit, solange sie nicht in seiner Gruppe abgewählt sind, eine direkt
    /// gewählte immer.
    /// </summary>
    public static class Projektgruppierung
    {
        /// <summary>
        /// Die Stammprojekte, die nicht selbst gewählt sind, aber eine gewählte Variante tragen,
        /// aufsteigend nach Id. Ein Stamm, der nicht im Bestand steht, wird nicht nachgezogen.
        /// </summary>
        public static IReadOnlyList<int> Nachgezogen(IReadOnlyList<ProjektKopfZeile> bestand, IReadOnlySet<int> wahl)
        {
            if (bestand == null || wahl == null) return Array.Empty<int>();
            var ids = new HashSet<int>(bestand.Select(z => z.Id));
            return bestand
                .Where(z => wahl.Contains(z.Id) && z.IstVariante && ids.Contains(z.StammId) && !wahl.Contains(z.StammId))
                .Select(z => z.StammId)
                .Distinct()
                .OrderBy(id => id)
                .ToList();
        }

        /// <summary>
        /// Die Gruppen der Wahl, nach Stammname geordnet. Ein gewähltes Stammprojekt und der Stamm
        /// jeder gewählten Variante bilden je eine Gruppe; ihr gehören alle Varianten des Stammes
        /// an außer den abgewählten, die direkt gewählten aber immer. Eine Variante, deren Stamm
        /// nicht im Bestand steht, geht als eigene Gruppe ohne Varianten.
        /// </summary>
        public static IReadOnlyList<Transfergruppe> Gruppieren(IReadOnlyList<ProjektKopfZeile> bestand,
            IReadOnlySet<int> wahl, IReadOnlySet<int> abgewaehlt)
        {
            var gruppen = new List<Transfergruppe>();
            if (bestand == null || wahl == null || wahl.Count == 0) return gruppen;
            var nachId = new Dictionary<int, ProjektKopfZeile>();
            foreach (ProjektKopfZeile z in bestand)
                if (z != null) nachId.TryAdd(z.Id, z);

            var staemme = new HashSet<int>();
            foreach (int id in wahl)
            {
                if (!nachId.TryGetValue(id, out ProjektKopfZeile z)) continue;
                staemme.Add(z.IstVariante && nachId.ContainsKey(z.StammId) ? z.StammId : z.Id);
            }

            foreach (int stammId in staemme)
            {
                ProjektKopfZeile stamm = nachId[stammId];
                var varianten = stamm.IstVariante
                    ? new List<ProjektKopfZeile>()
                    : nachId.Values
                        .Where(v => v.StammId == stammId && v.Id != stammId
                                    && (wahl.Contains(v.Id) || abgewaehlt == null || !abgewaehlt.Contains(v.Id)))
                        .OrderBy(v => v.Name, StringComparer.CurrentCultureIgnoreCase).ThenBy(v => v.Id)
                        .ToList();
                gruppen.Add(new Transfergruppe(stamm.Id, stamm.Name,
                    varianten.Select(v => v.Id).ToList(), varianten.Select(v => v.Name).ToList()));
            }
            return gruppen
                .OrderBy(g => g.Stamm, StringComparer.CurrentCultureIgnoreCase).ThenBy(g => g.StammId)
                .ToList();
        }
    }
}
