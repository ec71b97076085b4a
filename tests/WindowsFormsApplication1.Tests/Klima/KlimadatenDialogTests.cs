using Bunit;
using EPOS.UI.Dialoge.Klimadaten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Klimadatendialog: die Glieder der Datenquelle, die Felder, die „Region ermitteln“ füllt, und das
/// Angebot einer EPW-Datei, wenn PVGIS den Standort ablehnt.
/// </summary>
public class KlimadatenDialogTests
{
    [Fact]
    public void Herkunftsglieder_zerlegen_Name_und_Wert_oder_gar_nicht()
    {
        var glieder = KlimaAnzeige.Herkunftsglieder("Quelle: PVGIS 5.3; Abruf: 2024-05-01 10:15\nStation : Bonn");
        Assert.Equal(new[] { "Quelle", "Abruf", "Station" }, glieder.Select(g => g.Key));
        // Only the first colon separates, so the time keeps its own.
        Assert.Equal(new[] { "PVGIS 5.3", "2024-05-01 10:15", "Bonn" }, glieder.Select(g => g.Value));
        // One part without a name makes the whole text unsplittable.
        Assert.Empty(KlimaAnzeige.Herkunftsglieder("Quelle: PVGIS; frei formuliert"));
        Assert.Empty(KlimaAnzeige.Herkunftsglieder(": ohne Namen"));
        Assert.Empty(KlimaAnzeige.Herkunftsglieder("  "));
    }

    [Fact]
    public void Suche_fuellt_die_Felder_ein_anderer_Ort_leert_sie_und_eine_PVGIS_Ablehnung_bietet_EPW_an()
    {
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var auftraege = new List<KlimaImportAuftrag>();
        var cut = ctx.Render<KlimadatenDialog>(p => p
            .Add(d => d.Regionen, () => Task.FromResult<IReadOnlyList<Katalogfilterzeile>>(new List<Katalogfilterzeile>()))
            .Add(d => d.Importieren, (a, f) => Task.FromResult(new KlimaImportErgebnis()))
            .Add(d => d.RegionErmitteln, a =>
            {
                auftraege.Add(a);
                return Task.FromResult(a.Ortsname == "Meer"
                    ? new KlimaVorschauErgebnis { Meldung = "über dem Meer", Kennung = "KLIMA_PVGIS_UEBER_MEER" }
                    : new KlimaVorschauErgebnis
                    {
                        Ausgang = KlimaImportAusgang.Erfolg,
                        AusfuehrungGefunden = true,
                        Standort = new KlimaStandort { Latitude = 50.73, Longitude = 7.10, Anzeigename = "Bonn", AusGeokodierung = true },
                        Kennzahlen = new KlimaKennzahlen { Stunden = 8760 },
                    });
            }));
        void Knopf(string text) => cut.FindAll("button").First(b => b.TextContent.Trim() == text).Click();
        void Ort(string ort) => cut.Find("input[list='epos-klimaregion-orte']").Input(ort);

        Knopf("ADM_BTN_IMPORT");
        Ort("Bonn");
        Knopf("KLIMA_TRY_BTN_REGION");
        Assert.Equal("Bonn", auftraege.Single().Ortsname);
        Assert.Equal(KlimadatenDialog.Koordinatenherkunft.Treffer, cut.Instance.KoordinatenHerkunft);
        Assert.True(cut.Instance.VorschauGueltig);
        Assert.Contains("KLIMA_VK_FELDHERKUNFT", cut.Markup);

        // Another place drops the fields the search filled; the preview no longer fits the input.
        Ort("Köln");
        Assert.Equal(KlimadatenDialog.Koordinatenherkunft.Keine, cut.Instance.KoordinatenHerkunft);
        Assert.True(cut.Instance.VorschauVerfallen);
        Assert.DoesNotContain("KLIMA_VK_FELDHERKUNFT", cut.Markup);

        // PVGIS refuses the place: the message stands in the banner once, and the EPW way is offered.
        Ort("Meer");
        Knopf("KLIMA_TRY_BTN_REGION");
        Assert.Equal("über dem Meer", cut.Instance.Importmeldung);
        Assert.Equal("KLIMA_PVGIS_UEBER_MEER", cut.Instance.Importkennung);
        Knopf("KLIMA_EPW_LADEN");
        Assert.Equal(KlimaQuelle.EpwDatei, cut.Instance.Quelle);
        Assert.Empty(cut.FindAll("button").Where(b => b.TextContent.Trim() == "KLIMA_EPW_LADEN"));
    }
}
