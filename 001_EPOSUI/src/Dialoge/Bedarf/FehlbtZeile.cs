using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Zeile einer Fehlbaustein-Übersicht – „flache" Felder der
    /// <see cref="WindowsFormsApplication1.Bauteilvorbelegung"/> (Schlüssel, Raum,
    /// Zone, Gruppe, Fläche, Neigung, Azimut, Art, Randbedingung), plus die
    /// Zielpositionen und den gesetzten Vorschlag je Zeile. Hält die Vorbelegung mit.
    /// </summary>
    /// <param name="Schluessel">Schlüssel der Zeile.</param>
    /// <param name="Raum">Spalte „Raum".</param>
    /// <param name="Zone">Spalte „Zone".</param>
    /// <param name="Gruppe">Spalte „Gruppe".</param>
    /// <param name="Flaeche">Spalte „Fläche".</param>
    /// <param name="Neigung">Spalte „Neigung".</param>
    /// <param name="Azimut">Spalte „Azimut".</param>
    /// <param name="Art">Spalte „Art".</param>
    /// <param name="Randbedingung">Spalte „Randbedingung".</param>
    /// <param name="Vorbelegung">Zugehörige Vorbelegung.</param>
    /// <param name="Ziele">Zielpositionen der Zeile.</param>
    /// <param name="Raumkennung">Raumkennung.</param>
    /// <param name="Dreiecke">Dreiecks-Zielindizes.</param>
    /// <param name="Vorschlag">Gesetzter Vorschlag je Zeile (leer = noch nicht befüllt).</param>
    /// <param name="Hinweis">Hinweis je Zeile.</param>
    /// <param name="Aehnlichkeit">Ähnlichkeitsvorschlag je Zeile (sonst <see langword="null"/>).</param>
    /// <param name="Rang">Rang der Zeile in der Liste.</param>
    public sealed record FlaecheOhneBauteilZeile(
        string Schluessel,
        string Raum,
        string Zone,
        string Gruppe,
        string Flaeche,
        string Neigung,
        string Azimut,
        string Art,
        string Randbedingung,
        WindowsFormsApplication1.Bauteilvorbelegung Vorbelegung,
        System.Collections.Generic.IReadOnlyList<FehlbtAnhangziel> Ziele,
        string Raumkennung,
        System.Collections.Generic.IReadOnlyList<int> Dreiecke,
        string Vorschlag = "",
        bool Hinweis = false,
        WindowsFormsApplication1.Aehnlichkeitsvorschlag Aehnlichkeit = null,
        WindowsFormsApplication1.Lueckenrang Rang = WindowsFormsApplication1.Lueckenrang.Sonstige);

    /// <summary>
    /// Eine Gruppe gleichartiger Fehlbaustein-Zeilen: Flächen ohne Bauteil
    /// gleicher Art.
    /// </summary>
    /// <remarks>
    /// Die <paramref name="Merkschluessel"/> sind die Schlüssel der Zeilen der Gruppe.
    /// </remarks>
    public sealed record FehlbtGruppe(
        string Art,
        System.Collections.Generic.IReadOnlyList<WindowsFormsApplication1.Bauteilvorbelegung> Vorbelegungen,
        System.Collections.Generic.IReadOnlyList<string> Merkschluessel)
    {
        /// <summary>Anzahl der Zeilen in der Gruppe.</summary>
        public int Anzahl => Vorbelegungen.Count;
    }
}
