using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Ablegen eines Zapfprofils als Brauchwasserprofil auf neuer Datenbank: eine Zone mit 10 Personen
/// zu 2 kWh je Tag ergibt 7,3 MWh im Jahr; im Projekt als Profil mit Monatssummen und Wochentyp, im Katalog
/// als eigener Satz, den ein zweites Ablegen unter gleichem Namen nicht überschreibt.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilProfilsatzGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Profilsatz_geht_mit_Jahressumme_und_Monaten_ins_Projekt_und_in_den_Katalog()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        var speichern = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)new ProjektDatenquelle().NutzungsartKatalogGaben()!["Speichern"]!;
        int art = speichern(TwwEditorModus.Neu, new TwwNutzungsartEntwurfDaten { Bezeichner = "Wohnen" }).Id;
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_TwwNutzungsart_STAMM\" SET \"Bedarf_2\" = 2 WHERE \"ID\" = {art}");

        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben;
        var eingabe = new ZapfprofilEingabeDaten();
        var vorschau = (Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzVorschauDaten>)gaben[nameof(ZapfprofilDialog.ProfilsatzVorschau)];
        // Ohne Zone kein Bedarf und kein Profilsatz.
        Assert.False(vorschau(eingabe, true).Gerechnet);
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Zone 1", IdNutzungsart = art, Bezugsmenge = 10, Niveau = ZapfprofilNiveau.Mittel });
        Assert.True(vorschau(eingabe, true).Gerechnet);

        var projekt = ((Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzErgebnis>)gaben[nameof(ZapfprofilDialog.ProfilsatzProjekt)])(eingabe, false);
        Assert.True(projekt.Erfolg, projekt.Text);
        // Die Bedarfsseite des Brauchwassers nimmt die neue Zuordnung als Zeile auf: 10 · 2 kWh · 365 = 7,3 MWh.
        var zeile = ((Func<int, BedarfsProfilZeile>)ProjektDatenquelle.Brauchwasserblatt(5)!.ProfileVerwalten!()![nameof(BedarfsProfileDialog.ZapfprofilProjektzeile)])(projekt.Id);
        Assert.Equal(7.3, zeile.Summe, 6);
        Assert.Equal(0.62, Convert.ToDouble(Skalar("SELECT \"Monat_1\" FROM \"Tab_Brauchwasser\" WHERE \"ID_Projekt\" = 5")), 6);
        Assert.Equal(100.0, Convert.ToDouble(Skalar("SELECT " + string.Join(" + ", Enumerable.Range(1, 168).Select(h => $"\"{h}\"")) + " FROM \"Tab_Brauchwassertyp\" WHERE \"ID_Projekt\" = 5")), 6);

        var katalog = (Func<ZapfprofilEingabeDaten, string, string, string, bool, ZapfprofilProfilsatzErgebnis>)gaben[nameof(ZapfprofilDialog.ProfilsatzKatalog)];
        Assert.True(katalog(eingabe, "Wohnen 10 P", "Wohnen 10 P", "Zapfprofil", false).Erfolg);
        Assert.Equal(7.3, Convert.ToDouble(Skalar("SELECT " + string.Join(" + ", Enumerable.Range(1, 12).Select(m => $"\"Monat_{m}\"")) + " FROM \"Tab_Brauchwasser_STAMM\" WHERE \"Bezeichner\" = 'Wohnen 10 P'")), 6);
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_Brauchwassertyp_STAMM\" WHERE \"Bezeichner\" = 'Wohnen 10 P'"));
        Assert.False(katalog(eingabe, "wohnen 10 p", "anderer Typ", "", false).Erfolg);
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_Brauchwasser_STAMM\""));
    }
}
