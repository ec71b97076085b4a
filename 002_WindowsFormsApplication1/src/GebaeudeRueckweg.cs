using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorschau-Zeile fuer die Rueckimport-Gebaeudetabelle
    /// </summary>
    public sealed record GebaeudeRueckwegVorschau(Int32 IdProjektGebaeude,
        Int32 IdKopie, String NameKopie, Int32? IdUrsprung,
        String NameUrsprung, Rueckwegabsage Ueberschreiben,
        String Namensvorschlag,
        IReadOnlyList<GebaeudeAbweichung> Abweichungen,
        IReadOnlyList<GebaeudeKindzahl> Kindzeilen)
    {
        /// <summary>
        /// Bildet die neutrale Rueckwegzeile fuer die Standardvorschau
        /// </summary>
        public Rueckwegzeile AlsZeile() =>
            new Rueckwegzeile(IdProjektGebaeude, NameKopie, IdUrsprung, NameUrsprung,
                Ueberschreiben, Namensvorschlag);

        /// <summary>
        /// Die Vorschau ueberschreibt nur ohne festgestelltes Hindernis
        /// </summary>
        public Boolean KannUeberschreiben => Ueberschreiben == Rueckwegabsage.Keine;
    }

    /// <summary>
    /// Die Anzahl der Kindzeilen einer Art im Projekt und im Ursprung
    /// </summary>
    public sealed record GebaeudeKindzahl(String Art, Int32 Projekt, Int32 Ursprung)
    {

    }
}
