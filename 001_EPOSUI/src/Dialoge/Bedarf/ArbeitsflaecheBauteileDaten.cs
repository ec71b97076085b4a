using KiKern;
using SpeicherEngine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Vom Aufrufer aufbereitete Daten des Bauteile-Dialogs: die Artgruppen und
/// die Zählungen der Bauteile, ihrer Aufbauten und des Vollständigkeits-Urteils.
/// </summary>
/// <param name="Gruppen">Die Artgruppen in der Reihenfolge der Ausgabe.</param>
/// <param name="Bauteile">Anzahl der Bauteil-Zeilen.</param>
/// <param name="Aufbauten">Anzahl der Aufbau-Zeilen.</param>
/// <param name="Vollstaendig">Davon vollständig (ohne Ersatz und Fehlen).</param>
/// <param name="Ersatz">Davon nur durch Ersatz belegt.</param>
/// <param name="Fehlen">Davon mit lückenhaftem Endprodukt.</param>
public sealed record ArbeitsflaecheBauteileDaten(
    IReadOnlyList<ArbeitsflaecheArtgruppe> Gruppen,
    int Bauteile,
    int Aufbauten,
    int Vollstaendig,
    int Ersatz,
    int Fehlen)
{
    /// <summary>Unvollständige Aufbauten: die nur durch Ersatz belegten und die lückenhaften.</summary>
    public int Unvollstaendig => Ersatz + Fehlen;
}
