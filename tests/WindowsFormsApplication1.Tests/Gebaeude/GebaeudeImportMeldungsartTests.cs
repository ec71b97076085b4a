/*
 * Checks the text lookups behind import reports and the building view: message type labels from
 * resource keys, the subject taken from a message text, grouped texts, and the view's notes and
 * names. Unknown keys give an empty string, null or the key itself, depending on the method, and
 * the tests pin down each case.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeImportMeldungsartTests
{
    [Fact]
    public void Bezeichnung_und_Ableitung_der_Meldungsart()
    {
        Assert.Equal(Resource.GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZAUFBAU,
            GebaeudeMeldungsart.Bezeichnung("IMP_BAUTEIL_PROT_ERSATZAUFBAU"));
        Assert.Equal("", GebaeudeMeldungsart.Bezeichnung("GIBT_ES_NICHT"));
        Assert.Equal("", GebaeudeMeldungsart.Bezeichnung(""));
        // Ableiten trims the text and takes the part before the first colon; without a colon, or
        // when the text starts with one, the trimmed text stays whole.
        Assert.Equal("Raum 1.01", GebaeudeMeldungsart.Ableiten("  Raum 1.01 : zu klein"));
        Assert.Equal("ohne Doppelpunkt", GebaeudeMeldungsart.Ableiten(" ohne Doppelpunkt "));
        Assert.Equal(":am Anfang", GebaeudeMeldungsart.Ableiten(":am Anfang"));
    }

    [Fact]
    public void Sammeltext_nur_mit_Vorlage_der_Art()
    {
        // Sammeltext returns null for a type without a template, including the empty key.
        Assert.Null(GebaeudeMeldungsart.Sammeltext("GIBT_ES_NICHT", new[] { "a", "b" }, 0));
        Assert.Null(GebaeudeMeldungsart.Sammeltext("", new[] { "a" }, 0));
        Assert.Equal("IMP_BAUTEIL_PROT_ERSATZAUFBAU",
            GebaeudeMeldungsart.Sammeltext("IMP_BAUTEIL_PROT_ERSATZAUFBAU", new[] { "Raum 1", "AW" }, 0));
    }

    [Fact]
    public void Vermerke_und_Namen_der_Gebaeudeansicht()
    {
        var t = new GebaeudeAnsichtTexte();

        Assert.Equal(Resource.GANS_VERMERK_BOGEN, t.Vermerk("bogen"));
        Assert.Equal(Resource.GANS_VERMERK_BEZUGSEBENE_ANGENOMMEN, t.Vermerk("bezugsebene-angenommen"));
        Assert.Equal(Resource.GANS_GVERMERK_KONVEX, t.Grundrissvermerk("konvex"));
        // An unknown note key comes back unchanged.
        Assert.Equal("unbekannt", t.Vermerk("unbekannt"));
        Assert.Equal(Resource.GANS_STUFE_B, t.Stufenname(Aufbaustufe.B4));
        Assert.Equal(Resource.GANS_RAND_R3, t.Gruppenname(Randgruppe.R3));
        // A null body path gives an empty line; a derived body shows the derived label, and a body
        // from a file starts with the file label followed by its notes.
        Assert.Equal("", t.Koerperzeile(null));
        Assert.Equal(Resource.GANS_HERKUNFT_ABGELEITET, t.Koerperzeile(new GebaeudeAnsichtKoerperweg(true)));
        Assert.StartsWith(Resource.GANS_HERKUNFT_DATEI + " — ",
            t.Koerperzeile(new GebaeudeAnsichtKoerperweg(false) { Vermerke = new[] { "loch" } }));
    }
}
