/*
 * Saves a catalogue machine through Speichern. Without an id the machine is created; with its id
 * the same row is overwritten and the message is empty; a duplicate name, a row marked ReadOnly or
 * an empty name is refused with a resource message. The test also checks how GeraeteartWirksam
 * derives the device type from the heat-rejection kind when no type is given.
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KaeltemaschineSpeichernTests
{
    [Fact]
    public void Katalogsatz_wird_angelegt_unter_seiner_ID_ueberschrieben_und_sonst_abgewiesen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var m = new KaeltemaschineModel
        {
            Bezeichner = " KWS 100 ", Nennkaelteleistung_kW = 100, Rueckkuehlart = "LUFT",
            Kennlinie = { new KaeltemaschineKenndatenModel { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 7, EER = 3.2, Kaelteleistung_kW = 100 } },
        };

        KaeltemaschineSpeicherErgebnis neu = KaeltemaschineStammCtrl.Speichern(m);
        Assert.True(neu.Ok);
        Assert.Equal(Resource.KM_MSG_ANGELEGT, neu.Meldung);

        // Carrying the returned id makes the next call an overwrite instead of a second record.
        m.Id = neu.Id;
        m.Nennkaelteleistung_kW = 120;
        m.Kennlinie[0].Kaelteleistung_kW = 120;
        Assert.Equal(new KaeltemaschineSpeicherErgebnis(true, "", neu.Id), KaeltemaschineStammCtrl.Speichern(m));
        KaeltemaschineModel geladen = KaeltemaschineStammCtrl.Laden(neu.Id);
        // The stored name was trimmed from " KWS 100 ".
        Assert.Equal(("KWS 100", (double?)120), (geladen.Bezeichner, geladen.Nennkaelteleistung_kW));
        Assert.Equal(new double?[] { 120 }, geladen.Kennlinie.Select(p => p.Kaelteleistung_kW));

        // Ein zweiter Satz mit demselben Namen, ein ausgelieferter und ein ungültiger werden abgewiesen.
        Assert.False(KaeltemaschineStammCtrl.Speichern(new KaeltemaschineModel { Bezeichner = "KWS 100" }).Ok);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine_STAMM\" SET \"ReadOnly\" = 1 WHERE \"ID\" = ?", new DbParam("?", neu.Id));
        // A refused save still returns the id it was asked to write.
        Assert.Equal(new KaeltemaschineSpeicherErgebnis(false, Resource.KM_MSG_AUSGELIEFERT, neu.Id), KaeltemaschineStammCtrl.Speichern(m));
        Assert.Equal(Resource.KM_MSG_NAME_LEER, KaeltemaschineStammCtrl.Speichern(new KaeltemaschineModel()).Meldung);

        // A blank type is derived from the heat-rejection kind, matched regardless of case. A
        // given type is trimmed and wins, and "KEINE" with no type gives an empty result.
        Assert.Equal("KWS_WASSER", KaelteKatalogfelderSchema.GeraeteartWirksam(" ", "nasskuehler"));
        Assert.Equal("ABSORPTION", KaelteKatalogfelderSchema.GeraeteartWirksam(" ABSORPTION ", "LUFT"));
        Assert.Equal("", KaelteKatalogfelderSchema.GeraeteartWirksam(null, "KEINE"));
    }
}
