/*
 * Wraps the re-import preview in the Ueberlagerung overlay and passes on the open flag, the title,
 * extra style classes and the close callback. It also supplies three render fragments: a static
 * sheet icon, a header tail with a subtitle and a help button, and the body. The body fragment
 * writes KindInhalt only while Offen is true, so a closed sheet renders no child content even if
 * the overlay calls that fragment. The subtitle is derived anew from Datei on each access.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Import
{
    /// <summary>
    /// Die Wiederimport-Vorschau im Überlagerungsblatt: der dunkelblaue Kopf
    /// mit Blattsymbol, Unterzeile und Hilfeknopf, im Inhalt der Kindinhalt,
    /// solange das Blatt offen ist.
    /// </summary>
    public class WiederlesenBlatt : ComponentBase
    {
        [Parameter] public bool Offen { get; set; }
        /// <summary>Wird beim Schließen des Blatts aufgerufen.</summary>
        [Parameter] public EventCallback Geschlossen { get; set; }
        /// <summary>
        /// Der Inhalt des Blatts, gezeichnet nur bei offenem Blatt.
        /// </summary>
        [Parameter] public RenderFragment? KindInhalt { get; set; }
        /// <summary>
        /// Der Quellname für die Unterzeile im Kopf; ohne Datei steht dort der
        /// Text «GEBWI_UNTERZEILE_OHNE_DATEI».
        /// </summary>
        [Parameter] public string Datei { get; set; } = "";
        /// <summary>
        /// Fills the format placeholder of GEBWI_UNTERZEILE with Datei using the current culture,
        /// so Datei "haus.xml" puts that name into the text. A null or empty Datei selects the
        /// fallback text instead.
        /// </summary>
        public string Unterzeile =>
            !string.IsNullOrEmpty(Datei)
                ? string.Format(CultureInfo.CurrentCulture, GEBWI_UNTERZEILE, Datei)
                : GEBWI_UNTERZEILE_OHNE_DATEI;
        /// <summary>Die Seitenkennung des Hilfeknopfs am Kopf (Standard «Form_GebaeudeImport.btn_Help»).</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_GebaeudeImport.btn_Help";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Ueberlagerung>(0);
            builder.AddComponentParameter(1, "Offen", Offen);
            builder.AddComponentParameter(2, "Titel", GIMPZ_BLATT_NEU_LESEN);
            builder.AddComponentParameter(3, "Zusatzklasse", "epos-gebg-blatt epos-gebg-blatt--navy epos-gebg-blatt--wl");
            builder.AddComponentParameter(4, "Geschlossen", Geschlossen);
            // The fragments are passed as attributes. Each method group is cast to RenderFragment,
            // which makes it a delegate that the overlay invokes at its own position.
            builder.AddAttribute(5, "Kopfzusatz", (RenderFragment)KopfzusatzZeichnen);
            builder.AddAttribute(7, "Kopfnachsatz", (RenderFragment)KopfnachsatzZeichnen);
            builder.AddAttribute(18, "KindInhalt", (RenderFragment)InhaltZeichnen);
            builder.CloseComponent();
        }

        private static void KopfzusatzZeichnen(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(6,
                "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\">" +
                "<rect x=\"3\" y=\"4\" width=\"18\" height=\"16\" rx=\"1.5\"></rect>" +
                "<path d=\"M3 9h18M9 9v11\"></path></svg>");
        }

        private void KopfnachsatzZeichnen(RenderTreeBuilder builder)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "epos-gebg-blatt-wl-unterzeile");
            // The title attribute repeats the subtitle as a tooltip. Unterzeile is computed again
            // for each of its two reads here.
            builder.AddAttribute(10, "title", Unterzeile);
            builder.AddContent(11, Unterzeile);
            builder.CloseElement();

            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "epos-gebg-blatt-wl-hilfe");
            builder.OpenComponent<InfoKnopf>(15);
            builder.AddComponentParameter(16, "Schluessel", HilfeSchluessel);
            // The help button gets the overlay's title as its dialog name, so both name the same
            // sheet.
            builder.AddComponentParameter(17, "Dialogname", GIMPZ_BLATT_NEU_LESEN);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void InhaltZeichnen(RenderTreeBuilder builder)
        {
            if (Offen)
            {
                builder.AddContent(19, KindInhalt);
            }
        }
    }
}
