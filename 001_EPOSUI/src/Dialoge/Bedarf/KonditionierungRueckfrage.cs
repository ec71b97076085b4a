using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Rückfrage, wenn ein vorhandener Zonenkatalog ersetzt würde:
    /// die ersetzten und die bleibenden Posten sowie die betroffenen Zonen.
    /// </summary>
    public sealed record KonditionierungRueckfrage(
        IReadOnlyList<KonditionierungPosten> Ersetzt,
        IReadOnlyList<KonditionierungPosten> Bleibt,
        IReadOnlyList<string> Zonen);
}
