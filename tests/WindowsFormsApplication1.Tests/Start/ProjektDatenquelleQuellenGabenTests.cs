/*
 * Tests the heat source and heat sink services of the simulation configuration against a test
 * database. Each test first builds a fresh database and schema, then renders the simulation page
 * for project 5. From the page it takes the service delegates, opens dialogs with the parameter
 * dictionaries those services return, and reads the stored columns back with Wert. The last test
 * skips the page and runs the simulation itself, checking yearly heat output and electricity use
 * for three kinds of source.
 */
using Bunit;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wärmequelle und die Wärmesenken eines Erzeugers in der Simulationskonfiguration: die Ansicht
/// rendert mit diesen Diensten, jeder Dialog aus seinen Gaben, und jeder Schreibweg kommt in den
/// WQ-Spalten, <c>Tab_Quellprofil</c>, <c>Z_AnlageSenke</c> und <c>Z_AnlagePufferVerbund</c> an.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleQuellenGabenTests
{
    /// <summary>
    /// File service whose every method returns the path given at construction, so a test can make
    /// the CSV selection pick a prepared file.
    /// </summary>
    private sealed class Dateiwahl(string? pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad!);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad!);
    }

    /// <summary>
    /// Loose JS interop lets rendered components make JavaScript calls without setups, and
    /// KeineHilfe fills the help service the components resolve.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Seeds fixed IDs, so it needs an empty schema; each test therefore creates its own
    /// TestDatenbank before calling it.
    /// </summary>
    private static SimulationKonfigDienste Konfiguration(BunitContext ctx)
    {
        // Project 6 and its plant 4 exist only so tests can check that writes aimed at another
        // project's plant leave it untouched.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES "
            + "(1, 5, 1, 'Sole-WP Halle'), (2, 5, 10, 'Gaskessel'), (4, 6, 1, 'Fremde WP')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") VALUES "
            + "(7, 5, 'Puffer Heizung', 'Heizung', 1000, 60, 40), (8, 5, 'Puffer Quelle', 'Heizung', 500, 30, 20)");
        // Renders the simulation page for project 5; the markup check below makes sure the
        // configuration listed plant 1 before its services are used.
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5));
        var konfig = seite.FindComponent<SimulationKonfigSeite>();
        Assert.Contains("Sole-WP Halle", konfig.Markup);
        return konfig.Instance.Dienste!;
    }

    /// <summary>
    /// Copies the dialog parameters into a dictionary with nullable values for Zeigen; null
    /// parameters stay null.
    /// </summary>
    private static IRenderedComponent<T> Dialog<T>(BunitContext ctx, IReadOnlyDictionary<string, object>? gaben) where T : IComponent =>
        ProjektDatenquelleKatalogGabenTests.Zeigen<T>(ctx, gaben?.ToDictionary(g => g.Key, g => (object?)g.Value));

    /// <summary>
    /// The column name goes into the SQL as a quoted identifier while the plant ID is bound as a
    /// parameter, so callers pass only fixed column names. Integer columns come back as long.
    /// </summary>
    private static object? Wert(string spalte, int idAnlage = 1) =>
        DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", idAnlage));

    [Fact]
    public async Task Quellentyp_wird_nach_Anlagenart_geschrieben_und_die_CSV_Datei_wird_ein_Quellprofil()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using var ctx = Kontext();
        var dienste = Konfiguration(ctx);

        // Plant type 1 offers five source types, type 10 only the buffer, and type 11 none.
        Assert.Equal(5, dienste.Quellentypen!(1).Count);
        Assert.Equal(new[] { "Pufferspeicher" }, dienste.Quellentypen(10).Select(q => q.Wert));
        Assert.Empty(dienste.Quellentypen(11));
        dienste.QuelleEinfachSchreiben!(1, "Konstant", 12);
        dienste.QuelleEinfachSchreiben(2, "Konstant", 12);
        dienste.QuelleEinfachSchreiben(4, "Konstant", 12);
        Assert.Equal("Konstant", dienste.QuelleTyp!(1));
        Assert.Equal(12.0, dienste.QuelleTemperatur!(1));
        // The constant written for plant 2 (type 10) is not stored: its type stays empty and its
        // temperature reads 10.0.
        Assert.Equal(10.0, dienste.QuelleTemperatur(2));
        Assert.Equal("", dienste.QuelleTyp(2));
        // Plant 4 belongs to project 6, so its column stays NULL.
        Assert.Equal(DBNull.Value, Wert("WQ_Typ", 4));

        // Without a file the answer stays silent; a file of twelve values becomes a monthly profile.
        var vorher = Dienste.Datei;
        // A GUID in the name keeps concurrent runs from sharing the temporary file.
        string pfad = Path.Combine(Path.GetTempPath(), "quelle-" + Guid.NewGuid().ToString("N") + ".csv");
        try
        {
            Assert.Same(Rueckmeldung.Still, await dienste.QuelleCsvWaehlen!(1));
            File.WriteAllLines(pfad, new[] { "x" });
            Dienste.Datei = new Dateiwahl(pfad);
            // A single-line file is rejected; twelve "month,value" lines below are accepted as a
            // monthly profile.
            Assert.False((await dienste.QuelleCsvWaehlen(1)).Erfolg);
            File.WriteAllLines(pfad, Enumerable.Range(1, 12).Select(m => m + ",5"));
            Assert.True((await dienste.QuelleCsvWaehlen(1)).Erfolg);
        }
        finally
        {
            // The file service is static, so it is restored in finally to keep a failed assertion
            // from leaking the fake into other tests.
            Dienste.Datei = vorher;
            File.Delete(pfad);
        }
        Assert.Equal("CSV", dienste.QuelleTyp(1));
        int id = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = 5 AND \"Art\" = 'Monat'"));
        // The monthly profile is expanded into an hourly yearly profile; index 8759 reads 12.5.
        Assert.Equal(12.5, QuellprofilCtrl.Jahresprofil(id)![8759]);
        // The stored profile reference comes back as long, hence the cast of id.
        Assert.Equal((long)id, Wert("WQ_ID_Quellprofil"));
    }

    [Fact]
    public void Quellprofil_Erdreich_und_Pufferspeicher_oeffnen_ihre_Dialoge_und_schreiben_die_Quelle()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using var ctx = Kontext();
        var dienste = Konfiguration(ctx);

        // Source profile: saving under the same name overwrites, binding writes the source type.
        var profil = Dialog<QuellprofilDialog>(ctx, dienste.QuellprofilGaben!(1));
        Assert.Contains("Sole-WP Halle", ((QuellprofilDaten)dienste.QuellprofilGaben(1)!["Daten"]).WPName);
        var speichern = profil.Instance.Speichern!;
        // Saving again under the same name "Abwasser" returns the same ID and replaces the values,
        // which the read of 11.0 confirms.
        int id = speichern(new QuellprofilInhalt("Abwasser", "", "Monat", Enumerable.Repeat(9.0, 12).ToArray()));
        Assert.Equal(id, speichern(new QuellprofilInhalt("Abwasser", "neu", "Monat", Enumerable.Repeat(11.0, 12).ToArray())));
        Assert.Equal(11.0, profil.Instance.ProfilLesen!(id).Werte![0]);
        // Plant 4 is outside project 5, so no dialog parameters are produced.
        Assert.Null(dienste.QuellprofilGaben(4));
        dienste.QuellprofilSchreiben!(1, id);
        Assert.Equal("Profil", dienste.QuelleTyp!(1));
        Assert.Equal(id, ((QuellprofilDaten)dienste.QuellprofilGaben(1)!["Daten"]).IdQuellprofil);

        // Soil source: the dialog gets the heat pump; confirming writes the type and the record, which the dialog reopens with.
        Dialog<QuelleErdreichDialog>(ctx, dienste.QuelleErdreichGaben!(1));
        var erdreich = new QuelleErdreichDaten { IdProjekt = 5, WPName = "Sole-WP Halle", Quellsystem = "Sonde", Tiefe = 120, Anzahl = 3, Spreizung = 4, Bodentyp = "TON_NASS", Klimazone = 7 };
        dienste.QuelleErdreichSchreiben!(1, erdreich);
        Assert.Equal("Erdreich", dienste.QuelleTyp(1));
        var erdreichGaben = dienste.QuelleErdreichGaben(1)!;
        // The record read back differs from the written one only in Aussentemperatur and
        // Auslegung, which are cleared before comparing.
        Assert.Equal(erdreich, (QuelleErdreichDaten)erdreichGaben["Daten"] with { Aussentemperatur = null, Auslegung = null });
        var wieder = Dialog<QuelleErdreichDialog>(ctx, erdreichGaben).Instance;
        // On reopening, "Sonde" maps to IstSonde, Tiefe to the branch length and Anzahl to the
        // branch count.
        Assert.Equal((true, 120.0, 3, "TON_NASS"), (wieder.IstSonde, wieder.Zweigfelder.Laenge, wieder.Zweigfelder.Anzahl, wieder.Bodentyp));

        // Buffer source: a buffer the plant charges itself is refused; another is stored with its settings.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (1, 'PufferHeizung', 7, 1)");
        // Both buffers of project 5 are offered. Buffer 7 carries a check message because the sink
        // row inserted above makes it plant 1's own sink.
        var puffer = Dialog<QuellePufferspeicherDialog>(ctx, dienste.QuellePufferGaben!(1));
        Assert.Equal(new[] { 7, 8 }, puffer.Instance.Puffer.Select(p => p.Id));
        Assert.Equal(Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE, puffer.Instance.Puffer[0].Pruefung);
        // 1000 and 10 give 11.6, matching volume times spread times 0.00116, the same rule as the
        // group capacity in the sink test.
        Assert.Equal(11.6, puffer.Instance.Kapazitaet!(1000, 10), 6);
        var abgelehnt = dienste.QuellePufferSchreiben!(1, new QuellePufferspeicherDaten { IdPuffer = 7 });
        Assert.Equal((false, Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE), (abgelehnt.Erfolg, abgelehnt.Text));
        Assert.True(dienste.QuellePufferSchreiben(1, new QuellePufferspeicherDaten { IdPuffer = 8, Unbegrenzt = true, Regeneration = 4.5 }).Erfolg);
        // The unbounded flag is stored as the integer 1 beside buffer ID, type and regeneration.
        Assert.Equal(("Pufferspeicher", 8L, 1L, 4.5), ((string)Wert("WQ_Typ")!, (long)Wert("WQ_ID_Puffer")!, (long)Wert("WQ_Unbegrenzt")!, (double)Wert("WQ_Regeneration")!));
        Assert.True(((QuellePufferspeicherDaten)dienste.QuellePufferGaben(1)!["Daten"]).Unbegrenzt);
        var quelle = new QuellePufferspeicherDaten { WPName = "Sole-WP Halle", IdPuffer = 8, Pufferspeicher = "Puffer Quelle", Quelltemperatur = 25, Spreizung = 5, Regeneration = 2, Anschlusshoehe = 0.5 };
        Assert.True(dienste.QuellePufferSchreiben(1, quelle).Erfolg);
        // A fully filled buffer record round-trips unchanged through the stored columns.
        Assert.Equal(quelle, dienste.QuellePufferGaben(1)!["Daten"]);
        // A boiler with the fixed reference stores the pair as flow and return of the plant.
        Assert.True(dienste.QuellePufferSchreiben(2, new QuellePufferspeicherDaten { IstKessel = true, IdPuffer = 8, TemperaturModus = "fest", VorlaufAnlage = 70, RuecklaufAnlage = 50 }).Erfolg);
        var kessel = (QuellePufferspeicherDaten)dienste.QuellePufferGaben(2)!["Daten"];
        Assert.Equal(("fest", 70, 50), (kessel.TemperaturModus, kessel.VorlaufAnlage, kessel.RuecklaufAnlage));
        dienste.QuelleEinfachSchreiben!(1, "Konstant", 10);
        // Switching back to a constant source clears the buffer reference.
        Assert.Equal(DBNull.Value, Wert("WQ_ID_Puffer"));
    }

    [Fact]
    public void Waermesenken_rendern_schreiben_Senken_und_Verbund_und_sperren_den_eigenen_Quellpuffer()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using var ctx = Kontext();
        var konfig = Konfiguration(ctx);

        // The sink dialog for plant 1 brings its own service object, which the rest of this test
        // uses.
        var blatt = Dialog<WaermesenkeDialog>(ctx, konfig.WaermesenkeGaben!(1));
        var dienste = blatt.Instance.Dienste!;
        Assert.Equal(new[] { 7, 8 }, dienste.Puffer().Select(p => p.Id));
        // Buffer 7 (1000, 60/40) gives 1000 × 20 × 0.00116 = 23.2, and buffer 8 (500, 30/20) gives
        // 500 × 10 × 0.00116 = 5.8.
        Assert.Equal(23.2 + 5.8, dienste.VerbundKapazitaet(7, new[] { 8 }), 6);
        var zeilen = new[]
        {
            new SenkenzeileDaten { Ziel = "PufferHeizung", IdPuffer = 7 },
            new SenkenzeileDaten { Ziel = "Heizkreis", Bedarfsart = "Beides" },
        };
        Assert.True(dienste.Schreiben(zeilen, new[] { 8 }));
        // Writing the identical rows and group a second time returns false.
        Assert.False(dienste.Schreiben(zeilen, new[] { 8 }));
        Assert.Equal(zeilen, dienste.Zeilen());
        Assert.Equal(new[] { 8 }, ((WaermesenkeDaten)konfig.WaermesenkeGaben(1)!["Daten"]).VerbundMitglieder);
        var gespeichert = konfig.WaermesenkeFertig!(1, new WaermesenkeErgebnis(true, zeilen, new[] { 8 }));
        Assert.Equal((true, Resource.SIM_STATUS_SENKE_GESPEICHERT), (gespeichert.Erfolg, gespeichert.Text));
        // A result that keeps only the buffer row is not accepted, and a null result below yields
        // the silent answer.
        Assert.False(konfig.WaermesenkeFertig(1, new WaermesenkeErgebnis(true, zeilen.Take(1).ToList(), new[] { 8 })).Erfolg);
        Assert.Same(Rueckmeldung.Still, konfig.WaermesenkeFertig(1, null));

        // The plant's own source buffer may be neither its sink nor in its group.
        Assert.Null(dienste.HarterBefund(zeilen, new[] { 8 }));
        // Sets buffer 8 as plant 1's source directly in the table, bypassing the services.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = 'Pufferspeicher', \"WQ_ID_Puffer\" = 8 WHERE \"ID\" = 1");
        Assert.Equal(Resource.SIM_QUELLE_IM_EIGENEN_VERBUND, dienste.HarterBefund(zeilen, new[] { 8 }));
        // With buffer 8 as the source, using it as a sink row is reported even with an empty
        // group.
        Assert.Equal(Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE, dienste.HarterBefund(new[] { new SenkenzeileDaten { Ziel = "PufferHeizung", IdPuffer = 8 } }, Array.Empty<int>()));
        Assert.Null(konfig.WaermesenkeGaben(4));
    }

    [Fact]
    public void Kachel_traegt_die_Quellenwahl_und_die_Luft_Wasser_Bauart_bindet_die_Quelle()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using var ctx = Kontext();
        var dienste = Konfiguration(ctx);
        // Adds an air-to-water heat pump record and plant 3 bound to it, to contrast with plant 1,
        // which has no bound heat pump.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Typ\") VALUES (3, 5, 'Luft-Wasser')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (3, 5, 1, 'Luft-WP', 3)");
        // Flattens all groups of project 5 into one dictionary keyed by plant ID; duplicate IDs
        // would throw.
        var zeilen = dienste.Laden!(5).Gruppen.SelectMany(g => g.Zeilen).ToDictionary(z => z.IdAnlage);

        Assert.Equal((true, false, ""), (zeilen[1].QuellenwahlMoeglich, zeilen[1].BauartGebunden, zeilen[1].WpTypAnzeige));
        Assert.Equal((true, false), (zeilen[2].QuellenwahlMoeglich, zeilen[2].BauartGebunden));
        // Only the plant bound to an air-to-water pump reports a fixed design and shows the pump
        // type.
        Assert.Equal((true, true, "Luft-Wasser"), (zeilen[3].QuellenwahlMoeglich, zeilen[3].BauartGebunden, zeilen[3].WpTypAnzeige));
    }

    [Fact]
    public void Lauf_rechnet_die_Sole_Waermepumpe_mit_konstanter_Quelle_Quellprofil_und_Erdreich()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Switches heat pump record 2 to brine-to-water so the source settings of plant 1 affect
        // the run.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Sole-Wasser' WHERE \"ID\" = 2");
        (double Waerme, double Strom) Lauf()
        {
            // Runs the simulation of project 1 without progress reporting. A constant output of P
            // kW over 8760 hours gives P × 8.76 MWh, e.g. 12 kW → 105.12 MWh of heat and 105.12 /
            // 3 = 35.04 MWh of electricity.
            new SimulationControl().Rechnen(1, null, CancellationToken.None);
            var wp = ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe;
            return (Math.Round(wp.WaermeproduktionMwh, 6), Math.Round(wp.StromverbrauchMwh, 6));
        }

        // Without a stored source the norm point B0 applies: 12 kW at COP 3 in every hour.
        Assert.Equal((105.12, 35.04), Lauf());
        // Constant 10 °C: 14 kW at COP 4.
        Assert.True(ProjektDatenquelle.WqEinfachSchreiben(1, 10, "Konstant", 10));
        // 14 × 8.76 = 122.64 and 122.64 / 4 = 30.66.
        Assert.Equal((122.64, 30.66), Lauf());
        // A monthly profile of -10 °C: 10 kW at COP 2.
        int idProfil = ProjektDatenquelle.WqProfilSpeichern(1, new QuellprofilInhalt("Abwasser", "", "Monat", Enumerable.Repeat(-10.0, 12).ToArray()));
        // Binding the saved profile makes the plant's source type "Profil", so the run uses the
        // profile's temperatures.
        Assert.True(ProjektDatenquelle.WqProfilBinden(1, 10, "Profil", idProfil));
        // 10 × 8.76 = 87.6 and 87.6 / 2 = 43.8.
        Assert.Equal((87.6, 43.8), Lauf());
        // A 100 m probe: mean outdoor temperature 2.5 °C plus 0.03 K/m over half its length gives 4 °C, 12.8 kW at COP 3.4.
        Assert.True(ProjektDatenquelle.WqErdreichSchreiben(1, 10, new QuelleErdreichDaten { Quellsystem = "Sonde", Tiefe = 100, Anzahl = 1, Spreizung = 3 }));
        // 12.8 × 8.76 = 112.128, and the electricity is computed the same way as heat divided by
        // COP 3.4, rounded like Lauf.
        Assert.Equal((112.128, Math.Round(12.8 / 3.4 * 8.76, 6)), Lauf());
    }
}
