using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Mindestwärmeschutz aus den Gaben der Projektquelle: das Stammblatt des Katalogaufbaus trägt ihn in
/// seinen Kennwerten (Gruppe Mindestwärmeschutz), der Reiter Aufbau des Bauteileditors in seiner Lesezeile;
/// eine Außenwand unter R_min nach Tabelle 3 ist nicht erfüllt, mit Regel, Wert, Grenze und Fundstelle.
/// </summary>
[Collection("Datenbank")]
public class MindestwaermeschutzGabenTests
{
    [Fact]
    public void Aussenwand_unter_Rmin_zeigt_ihr_Urteil_im_Stammblatt_und_im_Bauteileditor()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        int beton = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\", \"Rho\", \"cp\", \"ReadOnly\") VALUES ('Beton', 2.0, 2400, 1000, 0) RETURNING \"ID\""));
        string regel = Mindestwaermeschutz4108.Regeltext(Mindestwaermeschutzregel.Tabelle3);
        string fundstelle = Mindestwaermeschutz4108.Fundstelle(Mindestwaermeschutzregel.Tabelle3);
        // 200 mm Beton: R = 0,2 m / 2,0 W/(m·K) = 0,10 m²·K/W unter 1,20 der Außenwand.
        string wert = string.Format(CultureInfo.CurrentCulture, "{0:N2} / {1:N2}", 0.1, 1.2);

        var katalog = new ProjektDatenquelle().BauteilaufbauKatalogGaben()!;
        var wand = new BauteilaufbauDaten { Bezeichner = "AW Beton", Bauteilart = "AUSSENWAND" };
        wand.Schichten.Add(new BauteilschichtDaten { IdBaustoff = beton, DickeMm = 200, Lambda = 2.0, Rho = 2400, Cp = 1000 });
        var blatt = ((Func<BauteilaufbauDaten, AufbauKennwerteDaten>)katalog["Kennwerte"]!)(wand).Mindestwaermeschutz;
        Assert.Equal("ROT", blatt.Ampel);
        Assert.NotEmpty(blatt.Urteil);
        var zeile = blatt.Zeilen.Single(z => z.Fundstelle == fundstelle && z.Bezeichnung == regel);
        Assert.Equal(("ROT", true), (zeile.Ampel, zeile.Wert.StartsWith(wert, StringComparison.Ordinal)));

        var bauteil = new BauteilDaten { Id = -1, Bezeichner = "Wand", Bauteilart = "AUSSENWAND", Randbedingung = "AUSSENLUFT", Flaeche = 10 };
        var gaben = ProjektDatenquelle.BauteileditorWirt().Entwurf!(new BauteilEntwurfsquelle(() => bauteil, 1, "Zone 1", 1, 0));
        var aufbau = ((Func<BauteileditorDaten?>)gaben[nameof(BauteilEditor.Lies)])()!.Aufbau.Aufbau.Kopie();
        aufbau.Schichten.Add(new BauteilschichtDaten { IdBaustoff = -beton, DickeMm = 200, Lambda = 2.0, Rho = 2400, Cp = 1000 });
        var reiter = ((Func<BauteilaufbauDaten, AufbaureiterDaten?>)gaben[nameof(BauteilEditor.Herleitung)])(aufbau)!.Mindestwaermeschutz!;
        Assert.Equal("ROT", reiter.Ampel);
        Assert.Contains(regel + " " + wert + " (" + fundstelle + ")", reiter.Lesezeile);
    }
}
