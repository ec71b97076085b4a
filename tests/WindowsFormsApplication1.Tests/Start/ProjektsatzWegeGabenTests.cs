using System.Globalization;
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Blatt einer Projektkopie auf der BHKW-Seite (<see cref="ProjektDatenquelle.BhkwSeiteGaben"/>,
/// Gabe <c>ProjektsatzWege</c>): Lesen nach der Id der Kopie, nicht der des Katalogsatzes; Speichern
/// schreibt nur die Kopie des Projekts, der Gesamtwirkungsgrad folgt; eine unlesbare Zahl schreibt nichts.
/// </summary>
[Collection("Datenbank")]
public class ProjektsatzWegeGabenTests
{
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Blatt_der_Projektkopie_liest_und_schreibt_nur_die_Kopie_des_Projekts()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"ID\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Wirkungsgrad_el\", \"Wirkungsgrad_th\", \"Wirkungsgrad\") VALUES (4, 'Katalog 20', 20, 40, 0.3, 0.5, 0.8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Wirkungsgrad_el\", \"Wirkungsgrad_th\", \"Wirkungsgrad\") VALUES (9, 7, 4, 'Modul 20', 20, 40, 0.32, 0.6, 0.92)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Wirkungsgrad_el\", \"Wirkungsgrad_th\", \"Wirkungsgrad\") VALUES (5, 8, 'Fremdmodul', 0.2, 0.2, 0.4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\") VALUES (7, 11, 'BHKW Halle', 9)");

        var wege = (Satzbearbeitungswege)ProjektDatenquelle.BhkwSeiteGaben(7)![nameof(BhkwDialog.ProjektsatzWege)];
        var felder = wege.Lesen(9);
        Assert.Equal(0.6.ToString(CultureInfo.CurrentCulture), felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_TH").Wert);
        Assert.Empty(wege.Lesen(5));

        felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_TH").Wert = 0.58.ToString(CultureInfo.CurrentCulture);
        var ergebnis = wege.Speichern!(new[] { (9, felder), (5, felder) });
        Assert.True(ergebnis.Ok);
        // 0,32 + 0,58 = 0,90; the catalogue record and the foreign project's copy stay as they were.
        Assert.Equal(0.58, Convert.ToDouble(Wert("SELECT \"Wirkungsgrad_th\" FROM \"Tab_BHKW\" WHERE \"ID\" = 9")), 6);
        Assert.Equal(0.9, Convert.ToDouble(Wert("SELECT \"Wirkungsgrad\" FROM \"Tab_BHKW\" WHERE \"ID\" = 9")), 6);
        Assert.Equal(0.5, Convert.ToDouble(Wert("SELECT \"Wirkungsgrad_th\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 4")), 6);
        Assert.Equal(0.2, Convert.ToDouble(Wert("SELECT \"Wirkungsgrad_th\" FROM \"Tab_BHKW\" WHERE \"ID\" = 5")), 6);

        // A number that cannot be read names the field and leaves the copy untouched.
        var falsch = wege.Lesen(9);
        falsch.Single(f => f.Schluessel == "WIRKUNGSGRAD_EL").Wert = 0.4.ToString(CultureInfo.CurrentCulture);
        falsch.Single(f => f.Schluessel == "WIRKUNGSGRAD_TH").Wert = "viel";
        Assert.False(wege.Speichern!(new[] { (9, falsch) }).Ok);
        Assert.Equal(0.32, Convert.ToDouble(Wert("SELECT \"Wirkungsgrad_el\" FROM \"Tab_BHKW\" WHERE \"ID\" = 9")), 6);
    }
}
