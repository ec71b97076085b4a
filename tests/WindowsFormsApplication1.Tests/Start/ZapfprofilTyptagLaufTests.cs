using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Weg „Typtage“ der Jahresreihe, wie das Programm ihn verbindet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// eingespielte Typtage, die Wahl in der Zone gespeichert und wieder gelesen; Vorschau und Simulation verteilen die
/// Jahressumme des Normjahresgangs nach den Typtagen, ein Tag ohne Typtag behält den Normjahresgang.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilTyptagLaufTests
{
    [Fact]
    public void Typtage_verteilen_die_Jahressumme_in_Vorschau_und_Lauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (1, 'Probe')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (5, 'Wohnhaus', 1)");
        // Erstes Halbjahr 0 °C, dann 20 °C; immer heiter (2 Achtel).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\", \"Bedeckungsgrad\") WITH RECURSIVE h(n) AS "
            + "(SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 1, CASE WHEN n / 24 < 180 THEN 0 ELSE 20 END, 2 FROM h");
        int art = ProjektDatenquelle.NutzungsartSpeichern(0, new TwwNutzungsartEntwurfDaten
        {
            Bezeichner = "Wohnen", Bezugsart = (int)ZapfBezugsart.Personen, Bedarf = new double?[] { 1.0, 2.0, 3.0 },
            Monatsfaktoren = Enumerable.Repeat<double?>(1.0, 12).ToArray(),
        }).Id;
        string Gang(Func<int, double> wert) => string.Join(";", Enumerable.Range(0, 24).Select(h => wert(h).ToString(System.Globalization.CultureInfo.InvariantCulture)));
        string pfad = Path.Combine(Path.GetTempPath(), "typtage-" + Guid.NewGuid().ToString("N") + ".csv");
        // SSX fehlt: die Sommersonntage behalten den Normjahresgang.
        File.WriteAllLines(pfad, new[] { "Quelle;Probe", "Klimazone;Gebaeudeart;Typtag;AufloesungMin",
            "3;EFH;WWH;60;" + Gang(h => h < 12 ? 1 : 3), "3;EFH;WSH;60;" + Gang(_ => 1), "3;EFH;SWX;60;" + Gang(_ => 0.5) });

        ZapfprofilOeffnung o = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("");
        var typtage = ((Func<IReadOnlyDictionary<string, object>>)o.Gaben![nameof(ZapfprofilDialog.TyptagGaben)])();
        Assert.True(((Func<string, TwwTyptagErgebnisDaten>)typtage[nameof(TwwTyptagImportDialog.Einspielen)])(pfad).Ok);
        File.Delete(pfad);
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator, TyptageAktiv = true, TyptageKlimazone = 3, TyptageGebaeudeart = "EFH" };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Haus", IdNutzungsart = art, Bezugsmenge = 10 });
        Assert.Equal("", o.Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));

        var wieder = ((ZapfprofilDaten)ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben![nameof(ZapfprofilDialog.Daten)]).Eingabe;
        Assert.Equal((true, (int?)3, "EFH"), (wieder.TyptageAktiv, wieder.TyptageKlimazone, wieder.TyptageGebaeudeart));
        var vorschau = ((Func<ZapfprofilEingabeDaten, ZapfprofilVorschauDaten>)o.Gaben[nameof(ZapfprofilDialog.Vorschau)])(wieder);
        Assert.Contains(vorschau.Meldungen, m => m.Kennung == "ZPG_SATZ_EINGABE_TYPTAGE_UNVOLLSTAENDIG");

        // 20 kWh je Tag, die Woche im Raster des Projekts (ohne Bezugsjahr 2025, 1. Januar ein Mittwoch). Typtage: 154 Winterwerktage (48),
        // 26 Wintersonntage (24), 159 Sommerwerktage (12); sie teilen 339 · 20 kWh, die 26 Sommersonntage behalten je 20 kWh.
        var meldungen = new List<string>();
        double[] reihe = SimulationControl.WaermebedarfLesen(5, null, new List<GebaeudeBedarfErgebnis>(), meldungen)[SimulationControl.KANAL_BRAUCHWASSER];
        Assert.Equal(7300.0, reihe.Sum(), 6);
        Assert.Equal(7300.0, vorschau.Summe!.Kennzahlen.JahresbedarfZapfungKwh, 6);
        Assert.Equal(6780.0 * 3 / 9924, reihe[12], 9);
        Assert.Equal(6780.0 / 9924, reihe[4 * 24 + 12], 9);
        Assert.Equal(20.0 / 24, reihe[186 * 24 + 12], 9);
        Assert.Single(meldungen);
    }
}
