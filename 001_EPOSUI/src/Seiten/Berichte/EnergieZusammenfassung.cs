using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Die Energie-Ergebnisse der Versionen im Vergleich mit dem Stammprojekt: die Matrix mit einer
    /// Kennzahl je Zeile und einer Version je Spalte (das Stammprojekt zuerst) und die Kacheln.
    /// </summary>
    public sealed class EnergieZusammenfassung
    {
        /// <summary>Die Versionen als Spalten der Matrix, das Stammprojekt zuerst.</summary>
        public IReadOnlyList<VersionsSpalte> Versionsspalten { get; init; } = Array.Empty<VersionsSpalte>();

        /// <summary>Die Kennzahlen als Zeilen der Matrix.</summary>
        public IReadOnlyList<EnergieMatrixZeile> Zeilen { get; init; } = Array.Empty<EnergieMatrixZeile>();

        /// <summary>Die Kennzahlkacheln unter der Matrix.</summary>
        public IReadOnlyList<Berichtskachel> Kacheln { get; init; } = Array.Empty<Berichtskachel>();

        /// <summary>Eine Matrix steht nur mit Versionen und Zeilen.</summary>
        public bool HatMatrix => Versionsspalten.Count > 0 && Zeilen.Count > 0;
    }

    /// <summary>Eine Kennzahl der Energiematrix mit ihren Zellen je Version, das Stammprojekt zuerst.</summary>
    public sealed class EnergieMatrixZeile
    {
        public string Schluessel { get; init; } = "";
        public string Titel { get; init; } = "";
        public IReadOnlyList<ErgebnisVergleichZelle> Zellen { get; init; } = Array.Empty<ErgebnisVergleichZelle>();

        /// <summary>Ob eine Version in dieser Kennzahl vom Stammprojekt abweicht.</summary>
        public bool WeichtAb => Zellen.Any(z => z.WeichtAb);
    }
}
