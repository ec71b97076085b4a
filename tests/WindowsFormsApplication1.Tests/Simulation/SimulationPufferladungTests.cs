using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Puffer der Wärmeerzeuger im Jahreslauf: der Kessel lädt die Puffer seiner Senkenliste
/// (<c>Z_AnlageSenke</c>) mit Hysterese zwischen Ein- und Abschaltschwelle, die Puffer entladen je Kanal
/// in ihrer Entladefolge, und das Wärmesenkenblatt hält die Ladevorgaben, die der Lauf nimmt.
/// </summary>
[Collection("Datenbank")]
public class SimulationPufferladungTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    /// <summary>
    /// Das Projekt der Jahreslauftests mit nur dem Kessel in der Kaskade, hier 30 kW, Heizung 5 kWh und
    /// Brauchwasser 1 kWh je Stunde, und einem Kombipuffer 1000 l 60/40 °C (23,2 kWh, ohne
    /// Bereitschaftsverlust) mit den Schwellen Ein 15 % (3,48 kWh) und Aus 90 % (20,88 kWh), den der
    /// Kessel als seine einzige Senke lädt.
    /// </summary>
    private static void Anlegen()
    {
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.5");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (11, 'PufferKombi', 8, 1)");
    }

    [Fact]
    public void Ein_Kessel_mit_dem_Puffer_als_einziger_Senke_laedt_ihn_und_der_Puffer_gibt_die_Waerme_in_seine_Kanaele()
    {
        using var db = new TestDatenbank();
        Anlegen();
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var e = new ErgebnisCtrl().Load(1);
        var p = Assert.Single(e.Pufferspeicher);
        // Der ganze Bedarf geht durch den Puffer: 5 bzw. 1 kWh in jeder Stunde; geladen hat ihn allein der Kessel.
        Assert.Equal((43800.0, 8760.0), (p.Entladung_Kanal[0], p.Entladung_Kanal[1]));
        Assert.Equal(p.Ladung_gesamt, p.Entladung_gesamt + p.SOC_Ende, 6);
        Assert.Equal(p.Ladung_gesamt / 1000, Assert.Single(e.Heizkessel.Module).Waermeproduktion, 9);
        Assert.Equal(0.0, e.Energiebedarf.Waermerestbedarf, 9);
        // Der Reiter des Kessels zählt, was der Puffer von ihm gab; ab zieht er den Inhalt am Jahresende (ohne Verluste).
        var kessel = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;
        Assert.Equal(p.SOC_Ende / 1000, kessel.SpeicherverlusteMwh, 9);
        Assert.Equal(p.Entladung_gesamt / 1000, kessel.GedecktMwh, 9);
    }

    [Fact]
    public void Die_Waerme_aus_dem_Puffer_zaehlt_in_Uebersicht_und_Reiter_fuer_den_Erzeuger_der_sie_lud()
    {
        using var db = new TestDatenbank();
        // Wärmepumpe (ohne Heizstab) und Kessel laden nur den Puffer 9 (500 l, Heizung und Brauchwasser, mit Verlusten), das Dach lädt ihn dazu.
        SimulationSolarTests.ProjektAnlegen();
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Nutzung_Brauchwasser\" = 1");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'PufferKombi', 9, 1), (11, 'PufferKombi', 9, 1)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var (wp, kessel, st) = (d.Waermepumpe, d.Heizkessel, d.Solarthermie);
        var p = Assert.Single(d.Waermepumpe.Puffer);
        static void Nahe(double a, double b) => Assert.InRange(a - b, -0.015, 0.015);
        // Die Entladung des Puffers teilt sich auf seine drei Lader; jeder Reiter zieht nur ab, was von seiner Ladung im Puffer blieb.
        Assert.True(wp.AusPufferMwh > 0 && kessel.AusPufferAndereMwh > 0 && st.AusPufferMwh > 0);
        Nahe(p.EntladungKwh / 1000, wp.AusPufferMwh + kessel.AusPufferAndereMwh + st.AusPufferMwh);
        Nahe((p.VerlusteKwh + p.FuellstandEndeProzent / 100 * p.KapazitaetKwh) / 1000, wp.SpeicherverlusteMwh + kessel.SpeicherverlusteMwh + st.PufferRestMwh);
        Assert.Equal(wp.WaermeproduktionMwh - wp.SpeicherverlusteMwh, wp.GedecktMwh, 9);
        Assert.Equal(kessel.WaermeproduktionMwh - kessel.SpeicherverlusteMwh, kessel.GedecktMwh, 9);
        Assert.Equal(wp.GedecktMwh / wp.StufeneingangMwh * 100, wp.DeckungProzent, 9);
        Nahe(d.Bedarf.WaermebedarfGesamtMwh, st.AnSenkenMwh + wp.GedecktMwh + kessel.GedecktMwh + d.Uebersicht.RestwaermeMwh);
        // Stunden und Starts des Kessels sind die seines Laufs; die Wärmepumpe läuft bei 10 °C mit dem Kessel.
        var modul = Assert.Single(new ErgebnisCtrl().Load(1).Heizkessel.Module);
        Assert.True(kessel.Starts > 0);
        Assert.Equal((modul.Laufstunden, modul.Starts), (kessel.Laufstunden, kessel.Starts));
        Assert.True(wp.BivalenzpunktVorhanden);
        Assert.Equal(10.0, wp.Bivalenzpunkt);
        // Die Übersicht nennt jeden mit seiner Wärme, die Solarthermie nur mit der des Dachs.
        var legende = d.Uebersicht.WaermeLegende;
        double Posten(Zeichnung.Farbrolle rolle) => legende.Single(r => r.Rolle == rolle).Mwh;
        Assert.Equal(wp.GedecktMwh, Posten(Zeichnung.Farbrolle.WAERME_WP), 6);
        Assert.Equal(kessel.GedecktMwh, Posten(Zeichnung.Farbrolle.WAERME_KESSEL), 6);
        Nahe(st.AnSenkenMwh, Posten(Zeichnung.Farbrolle.WAERME_SOLAR));
    }

    [Fact]
    public void Der_Bericht_zaehlt_Waerme_und_Deckung_von_Waermepumpe_und_Kessel_mit_ihrem_Teil_am_Puffer_wie_ihre_Reiter()
    {
        using var db = new TestDatenbank();
        // Wärmepumpe (ohne Heizstab) vor dem Kessel, beide laden den Kombipuffer 1000 l als einzige Senke; Bedarf 5 kWh Heizung und 1 kWh Brauchwasser je Stunde.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.5");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'PufferKombi', 8, 1), (11, 'PufferKombi', 8, 1)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var energie = ProjektDatenquelle.EnergieLaden(1).Zeilen.ToDictionary(z => z.Schluessel, z => z.Zellen.Single().Wert ?? double.NaN);
        // Beide ließen Wärme im Puffer; der Bericht zählt wie die Reiter nur ihre Nutzwärme, zusammen der gedeckte Bedarf.
        Assert.True(d.Waermepumpe.SpeicherverlusteMwh > 0 && d.Heizkessel.SpeicherverlusteMwh > 0);
        Assert.Equal(d.Waermepumpe.GedecktMwh, energie["energie.wp_waerme"], 6);
        Assert.Equal(d.Waermepumpe.DeckungProzent, energie["energie.wp_deckung"], 6);
        Assert.Equal(d.Heizkessel.GedecktMwh, energie["energie.kessel_waerme"], 6);
        Assert.Equal(energie["energie.waermebedarf"] - energie["energie.waermerest"], energie["energie.wp_waerme"] + energie["energie.kessel_waerme"], 6);
    }

    [Fact]
    public void Der_Puffer_laedt_bis_zur_Abschaltschwelle_und_erst_ab_der_Einschaltschwelle_wieder()
    {
        using var db = new TestDatenbank();
        Anlegen();
        var e = SimulationControl.Laufen(1, null, CancellationToken.None);
        var p = e.Solar.Puffer.Single();
        var kessel = e.Anlagen.Single(a => a.Schluessel == "HEIZKESSEL");

        // Um 0 Uhr lädt der Kessel den leeren Puffer bis 90 % und dazu die 6 kWh, die er gleich abgibt.
        Assert.Equal(20.88 + 6, kessel.Waerme[0], 9);
        // Danach gibt der Puffer 6 kWh je Stunde ab; erst unter 15 % (2,88 kWh) lädt der Kessel wieder bis 90 %.
        Assert.Equal(new[] { 20.88, 14.88, 8.88, 20.88 }, p.SOC_stuendlich.Take(4).Select(s => System.Math.Round(s, 9)));
        Assert.Equal(new[] { 0.0, 0.0, 18.0 }, kessel.Waerme.Skip(1).Take(3).Select(w => System.Math.Round(w, 9)));
        Assert.Equal(kessel.Waerme, kessel.Pufferladung);
        Assert.InRange(p.SOC_stuendlich.Max(), 0, 20.88 + 1e-9);
        for (int h = 1; h < 8760; h++)
            if (kessel.Waerme[h] > 0) Assert.InRange(p.SOC_stuendlich[h - 1] - 6, 0, 3.48 + 1e-9);
    }

    [Fact]
    public void Die_Sonne_laedt_nur_die_Puffer_ihrer_Anlage_und_jeden_nur_bis_zur_Abschaltschwelle()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        // Das Dach (10 × 4 m²) lädt den Puffer 9 mit Aus 50 %, die Garage (1 × 4 m²) einen zweiten Puffer 500 l.
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Schwelle_Aus\" = 50 WHERE \"ID\" = 9");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Heizung\") "
            + "VALUES (10, 1, 'Garage', 500, 60, 40, 1)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (21, 1, 2, 'Garage', 1, 7)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 9, 1), (21, 'PufferHeizung', 10, 1)");
        var s = SimulationControl.SolarLesen(1, GebaeudeBedarfCtrl.Klimastunden(1));

        // Um 11 Uhr ohne Bedarf: 23,2 kWh vom Dach füllen den Puffer 9 nur bis 5,8 kWh (50 % von 11,6), die 2,32 kWh der Garage gehen in ihren Puffer.
        s.Decken(11, new double[3], 0);
        Assert.Equal(5.8, s.Puffer.Single(p => p.ID_Pufferspeicher == 9).Ladung_stuendlich[11], 9);
        Assert.Equal(2.32, s.Puffer.Single(p => p.ID_Pufferspeicher == 10).Ladung_stuendlich[11], 9);
        Assert.Equal(23.2 - 5.8, s.Ueberschuss[11], 9);
    }

    [Fact]
    public void Der_Puffer_mit_der_ersten_Entladeprioritaet_gibt_zuerst()
    {
        using var db = new TestDatenbank();
        Anlegen();
        // Ein zweiter Kombipuffer 500 l (11,6 kWh; Aus 90 % = 10,44 kWh) mit Entladepriorität 1, den der Kessel auf Rang 2 lädt.
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\", \"Entladeprio\") VALUES (9, 1, 'Vorrang', 500, 60, 40, 1, 1, 15, 90, 1)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (11, 'PufferKombi', 9, 2)");
        var e = SimulationControl.Laufen(1, null, CancellationToken.None);
        var gross = e.Solar.Puffer.Single(p => p.ID_Pufferspeicher == 8);
        var vorrang = e.Solar.Puffer.Single(p => p.ID_Pufferspeicher == 9);

        // Um 0 Uhr bleiben dem Kessel nach 26,88 kWh für den großen Puffer 3,12 kWh für den zweiten;
        // um 1 Uhr gibt der zuerst diese 3,12 kWh, der große den Rest der 6 kWh.
        Assert.Equal(3.12, vorrang.SOC_stuendlich[0], 9);
        Assert.Equal(3.12, vorrang.Entladung_stuendlich[1], 9);
        Assert.Equal(2.88, gross.Entladung_stuendlich[1], 9);
        // Der große gibt in keiner Stunde, bevor der erste alles gab, was er zu Beginn der Stunde hatte.
        for (int h = 1; h < 8760; h++)
            if (gross.Entladung_stuendlich[h] > 0) Assert.True(vorrang.Entladung_stuendlich[h] >= vorrang.SOC_stuendlich[h - 1] - 1e-9, "Stunde " + h);
    }

    [Fact]
    public void Das_Waermesenkenblatt_speichert_die_Ladevorgaben_und_der_Lauf_nimmt_sie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'P')");
        Sql("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Ptherm\") VALUES (4, 1, 30)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\") VALUES (11, 1, 10, 'Kessel', 4)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Heizung\") "
            + "VALUES (8, 1, 'Puffer', 1000, 60, 40, 1)");
        var blatt = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 11)![nameof(WaermesenkeDialog.Dienste)];
        var zeile = new SenkenzeileDaten { Ziel = "PufferHeizung", IdPuffer = 8, Ladeprio = 3, Ladegrenze = 50, Anschlusshoehe = 0.25 };
        Assert.True(blatt.Schreiben(new[] { zeile }, System.Array.Empty<int>()));

        // Wieder geöffnet zeigt das Blatt die Vorgaben, und es meldet „gespeichert“.
        Assert.Equal(zeile, Assert.Single(blatt.Zeilen()));
        Assert.Equal(new Rueckmeldung(true, Resource.SIM_STATUS_SENKE_GESPEICHERT),
            ProjektDatenquelle.SenkenblattFertig(1, 11, new WaermesenkeErgebnis(true, new[] { zeile }, System.Array.Empty<int>())));
        // Der Lauf lädt den Puffer mit Priorität 3 bis 50 % an einem Viertel seiner Höhe.
        var auftrag = Assert.Single(SimulationControl.KaskadenkontextLesen(1, System.Array.Empty<int>()).Ladeordnung_Stunde(false));
        Assert.Equal((11, 8, 3, 0.5, 0.25), (auftrag.AnlagenID, auftrag.Speicher.ID_Pufferspeicher, auftrag.Ladeprio, auftrag.Obergrenze, auftrag.Einspeisehoehe));
    }
    [Fact]
    public void In_Stunden_mit_PV_Ueberschuss_laedt_die_Waermepumpe_mit_PV_Prioritaet_zuerst_bis_zur_PV_Obergrenze()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SenkenLadevorgabenSchema.Ausfuehren(null);
        // Wärmepumpe und Kessel je 30 kW, ohne Heizstab; Bedarf 6 kWh je Stunde; 10 kWp PV mit 1000 W/m² nur um 12 Uhr, ohne Verbraucher.
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        Sql("UPDATE \"Tab_Kenndaten\" SET \"Ptherm\" = 30");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.5");
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        // Kombipuffer 23,2 kWh, Ein 15 % (3,48 kWh); beide laden ihn bis 50 % (11,6 kWh), der Kessel mit Priorität 2, die Wärmepumpe mit 3, bei PV-Überschuss mit 1.
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        var wp = ProjektDatenquelle.SenkenblattGaben(1, 10)!;
        Assert.True(((WaermesenkeDaten)wp[nameof(WaermesenkeDialog.Daten)]).PvModus);
        Assert.True(((WaermesenkeDienste)wp[nameof(WaermesenkeDialog.Dienste)]).Schreiben(
            new[] { new SenkenzeileDaten { Ziel = "PufferKombi", IdPuffer = 8, Ladeprio = 3, LadeprioPv = 1, Ladegrenze = 50 } }, System.Array.Empty<int>()));
        Assert.True(((WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 11)![nameof(WaermesenkeDialog.Dienste)]).Schreiben(
            new[] { new SenkenzeileDaten { Ziel = "PufferKombi", IdPuffer = 8, Ladeprio = 2, Ladegrenze = 50 } }, System.Array.Empty<int>()));

        var e = SimulationControl.Laufen(1, null, CancellationToken.None);
        var p = e.Solar.Puffer.Single();
        var pumpe = e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        var kessel = e.Anlagen.Single(a => a.Schluessel == "HEIZKESSEL");
        // Um 12 Uhr lädt die Wärmepumpe vor dem Kessel bis 95 % (22,04 kWh), in den anderen Stunden der Kessel bis 50 % (11,6 kWh).
        int pvStunden = 0;
        for (int h = 0; h < 8760; h++)
        {
            bool pv = h % 24 == 12;
            if (pumpe.Pufferladung[h] > 0) { Assert.True(pv, "Stunde " + h); Assert.Equal(22.04, p.SOC_stuendlich[h], 9); pvStunden++; }
            if (kessel.Pufferladung[h] > 0) { Assert.False(pv, "Stunde " + h); Assert.Equal(11.6, p.SOC_stuendlich[h], 9); }
        }
        Assert.True(pvStunden > 0);
    }
}
