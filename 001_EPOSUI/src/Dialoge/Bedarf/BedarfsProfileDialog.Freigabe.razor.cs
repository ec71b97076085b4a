using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;


using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class BedarfsProfileDialog : IDisposable
    {
    }
}
