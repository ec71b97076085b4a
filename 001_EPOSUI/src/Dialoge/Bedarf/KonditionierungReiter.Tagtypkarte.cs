using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KonditionierungReiter : ComponentBase
{
    /// <summary>
    /// Die Tagtypkarte des Kalenders (<c>akxb</c>): sie liest Zustand und Größen des Reiters
    /// (<c>akxa</c>) und beschriftet mit seinen Bereichstexten (<c>t</c>).
    /// </summary>
    private sealed partial class dqh
    {
        private readonly KonditionierungReiter akxa;
        private readonly GebaeudebereichTexte t;

        internal dqh(KonditionierungReiter akxa, GebaeudebereichTexte t)
        {
            this.akxa = akxa;
            this.t = t;
        }
    }
}
