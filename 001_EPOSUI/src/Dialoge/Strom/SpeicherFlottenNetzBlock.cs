/*
 * Blazor component code that edits a fleet simulation options object handed in as a parameter,
 * writing each change straight into it and then raising Geaendert so the parent can react. All
 * edits pass through Setzen, and a null value from an input is ignored. Prognosearten and
 * Endbedingungen supply value/label pairs whose integers are cast to enums.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using SpeicherEngine;

using System.Globalization;

using WindowsFormsApplication1.MyResource;

using static WindowsFormsApplication1.MyResource.Resource;

using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom
{
    public partial class SpeicherFlottenNetzBlock : ComponentBase
    {
        private static CultureInfo Kultur => CultureInfo.CurrentCulture;

        [Parameter]public FlottenSimulationOptionen Wert { get; set; } = new();
        [Parameter] public IReadOnlyList<FlottenEinheit> Einheiten { get; set; } = Array.Empty<FlottenEinheit>();
        [Parameter] public EventCallback Geaendert { get; set; }
        [Parameter] public bool Aktiv { get; set; } = true;
        [Parameter] public double? ProjektEinspeisegrenzeKw { get; set; }
        [Parameter] public string PrognoseHinweis { get; set; } = "";
        /// <summary>
        /// True only for the three forward-looking operating goals.
        /// </summary>
        public bool HatPrognoseplanung => Wert.Betriebsziel is FlottenBetriebsziel.PreisgebundenVorausschauend or FlottenBetriebsziel.WetterSolarVorausschauend or FlottenBetriebsziel.NetzOptimal;
        /// <summary>
        /// Creates an empty list on the options object when it is null, so reads and writes share
        /// the list stored in Wert.
        /// </summary>
        private List<double> Ziele => Wert.EndenergieZielKWh ??= [];

        /// <summary>
        /// The integers are cast to PrognoseArt in PrognoseArtSetzen.
        /// </summary>
        public static readonly IReadOnlyList<(int Wert, string Anzeige)> Prognosearten =
        [
            (0, "Archivierte Prognose-Snapshots"),
            (1, "Idealwissen (optimistische Vergleichsgrenze)"),
        ];

        public static readonly IReadOnlyList<(int Wert, string Anzeige)> Endbedingungen =
        [
            (0, "Keine Vorgabe"),
            (1, "Zielenergie je Speicher"),
            (2, "Endenergie wie Anfang"),
        ];

        /// <summary>
        /// Falls back to the 1-based position when there is no name; for example, index 2 without a
        /// name gives "3".
        /// </summary>
        private string Einheitenname(int index) =>
            index >= 0 && index < Einheiten.Count && !string.IsNullOrWhiteSpace(Einheiten[index].Name)
                ? Einheiten[index].Name
                : (index + 1).ToString(Kultur);

        private Task Setzen(Action setzen)
        {
            // The change is applied before the callback, so the parent sees the new value.
            setzen();
            return Geaendert.InvokeAsync();
        }

        private Task GanzSetzen(Action<int> setzen, int? wert) =>
            wert is null ? Task.CompletedTask : Setzen(() => setzen(wert.Value));

        private Task PrognoseArtSetzen(int? wert) =>
            wert is null ? Task.CompletedTask : Setzen(() => Wert.PrognoseArt = (PrognoseArt)wert.Value);

        private Task EndbedingungSetzen(int? wert) =>
            wert is null ? Task.CompletedTask : Setzen(() => Wert.Endbedingung = (FlottenEndbedingung)wert.Value);

        /// <summary>
        /// An index outside the list is ignored, and the list is never grown, so target entries
        /// must already exist.
        /// </summary>
        private Task EndenergieSetzen(int index, double? wert) =>
            wert is null || index < 0 || index >= Ziele.Count ? Task.CompletedTask : Setzen(() => Ziele[index] = wert.Value);
    }
}
