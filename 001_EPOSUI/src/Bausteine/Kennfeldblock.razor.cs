/*
 * Renders one characteristic-map block: a header with an optional origin text and the
 * nominal-point name/value pairs, then the image and table fragments side by side, then an
 * optional trailing fragment. BuildRenderTree opens the outer div, lets Kopf fill the header and
 * calls Feld once for each of the two fields. Feld shows a muted hint paragraph with the given
 * empty text whenever its fragment is null. Sequence numbers are fixed per call site, and Feld
 * derives its numbers from the folge argument.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using PONS = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Der Block eines Kennfeldes: Herkunft und Nennpunkt als Kopfzeile, darunter Bild und Tafel
/// nebeneinander und zuletzt der <see cref="Nachsatz">Nachsatz</see>. Das Gerüst trägt die
/// <see cref="Kennung"/> der Fassung.</summary>
public class Kennfeldblock : ComponentBase
{
    /// <summary>Das Bildfeld; leer steht dort <see cref="BildLeer"/>.</summary>
    [Parameter]
    public RenderFragment? Bild { get; set; }

    /// <summary>Die Tafel mit der Wertetabelle; leer steht dort <see cref="TafelLeer"/>.</summary>
    [Parameter]
    public RenderFragment? Tafel { get; set; }

    /// <summary>Hängt unter Bild und Tafel.</summary>
    [Parameter]
    public RenderFragment? Nachsatz { get; set; }

    /// <summary>Der Herkunftstext; leer entfällt die Herkunft.</summary>
    [Parameter]
    public string Herkunft { get; set; } = "";

    /// <summary>Der Nennpunkt als Kennwertpaare.</summary>
    [Parameter]
    public IReadOnlyList<Stammblattwert> Nennpunkt { get; set; } = Array.Empty<Stammblattwert>();

    /// <summary>Steht im Bildfeld, solange kein Bild gesetzt ist.</summary>
    [Parameter]
    public string BildLeer { get; set; } = PONS.KM_KF_BILD_LEER;

    /// <summary>Steht im Tafelfeld, wenn die Fassung keine Wertetabelle hat.</summary>
    [Parameter]
    public string TafelLeer { get; set; } = PONS.KM_KENNLINIE_LEER;

    /// <summary>Kennung der Fassung, am Block als Datenmerkmal hinterlegt.</summary>
    [Parameter]
    public string Kennung { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The outer div stays open across the header, the pair and the trailing fragment, so all
        // three nest inside it; its close is the final call.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kennfeld");
        builder.AddAttribute(2, "data-kennung", Kennung);

        Kopf(builder);

        // Sequence 30 lies above the highest number Kopf uses (23), so the numbers keep rising
        // along the render path.
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "epos-kennfeld-paar");
        // Feld takes the numbers folge to folge+5, so this call uses 32 to 37 and the next one 40
        // to 45; two starts fewer than six apart would overlap.
        Feld(builder, 32, "epos-kennfeld-bild", Bild, BildLeer);
        Feld(builder, 40, "epos-kennfeld-tafel", Tafel, TafelLeer);
        builder.CloseElement();

        // A null fragment adds nothing here, so the trailing part simply drops out when it is
        // unset.
        builder.AddContent(50, Nachsatz);
        builder.CloseElement();
    }

    private void Kopf(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-kennfeld-kopf");

        // Null and an empty string both hide the whole origin span, label included.
        if (!string.IsNullOrEmpty(Herkunft))
        {
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "epos-kennfeld-herkunft");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-kennfeld-name");
            builder.AddContent(9, PONS.KM_KF_HERKUNFT);
            builder.CloseElement();
            builder.AddContent(10, " ");
            builder.AddContent(11, Herkunft);
            builder.CloseElement();
        }

        // The nominal-point label appears only when at least one pair exists.
        if (Nennpunkt.Count > 0)
        {
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "epos-kennfeld-name epos-kennfeld-nennpunkt");
            builder.AddContent(14, PONS.KM_KF_NENNPUNKT);
            builder.CloseElement();

            // Every pair reuses sequence numbers 15 to 23 and no key is set, so the pairs are
            // matched by their position in the list.
            foreach (Stammblattwert wert in Nennpunkt)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-kennfeld-kennwert");
                builder.OpenElement(17, "span");
                builder.AddAttribute(18, "class", "epos-kennfeld-name");
                builder.AddContent(19, wert.Name);
                builder.CloseElement();
                builder.AddContent(20, " ");
                builder.OpenElement(21, "b");
                builder.AddContent(22, wert.Wert);
                // The unit gets a leading space only when it is present: value "1500" with unit
                // "rpm" shows "1500 rpm", and without a unit it shows just "1500".
                builder.AddContent(23, string.IsNullOrEmpty(wert.Einheit) ? "" : " " + wert.Einheit);
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }

    private static void Feld(RenderTreeBuilder builder, int folge, string klasse, RenderFragment? inhalt, string leer)
    {
        builder.OpenElement(folge, "div");
        builder.AddAttribute(folge + 1, "class", klasse);
        // The hint appears only for a null fragment; a fragment that is set but renders nothing
        // still suppresses it.
        if (inhalt is not null)
        {
            builder.AddContent(folge + 2, inhalt);
        }
        else
        {
            builder.OpenElement(folge + 3, "p");
            builder.AddAttribute(folge + 4, "class", "epos-leisezeile epos-kennfeld-hinweis");
            builder.AddContent(folge + 5, leer);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
