using System;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>Die Woche (168 Stundenwerte) eines Nutzungsprofils nach seiner Nummer; ohne Wert oder ohne Woche keine.</summary>
    public Func<long, double[]?>? Profilwoche { get; init; }
}
