/*
 * Draws a Blazor card that shows the timetables of the generators on the plant page. The render
 * pass first writes a fixed header. It then picks exactly one body: a quiet line when there is no
 * data, the error text, or the empty list, or else the table. The table has one row per entry of
 * Daten.Erzeuger, and the AnlageFahrplanTexte helpers format its cells. Only when ErzeugerOeffnen
 * is set does an action column appear. A button there hands the row's Art to that callback, and
 * any non-empty string it returns is passed on to Gesperrt.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Karte mit den Fahrplänen der Erzeuger auf der Anlagen-Seite; aus ihr heraus lässt sich die Zeitsteuerung
/// des einzelnen Erzeugers öffnen.
/// </summary>
public class AnlageFahrplanKarte : ComponentBase
{
   /// <summary>
   /// When this is null the card shows only the no-data line. A non-empty Fehler takes precedence
   /// over the generator list, which is then not shown at all.
   /// </summary>
   [Parameter] public FahrplanKarteDaten Daten { get; set; }

   /// <summary>
   /// Öffnet den Zeitsteuerungs-Dialog zu einem Erzeuger; ein zurückgegebener Text geht an <see cref="Gesperrt"/>.
   /// </summary>
   [Parameter] public System.Func<string, string> ErzeugerOeffnen { get; set; }

   /// <summary>
   /// This is only invoked when it has a delegate and ErzeugerOeffnen returned a non-empty string,
   /// so an empty or null result is silently dropped.
   /// </summary>
   [Parameter] public EventCallback<string> Gesperrt { get; set; }

   /// <summary>
   /// The sequence numbers are fixed per source position. Each helper gets a base number and uses a
   /// block above it, so gaps are left on purpose: every Leisezeile call takes four numbers (13–16,
   /// 17–20, 21–24), and Tafel starts at 25.
   /// </summary>
   protected override void BuildRenderTree(RenderTreeBuilder builder)
   {
      builder.OpenElement(0, "section");
      builder.AddAttribute(1, "class", "pellabex-gbb-anl-fahrplan");
      builder.AddAttribute(2, "data-pruefanker", "anlage.fahrplan");
      builder.AddAttribute(3, "aria-label", MyResource.Resource.GBB_ANL_FPL_TITEL);

      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "pellabex-gbb-anl-kopplung-kopf");
      builder.OpenElement(6, "h3");
      builder.AddAttribute(7, "class", "pellabex-gbb-anl-kopplung-titel");
      builder.AddContent(8, MyResource.Resource.GBB_ANL_FPL_TITEL);
      builder.CloseElement();
      builder.AddMarkupContent(9, "\r\n        ");
      builder.OpenElement(10, "span");
      builder.AddAttribute(11, "class", "pellabex-leisezeile pellabex-gbb-anl-kopplung-leise");
      builder.AddContent(12, MyResource.Resource.GBB_ANL_FPL_LEISE);
      builder.CloseElement();
      builder.CloseElement();

      // The checks run in this order, so a null Daten is handled before Fehler or Erzeuger are
      // read, and an error hides even a filled list.
      if (Daten is null)
         Leisezeile(builder, 13, "anlage.fahrplan.ohnedaten", MyResource.Resource.GBB_ANL_FPL_OHNE_DATEN);
      else if (!string.IsNullOrEmpty(Daten.Fehler))
         Leisezeile(builder, 17, "anlage.fahrplan.fehler", Daten.Fehler);
      else if (Daten.Erzeuger.Count == 0)
         Leisezeile(builder, 21, "anlage.fahrplan.ohneerzeuger", MyResource.Resource.GBB_ANL_FPL_OHNE_ERZEUGER);
      else
         Tafel(builder);

      builder.CloseElement();
   }

   /// <summary>
   /// This uses the sequence numbers folge to folge+3, so callers must leave at least four free
   /// numbers before their next call.
   /// </summary>
   private static void Leisezeile(RenderTreeBuilder builder, int folge, string anker, string text)
   {
      builder.OpenElement(folge, "p");
      builder.AddAttribute(folge + 1, "class", "pellabex-leisezeile pellabex-gbb-anl-fahrplan-zeile");
      builder.AddAttribute(folge + 2, "data-pruefanker", anker);
      builder.AddContent(folge + 3, text);
      builder.CloseElement();
   }

   /// <summary>
   /// This uses folge to folge+2, which is why each header call in Tafel is followed by markup at
   /// base+3, for example 36 then 39.
   /// </summary>
   private static void Spaltenkopf(RenderTreeBuilder builder, int folge, string text)
   {
      builder.OpenElement(folge, "th");
      builder.AddAttribute(folge + 1, "scope", "col");
      builder.AddContent(folge + 2, text);
      builder.CloseElement();
   }

   /// <summary>
   /// This uses only folge and folge+1. Cells start at 75, 78 and so on, and the spacing markup
   /// takes base+2.
   /// </summary>
   private static void Zelle(RenderTreeBuilder builder, int folge, string text)
   {
      builder.OpenElement(folge, "td");
      builder.AddContent(folge + 1, text);
      builder.CloseElement();
   }

   private void Tafel(RenderTreeBuilder builder)
   {
      const string kopfAbstand = "\r\n                        ";
      const string zeilenAbstand = "\r\n                            ";

      // The note is written in addition to the table, not instead of it, so rows still appear when
      // no generator carries a timetable.
      if (!Daten.IrgendeinFahrplan)
      {
         builder.OpenElement(25, "p");
         builder.AddAttribute(26, "class", "pellabex-gbb-anl-fahrplan-info");
         builder.AddAttribute(27, "role", "note");
         builder.AddAttribute(28, "data-pruefanker", "anlage.fahrplan.keiner");
         builder.AddContent(29, MyResource.Resource.GBB_ANL_FPL_KEINER);
         builder.CloseElement();
      }

      builder.OpenElement(30, "div");
      builder.AddAttribute(31, "class", "pellabex-gbb-anl-fahrplan-rahmen");
      builder.OpenElement(32, "table");
      builder.AddAttribute(33, "class", "pellabex-gbb-anl-fahrplan-tafel");

      builder.OpenElement(34, "thead");
      builder.OpenElement(35, "tr");
      Spaltenkopf(builder, 36, MyResource.Resource.GBB_ANL_FPL_SP_ERZEUGER);
      builder.AddMarkupContent(39, kopfAbstand);
      Spaltenkopf(builder, 40, MyResource.Resource.GBB_ANL_FPL_SP_SPERRE);
      builder.AddMarkupContent(43, kopfAbstand);
      Spaltenkopf(builder, 44, MyResource.Resource.GBB_ANL_FPL_SP_WOCHE);
      builder.AddMarkupContent(47, kopfAbstand);
      Spaltenkopf(builder, 48, MyResource.Resource.GBB_ANL_FPL_SP_ZEITPROGRAMM);
      builder.AddMarkupContent(51, kopfAbstand);
      Spaltenkopf(builder, 52, MyResource.Resource.GBB_ANL_FPL_SP_VORLAUF);
      builder.AddMarkupContent(55, kopfAbstand);
      Spaltenkopf(builder, 56, MyResource.Resource.GBB_ANL_FPL_SP_ABSCHALT);
      // This header exists only with the callback. The matching body cell is also conditional, so
      // the header and row column counts stay equal.
      if (ErzeugerOeffnen != null)
         Spaltenkopf(builder, 59, MyResource.Resource.GBB_ANL_FPL_SP_AKTION);
      builder.CloseElement();
      builder.CloseElement();

      builder.AddMarkupContent(62, "\r\n                ");
      builder.OpenElement(63, "tbody");
      foreach (FahrplanErzeugerZeile zeile in Daten.Erzeuger)
      {
         builder.OpenElement(64, "tr");
         builder.AddAttribute(65, "data-anlage", zeile.IdAnlage);
         builder.AddAttribute(66, "data-fahrplan", zeile.TraegtFahrplan ? "1" : "0");
         builder.AddAttribute(67, "data-kaelteseite", zeile.Kaelteseite ? "1" : "0");
         // The key joins the plant id with the side, so the heating and cooling rows of one plant
         // stay apart; id 7 on the cooling side gives "7k", on the heating side "7h". Two rows
         // with the same plant and side would share a key.
         builder.SetKey(zeile.IdAnlage.ToString() + (zeile.Kaelteseite ? "k" : "h"));

         builder.OpenElement(68, "td");
         builder.AddContent(69, zeile.Bezeichner);
         if (zeile.Kaelteseite)
         {
            builder.OpenElement(70, "span");
            builder.AddAttribute(71, "class", "pellabex-leisezeile");
            builder.AddMarkupContent(72, " · ");
            builder.AddContent(73, MyResource.Resource.GBB_ANL_FPL_KAELTE);
            builder.CloseElement();
         }
         builder.CloseElement();

         builder.AddMarkupContent(74, zeilenAbstand);
         Zelle(builder, 75, AnlageFahrplanTexte.Sperrfenster(zeile));
         builder.AddMarkupContent(77, zeilenAbstand);
         Zelle(builder, 78, AnlageFahrplanTexte.Wochenstunden(zeile));
         builder.AddMarkupContent(80, zeilenAbstand);
         Zelle(builder, 81, AnlageFahrplanTexte.Zeitprogramm(zeile));
         builder.AddMarkupContent(83, zeilenAbstand);
         Zelle(builder, 84, AnlageFahrplanTexte.Temperatur(zeile.VorlaufMaxC));
         builder.AddMarkupContent(86, zeilenAbstand);
         Zelle(builder, 87, AnlageFahrplanTexte.Temperatur(zeile.AbschaltpunktC));

         if (ErzeugerOeffnen != null)
         {
            builder.OpenElement(89, "td");
            // Art is copied into a local so the click lambda captures this row's value. When Art
            // is null, the cell stays empty with no button.
            string art = zeile.Art;
            if (art != null)
            {
               builder.OpenElement(90, "button");
               builder.AddAttribute(91, "type", "button");
               builder.AddAttribute(92, "class", "pellabex-knopf pellabex-gbb-anl-fahrplan-oeffnen");
               builder.AddAttribute(93, "data-art", art);
               builder.AddAttribute(94, "title", MyResource.Resource.GBB_ANL_FPL_KNOPF_TIPP);
               // Because the callback is created with this as receiver, the component re-renders
               // after the handler completes.
               builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffnen(art)));
               builder.AddContent(96, MyResource.Resource.GBB_ANL_FPL_KNOPF);
               builder.CloseElement();
            }
            builder.CloseElement();
         }
         builder.CloseElement();
      }
      builder.CloseElement();

      builder.CloseElement();
      builder.CloseElement();
   }

   /// <summary>
   /// The null check repeats the one from rendering because the parameter may have been cleared
   /// after the button was drawn. The callback itself runs synchronously, and only the forwarding
   /// is awaited.
   /// </summary>
   private async Task Oeffnen(string art)
   {
      if (ErzeugerOeffnen == null) return;
      string ergebnis = ErzeugerOeffnen(art);
      if (!string.IsNullOrEmpty(ergebnis) && Gesperrt.HasDelegate) await Gesperrt.InvokeAsync(ergebnis);
   }
}
