/*
 * Checks schema steps on a fresh database: the coupling step creates all of its columns once,
 * returns 0 on a second run, and the CHECK rules accept hours 0–8760 or NULL and non-negative
 * amounts or NULL. The second test shows that calls inside a Vorgangsklammer run on the open
 * transaction and roll back with it, while calls outside use their own connection.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KaelteSchemaTests
{
    [Fact]
    public void Kopplungsschritt_legt_auf_neuer_Datenbank_Spalten_mit_Stunden_und_Mengenpruefung_an()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();

        var bericht = new List<string>();
        // The return value counts newly created columns, so it equals the full column list on a
        // new database.
        int angelegt = KaelteWaermeKopplungSchema.Ausfuehren(bericht);

        Assert.Equal(KaelteWaermeKopplungSchema.SPALTEN.Count, angelegt);
        Assert.True(KaelteWaermeKopplungSchema.Vollstaendig());
        // A second run finds every column present and creates none; a null report list is
        // accepted.
        Assert.Equal(0, KaelteWaermeKopplungSchema.Ausfuehren(null));
        Assert.True(KuehlFahrplanSchema.Ausfuehren(null) == 1 && KuehlFahrplanSchema.Vollstaendig());
        // Stunden: NULL oder 0 bis 8760, Mengen: NULL oder nicht negativ.
        string sql = "INSERT INTO \"Tab_ErgebnisKaeltemaschine\" (\"Kopplung_Stunden\", \"Kopplung_Waerme_MWh\") VALUES (?, ?)";
        // The upper bound 8760 and an amount of 0.0 both pass.
        DataRepository.ExecuteNonQuery(sql, new DbParam("@s", 8760), new DbParam("@w", 0.0));
        DataRepository.ExecuteNonQuery(sql, new DbParam("@s", null), new DbParam("@w", null));
        // 8761 hours, −1 hours and a negative amount each violate a check and throw.
        Assert.ThrowsAny<Exception>(() => DataRepository.ExecuteNonQuery(sql, new DbParam("@s", 8761), new DbParam("@w", 1.0)));
        Assert.ThrowsAny<Exception>(() => DataRepository.ExecuteNonQuery(sql, new DbParam("@s", -1), new DbParam("@w", 1.0)));
        Assert.ThrowsAny<Exception>(() => DataRepository.ExecuteNonQuery(sql, new DbParam("@s", 1), new DbParam("@w", -0.5)));
    }

    [Fact]
    public void Zugriffe_in_der_Vorgangsklammer_laufen_im_Vorgang_und_fallen_mit_ihm_zurueck()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE T (ID INTEGER PRIMARY KEY, A TEXT)");

        using (DbVorgang v = DataRepository.Vorgang())
        {
            // Inside the bracket, repository calls use the transaction's connection and so see its
            // uncommitted insert.
            using (Vorgangsklammer.Setzen(v))
            {
                DataRepository.ExecuteNonQuery("INSERT INTO T (A) VALUES (?)", new DbParam("@a", "x"));
                Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM T"));
                Assert.True(DataRepository.TabelleVorhanden("T"));
            }
            // Ausserhalb der Klammer: eigene Verbindung, die das Unbestaetigte nicht sieht.
            Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM T"));
            // After the rollback, the inserted row is gone for every connection as well.
            v.Rollback();
        }
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM T"));
    }
}
