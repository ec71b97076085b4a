using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using EPOS.UI.Dienste;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class BauteilEditor : ComponentBase, IDisposable
    {
        private void FeuchteReiterAufbauen(RenderTreeBuilder builder)
        {
            if (_aufbau != null && Feuchtewege != null)
            {
                // Emitted only when both the layup and the moisture paths are present; otherwise
                // the tab renders nothing rather than a component with null parameters.
                builder.OpenComponent<FeuchteReiter>(876);
                builder.AddComponentParameter(877, "Wege", Feuchtewege);
                // Prefers the working layup when a working state exists, so edits in progress show
                // instead of the stored layup. A layup without part type is judged (§5.3) with the one
                // chosen on the Bauteil tab, on a copy, so the layup itself does not count as changed.
                var aufbau = _stand?.Arbeit ?? _aufbau.Aufbau;
                if (string.IsNullOrEmpty(aufbau.Bauteilart) && Art is { Length: > 0 } art) { aufbau = aufbau.Kopie(); aufbau.Bauteilart = art; }
                builder.AddComponentParameter(878, "Aufbau", aufbau);
                builder.AddComponentParameter(879, "Katalog", _aufbau.Katalog);
                builder.AddComponentParameter(880, "MueNachziehen", FeuchteMueWeg);
                builder.AddComponentParameter(881, "ZumBaustoff", FeuchteZumBaustoff);
                builder.CloseComponent();
            }
        }
    }
}
