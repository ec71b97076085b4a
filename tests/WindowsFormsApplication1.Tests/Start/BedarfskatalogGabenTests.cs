using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Bedarfskataloge auf einer neuen Datenbank mit allen Schemaschritten: der Katalog des Menüs
/// zeigt Titel, Liste und Knöpfe seiner Art und legt mit „Neu“ an; das Typprofil legt einen
/// Verbrauchertyp an, mit dem ein Prozesswärme- und ein Stromverbraucherprofil entstehen und ins
/// Projekt kommen; die Bedarfsseite zeigt zum gewählten Satz seine Werte, nicht die Feldnamen.
/// </summary>
[Collection("Datenbank")]
public class BedarfskatalogGabenTests
{
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>Neue Datenbank mit allen Schritten und Projekt 7; die Seitengaben des Assistenten.</summary>
    private static Func<int, IReadOnlyDictionary<string, object>> NeueDatenbank()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Halle', 3)");
        return (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
    }

    private static readonly string[] Ladevorlagen = LadeprofilVorlagenSaat.Alle.Select(v => v.Bezeichner).ToArray();

    private static Func<string, bool> Funktion(IReadOnlyDictionary<string, object> gaben, string name) => (Func<string, bool>)gaben[name];

    [Fact]
    public void Katalog_des_Menues_zeigt_Titel_Liste_und_Knoepfe_und_legt_mit_Neu_an_aendert_und_loescht()
    {
        using var db = new TestDatenbank();
        NeueDatenbank();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbrauchertyp_STAMM\" (\"Bezeichner\") VALUES ('Bürobetrieb')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\", \"Typ\", \"ReadOnly\") VALUES ('Pumpe', 'Bürobetrieb', 0)");
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfAdminDialog>(ctx, new ProjektDatenquelle().MenueansichtGaben("Form_Stromverbraucher_Admin"));

        // Titel und Knöpfe der Art, die Liste zeigt den Satz in ihrer Spalte.
        Assert.Equal(Resource.BADM_TITEL_STROM, dialog.Find("h1.epos-dialog-titel").TextContent.Trim());
        // Neben den Ladevorlagen (Schritt 385).
        Assert.Equal(new[] { "Pumpe" }, dialog.FindAll(".epos-zeilenzelle-text").Select(e => e.TextContent.Trim()).Except(Ladevorlagen));

        // „Neu“: Name, dann der Typstamm mit den Typen des Katalogs; gespeichert steht der Satz in der Liste.
        dialog.FindAll("button").Single(b => b.TextContent.Trim() == Resource.BADM_BTN_NEU_STROM).Click();
        dialog.Find(".epos-namensdialog input").Input("Kühlhaus");
        dialog.FindAll(".epos-namensdialog button").Single(b => b.TextContent.Trim() == dialog.Instance.OkText).Click();
        var typStamm = dialog.FindComponent<TypStammDialog>();
        Assert.Equal(new[] { "Bürobetrieb" }, typStamm.Instance.Typliste);
        typStamm.Instance.Daten.Typ = "Bürobetrieb";
        for (int m = 0; m < 12; m++) typStamm.Instance.Daten.Monat[m] = 2;
        typStamm.FindAll("button").Single(b => b.TextContent.Trim() == typStamm.Instance.BtnSpeichernText).Click();
        typStamm.FindAll("button").Single(b => b.TextContent.Trim() == typStamm.Instance.BtnBeendenText).Click();
        Assert.Equal(new[] { "Kühlhaus", "Pumpe" }, dialog.Instance.Katalog.Select(z => z.Bezeichner).Except(Ladevorlagen));

        // Ändern schreibt die Monate und die Summe, die das Aufnehmen ins Projekt liest; Löschen nimmt den Satz.
        Assert.True(dialog.Instance.Speichern!("Kühlhaus", "Bürobetrieb", "", Enumerable.Repeat(3d, 12).ToArray()).Ok);
        Assert.Equal(36, Zahl("SELECT \"Summe\" FROM \"Tab_Stromverbraucher_STAMM\" WHERE \"Bezeichner\" = 'Kühlhaus'"));
        Assert.Equal(BedarfLoeschAusgang.Geloescht, dialog.Instance.Loeschen!("Kühlhaus"));
        Assert.Equal(1 + LadeprofilVorlagenSaat.VORLAGEN, Zahl("SELECT COUNT(*) FROM \"Tab_Stromverbraucher_STAMM\""));
    }

    [Fact]
    public void Typprofil_legt_den_Verbrauchertyp_an_und_Prozesswaerme_und_Stromverbraucher_kommen_mit_ihm_ins_Projekt()
    {
        using var db = new TestDatenbank();
        var seiteGaben = NeueDatenbank();
        foreach (var (seite, art, typKopie) in new[] { (4, "Tab_Prozesstyp_STAMM", "Tab_Prozesstyp"), (5, "Tab_Stromverbrauchertyp_STAMM", "Tab_Stromverbrauchertyp") })
        {
            var gaben = seiteGaben(seite);
            var profil = ((Func<IReadOnlyDictionary<string, object>>)gaben[nameof(BedarfsProfileDialog.TypProfilGaben)])();
            // „Neu“ legt den Typ an, ein belegter Name nicht; „Speichern“ schreibt die Woche (Montag 8 Uhr = Spalte 9).
            Assert.True(Funktion(profil, nameof(TypProfilDialog.Neu))("Schicht"));
            Assert.False(Funktion(profil, nameof(TypProfilDialog.Neu))("Schicht"));
            var woche = new double[7, 24];
            woche[0, 8] = 3;
            Assert.True(((Func<string, double[,], string, bool>)profil[nameof(TypProfilDialog.Speichern)])("Schicht", woche, "zwei Schichten"));
            Assert.Equal(3, Zahl("SELECT \"9\" FROM \"" + art + "\" WHERE \"Bezeichner\" = 'Schicht' AND \"ReadOnly\" = 0"));

            // Der Typstamm bietet ihn an; der Satz entsteht mit ihm und kommt mit Typ und Jahressumme ins Projekt.
            var typStamm = ((Func<string, string, string, bool, IReadOnlyDictionary<string, object>>)gaben[nameof(BedarfsProfileDialog.TypStammGaben)])("Ofen", "", "", true);
            Assert.Equal(new[] { "Schicht" }, ((Func<IReadOnlyList<string>>)typStamm[nameof(TypStammDialog.Typen)])());
            var daten = (TypStammDaten)typStamm[nameof(TypStammDialog.Daten)];
            daten.Typ = "Schicht";
            for (int m = 0; m < 12; m++) daten.Monat[m] = 5;
            Assert.True(((Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>)typStamm[nameof(TypStammDialog.Speichern)])(daten, true, "Ofen").Ok);
            var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Ofen");
            Assert.Equal(("Ofen", 60.0), (zeile.Name, zeile.Summe));
            Assert.Equal(3, Zahl("SELECT \"9\" FROM \"" + typKopie + "\" WHERE \"ID_Projekt\" = 7 AND \"Typname\" = 'Schicht'"));
        }
    }

    [Fact]
    public void Bedarfsseite_zeigt_zum_gewaehlten_Satz_seine_Werte_und_die_Kaelte_ihren_Jahresbedarf()
    {
        using var db = new TestDatenbank();
        NeueDatenbank();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Typ\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 'Dauerkühlung', 4, 8, 0)");
        using var ctx = Kontext();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx,
            new ProjektDatenquelle().KaeltebedarfGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Equal((Resource.BPF_LBL_JAHRESVERBRAUCH_KAELTE, Resource.BPF_LBL_SUMME_KAELTE), (seite.Instance.LabelJahresverbrauch, seite.Instance.LabelSumme));

        // Ein Klick auf den Namen wählt den Katalogsatz; das Satzfeld nennt Name, Typ und Jahressumme.
        seite.FindAll(".epos-zeilenzelle-text").Single(e => e.TextContent.Trim() == "Serverraum").ParentElement!.Click();
        var satz = seite.Find(".epos-zweispalten-satzzeile").TextContent;
        Assert.Contains("Serverraum", satz);
        Assert.Contains("Dauerkühlung", satz);
        Assert.Contains(seite.Instance.SummeText(12), satz);
        Assert.DoesNotContain("SatzName", seite.Markup);
        Assert.DoesNotContain("SatzKenndaten", seite.Markup);
    }
}
