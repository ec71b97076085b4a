/*
 * Writes a project machine's header and two curve points in one transaction, loads them back and
 * checks the part-load readings computed from the model's curve coefficients. LadenStill is the
 * loading variant that returns null for an unknown id.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Tests in the xUnit collection "Datenbank" do not run in parallel with each other, so they can
/// share the test database.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineLadenTests
{
    [Fact]
    public void Projektmaschine_wird_mit_Kopf_und_Kennlinie_geladen_und_liefert_Teillastlesewerte()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var m = new KaeltemaschineModel
        {
            IdProjekt = 7, Bezeichner = "KM 1", Nennkaelteleistung_kW = 250, Teillast_Weg = "KURVE",
            Teillastkurve_a = 0.5, Teillastkurve_b = 1.0, Teillastkurve_c = -0.5,
        };
        int id;
        using (DbVorgang v = DataRepository.Vorgang())
        {
            // KopfSchreiben returns the new row's id, which the curve rows then reference.
            id = KaeltemaschineStammCtrl.KopfSchreiben(v, KaeltemaschineCtrl.TABLE, m, false);
            KaeltemaschineStammCtrl.KennlinieSchreiben(v, "Tab_Kenndaten_Kaeltemaschine", id, new[]
            {
                new KaeltemaschineKenndatenModel { Rueckkuehltemperatur = 30, Kaltwassertemperatur = 6, EER = 4.2, Kaelteleistung_kW = 250 },
                new KaeltemaschineKenndatenModel { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 6, EER = 3.6 },
            });
            v.Commit();
        }

        KaeltemaschineModel geladen = KaeltemaschineCtrl.Laden(id);

        Assert.Equal((id, 7, "KM 1", (double?)250), (geladen.Id, geladen.IdProjekt, geladen.Bezeichner, geladen.Nennkaelteleistung_kW));
        // The second point was written without Kaelteleistung_kW and loads back as null, and the
        // points keep their written order.
        Assert.Equal(new[] { (30.0, 4.2, (double?)250), (35.0, 3.6, null) },
            geladen.Kennlinie.Select(p => (p.Rueckkuehltemperatur, p.EER.Value, p.Kaelteleistung_kW)));
        // One past the written id has no row, so LadenStill returns null rather than a machine.
        Assert.Null(KaeltemaschineCtrl.LadenStill(id + 1));
        // Die Teillastkurve: EER-Faktor 0,5 + x − 0,5·x² bei 25, 50 und 75 %; linear keine Lesewerte.
        Assert.Equal(new KaeltemaschineTeillastLesewerte(0.71875, 0.875, 0.96875), KaeltemaschineTeillastLesewerte.Aus(m));
        m.Teillast_Weg = "LINEAR";
        Assert.Null(KaeltemaschineTeillastLesewerte.Aus(m));
    }
}
