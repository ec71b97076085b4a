using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using PONS = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Der Katalograhmen: Liste und Bearbeitungsblatt nebeneinander, deren Trennstelle der
/// Anwender ziehen kann. Ohne <see cref="Blatt">Bearbeitungsblatt</see> stehen Liste und Eingabe
/// als einfaches Paar im Rahmen.</summary>
public class Katalograhmen : ComponentBase, IAsyncDisposable
{
    /// <summary>Schlüsselbeginn für die gespeicherte Breite; wird um den Namen des Dialoges
    /// ergänzt, damit das Maß Dialog für Dialog eigene Wege hat.</summary>
    public const string SCHLUESSEL_PRAEFIX = "Katalograhmen.Blattbreite.";

    /// <summary>Das JavaScript-Bausteil, das die Trennstelle zieht.</summary>
    public const string MODUL = "./_content/EPOS.UI/epos-katalogteiler.js";

    /// <summary>Engste zulässige Breite des Bearbeitungsblattes und engster Rest der Liste.</summary>
    public const int BLATT_MIN = 300, LISTE_MIN = 360;

    /// <summary>Höchster Anteil des Bearbeitungsblattes an der Rahmenbreite, in Prozent.</summary>
    public const int BLATT_MAX_PROZENT = 60;

    /// <summary>Grenze ohne gemessene Rahmenbreite: bis dahin ist das breiteste Maß zugelassen.</summary>
    public const int OBERGRENZE_OHNE_MASS = 2000;

    /// <summary>Die angenommene Blattbreite, solange weder ein Maß gesetzt noch gemessen ist.</summary>
    public const int VORGABE_OHNE_MASS = 440;

    /// <summary>Was eine Pfeiltaste an Breite wandert.</summary>
    public const int SCHRITT = 16;

    private int? _blattbreite;
    private ElementReference _wurzel;
    private IJSObjectReference? _modul;
    private DotNetObjectReference<Katalograhmen>? _selbst;
    private bool _angemeldet;

    [Inject]
    private IJSRuntime Js { get; set; } = default!;

    /// <summary>Der Katalog auf der linken Seite.</summary>
    [Parameter]
    public RenderFragment? Liste { get; set; }

    /// <summary>Die Eingabe neben der Liste, solange kein <see cref="Blatt"/> gesetzt ist.</summary>
    [Parameter]
    public RenderFragment? Eingabe { get; set; }

    /// <summary>Liste und Eingabe übereinander statt nebeneinander.</summary>
    [Parameter]
    public bool Gestapelt { get; set; }

    /// <summary>Das Bearbeitungsblatt; mit ihm erscheint die ziehbare Trennstelle.</summary>
    [Parameter]
    public RenderFragment? Blatt { get; set; }

    /// <summary>Ein Auswahlbereich zwischen Trennstelle und Bearbeitungsblatt.</summary>
    [Parameter]
    public RenderFragment? Auswahl { get; set; }

    /// <summary>Das Bearbeitungsblatt ist aufgeklappt.</summary>
    [Parameter]
    public bool BlattOffen { get; set; }

    /// <summary>Der Name des Dialoges, unter dem die Breite gespeichert wird; leer wird nichts gespeichert.</summary>
    [Parameter]
    public string Dialogname { get; set; } = "";

    /// <summary>Die gesetzte Breite des Bearbeitungsblattes; leer gilt die Vorgabe.</summary>
    public int? Blattbreite => _blattbreite;

    private string Schluessel => SCHLUESSEL_PRAEFIX + Dialogname;

    /// <summary>
    /// With no width set, the style is null. Blazor then omits the attribute and the CSS default
    /// width applies.
    /// </summary>
    private string? Rahmenstil =>
        _blattbreite is int breite
            ? FormattableString.Invariant($"--epos-katalog-blattbreite: {breite}px")
            : null;

    /// <summary>Die Breite zwischen <see cref="BLATT_MIN"/> und dem Höchstmaß des Rahmens halten;
    /// ohne Rahmenbreite gilt <see cref="OBERGRENZE_OHNE_MASS"/>.</summary>
    public static int Klemmen(int breite, int rahmenbreite)
    {
        // The ceiling is the smaller of 60 % of the frame and what leaves the list its 360 px. For
        // example, a 1000 px frame gives min(600, 640) = 600. A 600 px frame gives min(360, 240) =
        // 240. A frame of 0 or less means it was not measured, and the ceiling is 2000.
        int obergrenze = rahmenbreite > 0
            ? Math.Min(rahmenbreite * BLATT_MAX_PROZENT / 100, rahmenbreite - LISTE_MIN)
            : OBERGRENZE_OHNE_MASS;
        // The Math.Max keeps the upper bound at or above BLATT_MIN, because Math.Clamp throws when
        // max < min. In the 600 px frame case every width clamps to 300, even though the list is
        // then left with less than LISTE_MIN.
        return Math.Clamp(breite, BLATT_MIN, Math.Max(BLATT_MIN, obergrenze));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Blatt is null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class",
                "epos-katalog-paar epos-katalog-fuellend" + (Gestapelt ? " epos-katalog-paar--gestapelt" : ""));
            // Bereich takes three sequence numbers, so these calls use 2–4 and 5–7.
            Bereich(builder, 2, "epos-katalog-liste", Liste);
            Bereich(builder, 5, "epos-katalog-eingabe", Eingabe);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-katalograhmen epos-katalog-fuellend");
        builder.AddAttribute(12, "style", Rahmenstil);
        // The captured root is what registration, measuring and deregistration address in the
        // script.
        builder.AddElementReferenceCapture(13, wurzel => _wurzel = wurzel);

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class",
            "epos-katalog-paar epos-katalog-fuellend epos-katalog-paar--stammblatt"
            + (BlattOffen ? " epos-katalog-paar--blatt" : ""));
        Bereich(builder, 16, "epos-katalog-liste", Liste);
        // Sequence ranges must not overlap. Liste uses 16–18, the divider 20–30, Auswahl 40–42 and
        // Blatt 43–45.
        Teiler(builder);
        if (Auswahl is not null)
            Bereich(builder, 40, "epos-katalog-auswahl", Auswahl);
        Bereich(builder, 43, "epos-katalog-eingabe epos-katalog-stammblatt", Blatt);
        builder.CloseElement();

        builder.CloseElement();
    }

    private static void Bereich(RenderTreeBuilder builder, int folge, string klasse, RenderFragment? inhalt)
    {
        builder.OpenElement(folge, "div");
        builder.AddAttribute(folge + 1, "class", klasse);
        builder.AddContent(folge + 2, inhalt);
        builder.CloseElement();
    }

    private void Teiler(RenderTreeBuilder builder)
    {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "epos-katalog-teiler");
        builder.AddAttribute(22, "role", "separator");
        builder.AddAttribute(23, "aria-orientation", "vertical");
        builder.AddAttribute(24, "tabindex", "0");
        builder.AddAttribute(25, "aria-label", PONS.KATALOG_TEILER);
        builder.AddAttribute(26, "title", PONS.KATALOG_TEILER_HINWEIS);
        // A null width drops aria-valuenow rather than writing an empty value.
        builder.AddAttribute(27, "aria-valuenow", (object?)_blattbreite);
        builder.AddAttribute(28, "aria-valuemin", (object)BLATT_MIN);
        builder.AddAttribute(29, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTeilerTaste));
        builder.AddAttribute(30, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiTeilerDoppelklick));
        builder.CloseElement();
    }

    /// <summary>Die gespeicherte Breite des Bearbeitungsblattes einlesen.</summary>
    protected override void OnInitialized()
    {
        if (string.IsNullOrEmpty(Dialogname))
            return; // ohne Namen gibt es kein Merkwort für diesen Dialog

        try
        {
            int gespeichert = WindowsFormsApplication1.Dienste.Einstellungen?.LiesZahl(Schluessel, 0) ?? 0;
            // No frame has been measured yet, so the stored value is only held between 300 and
            // 2000. The real frame limit applies on the next key or drag. A stored 0 or negative
            // value means "nothing saved", and the default stays.
            if (gespeichert > 0)
                _blattbreite = Klemmen(gespeichert, 0);
        }
        catch (Exception) { /* Einstellungen nicht bereit – die Vorgabe bleibt */ }
    }

    /// <summary>Das Bausteil anmelden, sobald seine Trennstelle im Baum steht – einmal.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The module registers only once. If it is first rendered without Blatt, registration
        // waits for the first render that has a divider. The flag is set before the await, so a
        // render during the import does not import a second time.
        if (_angemeldet || Blatt is null)
            return;
        _angemeldet = true;
        try
        {
            _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            _selbst = DotNetObjectReference.Create(this);
            if (_modul is not null)
                await _modul.InvokeVoidAsync("anmelden", _wurzel, _selbst);
        }
        catch (Exception) { /* ohne Bausteil bleibt der Bildschirm, was er ist */ }
    }

    /// <summary>Wo der Rahmen im Bildschirm steht und wie breit er ist – frisch gemessen, weil der
    /// Anwender ihn zwischen zwei Schritten verkleinern kann.</summary>
    private async Task<Teilermasse> MasseAsync()
    {
        try
        {
            if (_modul is not null)
            {
                Teilermasse? gemessen = await _modul.InvokeAsync<Teilermasse>("masse", _wurzel);
                if (gemessen is not null && gemessen.Rahmen > 0)
                    return gemessen;
            }
        }
        catch (Exception) { /* ohne Messung gilt die bekannte Breite */
        }

        // The frame value 0 makes Klemmen fall back to OBERGRENZE_OHNE_MASS. With neither a set
        // nor a measured width, steps start from 440.
        return new(_blattbreite ?? VORGABE_OHNE_MASS, 0);
    }

    /// <summary>Die Pfeiltasten auf der Teilerkante versetzen die Trennstelle um einen Schritt.</summary>
    private async Task BeiTeilerTaste(KeyboardEventArgs e)
    {
        if (e.Key != "ArrowLeft" && e.Key != "ArrowRight")
            return;

        Teilermasse masse = await MasseAsync();
        // The sheet sits to the right of the divider, so moving it left widens the sheet by 16 px
        // and moving it right narrows it.
        int breite = e.Key == "ArrowLeft"
            ? masse.Breite + SCHRITT
            : masse.Breite - SCHRITT;
        Setzen(Klemmen(breite, masse.Rahmen));
    }

    /// <summary>Ein Doppelklick auf die Trennstelle gibt die Vorgabe wieder her und löscht das
    /// gespeicherte Maß dieses Dialogs.</summary>
    private void BeiTeilerDoppelklick(MouseEventArgs e)
    {
        // The default returns on screen even when there is no dialog name and nothing is stored.
        _blattbreite = null;
        if (string.IsNullOrEmpty(Dialogname))
            return;
        try
        {
            WindowsFormsApplication1.Dienste.Einstellungen?.Loesche(Schluessel);
        }
        catch (Exception) { /* das gespeicherte Maß bleibt bestehen */
        }
    }

    /// <summary>Der Ruf aus dem JavaScript-Bausteil, wenn der Anwender die Teilerkante loslässt:
    /// die geklemmte Breite zurückgeben und malen.</summary>
    [JSInvokable]
    public Task<int> TeilerGezogen(int breite, int rahmen)
    {
        Setzen(Klemmen(breite, rahmen));
        StateHasChanged();
        // After Setzen, _blattbreite is always set, so the clamped width goes back to the script
        // so it can snap the divider to it.
        return Task.FromResult(_blattbreite ?? breite);
    }

    /// <summary>Die Breite festhalten und für diesen Dialog speichern.</summary>
    private void Setzen(int breite)
    {
        _blattbreite = breite;
        if (string.IsNullOrEmpty(Dialogname))
            return;
        try
        {
            // A failed write keeps the width in memory only.
            WindowsFormsApplication1.Dienste.Einstellungen?.SchreibZahl(Schluessel, breite);
        }
        catch (Exception) { /* Speicher voll oder Schreiben nicht erlaubt – das Maß gilt bis zum Schließen */
        }
    }

    /// <summary>Das Bausteil abmelden und die Verweise freigeben.</summary>
    public async ValueTask DisposeAsync()
    {
        if (_modul is not null)
        {
            try
            {
                await _modul.InvokeVoidAsync("abmelden", _wurzel);
                await _modul.DisposeAsync();
            }
            catch (Exception) { /* die Verbindung zum Bildschirm ist schon getrennt */ }
        }
        // The reference is released after deregistration, so the script has no callback left into
        // this instance. It is also released when the module never loaded.
        _selbst?.Dispose();
    }

    /// <summary>Die Breite des Blattes und die Breite des Rahmens, in dem der Teiler sitzt.</summary>
    public sealed record Teilermasse(int Breite, int Rahmen);
}
