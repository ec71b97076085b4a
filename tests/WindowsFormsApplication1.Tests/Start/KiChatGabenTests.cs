using System.Reflection;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Hilfe;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Hilfe-Assistent aus dem Gebäudetypkatalog, wie die Wurzel ihn öffnet: zwei Fragen nacheinander
/// (das Eingabefeld ist nach jeder Frage leer), die Einwilligung in die Feldwerte über die Rückfrage der
/// Wurzel — ein Nein schickt keine Feldwerte, ein Ja die der Maske, aus der der Assistent kam.
/// </summary>
[Collection("Datenbank")]
public class KiChatGabenTests
{
    private static void Knopf(IRenderedComponent<AppWurzel> wurzel, string text) =>
        wurzel.FindAll("button").First(b => b.TextContent.Trim() == text).Click();

    private static void Fragen(IRenderedComponent<AppWurzel> wurzel, string frage)
    {
        wurzel.Find(".epos-kichat-eingabe textarea").Input(frage);
        Knopf(wurzel, "KI_CHAT_BTN_FRAGEN");
        wurzel.WaitForAssertion(() => Assert.Contains(frage, wurzel.Find(".epos-kichat").TextContent));
        Assert.Equal("", wurzel.Find(".epos-kichat-eingabe textarea").GetAttribute("value"));
    }

    [Fact]
    public void Zwei_Fragen_nacheinander_und_Feldwerte_nur_nach_Ja()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Die Einwilligung gilt für den Programmlauf; dieser Test beginnt und endet ohne sie.
        var einwilligung = typeof(KiEinwilligung).GetField("_dialogdaten", BindingFlags.NonPublic | BindingFlags.Static)!;
        einwilligung.SetValue(null, false);
        try
        {
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
            var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("Form_EingGebTyp")));
            wurzel.WaitForAssertion(() => wurzel.FindComponent<GebaeudetypDialog>());
            Knopf(wurzel, "ADM_BTN_NEU");
            wurzel.Find(".pellabex-gebaeudetyp-neu input").Input("Büro");
            Knopf(wurzel, "ALLG_BTN_OK");
            wurzel.FindAll(".epos-kiknopf").Last().Click();
            wurzel.WaitForAssertion(() => wurzel.FindComponent<KiChatDialog>());

            Fragen(wurzel, "Wie rechnet die Simulation?");
            Fragen(wurzel, "Was ist eine Wärmesenke?");
            Assert.DoesNotContain("Feldwerte der Maske", wurzel.Find(".epos-kichat").TextContent);

            // Nein: der Schalter fällt zurück, die Frage geht ohne Feldwerte.
            wurzel.Find(".epos-kichat-feldwerte input").Change(true);
            wurzel.WaitForAssertion(() => Assert.Contains("KI_DIALOGDATEN_FRAGE", wurzel.Find(".epos-rueckfrage").TextContent));
            Knopf(wurzel, "KI_DIALOGDATEN_NEIN");
            wurzel.WaitForAssertion(() => Assert.False(wurzel.Find(".epos-kichat-feldwerte input").HasAttribute("checked")));
            Fragen(wurzel, "Welche Felder hat der Typ?");
            Assert.DoesNotContain("Feldwerte der Maske", wurzel.Find(".epos-kichat").TextContent);

            // Ja: die Felder des Gebäudetyps gehen mit der Frage.
            wurzel.Find(".epos-kichat-feldwerte input").Change(true);
            wurzel.WaitForAssertion(() => wurzel.Find(".epos-rueckfrage"));
            Knopf(wurzel, "KI_DIALOGDATEN_JA");
            wurzel.WaitForAssertion(() => Assert.True(wurzel.Find(".epos-kichat-feldwerte input").HasAttribute("checked")));
            Fragen(wurzel, "Welche Felder hat der Typ genau?");
            Assert.Contains("Feldwerte der Maske berücksichtigt", wurzel.Find(".epos-kichat").TextContent);
        }
        finally
        {
            einwilligung.SetValue(null, false);
        }
    }
}
