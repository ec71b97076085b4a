using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class ProjektsatzCtrlTests
{
    [Fact]
    public void Anwendungssatz_wird_beim_ersten_Merken_angelegt_und_danach_geaendert()
    {
        using var db = new TestDatenbank();
        Basisschema.Anlegen();
        var leer = new ApplikationCtrl();
        leer.ReadSingle();
        Assert.Equal((0, ""), (leer.m_ID_Projekt, leer.m_szProjektname));

        Assert.True(new ApplikationCtrl { m_ID_Projekt = 4, m_szProjektname = "Schule" }.Update());
        Assert.True(new ApplikationCtrl { m_ID_Projekt = 0, m_szProjektname = "" }.Update());
        Assert.True(new ApplikationCtrl { m_ID_Projekt = 7, m_szProjektname = "Halle" }.Update());
        var app = new ApplikationCtrl();
        app.ReadSingle();

        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Applikation\""));
        Assert.Equal((7, "Halle"), (app.m_ID_Projekt, app.m_szProjektname));
    }

    [Fact]
    public void Ergebnis_Klimaregion_Gebaeude_und_Kalenderwahl_werden_je_Projekt_gefunden()
    {
        using var db = new TestDatenbank();
        Assert.Equal(0, ErgebnisCtrl.LetzteErgebnisId(1));
        Assert.Equal(0, KlimaregionStammCtrl.IdVonName("Potsdam"));
        Basisschema.Anlegen();
        Basisschema.Spalten("Tab_Klimaregion_STAMM", "\"Name\" TEXT");
        Basisschema.Spalten("Z_Projekt_Prozesswaerme", "\"ID_Betriebskalender\" INTEGER");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID_Projekt\") VALUES (1), (2), (1), (2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (5, 'Potsdam '), (3, 'Potsdam'), (8, 'Hof')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Betriebskalender\") VALUES (1, 4), (2, 4), (1, NULL)");

        Assert.Equal(3, ErgebnisCtrl.LetzteErgebnisId(1));
        Assert.Equal(0, ErgebnisCtrl.LetzteErgebnisId(3));
        Assert.Equal(3, KlimaregionStammCtrl.IdVonName(" Potsdam"));
        Assert.Equal(0, KlimaregionStammCtrl.IdVonName(""));
        Assert.Equal(new Dictionary<int, int?> { [1] = 4, [3] = null }, BetriebskalenderCtrl.KalenderDerZuordnungen("Z_Projekt_Prozesswaerme", 1));
        Assert.Empty(BetriebskalenderCtrl.KalenderDerZuordnungen("Z_Projekt_Brauchwasser", 1));
    }
    [Fact]
    public void Aufbauwahl_immer_naechster_gilt_nur_mit_gesetzter_Einstellung()
    {
        using var db = new TestDatenbank();
        IEinstellungen vorher = Dienste.Einstellungen;
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            Assert.False(EinstellungenCtrl.AufbauwahlImmerNaechsterLesen());
            Dienste.Einstellungen.SchreibZahl(EinstellungenCtrl.SCHLUESSEL_AUFBAUWAHL_IMMER_NAECHSTER, 1);
            Assert.True(EinstellungenCtrl.AufbauwahlImmerNaechsterLesen());
        }
        finally { Dienste.Einstellungen = vorher; }
    }
}
