using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine waagerechte, verschiebbare Trennlinie.
/// </summary>
/// <remarks>
/// Die Schieberichtung richtet sich an <see cref="HoeheUnten"/> aus: ist die Höhe die der unteren Fläche,
/// macht die Pfeiltaste nach oben sie größer, sonst kleiner.
/// Die Höhe des Bereichs trägt der Vaterbaustein; die Trennlinie meldet nur die neue Höhe.
/// </remarks>
public class Trennlinie : ComponentBase
{
   /// <summary>
   /// Die Obergrenze, wenn weder ein Messergebnis noch eine andere Obergrenze vorliegt.
   /// </summary>
   public const int OBERGRENZE_OHNE_MASS = 2000;

   /// <summary>Die Höhe der getrennten Seite in Pixeln.</summary>
   [Parameter] public int Hoehe { get; set; }

   /// <summary>Der Ruf bei einer neuen Höhe (zwei-Wege-Binding via <c>@bind-Hoehe</c> möglich).</summary>
   [Parameter] public EventCallback<int> HoeheChanged { get; set; }

   /// <summary>Die Untergrenze in Pixeln.</summary>
   [Parameter] public int Min { get; set; }

   /// <summary>Die Obergrenze in Pixeln — vorgabemäßig 2000.</summary>
   [Parameter] public int Max { get; set; } = OBERGRENZE_OHNE_MASS;

   /// <summary>Der Höhenwert beim Doppelklick.</summary>
   [Parameter] public int Vorgabe { get; set; }

   /// <summary>Die Höhe ist die der unteren Fläche.</summary>
   [Parameter] public bool HoeheUnten { get; set; }

   /// <summary>Die <c>class</c>-Zeichenkette — vorgabemäßig <c>epos-trennlinie</c>.</summary>
   [Parameter] public string Klasse { get; set; } = "epos-trennlinie";

   /// <summary>Die Schrittweite im Wert über die Tastatur — vorgabemäßig 53.</summary>
   [Parameter] public int Schritt { get; set; } = 53;

   /// <summary>Die Bezeichnung für Leser und Hilfsdienste.</summary>
   [Parameter] public string Bezeichnung { get; set; } = MyResource.Resource.TRENNLINIE;

   /// <summary>Der Hinweistext der Linie.</summary>
   [Parameter] public string Hinweis { get; set; } = MyResource.Resource.TRENNLINIE_HINWEIS;

   /// <summary>Der Schlüssel, unter dem die Höhe in den Einstellungen gemerkt wird.</summary>
   [Parameter] public string? Schluessel { get; set; }

   /// <summary>
   /// Liefert die gemessenen Maße der Seite, wenn die Höhe über die Tastatur verändert wird.
   /// </summary>
   [Parameter] public Func<Task<Trennermasse?>>? Masse { get; set; }

   /// <summary>Die Linie als Trenner mit Tastatur- und Doppelklickbedienung.</summary>
   protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
   {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", Klasse);
      builder.AddAttribute(2, "role", "separator");
      builder.AddAttribute(3, "aria-orientation", "horizontal");
      builder.AddAttribute(4, "tabindex", "0");
      builder.AddAttribute(5, "aria-label", Bezeichnung);
      builder.AddAttribute(6, "title", Hinweis);
      // A height of 0 means "not set" and leaves out aria-valuenow instead of reporting 0.
      builder.AddAttribute(7, "aria-valuenow", (object?)(Hoehe > 0 ? Hoehe : (int?)null));
      builder.AddAttribute(8, "aria-valuemin", (object)Min);
      builder.AddAttribute(9, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
      builder.AddAttribute(10, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiDoppelklick));
      builder.CloseElement();
   }

   /// <summary>Die gemerkte Höhe aus den Einstellungen, begrenzt auf Unter- und Obergrenze; sonst die Vorgabe.</summary>
   public static int Gemerkt(string schluessel, int vorgabe, int min, int max)
   {
      if (string.IsNullOrEmpty(schluessel)) return vorgabe;
      // Values of 0 or below count as "not stored" and give the default; a missing settings
      // service or a read error does the same.
      try { int gemerkt = WindowsFormsApplication1.Dienste.Einstellungen?.LiesZahl(schluessel, 0) ?? 0; return gemerkt > 0 ? Math.Clamp(gemerkt, min, max) : vorgabe; }
      catch (Exception) { return vorgabe; }
   }

   /// <summary>Anwenden einer gezogenen Höhe.</summary>
   public Task GezogenAsync(int hoehe)
      => SetzenAsync(Math.Clamp(hoehe, Min, Math.Max(Min, Max)));

   /// <summary>Den Maße-Rückruf messen, hilfsweise die Parameter.</summary>
   private async Task<Trennermasse> MessenAsync()
   {
      try
      {
         if (Masse is not null)
         {
            Trennermasse? gemessen = await Masse();
            // A measurement with a maximum of 0 or less is treated as unusable; the measured
            // minimum is never allowed below the Min parameter, e.g. measured 50 with Min 96 gives
            // 96.
            if (gemessen is not null && gemessen.Max > 0) return gemessen with { Min = Math.Max(gemessen.Min, Min) };
         }
      }
      catch (Exception) { }
      // Fallback: the current bound height with the parameter limits, so without measuring, steps
      // start from Hoehe.
      return new Trennermasse(Hoehe, Min, Max);
   }

   /// <summary>
   /// Pfeiltasten verschieben um eine Schrittweite, <c>Pos1</c> und <c>Ende</c> springen an die Grenzen.
   /// </summary>
   private async Task BeiTaste(KeyboardEventArgs e)
   {
      switch (e.Key)
      {
         case "ArrowUp": case "ArrowDown": case "Home": case "End":
            Trennermasse werte = await MessenAsync();
            // With HoeheUnten, ArrowUp subtracts -Schritt, so 300 becomes 353 with the default
            // step of 53.
            int richtung = HoeheUnten ? -1 : 1;   // bei HoeheUnten nach oben = größer
            int hoehe = e.Key switch
            {
               "ArrowUp" => werte.Hoehe - richtung * Schritt,
               "ArrowDown" => werte.Hoehe + richtung * Schritt,
               "Home" => HoeheUnten ? werte.Max : werte.Min,
               _ => HoeheUnten ? werte.Min : werte.Max,
            };
            // Math.Max keeps the upper limit from dropping below the lower one, so Clamp never
            // throws when a measured maximum is smaller than Min.
            await SetzenAsync(Math.Clamp(hoehe, werte.Min, Math.Max(werte.Min, werte.Max)));
            break;
      }
   }

   /// <summary>
   /// Doppelklick = Vorgabe; die gemerkte Höhe wird gelöscht.
   /// </summary>
   private async Task BeiDoppelklick(MouseEventArgs e)
   {
      // The default is reported even when no key is set; the parent decides how to show it.
      if (HoeheChanged.HasDelegate) await HoeheChanged.InvokeAsync(Vorgabe);
      if (string.IsNullOrEmpty(Schluessel)) return;
      // Deleting instead of storing the default means the next Gemerkt call returns its own
      // default.
      try { IEinstellungen? einstellungen = WindowsFormsApplication1.Dienste.Einstellungen; if (einstellungen is not null) einstellungen.Loesche(Schluessel); }
      catch (Exception) { }
   }

   /// <summary>
   /// Höhe anwenden — in den Einstellungen merken, dann an den Vaterbaustein melden.
   /// </summary>
   private async Task SetzenAsync(int hoehe)
   {
      if (!string.IsNullOrEmpty(Schluessel))
      {
         // Stored before the report, so the setting already holds the value when the parent
         // re-renders; a failure here still lets the height apply.
         try { IEinstellungen? einstellungen = WindowsFormsApplication1.Dienste.Einstellungen; if (einstellungen is not null) einstellungen.SchreibZahl(Schluessel, hoehe); }
         catch (Exception) { }
      }

      if (HoeheChanged.HasDelegate) await HoeheChanged.InvokeAsync(hoehe);
   }

   /// <summary>Die Abmessungen einer Seite — gemessen oder aus den Parametern.</summary>
   public sealed record Trennermasse(int Hoehe, int Min, int Max);
}
