/*
 * Checks the supply/return temperature pair. It passes when both are empty or when both are in
 * range with supply above return. Otherwise it names the first problem: only one given, out of
 * range (250 or NaN), or supply not above return (60 and 60).
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ProzesstemperaturTests
{
    [Fact]
    public void Paar_ist_leer_oder_vollstaendig_im_Bereich_mit_Vorlauf_ueber_Ruecklauf()
    {
        Assert.Null(Prozesstemperatur.Paarpruefung(null, null));
        Assert.Null(Prozesstemperatur.Paarpruefung(90, 60));
        Assert.Equal(Resource.PW_MSG_TEMPERATUR_PAAR, Prozesstemperatur.Paarpruefung(90, null));
        Assert.Equal(Resource.PW_MSG_TEMPERATUR_BEREICH, Prozesstemperatur.Paarpruefung(250, 60));
        Assert.Equal(Resource.PW_MSG_TEMPERATUR_BEREICH, Prozesstemperatur.Paarpruefung(double.NaN, 60));
        Assert.Equal(Resource.PW_MSG_TEMPERATUR_REIHENFOLGE, Prozesstemperatur.Paarpruefung(60, 60));
    }
}
