/*
 * Exercises gift dictionaries handed out by ProjektDatenquelle, each on a fresh migrated database
 * seeded by raw SQL. The areas covered are the PV page's string sizing and checks, the PV series
 * of the open project against its catalogue record, the heat pump plant fields of assistant page
 * 7, and the heat sink and source profile sheets reached from the simulation configuration. The
 * chiller catalogue is covered as well. Each gift is fetched by key, mostly nameof of a dialog
 * member, and cast to its delegate type, so a renamed key or changed signature fails as a lookup
 * or cast here. Tests needing an open project swap the static Dienste.Projekt and restore it in
 * finally.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Simulation;
using ErzeugerZeile = EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wege, die Schritt 362 und seine Gaben verbinden, je durch die Verbindung des Programms: die
/// Stränge der PV-Anlage (Assistentenseite 9), die PV-Ganglinien des offenen Projekts (Menüansicht),
/// die Anlagenfelder der Wärmepumpe (Assistentenseite 7) und der Verbund im Wärmesenkenblatt
/// (Simulationskonfiguration), jeweils auf einer neuen Datenbank.
/// </summary>
[Collection("Datenbank")]
public class StraengeGanglinienSenkenGabenTests
{
    /// <summary>
    /// Seeding helper; statements run straight against the test database.
    /// </summary>
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    /// <summary>
    /// Returns the provider's raw value, so callers compare against its exact type, such as 1L for
    /// a COUNT or a string for a text column.
    /// </summary>
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    /// <summary>
    /// Fetches the assistant gifts for the project (first argument 1 as it stands), then the gifts
    /// of page nr through the SeiteGaben delegate.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(int nr, int idProjekt)
    {
        var gaben = new ProjektDatenquelle().AssistentGaben(1, idProjekt)!;
        return ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(nr);
    }

    [Fact]
    public void Straenge_werden_ausgelegt_geprueft_und_mit_der_Anlage_gespeichert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Dach')");
        // Module 3: open-circuit 41 V, MPP 34 V, short-circuit 13 A, plus the temperature
        // coefficients that the cold-case figures below are built on.
        Sql("INSERT INTO \"Tab_PV_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Leistung\", \"U_Mpp\", \"U_Leerlauf\", \"I_Kurzschluss\", \"beta_OC\", \"alpha_SC\") "
            + "VALUES (3, 'Modul 400', 'Sonne', 400, 34, 41, 13, -0.28, 0.05)");
        // Inverter 5: 8 AC nominal, 12 DC max, 1000 V DC max, MPP window 200 to 800 V, 20 A
        // short-circuit max, two trackers with two strings each.
        Sql("INSERT INTO \"Tab_Wechselrichter_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"P_AC_Nenn\", \"P_DC_Max\", \"U_DC_Max\", \"U_MPP_Min\", \"U_MPP_Max\", "
            + "\"I_SC_Max\", \"Anzahl_MPPT\", \"Straenge_je_MPPT\") VALUES (5, 'WR 8', 'Wandel', 8, 12, 1000, 200, 800, 20, 2, 2)");

        // Aufnehmen takes catalogue module 3 into a new plant row; it gets 20 modules and is saved
        // once, still without strings, before sizing.
        var seite = ProjektDatenquelle.PhotovoltaikSeiteGaben(7)!;
        var zeile = ((Func<int, AufnahmeErgebnis>)seite[nameof(PhotovoltaikDialog.Aufnehmen)])(3).Zeile!;
        zeile.AnzahlModule = 20;
        ((Action<ErzeugerZeile>)seite[nameof(PhotovoltaikDialog.Uebernehmen)])(zeile);

        // 20 Module zu 41 V bei −10 °C (β −0,28 %/K): 20 · 45,0 V = 900 V < 1000 V; die längste Reihe, die teilt, ist 20.
        var vorschlag = ((Func<ErzeugerZeile, int, StrangVorschlag>)seite[nameof(PhotovoltaikDialog.AuslegungVorschlagen)])(zeile, 5);
        // The proposal for inverter 5 is possible and consists of one string of all 20 modules on
        // device 1, tracker 1.
        Assert.True(vorschlag.Moeglich);
        var v = Assert.Single(vorschlag.Zeilen);
        Assert.Equal((1, 1, 20, 1), (v.Geraetenummer, v.Mppt, v.ModuleReihe, v.StraengeParallel));

        // Zwei Stränge zu 22 Modulen am selben Tracker: 990 V Leerlauf bleiben unter 1000 V, aber die MPP-Spannung kalt
        // 22 · 37,3 V = 821 V liegt über 800 V (P3), 2 · 13,3 A = 26,6 A über 20 A (P4), DC/AC 17,6 / 8 = 2,2 (P6) und 44 ≠ 20 Module (P8).
        zeile.Straenge.Add(new StrangZeile { Rang = 1, WechselrichterId = 5, WechselrichterName = "WR 8", ModuleReihe = 22, StraengeParallel = 1, Mppt = 1 });
        // Both strings sit on tracker 1, so their currents add up at one tracker; that sum is what
        // exceeds the 20 A limit.
        zeile.Straenge.Add(new StrangZeile { Rang = 2, WechselrichterId = 5, WechselrichterName = "WR 8", ModuleReihe = 22, StraengeParallel = 1, Mppt = 1 });
        // Checks the string list passed in, here the row's own. Each finding has a colour and a
        // sentence, and the assertions match sentences by the numbers they quote.
        var befund = ((Func<ErzeugerZeile, IReadOnlyList<StrangZeile>, StrangBefund>)seite[nameof(PhotovoltaikDialog.StraengePruefen)])(zeile, zeile.Straenge);
        // 990 V open circuit stays below 1000 V, so no finding may mention it.
        Assert.DoesNotContain(befund.Straenge, s => s.Satz.Contains("990"));
        Assert.Contains(befund.Straenge, s => s.Farbe == Pruefampel.Gelb && s.Satz.Contains("821"));
        // The expected number is formatted with N1 in the current culture, so the assertion holds
        // whatever decimal separator the run uses.
        Assert.Contains(befund.Straenge, s => s.Farbe == Pruefampel.Rot && s.Satz.Contains($"{26.585:N1}"));
        // There is exactly one device finding, and it is red.
        Assert.Equal(Pruefampel.Rot, Assert.Single(befund.Geraete).Farbe);
        Assert.Contains(befund.Straenge, s => s.Farbe == Pruefampel.Gelb && s.Satz.Contains("44"));
        // The DC/AC ratio 17.6 / 8 = 2.2, formatted with N2 in the current culture.
        Assert.Contains(befund.Straenge, s => s.Farbe == Pruefampel.Gelb && s.Satz.Contains($"{2.2:N2}"));

        // Mit Strängen gespeichert, liest die Seite sie wieder; der Wechselrichter steht als Kopie im Projekt.
        ((Action<ErzeugerZeile>)seite[nameof(PhotovoltaikDialog.Uebernehmen)])(zeile);
        // Fresh page gifts read from the database, not the in-memory row, so this proves the
        // strings were stored.
        var gelesen = ((List<ErzeugerZeile>)ProjektDatenquelle.PhotovoltaikSeiteGaben(7)![nameof(PhotovoltaikDialog.Zeilen)]).Single();
        Assert.Equal(new[] { 22, 22 }, gelesen.Straenge.Select(s => s.ModuleReihe ?? 0));
        Assert.Equal(("WR 8", 5), (gelesen.Straenge[0].WechselrichterName, gelesen.Straenge[0].WechselrichterId));
        // One copy of inverter 5 exists in project 7, although two strings name it and the row was
        // saved twice.
        Assert.Equal(1L, Wert("SELECT COUNT(*) FROM \"Tab_Wechselrichter\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = 5"));
    }

    [Fact]
    public void Pv_Ganglinie_des_offenen_Projekts_meldet_ihre_Abweichung_und_wird_erneuert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Dach')");
        // Writable catalogue series 2 (ReadOnly 0) with four hourly values of 500.
        Sql("INSERT INTO \"Tab_PvGanglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES (2, 'Messung', 60, 0)");
        for (int h = 1; h <= 4; h++)
            Sql("INSERT INTO \"Tab_PvGanglinieDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (2, " + h + ", 500)");
        // Static project slot, kept and restored in finally.
        var vorher = Dienste.Projekt;
        try
        {
            var kontext = new ProjektKontextCtrl();
            Assert.True(kontext.Uebernehmen(7, "Dach"));
            Dienste.Projekt = kontext;
            // With a project context open, the menu view works on project copies, so
            // Katalogbetrieb is false.
            var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_PvGanglinie")!;
            Assert.False((bool)gaben[nameof(PvGanglinieDialog.Katalogbetrieb)]!);
            // Aufnehmen copies catalogue series 2 into the project; the returned row's GeraetId
            // feeds the key figures below.
            var zeile = ((Func<int, ErzeugerZeile>)gaben[nameof(PvGanglinieDialog.Aufnehmen)]!)(2);
            var abweichung = (Func<string, string>)gaben[nameof(PvGanglinieDialog.KatalogAbweichung)]!;
            // An empty string means the project copy matches its catalogue record.
            Assert.Equal("", abweichung("Messung"));
            // .Result blocks on the task. With four values of 500, the peak is 500 and the total
            // 2000, which arrives as 2.0 in JahresarbeitMwh.
            var kennzahlen = ((Func<GanglinienWahl, Task<GanglinienKennzahlen>>)gaben[nameof(PvGanglinieDialog.Kennzahlen)]!)(new GanglinienWahl(false, zeile.GeraetId, "Messung")).Result;
            Assert.Equal((2.0, 500.0), (kennzahlen.JahresarbeitMwh, kennzahlen.SpitzeKw));

            // Der Katalogsatz ändert sich: die Kopie weicht in einem von vier Werten ab, Erneuern gleicht sie an.
            Sql("UPDATE \"Tab_PvGanglinieDaten_STAMM\" SET \"Wert\" = 900 WHERE \"Stunde\" = 1");
            // With hour 1 raised to 900 in the catalogue, the message counts one differing value
            // of four.
            Assert.Contains("(1 / 4)", abweichung("Messung"));
            // Renewing copies the catalogue values back into the project copy, after which no
            // deviation is reported.
            var erneuert = ((Func<string, Task<PvGanglinieErneuerung>>)gaben[nameof(PvGanglinieDialog.AusKatalogErneuern)]!)("Messung").Result;
            Assert.True(erneuert.Erfolgreich);
            Assert.Equal("", abweichung("Messung"));
            // 3 × 500 + 900 = 2400 in the project data table, which holds only this one copy.
            Assert.Equal(2400.0, Convert.ToDouble(Wert("SELECT SUM(\"Wert\") FROM \"Tab_PvGanglinieDaten\"")));
        }
        finally
        {
            Dienste.Projekt = vorher;
        }
    }

    [Fact]
    public void Waermepumpe_holt_Katalogkennlinien_prueft_Temperaturen_und_schreibt_die_Extrapolation()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Halle')");
        Sql("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Nennleistung\") VALUES (2, 'Luft 10', 10)");
        // Two catalogue characteristic points for heat pump 2, both at Temperatur 2, one at
        // Vorlauf 35 and one at Vorlauf 55.
        Sql("INSERT INTO \"Tab_Kenndaten_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES (2, 35, 2, 3.5, 9), (2, 55, 2, 2.6, 8)");
        // Copy 4 in project 7, with no characteristic of its own, and a plant referring to it.
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 2, 'Luft 10', 10)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP', 4)");
        // Project 8 with copy 9 of the same stem, which later locks the catalogue record.
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (8, 'Andere')");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (9, 8, 2, 'Luft 10')");

        // Assistant page 7 of project 7 lists exactly one heat pump plant row.
        var seite = Seite(7, 7);
        var zeile = ((List<WaermepumpeAnlageDaten>)seite[nameof(WaermepumpenDialog.Zeilen)]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seite[nameof(WaermepumpenDialog.AnlageGaben)])(zeile)!;

        // Ohne Projektkennlinie zeigt die Anlage die des Katalogs und bietet sie an; Übernehmen kopiert beide Punkte.
        var bilder = ((Func<int, KennlinienBilder>)anlage[nameof(WaermepumpeAnlageFelder.Bilder)])(4);
        // The images come from the catalogue and can be fetched, because copy 4 has no points.
        Assert.Equal((Kennlinienherkunft.Katalog, true), (bilder.Herkunft, bilder.Nachholbar));
        // Returns the number of points copied, 2. Afterwards the images come from the project.
        Assert.Equal(2, ((Func<int, int>)anlage[nameof(WaermepumpeAnlageFelder.KennlinienUebernehmen)])(4));
        Assert.Equal(Kennlinienherkunft.Projekt, ((Func<int, KennlinienBilder>)anlage[nameof(WaermepumpeAnlageFelder.Bilder)])(4).Herkunft);

        // Rücklauf über Vorlauf ist falsch; ein Vorlauf über den Stufen nur ohne Extrapolation.
        var pruefen = (Func<int?, int?, string>)anlage[nameof(WaermepumpeAnlageFelder.TemperaturenPruefen)];
        // First argument flow, second return: 45/35 passes, while 45/50 is refused because the
        // return lies above the flow.
        Assert.Null(pruefen(45, 35));
        Assert.NotNull(pruefen(45, 50));
        // Flow 65 lies above the highest stage 55 and is refused while extrapolation is off.
        Assert.NotNull(pruefen(65, 50));
        Assert.False((bool)anlage[nameof(WaermepumpeAnlageFelder.ExtrapolationErlaubt)]);
        // Writing the switch returns true and stores it for project 7, as KonfigurationCtrl reads
        // back. The same check then accepts 65, so it reads the stored switch rather than the
        // ExtrapolationErlaubt value handed out earlier.
        Assert.True(((Func<bool, bool>)anlage[nameof(WaermepumpeAnlageFelder.ExtrapolationSchreiben)])(true));
        Assert.True(KonfigurationCtrl.WpExtrapolationLesen(7));
        Assert.Null(pruefen(65, 50));

        // Der Katalogsatz ist gesperrt, solange ein Projekt eine Kopie führt.
        var neu = ((Func<IReadOnlyDictionary<string, object>>)seite[nameof(WaermepumpenDialog.NeuGaben)])();
        // GesperrtDurch reports Andere, the name of project 8, whose copy 9 refers to the
        // catalogue record.
        Assert.Equal("Andere", ((Func<string, string?>)neu[nameof(WaermepumpeStammDialog.GesperrtDurch)])("Luft 10"));
    }

    [Fact]
    public void Waermesenkenblatt_zaehlt_den_Verbund_und_fragt_nach_fremder_Verwendung_des_Leitspeichers()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Halle')");
        // Plant 3 of project 7, then three stores: two heating stores of 1000 and 500 l at 55/35
        // and one hot water store of 300 l at 60/40.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (3, 7, 1, 'WP')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") VALUES "
            + "(1, 7, 'H 1000', 'Heizung', 1000, 55, 35), (2, 7, 'H 500', 'Heizung', 500, 55, 35), (3, 7, 'BW 300', 'Brauchwasser', 300, 60, 40)");
        // The simulation gifts are copied into a non-null dictionary and turned into view
        // services; the configuration's Dienste entry opens sheets per plant id.
        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(7)!.ToDictionary(g => g.Key, g => g.Value!))!;
        var konfig = (SimulationKonfigDienste)dienste.Konfiguration!["Dienste"];
        var blatt = konfig.WaermesenkeGaben!(3)!;
        var senke = (WaermesenkeDienste)blatt[nameof(WaermesenkeDialog.Dienste)];

        // For lead store 1, store 2 is the only candidate; the lead itself and the hot water store
        // 3 are not offered.
        Assert.Equal(new[] { 2 }, senke.VerbundKandidatenLeit!(1).Select(p => p.Id));
        // 1000 l und 500 l bei 20 K: 23,2 + 11,6 kWh; der Brauchwasserspeicher zählt nicht mit.
        var summe = senke.Verbundanzeige!("PufferHeizung", 1, new[] { 2, 3 })!;
        // Gezaehlt counts the lead and store 2, and store 3 is named as not counted. Rounding to
        // three places keeps floating error out of the comparison.
        Assert.Equal((2, 34.8, "BW 300"), (summe.Gezaehlt, Math.Round(summe.Kwh, 3), summe.NichtMitgerechnet.Single()));
        // Maps the target key PufferBrauchwasser to the store usage Brauchwasser.
        Assert.Equal("Brauchwasser", ((Func<string, string>)blatt[nameof(WaermesenkeDialog.VerwendungZuZiel)])("PufferBrauchwasser"));

        // Ein Heizungsspeicher als Brauchwasserziel: die Frage; bestätigt wird die Abweichung gespeichert und nicht wieder gefragt.
        var zeilen = new List<SenkenzeileDaten> { new() { Ziel = "PufferBrauchwasser", IdPuffer = 1 } };
        // Heating store 1 as the hot water target raises a question whose Kombination is 2.
        var frage = senke.LeitZielFrage!(zeilen, Array.Empty<int>())!;
        Assert.Equal(2, frage.Kombination);
        // The with expression builds a changed copy of the record, which replaces the list entry.
        zeilen[0] = zeilen[0] with { LeitspeicherAbweichung = frage.Kombination };
        Assert.True(senke.Schreiben(zeilen, Array.Empty<int>()));
        // The column reads back as the string 2, so it is compared as text.
        Assert.Equal("2", Wert("SELECT \"Leitspeicher_Abweichung\" FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = 3"));
        // A fresh row without the deviation gets no question, because the confirmation for plant 3
        // is now stored.
        Assert.Null(senke.LeitZielFrage(new List<SenkenzeileDaten> { new() { Ziel = "PufferBrauchwasser", IdPuffer = 1 } }, Array.Empty<int>()));

        // Das Quellprofil derselben Anlage zeichnet Monatswerte als Jahresgang; zu wenige Werte geben kein Bild.
        var profil = konfig.QuellprofilGaben!(3)!;
        // Takes a resolution key and values and returns a drawing model asynchronously; .Result
        // blocks until it is done.
        var bild = (Func<string, double[], Task<Zeichnung.Zeichenmodell>>)profil[nameof(QuellprofilDialog.Jahresbild)];
        // Twelve monthly values give a model; three give null.
        Assert.NotNull(bild("Monat", Enumerable.Range(1, 12).Select(m => (double)m).ToArray()).Result);
        Assert.Null(bild("Monat", new double[] { 1, 2, 3 }).Result);
    }
    [Fact]
    public void Kaeltemaschinenkatalog_skaliert_ein_Typkennfeld_und_liest_seine_Teillast()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Read-only catalogue chiller 900 of type Typkennfeld. It has 100 nominal cooling power,
        // EER 3.0, and part-load coefficients a 0.8, b 0.6, c −0.4 with minimum load 0.2.
        Sql("INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"ID\", \"Bezeichner\", \"Typ\", \"Nennkaelteleistung_kW\", \"Nenn_EER\", \"Rueckkuehlart\", \"Teillast_Weg\", "
            + "\"Teillastkurve_a\", \"Teillastkurve_b\", \"Teillastkurve_c\", \"Teillastkurve_Lastgrad_Min\", \"Verdichterregelung\", \"ReadOnly\") "
            + "VALUES (900, 'TK Luft 100', 'Typkennfeld', 100, 3.0, 'LUFT', 'KURVE', 0.8, 0.6, -0.4, 0.2, 'DREHZAHL', 1)");
        // One characteristic point: 100 cooling power at EER 3.0.
        Sql("INSERT INTO \"Tab_Kenndaten_Kaeltemaschine_STAMM\" (\"ID_Kaeltemaschine\", \"Temperatur\", \"Vorlauf\", \"EER\", \"Pkaelte\") VALUES (900, 35, 7, 3.0, 100)");
        var gaben = new ProjektDatenquelle().KaeltemaschineKatalogGaben()!;

        Assert.Contains("TK Luft 100", (IReadOnlyList<string>)gaben["Typkennfeldnamen"]!);
        var kurve = ((Func<string, KaeltemaschineTypkurve?>)gaben["KurveAusTypkennfeld"]!)("TK Luft 100")!;
        // The coefficients pass through unchanged, and Teillast_Weg KURVE arrives as index 1.
        Assert.Equal((0.8, 0.6, -0.4, (int?)1), (kurve.KurveA, kurve.KurveB, kurve.KurveC, kurve.TeillastWegIndex));

        // Auf 50 kW und EER 3,3 skaliert: der Punkt 100 kW / 3,0 wird 50 kW / 3,3, der Satz ist neu und kein Typkennfeld.
        var skaliert = ((Func<string, double?, double?, KaeltemaschineSkalierErgebnis>)gaben["Skalieren"]!)("TK Luft 100", 50, 3.3).Satz;
        // The scaled record keeps exactly one point, like its source; Id 0 and an empty Typ mark
        // it as new and not a type record.
        var punkt = Assert.Single(skaliert.Kennlinie);
        Assert.Equal((50.0, 3.3, 0, ""), (Math.Round(punkt.Kaelteleistung!.Value, 6), Math.Round(punkt.Eer!.Value, 6), skaliert.Id, skaliert.Typ));
        // An unknown name gives a result whose record is null, rather than throwing.
        Assert.Null(((Func<string, double?, double?, KaeltemaschineSkalierErgebnis>)gaben["Skalieren"]!)("Unbekannt", 50, null).Satz);

        // Teillast a + b·x + c·x²: bei 25 % 0,8 + 0,15 − 0,025 = 0,925, bei 50 % 1,0, bei 75 % 1,025.
        var lies = (Func<int, KaeltemaschineDaten?>)gaben["Lies"]!;
        // Evaluates the part-load curve of record 900, read by Lies, at 25, 50 and 75 %.
        var stand = ((Func<KaeltemaschineDaten, KaeltemaschineTeillastLesestand>)gaben["Lesezeile"]!)(lies(900)!);
        // At 50 %: 0.8 + 0.3 − 0.1 = 1.0; at 75 %: 0.8 + 0.45 − 0.225 = 1.025.
        Assert.Equal((0.925, 1.0, 1.025), (Math.Round(stand.G25, 6), Math.Round(stand.G50, 6), Math.Round(stand.G75, 6)));
        // Only a non-null drawing model is checked.
        Assert.NotNull(((Func<KaeltemaschineDaten, Zeichnung.Zeichenmodell?>)gaben["Teillastbild"]!)(lies(900)!));
    }
}
