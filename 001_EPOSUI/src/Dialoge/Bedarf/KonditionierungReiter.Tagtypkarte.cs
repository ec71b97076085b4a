using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KonditionierungReiter : ComponentBase
{
    /// <summary>
    /// Die Tagtypkarte des Kalenders (<c>Zeichnen</c>): sie liest Zustand und Größen des Reiters
    /// (<c>reiter</c>) und beschriftet mit seinen Bereichstexten (<c>t</c>).
    /// </summary>
    private sealed partial class Tagtypkarte
    {
        private readonly KonditionierungReiter reiter;
        private readonly GebaeudebereichTexte t;

        internal Tagtypkarte(KonditionierungReiter reiter, GebaeudebereichTexte t)
        {
            this.reiter = reiter;
            this.t = t;
        }
    }
}
