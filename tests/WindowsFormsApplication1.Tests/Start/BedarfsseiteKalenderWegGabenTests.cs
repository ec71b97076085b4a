using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Bedarfsseite auf neuer Datenbank: die Betriebskalender zur Wahl, die Profilgrafik des
/// Kältebedarfs aus dem ungespeicherten Stand der Liste und beim Brauchwasser Rechenweg und Kaltwasser.
/// </summary>
[Collection("Datenbank")]
public class BedarfsseiteKalenderWegGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Kaeltegrafik_rechnet_die_ungespeicherte_Summe_und_Brauchwasser_schreibt_Weg_und_Kaltwasser()
    {
        using var db = new TestDatenbank();
        SchemaMigration.Oeffnen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Bürohaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Betriebskalender\" (\"ID\", \"Bezeichner\") VALUES (4, 'Büro Mo–Fr')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 1, 1, 0)");
        var quelle = new ProjektDatenquelle();

        var kaelte = quelle.KaeltebedarfGaben(1)!;
        Assert.Equal(new[] { (4, "Büro Mo–Fr") }, (IReadOnlyList<(int, string)>)kaelte[nameof(BedarfsProfileDialog.Betriebskalender)]);
        var zeile = ((Func<string, BedarfsProfilZeile>)kaelte[nameof(BedarfsProfileDialog.Aufnehmen)])("Serverraum");
        // Die Grafik folgt der Summe, die in der Liste steht, noch ehe sie gespeichert ist.
        zeile.Summe = 87.6;
        var bilder = ((Func<BedarfsProfilZeile, IReadOnlyList<BedarfsProfilZeile>, Kaelteprofilbilder>)kaelte[nameof(BedarfsProfileDialog.KaelteGrafik)])(zeile, new[] { zeile })!;
        Assert.Equal(87.6, bilder.Kennzahlen.JahressummeMwh, 6);
        Assert.Equal(87600 / bilder.Kennzahlen.SpitzeKw, bilder.Kennzahlen.VollbenutzungsstundenH, 3);

        var bw = (IReadOnlyDictionary<string, object>)Brauchwasser(quelle);
        Assert.Equal(ZapfprofilWeg.Bestand, bw[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)]);
        var weg = (Action<ZapfprofilWeg>)bw[nameof(BedarfsProfileDialog.RechenwegGesetzt)];
        weg(ZapfprofilWeg.Generator);
        Assert.Equal("GENERATOR", Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 1"));
        Assert.Equal(ZapfprofilWeg.Generator, Brauchwasser(quelle)[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)]);
        // Zurück zum Bestand: ohne Weg, wie ihn Vorbelegung und Simulation als Bestand lesen.
        weg(ZapfprofilWeg.Bestand);
        Assert.Equal(DBNull.Value, Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 1"));

        var kalt = (Func<double?, string>)bw[nameof(BedarfsProfileDialog.KaltwasserGesetzt)];
        Assert.Equal("", kalt(12));
        Assert.Equal(12.0, BrauchwasserKaltwasserCtrl.Wirksam(1));
        Assert.NotEqual("", kalt(45));
        Assert.Equal(12.0, Brauchwasser(quelle)[nameof(BedarfsProfileDialog.Kaltwassertemperatur)]);
    }

    private static IReadOnlyDictionary<string, object> Brauchwasser(ProjektDatenquelle quelle) =>
        ProjektDatenquelle.Brauchwasserblatt(1)!.ProfileVerwalten!()!;
}
