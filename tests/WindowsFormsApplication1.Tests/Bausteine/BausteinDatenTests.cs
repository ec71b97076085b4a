/*
 * Tests two small parts. Stammblattwert builds a display text from value and unit and strips a
 * trailing colon from names. Blattstapel keeps registered sheets with their way back and calls the
 * way back of the top sheet.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Datensätze der Bausteine: Stammblattwerte und der Blattstapel einer Überlagerung.</summary>
public class BausteinDatenTests
{
    [Fact]
    public void Stammblattwert_zeigt_Einheit_und_Namen_ohne_Doppelpunkt()
    {
        Assert.Equal("12 kW", new Stammblattwert("Leistung:", "12", "kW").Anzeige);
        // Without a unit the display is the bare value.
        Assert.Equal("12", new Stammblattwert("Leistung", "12").Anzeige);
        Assert.Equal("Leistung", Stammblattwert.OhneDoppelpunkt("Leistung : "));
        // Only a trailing colon is stripped; one inside the name stays.
        Assert.Equal("a:b", Stammblattwert.OhneDoppelpunkt("a:b"));
        Assert.Equal("", Stammblattwert.OhneDoppelpunkt(null!));

        var abschnitt = Stammblattwert.Abschnitt("Kenndaten");
        Assert.True(abschnitt.IstAbschnitt);
        // An empty value alone does not make a section row; only Abschnitt does.
        Assert.False(new Stammblattwert("Kenndaten", "").IstAbschnitt);
    }

    [Fact]
    public async Task Blattstapel_gibt_den_Schliesswunsch_an_das_oberste_Blatt()
    {
        var stapel = new Blattstapel();
        var zurueck = new List<string>();
        object eins = new(), zwei = new();
        // An empty stack has nothing to close and answers false.
        Assert.False(await stapel.ZurueckZumVorigen());

        stapel.Anmelden(eins, () => { zurueck.Add("eins"); return Task.CompletedTask; });
        stapel.Anmelden(zwei, () => { zurueck.Add("zwei"); return Task.CompletedTask; });
        // Registering again keeps the place but takes the new way back.
        stapel.Anmelden(eins, () => { zurueck.Add("eins neu"); return Task.CompletedTask; });
        // Expects the top sheet zwei to be closed, since registering eins again did not move it
        // above zwei.
        Assert.True(await stapel.ZurueckZumVorigen());

        stapel.Abmelden(zwei);
        // After zwei leaves, eins is on top and closes with its newer callback.
        Assert.True(await stapel.ZurueckZumVorigen());
        stapel.Abmelden(eins);
        Assert.False(stapel.BlattOffen);
        Assert.Equal(new[] { "zwei", "eins neu" }, zurueck);
    }
}
