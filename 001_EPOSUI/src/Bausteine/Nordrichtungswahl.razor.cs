/*
 * Blazor component for choosing a building's orientation as an angle in degrees. It offers a text
 * field, an SVG arrow rotated to the current angle, and quick-select buttons. Typing only parses
 * and validates, through BeiEingabe and Pruefen. Change, Enter, a quick-select button or the adopt
 * button then go through Bestaetigen, which raises OnWert only for a valid value that differs from
 * the last one reported, unless forced. OnParametersSet takes over the outer Wert only when it
 * really changed, so a re-render with the same Wert keeps whatever the user is typing.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>Wahl der Ausrichtung des Gebäudes im Raum, in Winkelgraden zur Planoberseite im Uhrzeigersinn.</summary>
public class Nordrichtungswahl : ComponentBase
{
    // ---- Vorgaben --------------------------------------------------------------------------------

    [Parameter] public double? Wert { get; set; }
    /// <summary>
    /// Raised only from Bestaetigen, always with a valid angle rounded to one decimal; an empty
    /// field is never reported.
    /// </summary>
    [Parameter] public EventCallback<double> OnWert { get; set; }
    /// <summary>Vorgabe der Richtungen, z.B. die aus einer IFC-Datei. Sonst die acht Hauptrichtungen.</summary>
    [Parameter] public IReadOnlyList<GebaeudeNordSchnellwahl>? Schnellwahl { get; set; }
    [Parameter] public string Beschriftung { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_PLANOBERSEITE;
    [Parameter] public string Frage { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_FRAGE_FELD;
    /// <summary>Was die IFC-Datei sagt. Leer, wo die IFC-Datei nichts mitbringt.</summary>
    [Parameter] public string DateiText { get; set; } = "";
    /// <summary>Herkunft des Vorschlags, als data-herkunft am Baustein. Leer, wo es nichts vorzuschlagen gibt.</summary>
    [Parameter] public string Herkunft { get; set; } = "";
    /// <summary>Der vorgeschlagene Winkel als Text, eingesetzt in <see cref="HerkunftFormat"/>.</summary>
    [Parameter] public string HerkunftText { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>Warum das Feld gesperrt ist; nur bei gesperrtem Feld gezeigt.</summary>
    [Parameter] public string Hinweis { get; set; } = "";
    /// <summary>Der Wert kommt aus der IFC-Datei und ist noch nicht bestätigt.</summary>
    [Parameter] public bool Unbestaetigt { get; set; }
    /// <summary>Hebt den Baustein als Warnung hervor.</summary>
    [Parameter] public bool Hervorgehoben { get; set; }
    /// <summary>Der Wert ist ein Vorschlag; dann gibt es den Knopf „Übernehmen".</summary>
    [Parameter] public bool Vorschlag { get; set; }

    [Parameter] public string UebernehmenText { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_UEBERNEHMEN;
    [Parameter] public string VorschlagText { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_VORSCHLAG;
    [Parameter] public string SchnellwahlText { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_SCHNELLWAHL;
    [Parameter] public string VorschauFormat { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_VORSCHAU;
    [Parameter] public string HerkunftFormat { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_HERKUNFT;
    [Parameter] public string UngueltigText { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_UNGUELTIG;
    [Parameter] public string BereichText { get; set; } = MyResource.Resource.GEB_AUSRICHTUNG_BEREICH;

    // ---- Eingabe ---------------------------------------------------------------------------------

    private readonly string _id = "epos-nordwahl-" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Raw field text; after a report it is replaced by the display form of the reported value.
    /// </summary>
    private string _text = "";
    /// <summary>
    /// Error text shown as the field's tooltip; while it is set, Bestaetigen reports nothing.
    /// </summary>
    private string? _fehler;
    /// <summary>
    /// Parsed input, or null for an empty or invalid field; Vorschauwert then falls back to Wert.
    /// </summary>
    private double? _eingabe;
    /// <summary>
    /// Last Wert seen in OnParametersSet, used to tell a real outer change from a plain re-render.
    /// </summary>
    private double? _wertParameter;
    private bool _unbestaetigtParameter;
    /// <summary>
    /// Last value reported or taken as confirmed; an unforced Bestaetigen with the same value is
    /// skipped.
    /// </summary>
    private double? _gemeldet;
    private bool _erstesSetzen = true;

    /// <summary>Der Winkel, den Grundriss und Pfeil gerade zeigen — der gemeldete oder, unangetastet, noch der alte.</summary>
    public double Vorschauwert => _eingabe ?? Wert ?? 0;

    /// <summary>
    /// Rotates about the centre of the 100×100 viewBox with a culture-independent decimal point,
    /// e.g. 22.5 gives "rotate(22.5 50 50)".
    /// </summary>
    private string Drehung => "rotate(" + Vorschauwert.ToString("0.#", CultureInfo.InvariantCulture) + " 50 50)";
    private string Vorschautext => string.Format(
        CultureInfo.CurrentCulture, VorschauFormat, Zahlen.Anzeigetext(Vorschauwert));

    protected override void OnParametersSet()
    {
        // Die Eingabe übernimmt äußere Änderungen des Wertes, wenn er sich geändert hat und nicht gerade getippt wird.
        var neu = _erstesSetzen || !NullGleich(Wert, _wertParameter);
        if (neu)
        {
            _wertParameter = Wert;
            _text = Zahlen.Anzeigetext(Wert);
            _fehler = null;
            _eingabe = Wert;
        }
        // A change of Unbestaetigt alone also resets _gemeldet. An unconfirmed value therefore
        // counts as not reported, and a later Bestaetigen with the same number still raises
        // OnWert.
        if (neu || Unbestaetigt != _unbestaetigtParameter)
        {
            _unbestaetigtParameter = Unbestaetigt;
            // Ein unbestätigter Wert gilt als noch nicht gemeldet.
            _gemeldet = Unbestaetigt ? null : Wert;
        }
        _erstesSetzen = false;
    }

    /// <summary>bereichsfehler unterscheidet „negativ oder ≥ 360°" von „keine Zahl", beides ist verschiedener Text.</summary>
    public static bool Pruefen(string? text, out double? wert, out bool bereichsfehler)
    {
        wert = null;
        bereichsfehler = false;
        // Returns true with a null value. BeiEingabe then clears _eingabe, and Bestaetigen stops
        // without reporting.
        if (string.IsNullOrWhiteSpace(text)) return true; // leer: ohne Ausrichtung, kein Fehler

        if (!Zahlen.ZahlParsen(text, out var z)) return false;
        // The range is checked on the unrounded number: "360" gives a range error, while "abc"
        // fails with bereichsfehler false.
        if (z < 0 || z >= 360) { bereichsfehler = true; return false; }
        // One decimal, with halves rounded away from zero: 12.25 becomes 12.3.
        var h = Math.Round(z, 1, MidpointRounding.AwayFromZero);
        wert = h >= 360 ? 0 : h; // 359,95° rundet auf 360,0°, im Kreis wieder 0°
        return true;
    }

    private void BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        // An unparseable text gets UngueltigText; a number outside 0 to below 360 gets
        // BereichText.
        _fehler = Pruefen(_text, out var z, out var bereich) ? null : (bereich ? BereichText : UngueltigText);
        _eingabe = z; // bei leer und bei Ungültig null
    }

    // Vor @onchange und @onkeydown, die lesen, was BeiEingabe an dieser Stelle schon ausgewertet hat.
    private Task BeiAenderung(ChangeEventArgs e) { BeiEingabe(e); return Bestaetigen(false); }
    /// <summary>
    /// Enter confirms the value oninput has already parsed; all other keys are ignored.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key == "Enter" ? Bestaetigen(false) : Task.CompletedTask;
    /// <summary>
    /// Forced, so the button reports even when the value equals _gemeldet, as it does for a
    /// suggested value taken over unchanged.
    /// </summary>
    private Task BeiUebernehmen() => Bestaetigen(true);

    /// <summary>Eine Richtung im Kreis melden; sie steht bis zur Neueingabe im Eingabefeld.</summary>
    private Task BeiSchnellwahl(GebaeudeNordSchnellwahl richtung)
    {
        // When the component is inactive, the field, the preview and the reported value all stay
        // as they are.
        if (!Aktiv) return Task.CompletedTask;
        _text = Zahlen.Anzeigetext(richtung.PlanoberseiteGrad);
        _fehler = null;
        _eingabe = richtung.PlanoberseiteGrad;
        return Bestaetigen(false);
    }

    /// <summary>Meldet den Wert, wenn er sich geändert hat oder der Benutzer „Übernehmen" gedrückt hat.</summary>
    private async Task Bestaetigen(bool erzwingen)
    {
        // Nothing is reported while inactive, while an error is shown, or for an empty field.
        if (!Aktiv || _fehler is not null || _eingabe is not { } z) return;
        // Example: with _gemeldet at 90, confirming "90,0" again raises no OnWert.
        if (!erzwingen && NullGleich(_gemeldet, z)) return;

        // _gemeldet is set before the await, so a second trigger for the same value, such as
        // change followed by Enter, is skipped by the check above.
        _gemeldet = z;
        _text = Zahlen.Anzeigetext(z);
        await OnWert.InvokeAsync(z);
    }

    /// <summary>
    /// Absolute tolerance of 1e-9 degrees.
    /// </summary>
    private static bool Gleich(double a, double b) => Math.Abs(a - b) <= 1e-9;
    /// <summary>
    /// Two nulls count as equal, and exactly one null as unequal; otherwise the values are compared
    /// with the tolerance.
    /// </summary>
    private static bool NullGleich(double? a, double? b) => a is null == b is null && (a is null || Gleich(a.Value, b!.Value));

    /// <summary>
    /// Looks up the resource "GEB_AUSRICHTUNG_KURZ_" plus the abbreviation, and falls back to the
    /// abbreviation when the entry is missing or empty.
    /// </summary>
    private static string Kurztext(GebaeudeNordSchnellwahl s) =>
        MyResource.Resource.ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_" + s.Kuerzel, CultureInfo.CurrentUICulture) is { Length: > 0 } k
            ? k
            : s.Kuerzel;

    /// <summary>Die acht Hauptrichtungen, wenn die Vorgabe keine eigenen mitbringt.</summary>
    private static IReadOnlyList<GebaeudeNordSchnellwahl> Vorgabe()
    {
        // Index times 45° gives N 0°, NO 45° and so on up to NW 315°. Names come from
        // "GEB_AUSRICHTUNG_" plus the abbreviation, or else the abbreviation itself.
        string[] kuerzel = ["N", "NO", "O", "SO", "S", "SW", "W", "NW"];
        return kuerzel.Select((k, i) => new GebaeudeNordSchnellwahl(
            k, MyResource.Resource.ResourceManager.GetString("GEB_AUSRICHTUNG_" + k, CultureInfo.CurrentUICulture) ?? k, i * 45d)).ToList();
    }

    /// <summary>
    /// A null or empty Schnellwahl falls back to Vorgabe, which builds a new list on each access,
    /// that is on each render.
    /// </summary>
    private IReadOnlyList<GebaeudeNordSchnellwahl> Richtungen => Schnellwahl is { Count: > 0 } s ? s : Vorgabe();

    // ---- Darstellung -----------------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-nordwahl " + (Hervorgehoben ? "epos-nordwahl--warnung" : ""));
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-labelledby", _id + "-titel");
        builder.AddAttribute(4, "data-herkunft", Herkunft);

        // Kopf: Eingabefeld, Übernehmen und Vorschau des Pfeils
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-nordwahl-kopf");
        builder.OpenElement(7, "label");
        builder.AddAttribute(8, "class", "epos-feld epos-feld--kurz epos-nordwahl-feld");
        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "epos-feld-text");
        builder.AddAttribute(11, "id", _id + "-titel");
        builder.AddContent(12, Beschriftung);
        builder.CloseElement();
        builder.AddMarkupContent(13, "\n");
        builder.OpenElement(14, "span");
        builder.AddAttribute(15, "class", "epos-feld-zeile");
        builder.OpenElement(16, "input");
        // The error class, aria-invalid and title all follow _fehler; Blazor omits attributes
        // whose value is null.
        builder.AddAttribute(17, "class", "epos-eingabe epos-nordwahl-wert " + (_fehler is null ? "" : "epos-fehleingabe"));
        builder.AddAttribute(18, "type", "text");
        builder.AddAttribute(19, "inputmode", "decimal");
        builder.AddAttribute(20, "value", _text);
        builder.AddAttribute(21, "aria-invalid", _fehler is null ? null : "true");
        builder.AddAttribute(22, "aria-describedby", _id + "-frage");
        builder.AddAttribute(23, "title", _fehler);
        builder.AddAttribute(24, "disabled", !Aktiv);
        // oninput validates on every keystroke, while onchange and Enter report.
        builder.AddAttribute(25, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.AddAttribute(26, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiAenderung));
        builder.AddAttribute(27, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.CloseElement();
        builder.AddMarkupContent(28, "\n");
        builder.AddMarkupContent(29, "<span class=\"epos-einheit\">°</span>");
        builder.CloseElement();
        builder.CloseElement();

        // The adopt button appears only for a suggestion while the field is active.
        if (Vorschlag && Aktiv)
        {
            builder.OpenElement(30, "button");
            builder.AddAttribute(31, "type", "button");
            builder.AddAttribute(32, "class", "epos-knopf epos-nordwahl-uebernehmen");
            builder.AddAttribute(33, "title", VorschlagText);
            builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUebernehmen));
            builder.AddContent(35, UebernehmenText);
            builder.CloseElement();
        }

        // The ring and the north mark stay fixed; only the arrow group turns by Drehung.
        builder.OpenElement(36, "svg");
        builder.AddAttribute(37, "class", "epos-nordwahl-vorschau");
        builder.AddAttribute(38, "viewBox", "0 0 100 100");
        builder.AddAttribute(39, "role", "img");
        builder.AddAttribute(40, "aria-label", Vorschautext);
        builder.AddMarkupContent(41, "<circle class=\"epos-nordwahl-ring\" cx=\"50\" cy=\"50\" r=\"40\"></circle>\n");
        builder.AddMarkupContent(42,
            "<text class=\"epos-nordwahl-nord\" x=\"50\" y=\"8\" text-anchor=\"middle\" dominant-baseline=\"middle\">N</text>\n" +
            "<line class=\"epos-nordwahl-marke\" x1=\"50\" y1=\"10\" x2=\"50\" y2=\"18\"></line>\n");
        builder.OpenElement(43, "g");
        builder.AddAttribute(44, "class", "epos-nordwahl-pfeil");
        builder.AddAttribute(45, "transform", Drehung);
        builder.AddMarkupContent(46,
            "<line x1=\"50\" y1=\"64\" x2=\"50\" y2=\"26\"></line>\n" +
            "<polygon points=\"50,16 42,30 58,30\"></polygon>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(47, "\n");

        builder.OpenElement(48, "p");
        builder.AddAttribute(49, "class", "epos-leisezeile epos-nordwahl-frage");
        builder.AddAttribute(50, "id", _id + "-frage");
        builder.AddContent(51, Frage);
        builder.CloseElement();
        builder.AddMarkupContent(52, "\n");

        // Schnellwahl der Richtungen
        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "epos-nordwahl-schnellwahl");
        builder.AddAttribute(55, "role", "group");
        builder.AddAttribute(56, "aria-label", SchnellwahlText);
        // A button counts as pressed when the preview angle matches its direction within 1e-9,
        // e.g. 45 for NO.
        foreach (var richtung in Richtungen)
        {
            builder.OpenElement(57, "button");
            builder.AddAttribute(58, "type", "button");
            builder.AddAttribute(59, "class", "epos-knopf epos-nordwahl-richtung");
            builder.AddAttribute(60, "data-kuerzel", richtung.Kuerzel);
            builder.AddAttribute(61, "aria-label", richtung.Name);
            builder.AddAttribute(62, "title", richtung.Name);
            builder.AddAttribute(63, "disabled", !Aktiv);
            builder.AddAttribute(64, "aria-pressed", Gleich(Vorschauwert, richtung.PlanoberseiteGrad) ? "true" : "false");
            // Each iteration's foreach variable is captured separately, so every button reports
            // its own direction.
            builder.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchnellwahl(richtung)));
            builder.AddContent(66, Kurztext(richtung));
            builder.CloseElement();
        }
        builder.CloseElement();

        // The "(suggestion)" suffix is shown only next to file text.
        if (DateiText.Length > 0)
        {
            builder.OpenElement(67, "p");
            builder.AddAttribute(68, "class", "epos-leisezeile epos-nordwahl-datei");
            builder.AddContent(69, DateiText);
            if (Vorschlag)
            {
                builder.OpenElement(70, "span");
                builder.AddAttribute(71, "class", "epos-nordwahl-vorschlag");
                builder.AddContent(72, " (");
                builder.AddContent(73, VorschlagText);
                builder.AddContent(74, ")");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        if (HerkunftText.Length > 0)
        {
            builder.OpenElement(75, "p");
            builder.AddAttribute(76, "class", "epos-leisezeile epos-nordwahl-herkunft");
            // HerkunftText is filled into HerkunftFormat with the current culture.
            builder.AddContent(77, string.Format(CultureInfo.CurrentCulture, HerkunftFormat, HerkunftText));
            builder.CloseElement();
        }
        // The reason for the lock shows only while the component is inactive.
        if (!Aktiv && Hinweis.Length > 0)
        {
            builder.OpenElement(78, "p");
            builder.AddAttribute(79, "class", "epos-leisezeile epos-nordwahl-hinweis");
            builder.AddContent(80, Hinweis);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
