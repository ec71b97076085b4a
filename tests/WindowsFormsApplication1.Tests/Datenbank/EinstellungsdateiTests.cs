/*
 * Checks the round trip of the settings file and how it resolves the database path. A value
 * written through one Einstellungsdatei must be readable by a new instance on the same path. A
 * relative database path is resolved against the folder of the file. A unique temp folder is
 * removed in finally.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class EinstellungsdateiTests
{
    [Fact]
    public void Werte_ueberdauern_die_Datei_und_der_Datenbankpfad_gilt_vom_Ordner_der_Datei()
    {
        string ordner = Path.Combine(Path.GetTempPath(), "einst_" + Guid.NewGuid().ToString("N"));
        try
        {
            var datei = new Einstellungsdatei(Path.Combine(ordner, Einstellungsdatei.DATEINAME));
            // With nothing stored, the default is Daten/Planung.db beside the settings file.
            Assert.Equal(Path.Combine(ordner, "Daten", "Planung.db"), datei.Datenbankpfad());
            Assert.Equal(4, datei.LiesZahl("Breite", 4));

            datei.SchreibZahl("Breite", 12);
            datei.Schreib(Einstellungsdatei.SCHLUESSEL_DATENBANK, "db/x.db");
            var neu = new Einstellungsdatei(datei.Pfad);
            Assert.Equal(12, neu.LiesZahl("Breite", 4));
            Assert.Equal(Path.Combine(ordner, "db", "x.db"), neu.Datenbankpfad());

            neu.Loesche("Breite");
            Assert.Null(new Einstellungsdatei(datei.Pfad).Lies("Breite"));
            // The file is overwritten by hand, and the older instance must still see the number
            // and the string. Reads therefore go to the file as it is now.
            File.WriteAllText(datei.Pfad, "{ \"Entwicklermodus\": 1, \"BedarfEinheit\": \"kWh\" }");
            Assert.Equal(1, datei.LiesZahl("Entwicklermodus", 0));
            Assert.Equal("kWh", datei.LiesMaschine("BedarfEinheit"));
        }
        finally
        {
            if (Directory.Exists(ordner)) Directory.Delete(ordner, true);
        }
    }
}
