/*
 * Builds the building hull step of the catalogue dialog as a hand-written Blazor render tree.
 * HuellschrittRendern is the entry point. When _arbeit has zones it shows a read-only table of
 * zone sums; otherwise it shows an editable hull table. It then adds conductance read-outs, window
 * areas and, outside VDI 6007, a collapsible daily balance. Edits go into _stand directly or
 * through KennwertSetzen, GroesseSetzen and the selection handlers, and every input reports its
 * validation state to FehlerMelden. The static helpers at the end each emit one element or
 * component, counting their sequence numbers up from a base the caller passes.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Hülle: Bauteile, Leitwerte, Fensterflächen und die Tagesbilanz.
/// </summary>
public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Emits up to four sections in a fixed order: hull, conductances, windows and the daily
    /// balance. The last is only added when IstVdi6007 is false. Sequence numbers are literal
    /// constants per source position so that Blazor can match frames between renders; changing a
    /// number only changes diffing, not output.
    /// </summary>
    private void HuellschrittRendern(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(331);
        builder.AddComponentParameter(332, "Titel", Texte.GruppeHuelle);
        builder.AddAttribute(333, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // The zone count decides the table: with at least one zone the hull comes from the
            // zone sums and cannot be edited here, with none the free table is shown.
            if (_arbeit.Zonen.Count > 0)
            {
                ZonenhuelleRendern(inhalt);
                return;
            }
            FreieHuelleRendern(inhalt);
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(474);
        builder.AddComponentParameter(475, "Titel", Texte.GruppeLeitwerte);
        builder.AddAttribute(476, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Formularraster>(477);
            inhalt.AddAttribute(478, "KindInhalt", (RenderFragment)(raster =>
            {
                // Each read-only field takes five sequence slots from its base (base to base+4),
                // which is why the bases are spaced apart.
                NurLesefeld(raster, 479, Texte.LabelHT, null, Leitwert(_arbeit.HTAnzeige));
                NurLesefeld(raster, 484, Texte.LabelHVe, null, Leitwert(_arbeit.HVeAnzeige));
                // The total conductance is the plain sum of the two displayed values, e.g. HT
                // 120.0 and HVe 30.0 give 150.0 W/K.
                NurLesefeld(raster, 489, Texte.LabelHGes, null, Leitwert(_arbeit.HTAnzeige + _arbeit.HVeAnzeige));
                // The weighted transmission value is computed from Huellzeilen, the free-hull
                // rows, so it is only shown without zones and outside VDI 6007.
                if (!IstVdi6007 && _arbeit.Zonen.Count == 0)
                {
                    NurLesefeld(raster, 493, Texte.LabelHTGewichtet, null,
                        Leitwert(Gebaeudehuellbilanz.TransmissionGewichtetWK(Huellzeilen)));
                }
            }));
            inhalt.CloseComponent();
            Herleitung(inhalt, 498, Texte.HinweisLueftung);
            if (!IstVdi6007)
            {
                Herleitung(inhalt, 500, Texte.HinweisGewichte);
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(503);
        builder.AddComponentParameter(504, "Titel", Texte.GruppeFenster);
        builder.AddAttribute(505, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // With zones the window areas are not entered here; a single derivation line
            // (Fensterzeile) replaces the four area fields.
            if (_arbeit.Zonen.Count > 0)
            {
                Herleitung(inhalt, 506, Fensterzeile);
                return;
            }
            inhalt.OpenComponent<Formularraster>(508);
            inhalt.AddAttribute(509, "KindInhalt", (RenderFragment)(raster =>
            {
                // North and south take no placeholder; east and west show OstWestPlatzhalter while
                // empty. Each setter lambda writes its own _stand property.
                Flaechenfeld(raster, 510, LabelFFNord, null, FeldFFNord, _stand.FensterflaecheNord, w => { _stand.FensterflaecheNord = w; });
                Flaechenfeld(raster, 519, LabelFFSued, null, FeldFFSued, _stand.FensterflaecheSued, w => { _stand.FensterflaecheSued = w; });
                Flaechenfeld(raster, 528, Texte.LabelFFOst, OstWestPlatzhalter, Texte.FeldFFOst, _stand.FensterflaecheOst, w => { _stand.FensterflaecheOst = w; });
                Flaechenfeld(raster, 538, Texte.LabelFFWest, OstWestPlatzhalter, Texte.FeldFFWest, _stand.FensterflaecheWest, w => { _stand.FensterflaecheWest = w; });
                // The two sums are read-only and formatted to two places via Zahl, e.g. east 4.5
                // and west 3.25 give 7.75 m².
                NurLesefeld(raster, 548, Texte.LabelFFSummeOstWest, "m²", Zahl(SummeOstWest, 2));
                NurLesefeld(raster, 554, Texte.LabelFFGesamt, "m²", Zahl(Fenstergesamt, 2));
            }));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // The daily balance is wrapped in an HTML details element, so it starts collapsed and the
        // summary text acts as its toggle.
        if (!IstVdi6007)
        {
            builder.OpenElement(559, "details");
            builder.AddAttribute(560, "class", "epos-tagesbilanz");
            builder.OpenElement(561, "summary");
            builder.AddContent(562, Texte.GruppeTagesbilanz);
            builder.CloseElement();
            builder.OpenComponent<Formularraster>(564);
            builder.AddAttribute(565, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Auswahlfeld>(566);
                raster.AddComponentParameter(567, "Bezeichnung", LabelGebaeudetyp);
                raster.AddComponentParameter(568, "Eintraege", Typeintraege);
                raster.AddComponentParameter(569, "Auswahl", Typindex);
                // Selecting a building type goes through TypWaehlen; passing this as receiver
                // makes the component re-render after the callback.
                raster.AddComponentParameter(570, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, TypWaehlen));
                raster.CloseComponent();
                NurLesefeld(raster, 572, LabelFFOstWest, "m²", Zahl(SummeOstWest, 2));
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Renders the zone hull read-only with four columns, plus a final row for the linear
    /// thermal-bridge loss PsiL. It also adds the summation rule line. If the zone rows contain a
    /// ground floor, its area and U value go as GebaeudeKatalogDaten to the ErdreichAuskunft
    /// delegate. The delegate may be null, in which case null is passed on.
    /// _arbeit.ErdreichAuskunftZeile then turns the result into a line that is only shown when it
    /// is non-empty.
    /// </summary>
    private void ZonenhuelleRendern(RenderTreeBuilder builder)
    {
        builder.OpenElement(334, "div");
        builder.AddAttribute(335, "class", "epos-raster-huelle epos-raster-huelle--frei");
        builder.OpenElement(336, "table");
        builder.AddAttribute(337, "class", "epos-raster epos-huelltabelle epos-huelltabelle--zone");
        builder.OpenElement(338, "thead");
        builder.OpenElement(339, "tr");
        Spaltenkopf(builder, 340, null, Texte.SpalteBauteil);
        Spaltenkopf(builder, 343, null, Texte.SpalteKennwert);
        Spaltenkopf(builder, 346, null, Texte.SpalteGroesse);
        Spaltenkopf(builder, 349, "epos-zahl", Texte.SpalteLeitwert);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(353, "tbody");
        // Zonensummen.Zeilen is called again for the ground floor lookup further down, so the rows
        // are enumerated twice per render.
        foreach (Huellzeile b in Zonensummen.Zeilen(_arbeit.Zonen))
        {
            builder.OpenElement(354, "tr");
            builder.AddAttribute(355, "data-bauteil", b.Bauteil);
            // Keying each row by its Bauteil lets Blazor keep rows matched by identity when the
            // zone set changes, instead of by position.
            builder.SetKey(b.Bauteil);
            builder.OpenElement(356, "th");
            builder.AddAttribute(357, "scope", "row");
            builder.AddContent(358, Zeilentext(b.Bauteil));
            builder.CloseElement();
            builder.OpenElement(360, "td");
            builder.AddAttribute(361, "class", "epos-zahl");
            // A missing Kennwert (null) shows a dash instead of a number, e.g. for a row that has
            // only an area and a conductance.
            builder.AddContent(362, b.Kennwert is double kennwert ? Zahl(kennwert, 3) + " W/(m²K)" : "—");
            builder.CloseElement();
            builder.OpenElement(364, "td");
            builder.AddAttribute(365, "class", "epos-zahl");
            builder.AddContent(366, Zahl(b.Groesse, 2));
            builder.AddMarkupContent(367, " m²");
            builder.CloseElement();
            builder.OpenElement(369, "td");
            builder.AddAttribute(370, "class", "epos-zahl");
            builder.AddContent(371, Zahl(b.LeitwertWK, 1));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.OpenElement(372, "tr");
        builder.AddAttribute(373, "data-bauteil", "PsiL");
        builder.OpenElement(374, "th");
        builder.AddAttribute(375, "scope", "row");
        builder.AddContent(376, ZonenTexte.ZeilePsi);
        builder.CloseElement();
        // The PsiL row has no Kennwert or size, so two empty cells keep its value under the
        // conductance column of the four-column header.
        builder.AddMarkupContent(377, "<td></td>\r\n<td></td>\r\n");
        builder.OpenElement(378, "td");
        builder.AddAttribute(379, "class", "epos-zahl");
        builder.AddContent(380, Zahl(Zonensummen.PsiL(_arbeit.Zonen), 1));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        Herleitung(builder, 382, Summenregelzeile);
        // Die Grundfläche der Zonen (ihre Bauteile am Erdreich) nennt ihre Erdreich-Auskunft wie die Hülle ohne Zonen.
        if (Zonensummen.Zeilen(_arbeit.Zonen).FirstOrDefault(z => z.Bauteil == Huellbauteil.Grundflaeche) is { } boden
            && _arbeit.ErdreichAuskunftZeile(Texte, ErdreichAuskunft?.Invoke(new GebaeudeKatalogDaten { Grundflaeche = boden.Groesse, UWertGrundflaeche = boden.Kennwert })) is { Length: > 0 } erdreich)
            Herleitung(builder, 590, erdreich);
    }

    /// <summary>
    /// Renders the editable hull with five columns, one row per entry of Huellzeilen. After the
    /// table it shows a ground notice and a window area hint.
    /// </summary>
    private void FreieHuelleRendern(RenderTreeBuilder builder)
    {
        builder.OpenElement(384, "div");
        builder.AddAttribute(385, "class", "epos-raster-huelle epos-raster-huelle--frei");
        builder.OpenElement(386, "table");
        builder.AddAttribute(387, "class", "epos-raster epos-huelltabelle");
        builder.OpenElement(388, "thead");
        builder.OpenElement(389, "tr");
        Spaltenkopf(builder, 390, null, Texte.SpalteBauteil);
        Spaltenkopf(builder, 393, null, Texte.SpalteKennwert);
        Spaltenkopf(builder, 396, null, Texte.SpalteGroesse);
        Spaltenkopf(builder, 399, null, Texte.SpalteRandbedingung);
        Spaltenkopf(builder, 402, "epos-zahl", Texte.SpalteLeitwert);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(406, "tbody");
        // Each iteration gets its own z, so the WertChanged lambdas below capture the row's
        // Bauteil and do not all point at the last row.
        foreach (Huellzeile z in Huellzeilen)
        {
            builder.OpenElement(407, "tr");
            builder.AddAttribute(408, "data-bauteil", z.Bauteil);
            builder.SetKey(z.Bauteil);
            builder.OpenElement(409, "th");
            builder.AddAttribute(410, "scope", "row");
            builder.AddContent(411, Zeilentext(z.Bauteil));
            builder.CloseElement();

            builder.OpenElement(413, "td");
            builder.OpenComponent<Zahlenfeld>(414);
            builder.AddComponentParameter(415, "Wert", z.Kennwert);
            builder.AddComponentParameter(416, "Einheit", z.IstWaermebruecke ? "W/(mK)" : "W/(m²K)");
            // Bounds depend on the row type: thermal bridges take 0 to 2 W/(mK), area elements 0.1
            // to 6 W/(m²K). The Zahlenfeld enforces them and reports failures through
            // FehlerMelden.
            builder.AddComponentParameter(417, "Min", (double?)(z.IstWaermebruecke ? 0d : 0.1));
            builder.AddComponentParameter(418, "Max", (double?)(z.IstWaermebruecke ? 2d : 6d));
            builder.AddComponentParameter(419, "Feldname", Kennwertname(z.Bauteil));
            builder.AddComponentParameter(420, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
            // Kennwert changes go through KennwertSetzen with the row's Bauteil rather than
            // writing _stand directly.
            builder.AddComponentParameter(421, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { KennwertSetzen(z.Bauteil, w); }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(423, "td");
            // The window size is shown as a computed value rather than an input, since it comes
            // from the window areas entered in the window group.
            if (z.Bauteil == Huellbauteil.Fenster)
            {
                builder.OpenElement(424, "span");
                builder.AddAttribute(425, "class", "epos-zahl epos-fensterflaeche-gerechnet");
                builder.AddContent(426, Zahl(z.Groesse, 2));
                builder.AddMarkupContent(427, " m²");
                builder.CloseElement();
            }
            else
            {
                // Other sizes accept any value from 0 up, in metres for thermal bridges (length)
                // and square metres for area elements.
                builder.OpenComponent<Zahlenfeld>(428);
                builder.AddComponentParameter(429, "Wert", z.Groesse);
                builder.AddComponentParameter(430, "Min", (double?)0d);
                builder.AddComponentParameter(431, "Einheit", z.IstWaermebruecke ? "m" : "m²");
                builder.AddComponentParameter(432, "Feldname", Groessenname(z.Bauteil));
                builder.AddComponentParameter(433, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                builder.AddComponentParameter(434, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { GroesseSetzen(z.Bauteil, w); }));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(436, "td");
            // Only the ground floor row gets a boundary selector. Thermal bridges show a dash, and
            // every other element is treated as bordering outside air.
            if (z.Bauteil == Huellbauteil.Grundflaeche)
            {
                RandbedingungRendern(builder);
            }
            else if (z.IstWaermebruecke)
            {
                builder.AddMarkupContent(460, "<span>–</span>");
            }
            else
            {
                builder.OpenElement(461, "span");
                builder.AddContent(462, Texte.RandAussenluft);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(464, "td");
            builder.AddAttribute(465, "class", "epos-zahl");
            builder.AddContent(466, Zahl(z.LeitwertWK, 1));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // While the ground default has no effect, a lock notice replaces the ground derivation
        // line. Otherwise ErdreichZeile is shown only when it is neither null nor empty.
        if (!_arbeit.ErdreichVorgabeWirkt)
        {
            Herleitung(builder, 467, Texte.SperreErdreichUWirksam);
        }
        else
        {
            string erdreichZeile = ErdreichZeile;
            if (!string.IsNullOrEmpty(erdreichZeile))
            {
                Herleitung(builder, 469, erdreichZeile);
            }
        }
        // The window area hint is always added after the table, whichever ground line was chosen.
        Herleitung(builder, 471, Texte.HinweisFensterflaeche);
    }

    /// <summary>
    /// Builds the ground floor boundary cell: a selector, a cellar temperature field only for the
    /// KELLER boundary, and the effective ground U value field.
    /// </summary>
    private void RandbedingungRendern(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Auswahlfeld>(437);
        builder.AddComponentParameter(438, "Eintraege", Randeintraege);
        // Randindex is cast to int? because the selector's Auswahl parameter is nullable; the cast
        // keeps the parameter type matching.
        builder.AddComponentParameter(439, "Auswahl", (int?)Randindex);
        builder.AddComponentParameter(440, "Kurzname", Texte.SpalteRandbedingung);
        builder.AddComponentParameter(441, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, RandbedingungWaehlen));
        builder.CloseComponent();

        // The cellar temperature field appears only when the stored boundary string equals
        // "KELLER" exactly. While it is empty, it shows the model default as its placeholder.
        if (_stand.GrundflaecheRandbedingung == "KELLER")
        {
            builder.OpenComponent<Zahlenfeld>(442);
            builder.AddComponentParameter(443, "Bezeichnung", Texte.LabelKellertemperatur);
            builder.AddComponentParameter(444, "Einheit", "°C");
            builder.AddComponentParameter(445, "Platzhalter", Vorgabe(Gebaeudemodellvorgaben.Kellertemperatur));
            builder.AddComponentParameter(446, "Feldname", Feld(Texte.LabelKellertemperatur));
            builder.AddComponentParameter(447, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
            builder.AddComponentParameter(448, "Wert", _stand.Kellertemperatur);
            builder.AddComponentParameter(449, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { _stand.Kellertemperatur = w; }));
            builder.CloseComponent();
        }

        // The effective ground U field is always rendered but is only active while
        // _arbeit.ErdreichVorgabeWirkt holds; its value is kept in _stand either way.
        builder.OpenComponent<Zahlenfeld>(450);
        builder.AddComponentParameter(451, "Bezeichnung", Texte.LabelErdreichUWirksam);
        builder.AddComponentParameter(452, "Einheit", "W/(m²K)");
        builder.AddComponentParameter(453, "Platzhalter", Texte.HinweisErdreichUWirksam);
        builder.AddComponentParameter(454, "Titel", ErdreichTitel);
        builder.AddComponentParameter(455, "Aktiv", _arbeit.ErdreichVorgabeWirkt);
        builder.AddComponentParameter(456, "Feldname", Feld(Texte.LabelErdreichUWirksam));
        builder.AddComponentParameter(457, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        builder.AddComponentParameter(458, "Wert", _stand.ErdreichUWirksam);
        builder.AddComponentParameter(459, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { _stand.ErdreichUWirksam = w; }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Takes three sequence slots: the th at sequenz, an optional class at sequenz+1 and the text
    /// at sequenz+2. Callers space their bases by three.
    /// </summary>
    private static void Spaltenkopf(RenderTreeBuilder builder, int sequenz, string klasse, string text)
    {
        builder.OpenElement(sequenz, "th");
        if (klasse != null)
        {
            // A null class adds no class attribute at all, rather than an empty one.
            builder.AddAttribute(sequenz + 1, "class", klasse);
        }
        builder.AddContent(sequenz + 2, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Uses two sequence slots, one for the Herleitungszeile component and one for its Text
    /// parameter.
    /// </summary>
    private static void Herleitung(RenderTreeBuilder builder, int sequenz, string text)
    {
        builder.OpenComponent<Herleitungszeile>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Text", text);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits a read-only Textfeld with the value already formatted as a string; the unit is only
    /// set when it is non-null.
    /// </summary>
    private static void NurLesefeld(RenderTreeBuilder builder, int sequenz, string bezeichnung, string einheit, string wert)
    {
        builder.OpenComponent<Textfeld>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        if (einheit != null)
        {
            builder.AddComponentParameter(sequenz + 2, "Einheit", einheit);
        }
        builder.AddComponentParameter(sequenz + 3, "Wert", wert);
        builder.AddComponentParameter(sequenz + 4, "NurLesen", true);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits an editable area field in square metres with a minimum of 0. It takes nine sequence
    /// slots, base to base+8, so callers space their bases by at least nine.
    /// </summary>
    private void Flaechenfeld(RenderTreeBuilder builder, int sequenz, string bezeichnung, string platzhalter,
        string feldname, double? wert, Action<double?> setzen)
    {
        builder.OpenComponent<Zahlenfeld>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(sequenz + 2, "Einheit", "m²");
        builder.AddComponentParameter(sequenz + 3, "Min", (double?)0d);
        // A null placeholder leaves the parameter unset, so only the east and west fields show
        // one.
        if (platzhalter != null)
        {
            builder.AddComponentParameter(sequenz + 4, "Platzhalter", platzhalter);
        }
        builder.AddComponentParameter(sequenz + 5, "Feldname", feldname);
        builder.AddComponentParameter(sequenz + 6, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        builder.AddComponentParameter(sequenz + 7, "Wert", wert);
        // The setter is wrapped in an EventCallback with this as receiver, so after the value is
        // stored the dialog re-renders and the sums shown next to the fields are refreshed.
        builder.AddComponentParameter(sequenz + 8, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        builder.CloseComponent();
    }
}
