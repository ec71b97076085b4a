using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Bedarfsblatt eines Gebäudes mit Heizkurve, Kühlung mit Kühlkurve und Nachtabsenkung: Heiz- und Kühlkreis,
/// Komfort, Überhitzung, Heizen und Kühlen zugleich, die Bilder Kühllast und Übertemperatur, der 95-%-Wert, die
/// Zeilen der Aufheizung und das Warmwasser des Projekts kommen aus dem Gebäudelauf.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeBedarfKreiseGabenTests
{
    [Fact]
    public void Bedarfsblatt_fuellt_Kreise_Komfort_Ueberhitzung_Quantil_Aufheizung_und_Warmwasser_aus_dem_Lauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\", \"Sommerklimaregion\") VALUES (3, 'Wechselstadt', 'B')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // Winter −5 °C; die Tage 167 bis 207 Sommer: nachts 20 °C, 10 bis 18 Uhr 32 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, "
            + "CASE WHEN n / 24 BETWEEN 167 AND 207 THEN (CASE WHEN n % 24 BETWEEN 10 AND 17 THEN 32 ELSE 20 END) ELSE -5 END FROM h");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Bemessung\") VALUES (7, 1, 'STUNDE')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\", \"ID_Brauchwasser\", \"Summe\") VALUES (7, 0, 5)");
        // H = 0,5 · 100 = 50 W/K; Heizkurve am Heizkörper, Heizleistung 1 kW; Kühldecke mit Kühlkurve, Vorlaufgrenze 17 °C, 0,3 kW.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Gebaeude_Modell\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\", \"Heizleistung_Max\", \"Heizkreis_Aktiv\", "
            + "\"Heizkurve_Aktiv\", \"Uebergabe_Art\", \"Kuehlung_Aktiv\", \"Kuehl_Sollwert\", \"Kuehlleistung_Max\", \"Kuehluebergabe_Aktiv\", "
            + "\"Kuehl_Uebergabe_Art\", \"Kuehl_Vorlaufgrenze\", \"Kuehlkurve_Aktiv\") VALUES (8, 7, 'Halle', 'VDI6007', 100, 2.5, 100, 0.5, 0, 0, 20, 16, 22, 6, 1.0, 1, 1, "
            + "'RADIATOR', 1, 24, 0.3, 1, 'KUEHLDECKE', 17, 1)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var zeile = ((List<GebaeudeProjektZeile>)seite[nameof(GebaeudeDialog.Zeilen)]).Single(z => z.IdZ == 8);

        var blatt = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];
        var lauf = GebaeudeBedarfCtrl.Rechnen(7, 3, GebaeudeStammCtrl.LiesProjektkopie(8), null);

        // Heizkreis: Mittel über die Stunden mit Heizbetrieb, auf der Kurve unter 70/55 °C; Kühlkreis an der Grenze 17 °C,
        // der Rücklauf um die gelieferte Leistung höher; die Kühlung begrenzt (0,3 kW).
        Assert.True(blatt.IstGekoppelt && blatt.VorlaufMittelC > blatt.RuecklaufMittelC && blatt.VorlaufMittelC < 70, blatt.VorlaufMittelC + "");
        Assert.Equal(lauf.VorlaufC.Where(v => !double.IsNaN(v)).Average(), blatt.VorlaufMittelC!.Value, 9);
        Assert.True(blatt.IstKuehlgekoppelt && blatt.KuehlVorlaufMittelC >= 17 && blatt.KuehlRuecklaufMittelC > blatt.KuehlVorlaufMittelC);
        Assert.True(blatt.KuehlUebergabeBegrenztStundenH > 0 && blatt.UebergabeBegrenztStundenH > 0);

        // Komfort: die Nutzungsstunden mehr als 1 K unter dem Sollwert, aus den Stundenreihen gezählt; über 25 °C.
        double[] raum = lauf.RaumtemperaturC, soll = lauf.HeizsollwertC;
        Assert.True(blatt.KomfortErhoben);
        Assert.Equal(Enumerable.Range(0, 8760).Count(h => raum[h] < soll[h] - 1), blatt.KomfortUnterschreitungsstundenH);
        Assert.Equal(Enumerable.Range(0, 8760).Where(h => raum[h] < soll[h] - 1).Sum(h => soll[h] - raum[h]), blatt.KomfortKelvinstundenKh!.Value, 6);
        Assert.True(blatt.KomfortLaengsteStreckeH > 0);
        Assert.Equal(raum.Count(t => t > 25), blatt.KomfortUeberschreitungsstundenH);
        Assert.Equal(lauf.Lauf.FahrplanBegrenzt!.Count(b => b), blatt.FahrplanBegrenztStundenH);

        // Überhitzung über dem Kühlsollwert; eine Zone heizt und kühlt nie zugleich.
        Assert.Equal(raum.Count(t => t - 24 > 1e-6), blatt.UeberhitzungsstundenH);
        Assert.True(blatt.UeberhitzungsstundenH > 0);
        Assert.Equal((0, 0.0, 0.0), (blatt.StundenHeizenUndKuehlenH, blatt.GleichzeitigHeizenKwh, blatt.GleichzeitigKuehlenKwh));

        // Die Bilder Kühllast und Übertemperatur (Sommerklimagebiet B) sind frei.
        Assert.True(blatt.BilanzKuehltagDa && blatt.BilanzUebertemperaturDa);

        // 95-%-Wert: der 8322. der 8760 sortierten Stundenwerte, in beiden Rechenwegen.
        Assert.Equal(lauf.Stundenwerte.OrderBy(w => w).ElementAt(8321), blatt.SpitzeQuantil95Kw);
        Assert.Equal(lauf.Vergleichswerte.OrderBy(w => w).ElementAt(8321), blatt.Vergleich!.SpitzeQuantil95Kw);

        // Aufheizung mit 1 kW: an −5 °C braucht der Tag 50 · 25 = 1,25 kW stationär, unerreichbar an 365 − 41 Tagen;
        // die Kappung zählt die Stunden an 1 kW.
        var auf = blatt.Aufheizung!;
        Assert.Equal((0, 324), (auf.TageBegrenzt, auf.TageUnerreichbar));
        Assert.Equal(lauf.Stundenwerte.Count(w => w >= 1.0 - 1e-9), auf.KappungsstundenH);

        // Warmwasser des Projekts aus seinem Brauchwasserprofil.
        Assert.Equal(5.0, blatt.WarmwasserProjektMwh);
    }
}
