/*
 * Renders a project's buffers as a table, with a header, an optional error banner and a footer
 * holding New, Close and Lay-out buttons. Two pieces of state survive re-renders: the selected
 * buffer id and the set of ids whose criteria row is expanded, both keyed by IdPuffer rather than
 * by position. OnParametersSet keeps the selection on an existing row and otherwise falls back to
 * the first openable one. Double clicks and the Lay-out button go through OeffnenZeile, which
 * raises Oeffnen only for openable rows, while New raises Oeffnen with null directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Übersicht der Pufferspeicher eines Projekts: Klasse, Lader, Volumen,
/// Empfehlung und Status je Speicher, auf Wunsch mit den Kriterien.
/// </summary>
public class PufferUebersicht : ComponentBase
{
    /// <summary>Die anzuzeigenden Zeilen samt Projektname und Fehlertext.</summary>
    [Parameter] public PufferUebersichtDaten Daten { get; set; } = new();

    /// <summary>Die Zeichenketten.</summary>
    [Parameter] public PufferUebersichtTexte Texte { get; set; } = new();

    /// <summary>Der Titel im Kopf.</summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>Der Schlüssel des Hilfetexts für den Info-Knopf im Kopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PufferAuslegung.btn_Help";

    /// <summary>
    /// Raised with the id of the buffer to open, or with null from the New button. Whether it has a
    /// delegate also decides whether New is shown and whether Lay out can be enabled.
    /// </summary>
    [Parameter] public EventCallback<int?> Oeffnen { get; set; }

    /// <summary>
    /// Raised by the close cross in the header and by the Close button in the footer.
    /// </summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    /// <summary>
    /// Ids of the rows whose criteria row is expanded. Umschalten toggles them, and they are not
    /// cleared when Daten changes, so a row stays expanded after a reload as long as its id is
    /// kept.
    /// </summary>
    private readonly HashSet<int> _offen = new();
    /// <summary>
    /// Id of the selected row, or null. OnParametersSet fills it from the Gewaehlt fallback.
    /// </summary>
    private int? _gewaehlt;

    /// <summary>Die gewählte Zeile, notfalls die erste, die sich öffnen lässt.</summary>
    public PufferUebersichtZeile? Gewaehlt =>
        Daten.Zeilen.FirstOrDefault(z => z.IdPuffer == _gewaehlt)
        ?? Daten.Zeilen.FirstOrDefault(z => z.Oeffenbar);

    /// <summary>
    /// Sequence numbers are fixed literals per source position. Inside the row and criteria loops
    /// the same numbers repeat for every item, and rows carry no key, so the diff matches rows by
    /// their position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-seite epos-dialog--fuellend epos-pausl-uebersicht");

        // Kopf
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-seite-kopf epos-pausl-kopf");
        builder.OpenElement(4, "h1");
        builder.AddAttribute(5, "class", "epos-seite-titel");
        builder.AddContent(6, Titel);
        builder.CloseElement();
        // The project name appears next to the title only when it is not empty.
        if (Daten.Projektname.Length > 0)
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-pausl-kontext");
            builder.AddContent(9, Daten.Projektname);
            builder.CloseElement();
        }
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-pausl-kopfaktionen");
        builder.OpenComponent<InfoKnopf>(12);
        builder.AddComponentParameter(13, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(14, "Dialogname", Titel);
        builder.CloseComponent();
        builder.AddMarkupContent(15, "\r\n            ");
        builder.OpenComponent<Schliesskreuz>(16);
        builder.AddComponentParameter(17, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The banner is placed above the list, and the list is still rendered from whatever rows
        // Daten holds.
        if (Daten.Fehler.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(18);
            builder.AddComponentParameter(19, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(20, "Text", Daten.Fehler);
            builder.CloseComponent();
        }

        builder.OpenElement(21, "p");
        builder.AddAttribute(22, "class", "epos-leisezeile epos-pausl-uebersicht-erklaerung");
        builder.AddContent(23, Texte.Erklaerung);
        builder.CloseElement();
        builder.AddMarkupContent(24, "\r\n\r\n    ");

        // Liste
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "epos-fuellbereich");
        // With no rows only the empty message is shown, without a table head.
        if (Daten.Zeilen.Count == 0)
        {
            builder.OpenElement(27, "p");
            builder.AddAttribute(28, "class", "epos-leisezeile epos-pausl-uebersicht-leer");
            builder.AddContent(29, Texte.Leer);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-raster-huelle epos-pausl-uebersicht-huelle");
            builder.OpenElement(32, "table");
            builder.AddAttribute(33, "class", "epos-raster epos-pausl-uebersicht-liste");

            builder.OpenElement(34, "thead");
            builder.OpenElement(35, "tr");
            builder.OpenElement(36, "th");
            builder.AddContent(37, Texte.SpalteSpeicher);
            builder.CloseElement();
            builder.AddMarkupContent(38, "\r\n                            ");
            builder.OpenElement(39, "th");
            builder.AddContent(40, Texte.SpalteKlasse);
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n                            ");
            builder.OpenElement(42, "th");
            builder.AddContent(43, Texte.SpalteLader);
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n                            ");
            builder.OpenElement(45, "th");
            builder.AddAttribute(46, "class", "epos-zahl");
            builder.AddContent(47, Texte.SpalteVolumen);
            builder.CloseElement();
            builder.AddMarkupContent(48, "\r\n                            ");
            builder.OpenElement(49, "th");
            builder.AddAttribute(50, "class", "epos-zahl");
            builder.AddContent(51, Texte.SpalteEmpfehlung);
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n                            ");
            builder.OpenElement(53, "th");
            builder.AddContent(54, Texte.SpalteStatus);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(55, "\r\n                    ");

            builder.OpenElement(56, "tbody");
            foreach (var zeile in Daten.Zeilen)
            {
                // Looked up once per row, this value drives both the toggle arrow and the extra
                // criteria row below.
                var offen = _offen.Contains(zeile.IdPuffer);

                builder.OpenElement(57, "tr");
                // The status key becomes a modifier class: for example, "NICHT_AUSGELEGT" gives
                // "epos-pausl-uebersicht--nicht-ausgelegt".
                builder.AddAttribute(58, "class", "epos-pausl-uebersicht-zeile " + StatusKlasse(zeile.Status));
                builder.AddAttribute(59, "data-id", zeile.IdPuffer);
                // Compares against the stored id, not the Gewaehlt fallback. If no row can be
                // opened and nothing was clicked, no row is marked.
                builder.AddAttribute(60, "aria-selected", zeile.IdPuffer == _gewaehlt ? "true" : "false");
                // Each iteration has its own zeile, so every lambda acts on its own row. A click
                // selects any row, including a rejected one, while a double click opens through
                // OeffnenZeile, which ignores rows that cannot be opened.
                builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(zeile)));
                builder.AddAttribute(62, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OeffnenZeile(zeile)));

                builder.OpenElement(63, "td");
                builder.AddAttribute(64, "data-kopf", Texte.SpalteSpeicher);
                builder.OpenElement(65, "button");
                builder.AddAttribute(66, "type", "button");
                builder.AddAttribute(67, "class", "epos-knopf epos-pausl-uebersicht-klappe");
                builder.AddAttribute(68, "aria-expanded", offen ? "true" : "false");
                builder.AddAttribute(69, "title", Texte.Kriterien);
                builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(zeile)));
                // Keeps the click from reaching the row's onclick, so expanding the criteria does
                // not change the selection.
                builder.AddEventStopPropagationAttribute(71, "onclick", true);
                builder.AddContent(72, offen ? "▾" : "▸");
                builder.CloseElement();
                builder.AddMarkupContent(73, "\r\n                                    ");
                builder.OpenElement(74, "span");
                builder.AddAttribute(75, "class", "epos-pausl-uebersicht-name");
                builder.AddContent(76, zeile.Name);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(77, "\r\n                                ");

                builder.OpenElement(78, "td");
                builder.AddAttribute(79, "data-kopf", Texte.SpalteKlasse);
                builder.OpenElement(80, "b");
                builder.AddAttribute(81, "class", "epos-pausl-uebersicht-klasse");
                builder.AddContent(82, zeile.Klasse);
                builder.CloseElement();
                builder.AddContent(83, " ");
                builder.AddContent(84, zeile.KlasseName);
                if (zeile.KlasseHerkunft.Length > 0)
                {
                    builder.OpenElement(85, "span");
                    builder.AddAttribute(86, "class", "epos-leisezeile epos-pausl-uebersicht-herkunft");
                    builder.AddContent(87, zeile.KlasseHerkunft);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(88, "\r\n                                ");

                builder.OpenElement(89, "td");
                builder.AddAttribute(90, "data-kopf", Texte.SpalteLader);
                // With no charging circuits a dash is shown; otherwise the circuits are joined
                // with commas, for example the two circuits of a tandem.
                builder.AddContent(91, zeile.Lader.Count == 0 ? "—" : string.Join(", ", zeile.Lader));
                builder.CloseElement();
                builder.AddMarkupContent(92, "\r\n                                ");

                builder.OpenElement(93, "td");
                builder.AddAttribute(94, "data-kopf", Texte.SpalteVolumen);
                builder.AddAttribute(95, "class", "epos-zahl");
                builder.AddContent(96, Liter(zeile.VolumenL));
                builder.CloseElement();
                builder.AddMarkupContent(97, "\r\n                                ");

                builder.OpenElement(98, "td");
                builder.AddAttribute(99, "data-kopf", Texte.SpalteEmpfehlung);
                builder.AddAttribute(100, "class", "epos-zahl");
                builder.AddContent(101, Liter(zeile.EmpfehlungL));
                // The design case line is added only when the case is known.
                if (zeile.Bemessend.Length > 0)
                {
                    builder.OpenElement(102, "span");
                    builder.AddAttribute(103, "class", "epos-leisezeile epos-pausl-uebersicht-bemessend");
                    // Texte.Bemessend serves as a composite format string with the design case as
                    // argument {0}, formatted in the current culture.
                    builder.AddContent(104, string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Bemessend, zeile.Bemessend));
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(105, "\r\n                                ");

                builder.OpenElement(106, "td");
                builder.AddAttribute(107, "data-kopf", Texte.SpalteStatus);
                builder.OpenElement(108, "span");
                builder.AddAttribute(109, "class", "epos-pausl-uebersicht-status");
                // Texte.Status maps unknown status keys to the not-laid-out text.
                builder.AddContent(110, Texte.Status(zeile.Status));
                builder.CloseElement();
                // The reason appears under the status only when it is not empty.
                if (zeile.Grund.Length > 0)
                {
                    builder.OpenElement(111, "span");
                    builder.AddAttribute(112, "class", "epos-leisezeile epos-pausl-uebersicht-grund");
                    builder.AddContent(113, zeile.Grund);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                // An expanded row gets a second table row directly after the data row. Colspan 6
                // spans the six header columns.
                if (offen)
                {
                    builder.OpenElement(114, "tr");
                    builder.AddAttribute(115, "class", "epos-pausl-uebersicht-kriterien");
                    builder.AddAttribute(116, "data-id", zeile.IdPuffer);
                    builder.OpenElement(117, "td");
                    builder.AddAttribute(118, "colspan", "6");
                    // An expanded row without criteria shows a dash instead of an empty list.
                    if (zeile.Kriterien.Count == 0)
                    {
                        builder.AddMarkupContent(119, "<span class=\"epos-leisezeile\">—</span>");
                    }
                    else
                    {
                        builder.OpenElement(120, "ul");
                        builder.AddAttribute(121, "class", "epos-pausl-uebersicht-kritliste");
                        foreach (var kriterium in zeile.Kriterien)
                        {
                            builder.OpenElement(122, "li");
                            // Only a decisive criterion gets the highlight class and the extra
                            // label below; the others get an empty class attribute.
                            builder.AddAttribute(123, "class", kriterium.Massgeblich ? "epos-pausl-uebersicht-massgeblich" : "");
                            builder.OpenElement(124, "span");
                            builder.AddContent(125, kriterium.Name);
                            builder.CloseElement();
                            builder.AddContent(126, " ");
                            builder.OpenElement(127, "b");
                            builder.AddContent(128, kriterium.Wert);
                            builder.CloseElement();
                            if (kriterium.Massgeblich)
                            {
                                builder.OpenElement(129, "span");
                                builder.AddAttribute(130, "class", "epos-pausl-uebersicht-marke");
                                builder.AddContent(131, Texte.Massgeblich);
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            // Closes tbody, table and the wrapper div of the table.
            builder.CloseElement();
        }
        // Closes the fill area in both the empty case and the table case.
        builder.CloseElement();
        builder.AddMarkupContent(132, "\r\n\r\n    ");

        // Fußleiste
        builder.OpenElement(133, "div");
        builder.AddAttribute(134, "class", "epos-leiste epos-pausl-uebersicht-fuss");
        // The New button exists only when the parent handles Oeffnen. It passes null straight to
        // Oeffnen, bypassing OeffnenZeile, so the selection stays as it is.
        if (Oeffnen.HasDelegate)
        {
            builder.OpenElement(135, "button");
            builder.AddAttribute(136, "type", "button");
            builder.AddAttribute(137, "class", "epos-knopf epos-pausl-uebersicht-neu");
            builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffnen.InvokeAsync(null)));
            builder.AddContent(139, Texte.Neu);
            builder.CloseElement();
        }
        builder.AddMarkupContent(140, "<span class=\"epos-status\"></span>\r\n        ");
        builder.OpenElement(141, "button");
        builder.AddAttribute(142, "type", "button");
        builder.AddAttribute(143, "class", "epos-knopf epos-pausl-uebersicht-schliessen");
        builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(145, Texte.Schliessen);
        builder.CloseElement();
        builder.AddMarkupContent(146, "\r\n        ");
        builder.OpenElement(147, "button");
        builder.AddAttribute(148, "type", "button");
        builder.AddAttribute(149, "class", "epos-knopf epos-knopf--primaer epos-pausl-uebersicht-auslegen");
        // Disabled when no row can be selected, when the selected row cannot be opened, or when
        // nobody handles Oeffnen. For example, clicking a row with status ABGELEHNT selects it;
        // Gewaehlt then returns that row, whose Oeffenbar is false, so the button stays disabled
        // until an openable row is chosen.
        builder.AddAttribute(150, "disabled", Gewaehlt == null || !Gewaehlt.Oeffenbar || !Oeffnen.HasDelegate);
        // Gewaehlt is read when the click happens, so the button opens the row selected at that
        // moment.
        builder.AddAttribute(151, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OeffnenZeile(Gewaehlt)));
        builder.AddContent(152, Texte.Auslegen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Keeps the selection valid for new data. For example, if _gewaehlt is 7 and the new rows are
    /// 3 (ABGELEHNT) and 5, id 7 is gone and is cleared. Gewaehlt then falls back to the first
    /// openable row, so _gewaehlt becomes 5. With no openable row it stays null.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (_gewaehlt is { } g && Daten.Zeilen.All(z => z.IdPuffer != g))
        {
            _gewaehlt = null;
        }

        _gewaehlt ??= Gewaehlt?.IdPuffer;
    }

    /// <summary>
    /// Only selects the row; opening needs a double click or the Lay-out button.
    /// </summary>
    private void Waehlen(PufferUebersichtZeile z) => _gewaehlt = z.IdPuffer;

    private void Umschalten(PufferUebersichtZeile z)
    {
        // Remove returns false when the id was not expanded, so the same call both collapses and
        // expands.
        if (!_offen.Remove(z.IdPuffer))
        {
            _offen.Add(z.IdPuffer);
        }
    }

    /// <summary>Der Doppelklick oder die Schaltfläche öffnet – nur bei Zeilen, die sich öffnen lassen.</summary>
    private Task OeffnenZeile(PufferUebersichtZeile? z)
    {
        // A missing row, a rejected row or a parent without a handler ends here without raising
        // anything.
        if (z == null || !z.Oeffenbar || !Oeffnen.HasDelegate)
        {
            return Task.CompletedTask;
        }

        // Selects the row first, so this instance shows it as selected while the parent handles
        // the event.
        _gewaehlt = z.IdPuffer;
        return Oeffnen.InvokeAsync(z.IdPuffer);
    }

    /// <summary>
    /// Shared by the header cross and the footer Close button.
    /// </summary>
    private Task Schliessen() => Geschlossen.InvokeAsync();

    /// <summary>Der Status als CSS-Klasse, kleingeschrieben, Unterstriche als Bindestriche.</summary>
    private static string StatusKlasse(string status)
        => "epos-pausl-uebersicht--" + status.ToLowerInvariant().Replace('_', '-');

    /// <summary>
    /// Formats whole litres in the current culture and appends " l". For example, 1234.6 gives
    /// "1.235 l" in German formatting and "1,235 l" in English. Null gives a dash.
    /// </summary>
    private static string Liter(double? l)
        => l is { } w ? w.ToString("N0", System.Globalization.CultureInfo.CurrentCulture) + " l" : "—";
}
