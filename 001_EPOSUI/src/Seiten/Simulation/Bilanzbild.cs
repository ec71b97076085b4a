using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Ein Wärmebilanzbild als Angabe für eine Bildkarte.
    /// </summary>
    public sealed record Bilanzbild(
        string Kennung,
        Zeichenmodell Modell,
        string Bezeichnung,
        bool LegendeSchaltbar = false,
        string Vorlagenfeld = "",
        Vorlagenfeldstufe Stufe = Vorlagenfeldstufe.Entspricht,
        string StufenHinweis = "",
        Func<bool, Zeichenmodell> Jahresmodell = null,
        IReadOnlyList<Bildgroesse> Groessen = null,
        Func<Bildwahl, Zeichenmodell> Wahlmodell = null,
        EventCallback CsvJahr = default,
        string Klappmerk = "",
        bool KlappVorgabeZu = false,
        string KlappTitel = "")
    {
        /// <summary>Klappbar, wenn ein Klappmerk gesetzt ist.</summary>
        public bool Klappbar => !string.IsNullOrEmpty(Klappmerk);

        /// <summary>
        /// Optional content shown after the card; null when not set.
        /// </summary>
        public RenderFragment Nachsatz { get; init; }

        /// <summary>Die Jahresansicht ist da.</summary>
        public bool MitJahresansicht => Jahresmodell != null || Wahlmodell != null;

        /// <summary>Der Bildauswahl steht etwas zur Wahl.</summary>
        public bool MitWahl => Wahlmodell != null && Groessen != null && Groessen.Count > 0;

        /// <summary>
        /// Legt ein Bilanzbild an und sucht dazu das Simulationsbild des
        /// Berichts. Gibt es eines, trägt das Bild dessen Vorlagenfeld; ist es
        /// nur ähnlich, auch den Hinweis dazu.
        /// </summary>
        public static Bilanzbild Mit(string kennung, string bild,
            Zeichenmodell modell, string bezeichnung, bool LegendeSchaltbar = false,
            Func<bool, Zeichenmodell> Jahresmodell = null, IReadOnlyList<Bildgroesse> Groessen = null,
            Func<Bildwahl, Zeichenmodell> Wahlmodell = null, EventCallback CsvJahr = default)
        {
            // Without a simulation image for this key the card gets no template field and no hint.
            var sb = Berichtsbilder.SimulationsbildZu(bild);
            if (sb == null)
            {
                return new Bilanzbild(kennung, modell, bezeichnung, LegendeSchaltbar, "",
                    Vorlagenfeldstufe.Entspricht, "", Jahresmodell, Groessen, Wahlmodell, CsvJahr);
            }

            // Only reached when a simulation image exists; a similar but not identical match gets
            // the weaker level and the location hint text, an exact match gets level Entspricht
            // and no hint.
            string feld = Vorlagenfeldorte.Simulationsbild(bild);
            return new Bilanzbild(kennung, modell, bezeichnung, LegendeSchaltbar, feld,
                sb.Aehnlich ? Vorlagenfeldstufe.NaheliegendeVarianten : Vorlagenfeldstufe.Entspricht,
                sb.Aehnlich ? MyResource.Resource.VF_ORT_SIMULATIONSBILD : "", Jahresmodell, Groessen, Wahlmodell, CsvJahr);
        }
    }
}
