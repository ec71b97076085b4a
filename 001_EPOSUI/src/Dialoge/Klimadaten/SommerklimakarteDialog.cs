/*
 * Blazor dialog that shows the climate zone map with the site marked on it and lets the user
 * choose a summer climate region from undetermined, A, B or C. The selection lives in _wahl, which
 * serves as both the option ID and the index into REGION_JE_ID. It is read from AktuelleRegion
 * only once, at initialization. The marker and the location text are recomputed from the latitude,
 * the longitude and KlimazonenKartenlage on every render. The close cross, Escape, Enter and the
 * OK and Cancel bar all report through Geschlossen: they send the chosen region when the user
 * confirms and the dialog is not locked, and null otherwise. The root element gets focus after the
 * first render so that its key handler receives Escape and Enter.
 */
using System.Globalization;
using System.Text.Json;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>Die Sommerklimakarte: die Klimazonenkarte mit der Markierung des Standorts und der
/// Wahl der Sommerklimaregion.</summary>
public class SommerklimakarteDialog : ComponentBase
{
    /// <summary>
    /// This is the root div captured while rendering, and OnAfterRenderAsync focuses it.
    /// </summary>
    private ElementReference _wurzel;

    /// <summary>
    /// The selected option ID runs from 0 to 3, and 0 stands for undetermined, which maps to the
    /// empty string.
    /// </summary>
    private int _wahl;

    /// <summary>Die Geobreite des Standorts; die Markierung entfällt ohne sie.</summary>
    [Parameter]
    public double? Breite
    { get; set; }

    /// <summary>Die Geolänge des Standorts; die Markierung entfällt ohne sie.</summary>
    [Parameter]
    public double? Laenge
    { get; set; }

    /// <summary>Der Regionsname für Markierung und Standorttext.</summary>
    [Parameter]
    public string Regionsname
    { get; set; } = "";

    /// <summary>Die voreingestellte Sommerklimaregion in Kennungsform (A, B oder C).</summary>
    [Parameter]
    public string AktuelleRegion { get; set; } = "";

    /// <summary>Wie die voreingestellte Sommerklimaregion zustande kam; leer, wenn sie fehlt.</summary>
    [Parameter]
    public string HerkunftText { get; set; } = "";

    /// <summary>Adresse des Zonenkarten-Bildes.</summary>
    [Parameter]
    public string BildUrl { get; set; } = "_content/EPOS.UI/bilder/Zonenkarte_Klimazonen.png";

    /// <summary>Ob die Titelzeile mit Schließkreuz angezeigt wird.</summary>
    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Die Dialogüberschrift.</summary>
    [Parameter]
    public string TitelText { get; set; } = Resource.SKR_TITEL;

    /// <summary>Beschreibung des Kartenbildes.</summary>
    [Parameter]
    public string KartenText { get; set; } = Resource.SKR_KARTE_BESCHREIBUNG;

    /// <summary>Die Bezeichnung der Auswahlgruppe.</summary>
    [Parameter]
    public string WahlText { get; set; } = Resource.SKR_WAHL;

    /// <summary>Ein fester Hinweis unter der Auswahl.</summary>
    [Parameter]
    public string HinweisText { get; set; } = Resource.SKR_HINWEIS;

    /// <summary>Ob die Auswahl gesperrt ist; dann ist keine Bestätigung möglich.</summary>
    [Parameter]
    public bool Gesperrt
    { get; set; }

    /// <summary>
    /// While Gesperrt is set, this text appears as an extra hint line and as the reason the OK
    /// button is disabled.
    /// </summary>
    [Parameter]
    public string GesperrtText { get; set; } = Resource.SKR_GESPERRT_HINWEIS;

    /// <summary>Die Vorlage des Standorttexts aus Regionsname, Breite und Länge.</summary>
    [Parameter]
    public string StandortVorlage { get; set; } = Resource.SKR_STANDORT;

    /// <summary>Der Standorttext, wenn keine Markierung möglich ist.</summary>
    [Parameter]
    public string OhneStandortText { get; set; } = Resource.SKR_OHNE_STANDORT;

    /// <summary>Die gewählte Region in Kennungsform.</summary>
    public string GewaehlteRegion => REGION_JE_ID[_wahl];

    /// <summary>Texte der Auswahl in gleicher Reihenfolge wie IDs.</summary>
    private static IReadOnlyList<(int Id, string Text)> Eintraege => [(0, Resource.SKR_UNBESTIMMT), (1, Resource.SKR_A), (2, Resource.SKR_B), (3, Resource.SKR_C)];

    /// <summary>Kennung je Auswahl-ID – Zeile für Zeile mit den Texten oben abgeglichen.</summary>
    private static readonly string[] REGION_JE_ID = ["", "A", "B", "C"];
    /// <summary>
    /// Format template for the marker label, which receives Regionsname as its only argument.
    /// </summary>
    [Parameter]
    public string MarkeVorlage { get; set; } = Resource.SKR_MARKE;

    /// <summary>Die Erläuterung je Auswahl.</summary>
    private static IReadOnlyDictionary<int, string> Beschreibungen => new Dictionary<int, string> { [0] = Resource.SKR_UNBESTIMMT_TEXT, [1] = Resource.SKR_A_TEXT, [2] = Resource.SKR_B_TEXT, [3] = Resource.SKR_C_TEXT };

    /// <summary>Text der Bestätigungsschaltfläche.</summary>
    [Parameter]
    public string OkText { get; set; } = Resource.ALLG_BTN_OK;

    /// <summary>Text der Abbruchschaltfläche.</summary>
    [Parameter]
    public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>Hilfeschlüssel des Info-Knopfs.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Klimadaten.btn_Help";

    /// <summary>
    /// This is called with the chosen region when the user confirms and with null for every other
    /// way of closing. Confirming the undetermined option sends an empty string, not null.
    /// </summary>
    [Parameter]
    public EventCallback<string> Geschlossen
    { get; set; }

    /// <summary>Die Markierung auf der Karte; <see langword="null"/> ohne Standort oder außerhalb der Karte.</summary>
    public Bildkarte.Punkt Marke
    {
        // The marker is built anew on every access. It is null when either coordinate is missing
        // or when KlimazonenKartenlage.Punkt reports that the point does not fall on the map. For
        // example, Breite 48.1 with Laenge null gives null.
        get
        {
                  if (!(Breite is { } breite && Laenge is { } länge))
                    return null;
                  if (!(KlimazonenKartenlage.Punkt(breite, länge, out double x, out double y)))
                    return null;
                  return new Bildkarte.Punkt(x, y, string.Format(CultureInfo.CurrentCulture, MarkeVorlage, (object)Regionsname));
        }
    }

    /// <summary>Der Standorttext unter der Karte.</summary>
    public string Standorttext
    {
        get
        {
            // The text falls back whenever Marke is null, so a site that lies off the map also
            // shows OhneStandortText. Past this check both coordinates are known to be set, so the
            // .Value calls below cannot throw.
            if (Marke is not { })
            {
                return OhneStandortText;
            }
            // The coordinates keep one to four decimals in the current culture. Under an English
            // culture 48.13512 becomes 48.1351 and 9 becomes 9.0.
            return string.Format(CultureInfo.CurrentCulture, StandortVorlage, (object)Regionsname, (object)Breite.Value.ToString("0.0###", CultureInfo.CurrentCulture), (object)Laenge.Value.ToString("0.0###", CultureInfo.CurrentCulture));
        }
    }

    /// <summary>
    /// The layout is a header, then the map with its location text beside the option group and its
    /// hint lines, then the OK/Cancel bar. The sequence numbers are constants, and each conditional
    /// block has its own numbers so that diffing stays stable when a block appears or disappears.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-sommerklima");
        builder.AddAttribute(2, "tabindex", "-1");
        // Key presses that bubble up from the child elements also reach this handler, which is why
        // the root needs focus.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // When there is no title, a modifier class is added, because the header then holds only
        // the info button.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross reports null, the same way Cancel does.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "epos-sommerklima-flaeche");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-sommerklima-karte");
        builder.OpenComponent<Bildkarte>(19);
        builder.AddComponentParameter(20, "BildUrl", BildUrl);
        builder.AddComponentParameter(21, "Bildbeschreibung", KartenText);
        builder.AddComponentParameter(22, "ViewBox", "0 0 1303.65 1349.50");
        builder.AddComponentParameter(23, "Marke", Marke);
        builder.CloseComponent();
        builder.OpenElement(25, "p");
        builder.AddAttribute(26, "class", "epos-kartenauswahl");
        // With the status role, screen readers announce the new location text when it changes.
        builder.AddAttribute(27, "role", "status");
        builder.AddContent(28, Standorttext);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "epos-sommerklima-wahl");
        builder.OpenComponent<Optionsgruppe>(32);
        builder.AddComponentParameter(33, "Bezeichnung", WahlText);
        builder.AddComponentParameter(34, "Eintraege", Eintraege);
        builder.AddComponentParameter(35, "Beschreibungen", Beschreibungen);
        builder.AddComponentParameter(36, "Auswahl", (int?)_wahl);
        // A null selection is stored as 0, which is undetermined.
        builder.AddComponentParameter(37, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => _wahl = w.GetValueOrDefault()));
        // Locking disables the options, so _wahl keeps its initial value.
        builder.AddComponentParameter(38, "Aktiv", !Gesperrt);
        builder.AddComponentParameter(39, "Gruppenname", "sommerklimaregion");
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(41);
        builder.AddComponentParameter(42, "Text", HinweisText);
        builder.CloseComponent();
        // The origin line appears only when an origin text is given.
        if (HerkunftText.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(43);
            builder.AddComponentParameter(44, "Text", HerkunftText);
            builder.CloseComponent();
        }
        if (Gesperrt)
        {
            builder.OpenComponent<Herleitungszeile>(45);
            builder.AddComponentParameter(46, "Text", GesperrtText);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<SpeichernLeiste>(48);
        builder.AddComponentParameter(49, "OkText", OkText);
        builder.AddComponentParameter(50, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(51, "OkErlaubt", !Gesperrt);
        // The reason is passed only while the bar is locked, and null otherwise.
        builder.AddComponentParameter(52, "OkSperrgrund", Gesperrt ? GesperrtText : null);
        builder.AddComponentParameter(53, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// This runs once, so later changes to AktuelleRegion do not reset the user's choice. The match
    /// is case-sensitive after trimming: " B " gives index 2, while "b" or an unknown value falls
    /// back to 0.
    /// </summary>
    protected override void OnInitialized()
    {
          int idx = Array.IndexOf(REGION_JE_ID, (AktuelleRegion ?? "").Trim());
          _wahl = idx < 0 ? 0 : idx;
    }

    /// <summary>Holt beim ersten Aufbau den Fokus in den Dialog.</summary>
    private bool _ersterAufbau = true;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag makes sure focus is taken only once, even if first-render handling repeats.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // Passing true prevents the browser from scrolling to the dialog as it takes focus.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Gemeinsame Schließmarke: meldet die gewählte Region bei Bestätigung, sonst nur das
    /// Schließen – der Rufer unterscheidet daran.</summary>
    private Task BeiErgebnis(bool ok)
    {
        // A locked dialog never reports a region, even when OK reaches this handler.
        if (!ok || Gesperrt)
        {
            return Geschlossen.InvokeAsync(null);
        }
        return Geschlossen.InvokeAsync(GewaehlteRegion);
    }

    private Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
    {
        // Escape cancels, and Enter confirms only while the dialog is not locked. Any other key,
        // and Enter on a locked dialog, does nothing.
        switch (e.Key)
        {
            case "Escape":
                return Geschlossen.InvokeAsync(null);
            case "Enter":
                if (!Gesperrt)
                {
                    return Geschlossen.InvokeAsync(GewaehlteRegion);
                }
                break;
        }
        return Task.CompletedTask;
    }
}
