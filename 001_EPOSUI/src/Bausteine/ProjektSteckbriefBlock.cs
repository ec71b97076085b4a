/*
 * Renders a project summary card: a section with the project name as its heading, followed by a
 * definition list of label and value pairs. While Steckbrief is null, nothing is rendered.
 * Otherwise Felder collects entries in a fixed order, keeping only non-blank texts, a positive
 * variant count and dates later than DateTime.MinValue. Labels come from Texte. An entry's
 * optional CSS class also adds a hover title that repeats its value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Projektsteckbrief - zeigt die Stammdaten des gewaehlten Projekts (<see cref="ProjektSteckbrief"/>):
    /// Name, Beschreibung, Kunde, Bearbeiter, Klimaregion, Varianten-Herkunft und die Daten von Erstellung,
    /// Aenderung und letzter Simulation. Felder ohne Wert entfallen.
    /// </summary>
    public class ProjektSteckbriefBlock : ComponentBase
    {
        /// <summary>Der Steckbrief; leer (<c>null</c>), solange kein Projekt gewaehlt ist.</summary>
        [Parameter] public ProjektSteckbrief Steckbrief { get; set; }
        /// <summary>Zweisprachige Texte - von der Ansicht gesetzt, mit deutschen Vorgaben.</summary>
        [Parameter] public ProjektSteckbriefTexte Texte { get; set; } = new ProjektSteckbriefTexte();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null summary produces no markup at all, not even an empty section.
            if (Steckbrief == null) return;
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "epos-projektsteckbrief");
            builder.AddAttribute(2, "aria-label", Texte.Titel);
            builder.OpenElement(3, "h3");
            builder.AddAttribute(4, "class", "epos-projektsteckbrief-name");
            builder.AddContent(5, Steckbrief.Name);
            builder.CloseElement();
            // Felder builds a new list on every read, so it is read once here.
            var felder = Felder;
            // The list is left out when no field has a value, but the name heading still renders.
            if (felder.Count > 0)
            {
                builder.OpenElement(6, "dl");
                builder.AddAttribute(7, "class", "epos-projektsteckbrief-felder");
                foreach (var (bezeichnung, wert, klasse) in felder)
                {
                    // Sequence numbers 8 to 15 repeat on every loop pass, which Blazor's diffing
                    // expects for loops.
                    builder.OpenElement(8, "div");
                    builder.AddAttribute(9, "class", "epos-projektsteckbrief-feld " + klasse);
                    builder.OpenElement(10, "dt");
                    builder.AddContent(11, bezeichnung);
                    builder.CloseElement();
                    // Adds a line break as whitespace between term and definition.
                    builder.AddMarkupContent(12, "\n");
                    builder.OpenElement(13, "dd");
                    // Only entries with a class get a title, which here is only the description,
                    // so a long text can be read on hover. A null value leaves the attribute out.
                    builder.AddAttribute(14, "title", klasse.Length > 0 ? wert : null);
                    builder.AddContent(15, wert);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>Die anzuzeigenden Felder in Anzeigereihenfolge - leer, wo der Wert fehlt.</summary>
        private System.Collections.Generic.List<(string Bezeichnung, string Wert, string Klasse)> Felder
        {
            get
            {
                var felder = new System.Collections.Generic.List<(string, string, string)>();
                var sb = Steckbrief;
                // This is a guard for direct reads. BuildRenderTree already returns before this
                // point on null.
                if (sb == null) return felder;
                Text(felder, Texte.Beschreibung, sb.Beschreibung, "epos-projektsteckbrief-beschreibung");
                Text(felder, Texte.Kunde, sb.Kunde);
                Text(felder, Texte.Bearbeiter, sb.Bearbeiter);
                Text(felder, Texte.Klima, sb.Klimaregion);
                Text(felder, Texte.VarianteVon, sb.StammName);
                // A count of zero or less is omitted. The number is formatted in the current
                // culture.
                if (sb.Varianten > 0)
                    felder.Add((Texte.Varianten, sb.Varianten.ToString(System.Globalization.CultureInfo.CurrentCulture), ""));
                Datum(felder, Texte.Erstellt, sb.Erstellt);
                Datum(felder, Texte.Geaendert, sb.Geaendert);
                Datum(felder, Texte.Simulation, sb.LetzteSimulation);
                return felder;
            }
        }

        private static void Text(System.Collections.Generic.List<(string, string, string)> felder,
            string bezeichnung, string wert, string klasse = "")
        {
            // Whitespace-only values are dropped, and values are trimmed, so "  Meier " becomes
            // "Meier".
            if (!string.IsNullOrWhiteSpace(wert)) felder.Add((bezeichnung, wert.Trim(), klasse));
        }

        private static void Datum(System.Collections.Generic.List<(string, string, string)> felder,
            string bezeichnung, System.DateTime? wert)
        {
            // Null and MinValue both mean no date. "g" renders short date plus short time in the
            // current culture.
            if (wert != null && wert.Value > System.DateTime.MinValue)
                felder.Add((bezeichnung, wert.Value.ToString("g", System.Globalization.CultureInfo.CurrentCulture), ""));
        }
    }
}
