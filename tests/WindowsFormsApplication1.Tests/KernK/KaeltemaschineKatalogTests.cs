/*
 * Checks the refrigeration machine catalogue in two ways. First, `Pruefen` returns null for a
 * valid header, or a resource message for the rule a model breaks. Second, the header and its
 * characteristic points are written inside one `Vorgang`, committed, and read back by raw SQL. The
 * second test needs a `TestDatenbank` and the base schema before anything is written. The
 * `"Datenbank"` collection keeps xUnit from running these tests in parallel with other tests of
 * that collection.
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KaeltemaschineKatalogTests
{
    [Fact]
    public void Pruefen_weist_Kopf_und_Kennlinienfehler_ab()
    {
        var gut = new KaeltemaschineModel { Bezeichner = "KM", Nennkaelteleistung_kW = 100, Rueckkuehlart = "luft" };
        Assert.Null(KaeltemaschineStammCtrl.Pruefen(gut));
        // A name of only a blank counts as empty.
        Assert.Equal(Resource.KM_MSG_NAME_LEER, KaeltemaschineStammCtrl.Pruefen(new KaeltemaschineModel { Bezeichner = " " }));
        Assert.Equal(Resource.KM_MSG_NENNWERT_UNGUELTIG,
            KaeltemaschineStammCtrl.Pruefen(new KaeltemaschineModel { Bezeichner = "KM", Nennkaelteleistung_kW = 0 }));
        // A minimum part load of 120 percent lies outside the accepted range.
        Assert.Equal(Resource.KM_MSG_TEILLAST_UNGUELTIG,
            KaeltemaschineStammCtrl.Pruefen(new KaeltemaschineModel { Bezeichner = "KM", Mindestteillast_Prozent = 120 }));
        // Lower-case "luft" passes above, but "ERDE" is not an accepted recooling kind.
        Assert.Equal(Resource.KM_MSG_RUECKKUEHLART_UNGUELTIG,
            KaeltemaschineStammCtrl.Pruefen(new KaeltemaschineModel { Bezeichner = "KM", Rueckkuehlart = "ERDE" }));
        gut.Kennlinie.Add(new KaeltemaschineKenndatenModel { Kaltwassertemperatur = 6, Rueckkuehltemperatur = 30, EER = 4 });
        // This point has the same cold-water and recooling temperature as the one before, so it
        // counts as a duplicate even though its EER differs.
        gut.Kennlinie.Add(new KaeltemaschineKenndatenModel { Kaltwassertemperatur = 6, Rueckkuehltemperatur = 30, EER = 3 });
        Assert.Equal(Resource.KM_MSG_KENNLINIE_DOPPELT, KaeltemaschineStammCtrl.Pruefen(gut));
    }

    [Fact]
    public void Kopf_und_Kennlinie_landen_im_Katalog_und_die_Schluessel_folgen_dem_Bezeichner()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var m = new KaeltemaschineModel
        {
            Bezeichner = " Kältesatz 1 ", Typ = "Typkennfeld", Nennkaelteleistung_kW = 250, Nenn_EER = 3.5, Rueckkuehlart = "LUFT",
            Kennlinie = { new KaeltemaschineKenndatenModel { Kaltwassertemperatur = 6, Rueckkuehltemperatur = 35, EER = 3.1, Kaelteleistung_kW = 240 } }
        };
        int id;
        using (var v = DataRepository.Vorgang())
        {
            // `KopfSchreiben` returns the new row ID, which `KennlinieSchreiben` uses to tie each
            // point to the header. Both calls share one `Vorgang`, and the reads below run only
            // after `Commit`.
            id = KaeltemaschineStammCtrl.KopfSchreiben(v, KaeltemaschineStammCtrl.TABLE, m, true);
            KaeltemaschineStammCtrl.KennlinieSchreiben(v, "Tab_Kenndaten_Kaeltemaschine_STAMM", id, m.Kennlinie);
            v.Commit();
        }
        var kopf = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Nenn_EER\", \"Rueckkuehlart\", \"ReadOnly\" FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows[0];
        // The name comes back without its outer blanks, the recooling kind keeps its case, and a
        // user-written set has `ReadOnly` 0, read as a long.
        Assert.Equal(("Kältesatz 1", 3.5, "LUFT", 0L), ((string)kopf[0], (double)kopf[1], (string)kopf[2], (long)kopf[3]));
        var punkt = DataRepository.GetDataTable("SELECT \"Temperatur\", \"Vorlauf\", \"Pkaelte\" FROM \"Tab_Kenndaten_Kaeltemaschine_STAMM\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", id)).Rows[0];
        // The columns map as follows: `Temperatur` holds the recooling temperature 35, `Vorlauf`
        // the cold-water temperature 6, and `Pkaelte` the capacity 240.
        Assert.Equal((35.0, 6.0, 240.0), ((double)punkt[0], (double)punkt[1], (double)punkt[2]));
        // The key is "KM:" plus the upper-cased name, with ä written as AE and the blank as an
        // underscore.
        Assert.Equal("KM:KAELTESATZ_1", KaeltemaschinenTypkennfelder.Schluessel("Kältesatz 1"));
    }
}
