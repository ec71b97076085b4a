using System;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>
    /// Liest die Werte eines Nutzungsprofils (seine Nummer) als Konditionierung, je Größe eine
    /// Spalte; null, wenn es nicht zu lesen ist. Ohne Wert ist kein Profil zu übernehmen.
    /// </summary>
    public Func<long, KonditionierungDaten?>? ProfilLesen { get; init; }
}
