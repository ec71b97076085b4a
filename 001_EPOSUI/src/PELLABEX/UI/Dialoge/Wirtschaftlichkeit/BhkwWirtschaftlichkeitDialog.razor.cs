using System;
using Microsoft.AspNetCore.Components;

namespace PELLABEX.UI.Dialoge.Wirtschaftlichkeit
{
    public partial class BhkwWirtschaftlichkeitDialog : ComponentBase, IDisposable
    {
        private ElementReference _wurzel;
    }
}
