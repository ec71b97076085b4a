/*
 * Renders an editor for twelve monthly cooling-demand values, with a unit choice (MWh or percent)
 * above and a sum line below. Each month field writes straight into the Werte array the parent
 * passes in and then raises Geaendert. The unit is not kept here: a change is reported through
 * ProzentChanged, and the parent has to pass the new Prozent back before labels and the sum check
 * switch. In percent mode a status note appears whenever the sum misses 100.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

// Monatswerte des Kuehlbedarfs. Anders als der Lastgang-Editor kein
// Stundenraster, sondern zwoelf Monate im selben Raster-Stil. Die Einheit ist
// umschaltbar (MWh oder Prozent), und die Summenpruefung greift nur bei Prozent.
public class KaelteMonatswerteEditor : ComponentBase
{
    // Im Prozentmodus geben die Monate die Profilform, die Jahressumme steht in
    // der Summenzeile daneben.
    [Parameter] public double?[] Werte { get; set; } = new double?[12];
    [Parameter] public bool Prozent { get; set; }
    [Parameter] public EventCallback<bool> ProzentChanged { get; set; }
    [Parameter] public double JahressummeMwh { get; set; }
    [Parameter] public EventCallback Geaendert { get; set; }

    // Die Auswahl je Einheit.
    private static readonly IReadOnlyList<(int Id, string Bezeichnung)> Einheiten =
    [
        (0, "MWh"),
        (1, Resource.KBP_EINHEIT_PROZENT),
    ];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kbp-monate");
        builder.AddAttribute(2, "data-kbp", "monate");

        // Oben die Einheitenwahl im Formularraster.
        builder.OpenComponent<Formularraster>(3);
        builder.AddAttribute(4, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Auswahlfeld>(5);
            raster.AddComponentParameter(6, "Bezeichnung", Resource.KBP_LBL_MONATSEINHEIT);
            raster.AddComponentParameter(7, "Eintraege", Einheiten);
            // Maps the flag onto the ids in Einheiten: percent is 1 and MWh is 0.
            raster.AddComponentParameter(8, "Auswahl", (int?)(Prozent ? 1 : 0));
            raster.AddComponentParameter(9, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, EinheitGewaehlt));
            raster.CloseComponent();
        }));
        builder.CloseComponent();

        // Darunter je Monat ein Zahlenfeld.
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "epos-stundenraster epos-kbp-monatsraster");
        for (var m = 0; m < 12; m++)
        {
            // The for variable is shared by all iterations, so each callback gets its own copy;
            // otherwise every field would write to index 12 and be dropped by the guard in Setzen.
            var monat = m;
            builder.OpenComponent<Zahlenfeld>(13);
            builder.AddComponentParameter(14, "Bezeichnung", Monatsname(monat));
            builder.AddComponentParameter(15, "Einheit", Prozent ? "%" : "MWh");
            // Field names run from kbp_monat_1 to kbp_monat_12, one-based, while the array index
            // stays zero-based.
            builder.AddComponentParameter(16, "Feldname", "kbp_monat_" + (monat + 1));
            builder.AddComponentParameter(17, "Nachkommastellen", (int?)3);
            builder.AddComponentParameter(18, "Min", (double?)0.0);
            builder.AddComponentParameter(19, "Wert", Wert(monat));
            builder.AddComponentParameter(20, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(monat, w)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(22);
        builder.AddComponentParameter(23, "Text", Summenzeile);
        builder.CloseComponent();

        // The tolerance is 0.01, so a sum of 99.995 passes and 99.98 shows the message; in MWh
        // mode no check is made.
        if (Prozent && !SummeStimmt)
        {
            builder.OpenElement(24, "p");
            builder.AddAttribute(25, "class", "epos-kbp-summenfehler");
            builder.AddAttribute(26, "role", "status");
            builder.AddContent(27, Summenfehler);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private static string Monatsname(int m)
    {
        // Month names come from one semicolon-separated resource; if it has fewer than twelve
        // entries, the later months are labelled with their number, e.g. "11".
        var namen = (Resource.KBP_MONATE ?? "").Split(';');
        return m < namen.Length ? namen[m] : (m + 1).ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// A null or too short array yields null, which leaves the field empty instead of throwing.
    /// </summary>
    private double? Wert(int m) => Werte is not null && m < Werte.Length ? Werte[m] : null;

    private double Summe => Kaelteprofileingabe.Summe(Werte);

    // Ein nicht (ganz) belegtes Raster liegt unter 100 Prozent.
    private bool SummeStimmt => Math.Abs(Summe - 100.0) <= 0.01;

    /// <summary>
    /// Percent mode shows the percent sum next to the annual MWh total; MWh mode shows only the
    /// summed MWh.
    /// </summary>
    private string Summenzeile => Prozent
        ? string.Format(CultureInfo.CurrentCulture, Resource.KBP_SUMME_PROZENT,
            Summe.ToString("0.##", CultureInfo.CurrentCulture),
            JahressummeMwh.ToString("0.###", CultureInfo.CurrentCulture))
        : string.Format(CultureInfo.CurrentCulture, Resource.KBP_SUMME_MWH,
            Summe.ToString("0.###", CultureInfo.CurrentCulture));

    private string Summenfehler => string.Format(CultureInfo.CurrentCulture,
        Resource.KBP_MSG_SUMME_PROZENT, Summe.ToString("0.##", CultureInfo.CurrentCulture));

    // Der neue Wert wird gesetzt und die Aenderung dem Aufrufer gemeldet.
    private async Task Setzen(int m, double? w)
    {
        // Writes beyond the array are dropped silently, and then no change is reported.
        if (Werte is null || m >= Werte.Length) return;
        // The parent's array is changed in place, so the parent sees the value before Geaendert
        // fires.
        Werte[m] = w;
        await Geaendert.InvokeAsync();
    }

    private async Task EinheitGewaehlt(int? id)
    {
        // Any id other than 1, including null, means MWh.
        var werte = id == 1;
        // Raises the event only for a real change, so picking the current unit again causes no
        // round trip to the parent.
        if (werte != Prozent) await ProzentChanged.InvokeAsync(werte);
    }
}
