using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>Warum der Weg Handlungen nicht anbietet (etwa ohne Tabellen); null ohne Grund.</summary>
    public string? Sperrgrund { get; init; }

    /// <summary>Liest die wählbaren Nutzungsprofile; ohne Wert keine Profile.</summary>
    public Func<IReadOnlyList<KonditionierungProfilwahl>>? Profile { get; init; }

    /// <summary>
    /// Schreibt die Woche (168 Stunden) einer Größe in das Nutzungsprofil der Nummer: überschreibend
    /// (ein ausgeliefertes nicht) oder in eine Kopie unter dem Namen; null bei Erfolg, sonst die Meldung.
    /// Ohne Wert schreibt der Weg keine Profile.
    /// </summary>
    public Func<long, bool, string?, KonditionierungGroesse, double[], string?>? ProfilwocheSchreiben { get; init; }
}
