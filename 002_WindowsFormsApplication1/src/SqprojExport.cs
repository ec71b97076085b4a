/*
 * Init-only records describing how one quantity is conditioned, where each calendar, row default
 * and per-hour fallback value carries a Zellbeleg that records its source cell.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Konditionierung einer Größe.</summary>
    internal sealed class Groessenkonditionierung
    {
        internal Konditionierungsgroesse Groesse { get; init; } = default!;
        internal Konditionierungsherkunft Herkunft { get; init; } = default!;
        internal Konditionierungskalender? Kalender { get; init; }
        internal Zellbeleg? KalenderBeleg { get; init; }
        internal IReadOnlyList<Vorgabebeleg> Vorgaben { get; init; } = [];
        internal int Begrenzt { get; init; }
        internal double? NennwertDatei { get; init; }
        internal string? BemerkungText { get; init; }
        /// <summary>
        /// Stays null whenever no calendar is set, even if BemerkungText is filled. Otherwise an
        /// explicit BemerkungText wins over the text built from KalenderBeleg.
        /// </summary>
        internal string? Bemerkung => Kalender is null ? null : (BemerkungText ?? SqprojProtokoll.Beleg(KalenderBeleg));

        /// <summary>
        /// Matches rows by ordinal string equality. If several Vorgaben share a row, the first in
        /// list order wins. Returns null when no row matches.
        /// </summary>
        internal Matrixzelle? Vorgabe(string zeile) => Vorgaben.FirstOrDefault(v => v.Zeile == zeile)?.Zelle;
    }

    /// <summary>Beleg-Tupel je Matrixzelle: Quelltabelle, Zelladresse, dK/Profil, Tagesartcode/Bezeichnung, Tage, Raumzaehler.</summary>
    internal sealed record Zellbeleg(string Tabelle, string Spalte, int? Profilnummer, string Profil,
        int? TagesartCode = null, int? Tage = null, int? Raumzahl = null)
    {
        /// <summary>
        /// Uses the same formatting as the calendar remark in Groessenkonditionierung.
        /// </summary>
        public override string ToString() => SqprojProtokoll.Beleg(this);
    }

    internal sealed record Vorgabebeleg(string Zeile, Matrixzelle Zelle, Zellbeleg Beleg);

    internal sealed record Luftwechselrueckfall(double WertJeH, Zellbeleg Beleg);
}
