/*
 * Checks the moisture paths of the component editor in two ways. First it uses the host from
 * ProjektDatenquelle.BauteileditorWirt against catalogue assemblies inserted by SQL. Then it uses
 * the building editor rendered with bUnit. Arbeitsstand returns gifts whose Feuchtewege entry
 * lists climate regions and computes moisture results for the assembly taken from
 * KatalogaufbauDaten. The two editor tests share EditorDerNordwand, which builds a project with
 * one wall, renders the building catalogue dialog, switches to the envelope and opens that wall in
 * BauteilEditor. Every test migrates a fresh TestDatenbank first.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Feuchtewege des Bauteileditors über den Wirt, wie der Start ihn einträgt: Glaser und
/// Monatsbilanz an einem Katalogaufbau; einer Region ohne Luftfeuchte fehlt das Monatsklima.
/// </summary>
[Collection("Datenbank")]
public class FeuchtewegeGabenTests
{
    [Fact]
    public void Innendaemmung_faellt_nach_Glaser_durch_und_die_Monatsbilanz_braucht_die_Luftfeuchte_der_Region()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Zwei Regionen des Katalogs mit 8760 Stunden, nur die erste mit Luftfeuchte.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (1, 'Feucht'), (2, 'Trocken')");
        // Inserts both regions for each hour in one statement inside one DbVorgang, committed once
        // after the loop: 8760 statements and 17520 rows.
        using (DbVorgang v = DataRepository.Vorgang())
        {
            for (int h = 0; h < 8760; h++)
            {
                // The temperature follows a yearly cosine: 9 − 9·cos(2π(h − 480)/8760) is 0 °C at
                // hour 480 and 18 °C at hour 4860. Both regions get the same value, and only
                // region 2 stores NULL humidity.
                double t = 9 - 9 * Math.Cos(2 * Math.PI * (h - 480) / 8760);
                v.Ausfuehren("INSERT INTO \"Tab_Solar_STAMM\" (\"ID_Klimaregion\", \"Temperatur\", \"Luftfeuchte\") VALUES (1, ?, 80), (2, ?, NULL)",
                    new DbParam("?", t), new DbParam("?", t));
            }
            v.Commit();
        }
        // Gipsputz 15 mm, Mineralwolle 100 mm, Kalksandstein 175 mm, ohne Dampfbremse; μ und Name stehen am Katalogbaustoff.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES (900, 'Innendämmung', 'AUSSENWAND', 0)");
        // Each tuple is (Reihenfolge, catalogue material ID, thickness in m). INSERT … SELECT
        // copies Lambda and Rho from the catalogue material, so an ID missing from
        // Tab_Baustoff_STAMM would add no layer.
        foreach (var (nr, stoff, dicke) in new[] { (1, 74, 0.015), (2, 340, 0.10), (3, 213, 0.175) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\", \"Lambda\", \"Rho\") "
                + "SELECT 900, ?, \"ID\", ?, \"Lambda\", \"Rho\" FROM \"Tab_Baustoff_STAMM\" WHERE \"ID\" = ?",
                new DbParam("?", nr), new DbParam("?", dicke), new DbParam("?", stoff));
        // Arbeitsstand(900) yields the gifts for the new catalogue assembly. The Aufbau passed to
        // every Rechnen call is the one in its KatalogaufbauDaten.
        BauteileditorWirt wirt = ProjektDatenquelle.BauteileditorWirt();
        var gaben = wirt.Arbeitsstand(900)!;
        var wege = (Feuchtewege)gaben["Feuchtewege"];
        var aufbau = ((AufbaureiterDaten)gaben["KatalogaufbauDaten"]).Aufbau;

        // Wahl reports catalogue climate and lists both regions by ID and name, including the one
        // without humidity.
        FeuchtewahlDaten wahl = wege.Wahl();
        Assert.True(wahl.Katalogklima);
        Assert.Equal(new[] { (1, "Feucht"), (2, "Trocken") }, wahl.Klimaregionen);
        // This request leaves Verfahren unset and gives the Glaser result. Setting Verfahren = 1
        // with a region asks for the monthly balance.
        FeuchtereiterDaten glaser = wege.Rechnen(new FeuchteanfrageDaten(aufbau, true));
        // Tauwasser an der Grenze Dämmung/Kalksandstein bei −1,9 °C (R_T 2,83 m²K/W, 25 K).
        Assert.Equal("NICHTZULAESSIG", glaser.Urteil);
        // The layers keep their catalogue names and μ values: plaster 4, wool 1, sand-lime brick
        // 10. There is exactly one condensation plane, starting at boundary 2, and point index 2
        // holds its temperature.
        Assert.Equal(new[] { ("Gipsputz 900", (double?)4), ("Mineralwolle MW λD 0,045", 1), ("Kalksandstein 1200", 10) },
            glaser.Schichten.Select(x => (x.Bezeichnung, x.Mue)));
        TauwasserebeneDaten ebene = Assert.Single(glaser.Ebenen);
        Assert.Equal(2, ebene.GrenzeVon);
        Assert.Equal(-1.9, glaser.Punkte.Single(p => p.Index == 2).Theta_C, 1);

        // Region 1 has humidity, so the monthly balance runs without a block and gives twelve
        // months. Region 2 has NULL humidity, so it is blocked and gets no verdict.
        FeuchtereiterDaten monat = wege.Rechnen(new FeuchteanfrageDaten(aufbau, true) { Verfahren = 1, IdKlimaregion = 1 });
        Assert.Equal("KEINE", monat.Sperre);
        Assert.Equal(12, monat.Monate.Count);
        FeuchtereiterDaten trocken = wege.Rechnen(new FeuchteanfrageDaten(aufbau, true) { Verfahren = 1, IdKlimaregion = 2 });
        Assert.Equal(("LUFTFEUCHTEFEHLT", "NICHTBERECHNET"), (trocken.Sperre, trocken.Urteil));
        // Ohne Oberfläche öffnet der Weg zu den Klimadaten nichts.
        Assert.False(wege.KlimadatenMitFeuchte!());

        // Beide Verfahren nennen die Nachweisfreiheit nach DIN 4108-3 §5.3 der Außenwand mit ihren Regelprüfungen.
        NachweisfreiheitDaten nachweis = glaser.Nachweisfreiheit;
        // The exemption check is part of both results. For the outside wall it includes the
        // inside-insulation rule, and the monthly run must reach the same verdict as Glaser.
        Assert.Equal(("NACHWEISERFORDERLICH", "FEU_BAUTEILART_AUSSENWAND"), (nachweis.Urteil, nachweis.Bauteilart));
        Assert.Contains(nachweis.Pruefungen, p => p.Regel == "FEU_REGEL_WANDINNENDAEMMUNG");
        Assert.Equal(nachweis.Urteil, monat.Nachweisfreiheit.Urteil);
    }

    /// <summary>
    /// Gipsputz, Kalksandstein und außen nur Mineralwolle ohne Hinterlüftung: die Außenschichten sind
    /// unzulässig, der Nachweis ist erforderlich. Bisher brach die Prüfung mit einer Ausnahme ab.
    /// </summary>
    [Fact]
    public void Aussen_nur_Daemmung_ohne_Hinterlueftung_verlangt_den_Nachweis()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES (901, 'Außendämmung', 'AUSSENWAND', 0)");
        // Uses the same three materials as assembly 900, but in the order 74, 213, 340, so the
        // mineral wool is now the last layer. Only the exemption verdict is checked.
        foreach (var (nr, stoff, dicke) in new[] { (1, 74, 0.015), (2, 213, 0.175), (3, 340, 0.10) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\", \"Lambda\", \"Rho\") "
                + "SELECT 901, ?, \"ID\", ?, \"Lambda\", \"Rho\" FROM \"Tab_Baustoff_STAMM\" WHERE \"ID\" = ?",
                new DbParam("?", nr), new DbParam("?", dicke), new DbParam("?", stoff));
        var gaben = ProjektDatenquelle.BauteileditorWirt().Arbeitsstand(901)!;
        var wege = (Feuchtewege)gaben["Feuchtewege"];

        NachweisfreiheitDaten nachweis = wege.Rechnen(new FeuchteanfrageDaten(((AufbaureiterDaten)gaben["KatalogaufbauDaten"]).Aufbau, true)).Nachweisfreiheit;
        Assert.Equal("NACHWEISERFORDERLICH", nachweis.Urteil);
    }

    [Fact]
    public void Feuchtereiter_rechnet_am_Projektbauteil_im_Gebaeudeeditor()
    {
        using var db = new TestDatenbank();
        using var ctx = new BunitContext();
        var editor = EditorDerNordwand(ctx, "'AUSSENWAND'");

        // The moisture tab must be operable before its button is clicked. After the click, the
        // result names the wall type and the single project layer Beton.
        Assert.True(editor.FindComponents<EPOS.UI.Bausteine.Reiterblatt>().Single(r => r.Instance.Schluessel == "feuchte").Instance.Bedienbar);
        editor.FindAll("button[role=tab]").First(k => k.TextContent.Contains(WindowsFormsApplication1.MyResource.Resource.FEU_REITER)).Click();
        FeuchtereiterDaten ergebnis = editor.FindComponent<FeuchteReiter>().Instance.Ergebnis;
        Assert.Equal("FEU_BAUTEILART_AUSSENWAND", ergebnis.Nachweisfreiheit.Bauteilart);
        Assert.Equal(new[] { "Beton" }, ergebnis.Schichten.Select(x => x.Bezeichnung));
    }

    [Fact]
    public void Im_Gebaeudeeditor_gewaehlte_Bauteilart_zeigt_Kopf_und_Feuchtereiter_ohne_Wiederoeffnen()
    {
        using var db = new TestDatenbank();
        using var ctx = new BunitContext();
        // Bauteil und Projektaufbau ohne Bauteilart, wie sie ein neues Bauteil hinterlässt.
        var editor = EditorDerNordwand(ctx, "NULL");

        // Am Reiter Bauteil „Außenwand“ wählen.
        var art = editor.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == new BauteilDialogTexte().LabelArt);
        // The type is chosen by raising AuswahlChanged with the index of AUSSENWAND in
        // DbWerte.BAUTEILARTEN. The header and the moisture tab must then show it without
        // reopening the editor.
        editor.InvokeAsync(() => art.Instance.AuswahlChanged.InvokeAsync(DbWerte.BAUTEILARTEN.ToList().IndexOf("AUSSENWAND")));

        Assert.Contains(WindowsFormsApplication1.MyResource.Resource.BTA_ART_AUSSENWAND, editor.Find(".epos-bauteileditor-kopf").TextContent);
        editor.FindAll("button[role=tab]").First(k => k.TextContent.Contains(WindowsFormsApplication1.MyResource.Resource.FEU_REITER)).Click();
        Assert.Equal("FEU_BAUTEILART_AUSSENWAND", editor.FindComponent<FeuchteReiter>().Instance.Ergebnis.Nachweisfreiheit.Bauteilart);
    }

    /// <summary>
    /// Der Bauteileditor der Nordwand (30 m², Projektaufbau 20 cm Beton aus einem Projektbaustoff), in der Hülle
    /// des Gebäudeeditors eines Projekts bearbeitet; Bauteil und Aufbau tragen die Bauteilart <paramref name="art"/> (SQL).
    /// </summary>
    private static IRenderedComponent<BauteilEditor> EditorDerNordwand(BunitContext ctx, string art)
    {
        // Builds project 7 with one building and one zone, taking their generated IDs from
        // RETURNING. art is inserted into the SQL as text, so callers pass a quoted literal or
        // NULL.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kita Nordheim')");
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Kita Haus') RETURNING \"ID\""));
        int idZ = Convert.ToInt32(DataRepository.ExecuteScalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES ({idG}, 'Gruppe', 50) RETURNING \"ID\""));
        // The project material Beton has λ 2.0, so the single 0.2 m layer gives a layer resistance
        // of 0.2 / 2.0 = 0.1.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Lambda\", \"Rho\", \"cp\") VALUES (1, 7, 'Beton', 2.0, 2400, 1000)");
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteilaufbau\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Bauteilart\") VALUES (4, 7, 'Betonwand', {art})");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\") VALUES (4, 1, 1, 0.2)");
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"ID_Aufbau\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\") "
            + $"VALUES ({idZ}, 4, 'Nordwand', {art}, 'AUSSENLUFT', 30)");
        // ProjektGaben turns a project row into the dialog's gifts. The row passes the building ID
        // as IdZ and marks it as having a project copy.
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Kita Haus", HatProjektkopie = true })!;
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // The host is registered in the services so components inside the dialog can resolve it.
        ctx.Services.AddSingleton(ProjektDatenquelle.BauteileditorWirt());
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        // Switches the area bar to huelle through InvokeAsync, then asks the envelope area to edit
        // the component at Kennung(0, 0). The rendered BauteilEditor is returned.
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("huelle"));
        // Die Nordwand in der Hülle bearbeiten: der Bauteileditor öffnet mit ihrem Projektaufbau.
        var huelle = dialog.FindComponent<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichHuelle>();
        dialog.InvokeAsync(() => huelle.Instance.BauteilBearbeiten.InvokeAsync(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichDaten.Kennung(0, 0)));
        return dialog.FindComponent<BauteilEditor>();
    }
}
