using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Einblenden einer modalen Überlagerung.
/// </summary>
/// <remarks>
/// Ein Klick auf den Hintergrund schließt nur bei <see cref="SchliessenBeiHintergrund"/>; vorgabemäßig ist das ausgeschaltet.
/// </remarks>
public class Ueberlagerung : ComponentBase
{
   private ElementReference _wurzel;
   private bool _warOffen;
   private bool _fokusNoetig;

   /// <summary>Ob die Überlagerung eingeblendet ist.</summary>
   [Parameter] public bool Offen { get; set; }

   /// <summary>Der Ruf beim Schließen (zwei-Wege-Binding via <c>@bind-Offen</c> möglich).</summary>
   [Parameter] public EventCallback<bool> OffenChanged { get; set; }

   /// <summary>Der Überlagerungsinhalt.</summary>
   [Parameter] public RenderFragment? KindInhalt { get; set; }

   /// <summary>Die Titelzeile im Kopf.</summary>
   [Parameter] public string Titel { get; set; } = "";

   /// <summary>Eine zusätzliche CSS-Klasse am Überlagerungsfenster.</summary>
   [Parameter] public string Zusatzklasse { get; set; } = "";

   /// <summary>Ob sich die Überlagerung über das Schließkreuz schließen lässt.</summary>
   [Parameter] public bool Schliessbar { get; set; } = true;

   /// <summary>Der Hilfstext des Schließkreuzes.</summary>
   [Parameter] public string SchliessenText { get; set; } = Text("SCHLIESSKREUZ_TOOLTIP", "Schließen");

   /// <summary>Der Ruf nach dem Schließen.</summary>
   [Parameter] public EventCallback Geschlossen { get; set; }

   /// <summary>Der Ruf nach dem Öffnen.</summary>
   [Parameter] public EventCallback Geoeffnet { get; set; }

   /// <summary>Der Inhalt der Kopfzeile vor dem Schließkreuz.</summary>
   [Parameter] public RenderFragment? Kopfaktionen { get; set; }

   /// <summary>Der Zusatz hinter der Überschrift.</summary>
   [Parameter] public RenderFragment? Kopfnachsatz { get; set; }

   /// <summary>Der Zusatz vor der Überschrift.</summary>
   [Parameter] public RenderFragment? Kopfzusatz { get; set; }

   /// <summary>Ob die Kopfzeile ganz entfällt.</summary>
   [Parameter] public bool KopfAusblenden { get; set; }

   /// <summary>Ob ein Klick auf den Hintergrund die Überlagerung schließt.</summary>
   [Parameter] public bool SchliessenBeiHintergrund { get; set; }

   private readonly Blattstapel _blaetter = new();

   /// <summary>Ob über dieser Überlagerung ein Blatt offen ist.</summary>
   public bool BlattOffen => _blaetter.BlattOffen;

   /// <summary>Hintergrund, Fokusfallen, Fenster mit Kopfzeile und Inhalt.</summary>
   protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
   {
      // When closed nothing is rendered, so the element references and the sheet content below do
      // not exist.
      if (!Offen) return;

      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "epos-ueberlagerung-hintergrund");
      // The background is a sibling of the window, not a parent, so clicks inside the window never
      // reach this handler.
      builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiHintergrund));
      builder.CloseElement();
      builder.AddMarkupContent(3, "\r\n    ");
      // A focus trap before the window, outside it: Tab from the window goes on to the first field,
      // and tabbing backwards from there lands here and is sent to the window, so focus does not
      // leave the dialog.
      builder.OpenElement(13, "span");
      builder.AddAttribute(14, "class", "epos-fokusfalle");
      builder.AddAttribute(15, "tabindex", "0");
      builder.AddAttribute(16, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, ZurWurzel));
      builder.CloseElement();
      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "epos-ueberlagerung " + Zusatzklasse);
      builder.AddAttribute(6, "role", "dialog");
      builder.AddAttribute(7, "aria-modal", "true");
      builder.AddAttribute(8, "aria-label", Titel);
      builder.AddAttribute(9, "tabindex", "-1");
      builder.AddAttribute(10, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
      // Stopping propagation keeps Escape and other keys in the overlay from triggering handlers
      // of the page underneath.
      builder.AddEventStopPropagationAttribute(11, "onkeydown", true);
      builder.AddElementReferenceCapture(12, __value => _wurzel = __value);

      // The header appears only when there is something to show, a title or the close cross; the
      // header slots alone do not produce it.
      if (!KopfAusblenden && (!string.IsNullOrEmpty(Titel) || Schliessbar))
      {
         builder.OpenElement(17, "div");
         builder.AddAttribute(18, "class", "epos-ueberlagerung-kopf");
         if (Kopfzusatz is not null)
         {
            builder.OpenElement(19, "span");
            builder.AddAttribute(20, "class", "epos-ueberlagerung-kopfzusatz");
            builder.AddContent(21, Kopfzusatz);
            builder.CloseElement();
         }
         builder.OpenElement(22, "h2");
         builder.AddAttribute(23, "class", "epos-ueberlagerung-titel");
         builder.AddContent(24, Titel);
         builder.CloseElement();
         if (Kopfnachsatz is not null)
         {
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "epos-ueberlagerung-kopfnachsatz");
            builder.AddContent(27, Kopfnachsatz);
            builder.CloseElement();
         }
         if (Kopfaktionen is not null)
         {
            builder.OpenElement(28, "span");
            builder.AddAttribute(29, "class", "epos-ueberlagerung-kopfaktionen");
            builder.AddContent(30, Kopfaktionen);
            builder.CloseElement();
         }
         if (Schliessbar)
         {
            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "class", "epos-knopf epos-ueberlagerung-zu");
            builder.AddAttribute(34, "title", SchliessenText);
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            builder.AddMarkupContent(36, "✕");
            builder.CloseElement();
         }
         builder.CloseElement();
      }

      builder.OpenElement(37, "div");
      builder.AddAttribute(38, "class", "epos-ueberlagerung-inhalt");
      builder.OpenComponent<CascadingValue<Blattstapel>>(39);
      builder.AddComponentParameter(40, "Value", _blaetter);
      // IsFixed is fine because the same stack instance lives for the whole component, so children
      // need not be told about changes.
      builder.AddComponentParameter(41, "IsFixed", true);
      builder.AddComponentParameter(42, "ChildContent", (RenderFragment)(inhalt => inhalt.AddContent(43, KindInhalt)));
      builder.CloseComponent();
      builder.CloseElement();
      builder.AddMarkupContent(44, "\r\n\r\n        ");

      // The closing focus trap catches forward tabbing past the last field and likewise returns
      // focus to the window.
      builder.OpenElement(45, "span");
      builder.AddAttribute(46, "class", "epos-fokusfalle");
      builder.AddAttribute(47, "tabindex", "0");
      builder.AddAttribute(48, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, ZurWurzel));
      builder.CloseElement();

      builder.CloseElement();
   }

   /// <summary>Beim Übergang von geschlossen nach offen wird der Fokus nach dem Rendern gesetzt.</summary>
   protected override void OnParametersSet()
   {
      // Only the closed-to-open transition requests focus; parameter updates while open do not
      // move focus away from the user.
      if (Offen && !_warOffen) _fokusNoetig = true;
      _warOffen = Offen;
   }

   /// <summary>Setzt nach dem Öffnen den Fokus auf das Fenster und meldet das Öffnen.</summary>
   protected override async Task OnAfterRenderAsync(bool firstRender)
   {
      // Checking Offen again covers a close that came in before this render, when the window
      // element no longer exists.
      if (!_fokusNoetig || !Offen) return;
      _fokusNoetig = false;
      // Focus comes before the open notice, so a handler of Geoeffnet can move focus to a field of
      // its own.
      await _wurzel.FocusAsync(true);
      await Geoeffnet.InvokeAsync();
   }

   /// <summary>Holt den Fokus aus einer Fokusfalle zurück auf das Fenster.</summary>
   private async Task ZurWurzel() => await _wurzel.FocusAsync(true);

   /// <summary>Ein Klick auf den Hintergrund darf nur bei <c>SchliessenBeiHintergrund</c> schließen.</summary>
   private Task BeiHintergrund() => SchliessenBeiHintergrund ? BeiSchliessen() : Task.CompletedTask;

   /// <summary>
   /// Ist ein Blatt offen, geht nur dieses zum vorigen zurück, sonst schließt die Überlagerung.
   /// </summary>
   private async Task BeiSchliessen()
   {
      // A sheet opened on top consumes the close request; Escape, the cross and the background
      // click all step back one sheet first.
      if (await _blaetter.ZurueckZumVorigen()) return;
      // Without a bound callback Offen stays unchanged here; the parent must then close it itself
      // through Geschlossen.
      if (OffenChanged.HasDelegate) await OffenChanged.InvokeAsync(false);
      await Geschlossen.InvokeAsync();
   }

   /// <summary>Die Esc-Taste schließt wie das Schließkreuz.</summary>
   private Task BeiTaste(KeyboardEventArgs e)
      => e.Key == "Escape" ? BeiSchliessen() : Task.CompletedTask;

   /// <summary>Die Zeichenkette aus den Ressourcen; fehlt sie, gilt der Rückfall.</summary>
   private static string Text(string schluessel, string rueckfall)
   {
      // A failing resource lookup gives the fallback text too, so the parameter default never
      // throws while the component is created.
      try { return WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel) ?? rueckfall; }
      catch (Exception) { return rueckfall; }
   }
}
