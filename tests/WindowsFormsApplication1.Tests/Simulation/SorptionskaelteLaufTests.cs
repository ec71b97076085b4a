using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Sorptionskältemaschine im Jahreslauf und im Kälteprobelauf, mit der Wärme aus ihrem Antrieb,
/// und das Abwärmeprofil ihres Antriebs aus dem Quellprofildialog.
/// </summary>
[Collection("Datenbank")]
public class SorptionskaelteLaufTests
{
    /// <summary>
    /// Das Projekt des Jahreslaufs mit 43,8 MWh Kältebedarf (Januar und Juli, je rund 29,4 kW) und
    /// einer Anlage aus 2 × „Sorption LiBr einstufig 35 kW“ des Katalogs, extern angetrieben mit
    /// Fernwärme; gibt den Satz der Anlage und die Gaben der Maske.
    /// </summary>
    internal static (KaeltemaschineAnlageDaten Anlage, IReadOnlyDictionary<string, object?> Gaben) Anlegen()
    {
        SchemaMigration.Oeffnen();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_1\", \"Monat_7\") VALUES (40, 1, 'Kühlung', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 40, 43.8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (905, 'Fernwärme')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 905)");
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(1)!;
        int stamm = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"Bezeichner\" = 'Sorption LiBr einstufig 35 kW'"));
        ((Func<int, string, int>)gaben[nameof(KaeltemaschineAnlageDialog.Anlegen)]!)(stamm, "Absorber");
        var d = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben[nameof(KaeltemaschineAnlageDialog.Anlagen)]!)().Single();
        d.Anzahl = 2;
        d.SorptionWeg = 0;
        d.SorptionTraegerId = 905;
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        return (d, gaben);
    }

    private static double Wert(string spalte) =>
        Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"Tab_ErgebnisKaeltemaschine\" ORDER BY \"ID\" DESC LIMIT 1"));

    [Fact]
    public void Die_Sorptionsmaschine_deckt_im_Lauf_und_im_Kaelteprobelauf_mit_der_Waerme_ihres_Antriebs()
    {
        using var db = new TestDatenbank();
        Anlegen();
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // 70 kW decken den Bedarf ganz; die Wärme dazu kommt aus der Fernwärme, Kälte durch Wärmeverhältnis.
        Assert.Equal(43.8, Wert("Kaelte_MWh"), 3);
        Assert.Equal(43.8, Wert("Sorption_Kaelte_MWh"), 3);
        Assert.Equal(905, Wert("Sorption_Antrieb_ID_Carrier"));
        double zeta = Wert("Sorption_Waermeverhaeltnis");
        Assert.InRange(zeta, 0.5, 0.9);
        Assert.Equal(43.8 / zeta, Wert("Sorption_Antrieb_MWh"), 3);

        var r = SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None);
        Assert.True(r.Starts > 0 && r.LadungKwh > 0 && r.Ladestunden > 0);
    }

    [Fact]
    public void Das_Abwaermeprofil_des_Antriebs_entsteht_im_Quellprofildialog_in_kW_und_begrenzt_den_Antrieb()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Anlegen();
        SorptionAnlageGaben sorption = ((Func<SorptionAnlageGaben>)gaben[nameof(KaeltemaschineAnlageDialog.Sorption)]!)();
        var dialog = sorption.QuellprofilGaben!(true, 0);
        Assert.Equal("kW", dialog[nameof(QuellprofilDialog.EinheitAnzeige)]);
        var speichern = (Func<QuellprofilInhalt, int>)dialog[nameof(QuellprofilDialog.Speichern)];
        int leer = speichern(new QuellprofilInhalt("Abwärme aus", "", QuellprofilCtrl.BETRIEBSART_MONAT, new double[12]));
        int klein = speichern(new QuellprofilInhalt("Abwärme Prozess", "", QuellprofilCtrl.BETRIEBSART_MONAT, Enumerable.Repeat(40.0, 12).ToArray()));
        Assert.Equal(new[] { (klein, "Abwärme Prozess"), (leer, "Abwärme aus") }, sorption.Profile!(true));
        Assert.Empty(sorption.Profile!(false));

        // Ein Profil ohne Leistung meldet die Abwärme; das kleine wird gewählt und begrenzt den Antrieb in den 1488 Kältestunden auf 40 kW.
        d.SorptionAbwaermeProfilId = leer;
        Assert.NotNull(sorption.AbwaermeMeldung!(d).Item2);
        d.SorptionAbwaermeProfilId = klein;
        Assert.Equal(((string?)null, (string?)null), sorption.AbwaermeMeldung!(d));
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(1488, Wert("Sorption_Stunden_Abwaermegrenze"));
        Assert.Equal(1488 * 40 / 1000.0, Wert("Sorption_Antrieb_MWh"), 3);
        Assert.True(Wert("Kaelte_MWh") < 43.8);
    }
}
