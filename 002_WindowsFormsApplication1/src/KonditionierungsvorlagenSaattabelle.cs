using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Saat der Konditionierungsvorlagen: die Anzeigenamen der bundesweiten Feiertage, in der
/// Reihenfolge von <see cref="DbWerte.KOND_FEIERTAGE"/>.
/// </summary>
public static class KonditionierungsvorlagenSaattabelle
{
    /// <summary>Der Name je Feiertagsregel, Stelle für Stelle zu <see cref="DbWerte.KOND_FEIERTAGE"/>.</summary>
    public static readonly IReadOnlyList<string> FEIERTAGSNAMEN = new[]
    {
        "Neujahr", "Karfreitag", "Ostermontag", "Tag der Arbeit", "Christi Himmelfahrt",
        "Pfingstmontag", "Tag der Deutschen Einheit", "1. Weihnachtstag", "2. Weihnachtstag",
    };
}
