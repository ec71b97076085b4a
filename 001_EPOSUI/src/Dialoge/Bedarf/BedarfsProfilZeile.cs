/*
 * Mutable row model with settable identifiers, optional arrays, content objects and change flags,
 * plus the static check KopieGeteilt. KopieGeteilt returns true when another row object shares the
 * row's positive IdStamm. It also returns true when the supplied id list holds an id that is
 * neither the row's IdZ nor any listed row's IdZ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed class BedarfsProfilZeile
{
    public string Name { get; set; } = "";

    public string KaelteArt { get; set; } = "RAUM";

    public int IdZ { get; set; }
    public int IdStamm { get; set; }

    public double Summe { get; set; }
    public double? Vorlauf { get; set; }
    public double? Ruecklauf { get; set; }
    public bool TemperaturGeaendert { get; set; }

    public int? KalenderId { get; set; }
    public int? GebaeudeFerienId { get; set; }
    public int? IdKaeltespeicher { get; set; }
    public DeckungsartDaten? Deckung { get; set; }

    public string? Eingabeart { get; set; }

    public double[]? Monatsanteile { get; set; }
    public double[]? Wochenprofil { get; set; }

    public bool ProfilGeaendert { get; set; }

    public KaeltetyptagEingabe? Typtage { get; set; }
    public bool TyptageGeaendert { get; set; }
    public int? Normtage { get; set; }
    public string? Normkalender { get; set; }

    public bool Ladeprofil { get; set; }

    public bool LadesummeGesetzt { get; set; }

    public Bedarfsinhalt? Inhalt { get; set; }
    public Bedarfsinhalt? Stamminhalt { get; set; }

    public bool InhaltGeaendert { get; set; }

    public bool LadeprofilErneuern { get; set; }

    public bool KatalogstandGeladen { get; set; }

    /// <summary>
    /// Both lists default to empty arrays, so reading them needs no null check.
    /// </summary>
    public IReadOnlyList<Abweichungsfeld> Ladeabweichung { get; set; } = Array.Empty<Abweichungsfeld>();

    public IReadOnlyList<int> ZuordnungenDerKopie { get; set; } = Array.Empty<int>();

    public static bool KopieGeteilt(
        BedarfsProfilZeile z,
        IEnumerable<BedarfsProfilZeile> zeilen,
        IEnumerable<int> zuordnungenDerKopie)
    {
        // A null row, or an IdStamm of zero or less, counts as unshared before either sequence is
        // read.
        if (z is null || z.IdStamm <= 0)
        {
            return false;
        }

        // A null sequence is treated as empty, and the list is built once because it is read
        // twice.
        var liste = (zeilen ?? Enumerable.Empty<BedarfsProfilZeile>()).ToList();
        // ReferenceEquals skips only the row itself, so a separate object with equal values still
        // counts as sharing.
        if (liste.Any(o => !ReferenceEquals(o, z) && o.IdStamm == z.IdStamm))
        {
            return true;
        }

        var imDialog = liste.Select(o => o.IdZ).ToHashSet();
        // Example: z.IdZ 5, rows with IdZ 5 and 7, ids {5,7,9}: 9 lies outside the set, so true;
        // with ids {5,7} the result is false.
        return (zuordnungenDerKopie ?? Enumerable.Empty<int>()).Any(id => id != z.IdZ && !imDialog.Contains(id));
    }
}
