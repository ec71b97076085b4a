using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Ein Zeitfenster innerhalb einer Tagesart: Tage und Uhrzeiten sowie der
    /// zugehörige optionale Koeffizient.
    /// </summary>
    public sealed record KonditionierungZeitfenster(
        IReadOnlyList<int> Tage, int Von, int Bis, double? Wert);
}
