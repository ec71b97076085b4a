/*
 * Tests the figures derived from the building demand data, and the assistant's access to the room
 * usage profile. That access writes only while a sheet is bound, and it calls the redraw callback
 * after each write it accepts.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die abgeleiteten Kennzahlen des Gebäudebedarfs und der KI-Zugang zum offenen Nutzungsprofil.
/// </summary>
public class GebaeudeBedarfDatenTests
{
    [Fact]
    public void Kennzahlen_folgen_aus_Heizwaerme_Last_und_Flaeche_und_fehlen_ohne_Nenner()
    {
        var d = new GebaeudeBedarfDaten
        {
            HeizwaermeMwh = 50, MaxLastKw = 25, NutzflaecheM2 = 400,
            KuehlenergieMwh = 6, KaeltelastMaxKw = 12,
        };
        // 50 MWh over 400 m² is 50000 kWh / 400 = 125 kWh/m². 50 MWh over a 25 kW peak gives 2000
        // h. 6 MWh of cooling over 12 kW gives 500 h.
        Assert.Equal(125, d.SpezifischerHeizwaermeKwhM2!.Value, 9);
        Assert.Equal(2000, d.VollbenutzungsstundenH!.Value, 9);
        Assert.Equal(500, d.VollbenutzungsstundenKaelteH!.Value, 9);

        // Zero area and missing peak loads leave each figure null instead of dividing by zero.
        var ohne = new GebaeudeBedarfDaten { HeizwaermeMwh = 50, NutzflaecheM2 = 0, KuehlenergieMwh = 6 };
        Assert.Null(ohne.SpezifischerHeizwaermeKwhM2);
        Assert.Null(ohne.VollbenutzungsstundenH);
        Assert.Null(ohne.VollbenutzungsstundenKaelteH);
    }

    [Fact]
    public void Wirksam_laesst_Posten_und_Flaechen_mit_genau_null_weg_aber_unbekannte_stehen()
    {
        var d = new GebaeudeBedarfDaten
        {
            Bilanz =
            [
                new("transmission.wand", Bilanzgruppe.Verluste, Bilanzstand.Neu, 1200),
                new("kuehlung", Bilanzgruppe.Verluste, Bilanzstand.Neu, 0),
                new("solar", Bilanzgruppe.Gewinne, Bilanzstand.Heute),
            ],
            Huelle = [new("wand", 300), new("dach", 0), new("fenster")],
        };
        // Entries of exactly 0 are dropped; entries without a value (solar, fenster) stay in.
        Assert.Equal(["transmission.wand", "solar"], d.BilanzWirksam.Select(p => p.Schluessel));
        Assert.Equal(["wand", "fenster"], d.HuelleWirksam.Select(h => h.Art));
    }

    [Fact]
    public void Nutzungsprofilzugang_schreibt_nur_in_ein_offenes_Profil_und_loest_nur_das_gebundene_Blatt()
    {
        var zugang = new RaumnutzungKiZugang();
        // Before Anbinden the setter is ignored and the getter returns null.
        zugang.HeizSoll = 21;   // ohne Blatt ohne Wirkung
        Assert.Null(zugang.HeizSoll);

        var profil = new RaumnutzungProfilDaten();
        int gezeichnet = 0;
        object blatt = new(), anderes = new();
        // Binding takes the sheet identity and then callbacks for profile, category, a list and
        // redraw; the redraw counter counts accepted writes.
        zugang.Anbinden(blatt, () => profil, () => "Büro", () => [], () => { gezeichnet++; return Task.CompletedTask; });

        zugang.HeizSoll = 21;
        zugang.LuftEinheit = 1;
        // 5 is no valid choice and is ignored. 1 maps to JeFlaeche, and only the two accepted
        // writes trigger redraws.
        zugang.LuftEinheit = 5;   // keine Stelle der Wahl
        Assert.Equal(21, profil.HeizSoll);
        Assert.Equal(RaumnutzungLuftEinheit.JeFlaeche, profil.LuftEinheit);
        Assert.Equal(2, gezeichnet);
        Assert.Equal("Büro", zugang.Kategorie);

        // Loesen with another sheet is ignored. Only the bound sheet unbinds, after which reads
        // return null again.
        zugang.Loesen(anderes);
        Assert.True(zugang.Angebunden);
        zugang.Loesen(blatt);
        Assert.False(zugang.Angebunden);
        Assert.Null(zugang.HeizSoll);
    }
}
