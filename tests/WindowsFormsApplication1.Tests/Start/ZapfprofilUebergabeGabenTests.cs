/*
 * Checks the storage-volume comparison and the transfer of the design, using the
 * consumption-profile dialog as the program opens it for project 5. The test seeds one project,
 * one daily profile, one usage type and one zone, then renders the dialog with bUnit. It opens the
 * design subdialog through its button, checks the computed volume, and recomputes with a usage
 * share and a surcharge. Finally it clicks the transfer button. Two effects are observed: how
 * often the host callback fires, and the row written to Tab_TwwProjekt.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Vergleich und Übergabe der Auslegung aus dem Zapfprofil, wie das Programm sie öffnet
/// (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>): 10 Personen zu 2 kWh je Tag, gezapft zu je
/// einem Viertel um 6, 7, 18 und 19 Uhr, über den Tag geladen: 8333 Wh / (1,16 · 50) = 144 l nach der
/// Summenlinie, mit Nutzanteil 0,8 und Zuschlag 0,1 im Vergleich 144 / 0,8 · 1,1 → 198 l.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilUebergabeGabenTests
{
    [Fact]
    public void Vergleich_nennt_das_Volumen_der_Summenlinie_und_die_Uebergabe_schreibt_das_Projekt_und_meldet_weiter()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwTagesgang_STAMM\" (\"ID\", \"Bezeichner\") VALUES (1, 'Wohnen')");
        // Three day types (0, 1, 2), each with four hours at 0.25, so every day type's shares add
        // up to 1.
        foreach (int typ in new[] { 0, 1, 2 })
            foreach (int stunde in new[] { 6, 7, 18, 19 })
                DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwTagesgangAnteil_STAMM\" (\"ID_Tagesgang\", \"Tagtyp\", \"Stunde\", \"Anteil\") VALUES (1, {typ}, {stunde}, 0.25)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ID_Tagesgang\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");

        using var ctx = new BunitContext();
        // In loose mode bUnit answers JavaScript calls that have no setup with default values, so
        // the dialog can render without a browser.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        int gemeldet = 0;
        // The entries are copied into a mutable dictionary of object? so that one entry can be
        // replaced before rendering.
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!.ToDictionary(g => g.Key, g => (object?)g.Value);
        // UebergabeBereit is replaced with a counting callback; the test later expects exactly one
        // notification from a single click.
        gaben[nameof(ZapfprofilDialog.UebergabeBereit)] = new EventCallback(null, (Action)(() => gemeldet++));
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben);
        // The button is found by the text from Texte.KnopfAuslegung, so the lookup follows the
        // dialog's text table.
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
        var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();

        // Assert.Single requires exactly one method row in the first group's comparison; being the
        // only row, it is also marked as the largest.
        var zeile = Assert.Single(auslegung.Instance.AktuellesErgebnis!.Gruppen[0].Vergleich!.Verfahren);
        Assert.Equal((144.0, true), (zeile.VolumenL!.Value, zeile.Groesster));
        var rechnen = (Func<ZapfprofilAuslegungEingabeDaten, ZapfprofilAuslegungDaten>)auslegung.Instance.Rechnen!;
        // 144 l / 0.8 · 1.1 = 198 l.
        Assert.Equal(198.0, rechnen(new ZapfprofilAuslegungEingabeDaten { Nutzanteil = 0.8, Zuschlag = 0.1 }).Gruppen[0].Vergleich!.Verfahren[0].VolumenL);

        // Übergeben: Speichertemperatur und Erzeugerart gehen ins Projekt, der Wirt hört die Meldung.
        auslegung.Instance.Eingabe.SpeicherC = 55;
        auslegung.Instance.Eingabe.Erzeugerart = ZapfprofilErzeugerart.Waermepumpe;
        auslegung.Find("button.epos-zapfausl-uebergeben").Click();
        Assert.Equal(1, gemeldet);
        var r = DataRepository.GetDataTable("SELECT \"Speicher_C\", \"Erzeugerart\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 5").Rows[0];
        // The enum value Waermepumpe is expected to be stored as the integer 2.
        Assert.Equal((55.0, 2L), (Convert.ToDouble(r[0]), Convert.ToInt64(r[1])));
    }
}
