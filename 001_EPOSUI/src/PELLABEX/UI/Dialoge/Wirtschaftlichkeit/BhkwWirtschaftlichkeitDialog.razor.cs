using System;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit
{
    public partial class BhkwWirtschaftlichkeitDialog : ComponentBase, IDisposable
    {
        private ElementReference _wurzel;
    }
}
