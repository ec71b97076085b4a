using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Zweigeteilte Fläche mit einer verschiebbaren Grenze.
/// </summary>
/// <remarks>
/// Oben steht ein fester Teil, unten ein Teil, dessen Höhe über die Trennlinie eingestellt
/// und unter dem Dialognamen gemerkt wird.
/// </remarks>
public class Teilbereich : ComponentBase, IAsyncDisposable
{
   /// <summary>Das Schlüsselwort, unter dem die Stelle der Trennlinie eines Dialogs gemerkt wird.</summary>
   public const string SCHLUESSEL_PRAEFIX = "Teilbereich.Trenner.";

   /// <summary>Die Schrittweite im Wert über die Tastatur.</summary>
   public const int ZEILE = 53;

   /// <summary>
   /// Die Vorgabe der Mindesthöhe des unteren Teils in Pixeln.
   /// </summary>
   public const int MINDESTHOEHE_UNTEN = 96;

   /// <summary>Das JavaScript-Modul für das Ziehen mit der Maus.</summary>
   public const string MODUL = "./_content/EPOS.UI/epos-trennlinie.js";

   /// <summary>Der obere Teil.</summary>
   [Parameter] public RenderFragment? Oben { get; set; }

   /// <summary>Der untere Teil.</summary>
   [Parameter] public RenderFragment? Unten { get; set; }

   /// <summary>Der Inhalt zwischen der Trennlinie und dem unteren Teil.</summary>
   [Parameter] public RenderFragment? Zwischen { get; set; }

   [Inject] private IJSRuntime Js { get; set; } = default!;

   /// <summary>Die <c>class</c> des oberen Teils — vorgabemäßig <c>epos-fuellbereich</c>.</summary>
   [Parameter] public string ObenKlasse { get; set; } = "epos-fuellbereich";

   /// <summary>Die <c>class</c> des unteren Teils — vorgabemäßig <c>epos-fuellbereich-neben</c>.</summary>
   [Parameter] public string UntenKlasse { get; set; } = "epos-fuellbereich-neben";

   /// <summary>Die Mindesthöhe des unteren Teils in Pixeln.</summary>
   [Parameter] public int MindesthoeheUnten { get; set; } = MINDESTHOEHE_UNTEN;

   /// <summary>Der Name des Dialogs — Kenner des gemerkten Trennerstands (<c>Teilbereich.Trenner.{Dialogname}</c>).</summary>
   [Parameter] public string? Dialogname { get; set; }

   private int _hoehe;
   private Trennlinie? _trennlinie;
   private ElementReference _unten;
   private IJSObjectReference? _modul;
   private DotNetObjectReference<Teilbereich>? _selbst;
   private bool _angemeldet;

   /// <summary>Die Höhe des unteren Teils — derzeit eingestellt (gezogen/gemerkt) oder 0.</summary>
   public int Hoehe => _hoehe;

   /// <summary>
   /// Only a positive height is written as CSS variables; at 0 no style attribute is rendered, so
   /// the class alone decides the height.
   /// </summary>
   private string? Untenstil => _hoehe > 0
      ? FormattableString.Invariant($"--epos-teilbereich-hoehe: {_hoehe}px; --epos-teilbereich-min: {MindesthoeheUnten}px")
      : null;

   /// <summary>
   /// Liest die zuletzt gezogene Höhe, gemerkt unter <c>Teilbereich.Trenner.{Dialogname}</c>.
   /// </summary>
   protected override void OnInitialized()
   {
      // Without a dialog name there is no key, so the height stays 0 and the lower part keeps its
      // stylesheet height.
      if (string.IsNullOrEmpty(Dialogname)) return;
      // A stored value of 0 or below yields 0; anything else is clamped to
      // MindesthoeheUnten..2000, e.g. 40 with the default minimum becomes 96.
      _hoehe = Trennlinie.Gemerkt(SCHLUESSEL_PRAEFIX + Dialogname, 0, MindesthoeheUnten, 2000);
   }

   /// <summary>Der obere Teil, die Trennlinie und der untere Teil.</summary>
   protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
   {
      builder.OpenElement(0, "div"); builder.AddAttribute(1, "class", ObenKlasse);
      builder.AddContent(2, Oben); builder.CloseElement();
      builder.AddMarkupContent(3, "\r\n");
      builder.OpenComponent<Trennlinie>(4);
      // The height belongs to the lower part, so ArrowUp makes it larger and Home jumps to the
      // maximum.
      builder.AddComponentParameter(5, "HoeheUnten", (object?)true);
      builder.AddComponentParameter(6, "Min", (object?)MindesthoeheUnten);
      // Default 0 means a double-click falls back to the unset height, i.e. no inline style.
      builder.AddComponentParameter(7, "Vorgabe", (object?)0);
      builder.AddComponentParameter(8, "Schritt", (object?)ZEILE);
      // Passing null when there is no dialog name keeps the divider from reading or writing a
      // setting.
      builder.AddComponentParameter(9, "Schluessel", (object?)(string.IsNullOrEmpty(Dialogname) ? null : SCHLUESSEL_PRAEFIX + Dialogname));
      builder.AddComponentParameter(10, "Masse", (object?)(Func<Task<Trennlinie.Trennermasse?>>?)MasseAsync);
      builder.AddComponentParameter(11, "Hoehe", (object?)_hoehe);
      // The divider only reports the new height; this component holds it and feeds it back as
      // Hoehe on the next render.
      builder.AddComponentParameter(12, "HoeheChanged", (object?)EventCallback.Factory.Create<int>(this, (System.Action<int>)(__value => _hoehe = __value)));
      builder.AddComponentReferenceCapture(13, (object __value) => { _trennlinie = (Trennlinie)__value; });
      builder.CloseComponent();
      builder.AddMarkupContent(14, "\r\n");
      builder.AddContent(15, Zwischen);
      builder.AddMarkupContent(16, "\r\n");
      builder.OpenElement(17, "div"); builder.AddAttribute(18, "class", UntenKlasse + " epos-teilbereich-unten"); builder.AddAttribute(19, "style", Untenstil); builder.AddAttribute(20, "data-min", (object)MindesthoeheUnten);
      builder.AddElementReferenceCapture(21, __value => _unten = __value);
      builder.AddContent(22, Unten); builder.CloseElement();
   }

   /// <summary>Lädt nach dem ersten Rendern das Modul und meldet den unteren Teil zum Ziehen an.</summary>
   protected override async Task OnAfterRenderAsync(bool firstRender)
   {
      // The flag is set before the first await, so a second render that arrives during the import
      // does not register a second time.
      if (_angemeldet) return;
      _angemeldet = true;
      try
      {
         // Any failure here leaves _modul null or unregistered; keyboard steps then fall back to
         // the divider's own parameters.
         _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
         _selbst = DotNetObjectReference.Create(this);
         if (_modul is not null) await _modul.InvokeVoidAsync("anmelden", _unten, _selbst);
      }
      catch (Exception) { }
   }

   /// <summary>Die Maße des unteren Teils — gemessen über das Modul, ohne Modul keine.</summary>
   private async Task<Trennlinie.Trennermasse?> MasseAsync()
   {
      if (_modul is null) return null;
      // The module measures the live element, so keyboard steps start from the height actually
      // shown, even when no height is stored.
      return await _modul.InvokeAsync<Trennlinie.Trennermasse>("masse", _unten);
   }

   /// <summary>
   /// Rückruf des Moduls (<c>epos-trennlinie.js</c>) beim Ziehen mit der Maus — die gezogene Höhe kommt direkt.
   /// </summary>
   [JSInvokable] public async Task Gezogen(int hoehe)
   {
      // Clamping and storing happen in the divider; the explicit re-render is needed because this
      // call comes from JavaScript, not from a Blazor event.
      if (_trennlinie is not null) await _trennlinie.GezogenAsync(hoehe);
      StateHasChanged();
   }

   /// <summary>Abmelden und freigeben.</summary>
   public async ValueTask DisposeAsync()
   {
      if (_modul is not null)
      {
         // Deregistering comes before disposing the module, because the module reference cannot be
         // called after disposal.
         try { await _modul.InvokeVoidAsync("abmelden", _unten); await _modul.DisposeAsync(); }
         catch (Exception) { }
      }
      // Released after the module, so no callback from JavaScript can reach a disposed reference
      // during deregistration.
      _selbst?.Dispose();
   }
}
