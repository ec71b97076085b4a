/*
 * Renders the gbXML import component with bUnit, feeds it the delegates of the building page and a
 * file to read on start, then clicks "copy messages". The browser clipboard service is registered
 * as the real implementation, and JS interop runs in loose mode, so the test can verify the
 * writeText call and read its text argument. Finally it waits for the element that shows the copy
 * succeeded.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// „Meldungen kopieren“ des Gebäudeimports mit der Zwischenablage, die <c>Program.cs</c> anmeldet:
/// der Kopiertext der Meldungen geht an <c>navigator.clipboard.writeText</c> des Browsers.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeImportMeldungenKopierenTests
{
    [Fact]
    public void Meldungen_kopieren_legt_den_Kopiertext_in_die_Zwischenablage_des_Browsers()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("kopieren-").FullName, "halle.xml");
        // The single wall has three points and no opening, so the import produces the orientation
        // message checked below.
        File.WriteAllText(pfad, """
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Werkhalle</Name>
                <Space id="s1"><Name>Halle</Name><Area>50</Area><Volume>150</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall"><Name>Nordwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
                  <PlanarGeometry><PolyLoop><CartesianPoint><Coordinate>10</Coordinate><Coordinate>5</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                    <CartesianPoint><Coordinate>0</Coordinate><Coordinate>5</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                    <CartesianPoint><Coordinate>0</Coordinate><Coordinate>5</Coordinate><Coordinate>3</Coordinate></CartesianPoint></PolyLoop></PlanarGeometry></Surface>
              </Campus></gbXML>
            """);
        // The page is opened for project 7, but no project row is inserted, since nothing is taken
        // into a project here.
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;

        using var ctx = new BunitContext();
        // Loose mode answers JS calls that were not set up with default values instead of failing,
        // and VerifyInvoke can still find them afterwards.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddScoped<IZwischenablage, Browserzwischenablage>();
        // The gaben dictionary is spread as attributes, so each key is bound to the component
        // parameter of that name. Vorgelesen passes the file path the component reads when it
        // starts.
        var cut = ctx.Render(b =>
        {
            b.OpenComponent<GebaeudeImportzustand>(0);
            b.AddMultipleAttributes(1, weg.Gaben!);
            b.AddComponentParameter(2, nameof(GebaeudeImportzustand.Vorgelesen), pfad);
            b.CloseComponent();
        });
        // Waits for the button, since it appears only once the asynchronous read has produced
        // messages.
        cut.WaitForElement(".epos-gebimport-meldungen-kopieren").Click();

        // VerifyInvoke throws if writeText was never called; its first argument is the copied
        // text.
        string text = (string)ctx.JSInterop.VerifyInvoke("navigator.clipboard.writeText").Arguments[0]!;
        // Die Meldung der Maske: die Himmelsrichtung der Wand.
        Assert.Contains(MyResource.Resource.GEB_AUSRICHTUNG_TITEL + ": Nordwand", text);
        // The "copied" marker must appear once the write has finished.
        cut.WaitForElement(".epos-gebimport-meldungen-kopiert");
    }
}
