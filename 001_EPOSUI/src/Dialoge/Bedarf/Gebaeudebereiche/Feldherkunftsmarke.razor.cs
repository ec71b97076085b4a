/*
 * Renders the origin label for one Gebaeudefeld and, where it applies, a sentence explaining how
 * the value was derived. Markentext picks the label and Herkunftstext builds the sentence, both
 * from the strings in Texte and formatting numbers with the current culture. Nothing is rendered
 * when Auskunft is null.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    // Herkunftsanzeige: die Marke plus die Herleitung im Klartext.
    public class Feldherkunftsmarke : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        [global::Microsoft.AspNetCore.Components.Parameter]
        public Feldauskunft Auskunft { get; set; }

        [global::Microsoft.AspNetCore.Components.Parameter]
        public GebaeudeHuelleTexte Texte { get; set; } = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Auskunft is null)
            {
                return;
            }
            Feldauskunft auskunft = Auskunft;
            string herleitung = Herkunftstext(auskunft);
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "class", "epos-herleitung epos-gebk-herkunft");
            // The raw enum values go into data attributes, and the lowercased origin name becomes
            // a CSS modifier; for example, Datei gives epos-gebk-marke--datei.
            builder.AddAttribute(2, "data-feld", (object)auskunft.Feld);
            builder.AddAttribute(3, "data-herkunft", (object)auskunft.Herkunft);
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "epos-gebk-marke epos-gebk-marke--" + auskunft.Herkunft.ToString().ToLowerInvariant());
            builder.AddContent(6, Markentext(auskunft.Herkunft));
            builder.CloseElement();
            // The explanation span is omitted when Herkunftstext returns an empty string.
            if (herleitung.Length > 0)
            {
                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "class", "epos-herleitung-text");
                builder.AddContent(9, herleitung);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private string Markentext(Feldherkunft herkunft)
        {
            switch (herkunft)
            {
                case Feldherkunft.Datei:
                    return Texte.MarkeDatei;
                case Feldherkunft.Vorgabe:
                    return Texte.MarkeVorgabe;
                case Feldherkunft.Geerbt:
                    return Texte.MarkeGeerbt;
                case Feldherkunft.Wirkungslos:
                    return Texte.MarkeWirkungslos;
                // Any origin value not matched above falls back to Texte.MarkeHand.
                default:
                    return Texte.MarkeHand;
            }
        }

        private string Herkunftstext(Feldauskunft auskunft)
        {
            CultureInfo kultur = CultureInfo.CurrentCulture;
            // For Rueckfall, Fensterdurchlassgrad uses the Fenster texts and every other field
            // uses the Bauweise texts; an Anzahl of zero or less picks the wording without a
            // number.
            if (auskunft.Anzeige == Feldanzeige.Rueckfall)
            {
                if (auskunft.Feld == Gebaeudefeld.Fensterdurchlassgrad)
                {
                    return auskunft.Anzahl <= 0
                        ? Texte.RueckfallFensterKeines
                        : string.Format(kultur, Texte.RueckfallFenster, auskunft.Anzahl);
                }
                return auskunft.Anzahl <= 0
                    ? Texte.RueckfallBauweiseKeine
                    : string.Format(kultur, Texte.RueckfallBauweise, auskunft.Anzahl);
            }
            // Zone texts appear only for Raumhoehe and Luftwechselrate when both counts are
            // positive; format argument 0 is Anzahl and 1 is Zonenzahl, so Anzahl 3 with Zonenzahl
            // 5 fills in 3 and 5.
            if (auskunft.Zonenzahl > 0 && auskunft.Anzahl > 0)
            {
                if (auskunft.Feld == Gebaeudefeld.Raumhoehe)
                {
                    return string.Format(kultur, Texte.ZonenVorgabeHoehe, auskunft.Anzahl, auskunft.Zonenzahl);
                }
                if (auskunft.Feld == Gebaeudefeld.Luftwechselrate)
                {
                    return string.Format(kultur, Texte.ZonenVorgabeLuftwechsel, auskunft.Anzahl, auskunft.Zonenzahl);
                }
            }
            // Every other case yields an empty string, which suppresses the explanation span.
            return "";
        }
    }
}
