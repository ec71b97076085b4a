/*
 * Checks what the gbXML import carries beyond room areas. After reading, cataloguing and taking
 * over the file, the people, outdoor-air and cooling schedules of zone z1 appear as conditioning
 * calendar rows of its project zone. Zone z2, which has no loads, gets none. A second test reads
 * the same file directly with GbxmlLeser and checks the wall's gross, opening and net area, and
 * what the thermal-bridge surcharge takes from them. GBXML is internal so that other tests can
 * reuse it with text replacements.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Lasten, Zeitpläne und Luftraten einer gbXML-Datei durch die Gaben der Gebäudeseite: die Aufnahme setzt die
/// Kalender, die die Räume einer Zone in der Datei ergeben, an die Zone (sie ersetzen die des Profils). Brutto-, Öffnungs-
/// und Nettofläche eines Bauteils nimmt der Leser aus der Datei.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeEinfuhrLastenGabenTests
{
    /// <summary>Zwei Büros (Personenplan, Außenluft und Kühlplan ihrer Zone) und ein Lager ohne Lasten.</summary>
    internal const string GBXML = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters" temperatureUnit="C">
          <Campus id="c1"><Building id="b1"><Name>Buero Sued</Name>
            <Space id="r1" zoneIdRef="z1" spaceType="OfficeEnclosed" peopleScheduleIdRef="sp"><Name>Buero 1</Name><Area>20</Area><Volume>60</Volume>
              <PeopleNumber unit="NumberOfPeople">2</PeopleNumber><PeopleHeatGain unit="WattPerPerson" heatGainType="Total">100</PeopleHeatGain></Space>
            <Space id="r2" zoneIdRef="z1" spaceType="OfficeEnclosed" peopleScheduleIdRef="sp"><Name>Buero 2</Name><Area>30</Area><Volume>90</Volume>
              <PeopleNumber unit="SquareMPerPerson">10</PeopleNumber></Space>
            <Space id="r3" zoneIdRef="z2" spaceType="ActiveStorage"><Name>Lager</Name><Area>40</Area><Volume>160</Volume></Space>
          </Building>
            <Surface id="w1" surfaceType="ExteriorWall"><AdjacentSpaceId spaceIdRef="r1"/><RectangularGeometry><Width>5</Width><Height>3</Height></RectangularGeometry>
              <PlanarGeometry><PolyLoop>
                <CartesianPoint><Coordinate>0</Coordinate><Coordinate>0</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>5</Coordinate><Coordinate>0</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>5</Coordinate><Coordinate>0</Coordinate><Coordinate>3</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>0</Coordinate><Coordinate>0</Coordinate><Coordinate>3</Coordinate></CartesianPoint>
              </PolyLoop></PlanarGeometry>
              <Opening id="f1" openingType="FixedWindow"><RectangularGeometry><Width>2</Width><Height>1.4</Height></RectangularGeometry><PlanarGeometry><PolyLoop>
                <CartesianPoint><Coordinate>1</Coordinate><Coordinate>0</Coordinate><Coordinate>1</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>3</Coordinate><Coordinate>0</Coordinate><Coordinate>1</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>3</Coordinate><Coordinate>0</Coordinate><Coordinate>2.5</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>1</Coordinate><Coordinate>0</Coordinate><Coordinate>2.5</Coordinate></CartesianPoint>
              </PolyLoop></PlanarGeometry></Opening>
            </Surface>
          </Campus>
          <Zone id="z1" coolSchedIdRef="sk" fanSchedIdRef="sp"><Name>Bueros</Name><DesignCoolT unit="C">26</DesignCoolT><OAFlowPerPerson unit="CubicMPerHr">30</OAFlowPerPerson></Zone>
          <Zone id="z2"><Name>Lagerzone</Name></Zone>
          <Schedule id="sp" type="Fraction"><Name>Buerozeit</Name><YearSchedule id="y1"><BeginDate>2001-01-01</BeginDate><EndDate>2001-12-31</EndDate>
            <WeekScheduleId weekScheduleIdRef="wp"/></YearSchedule></Schedule>
          <Schedule id="sk" type="Temp"><Name>Kuehlen</Name><YearSchedule id="y2"><BeginDate>2001-01-01</BeginDate><EndDate>2001-12-31</EndDate>
            <WeekScheduleId weekScheduleIdRef="wk"/></YearSchedule></Schedule>
          <WeekSchedule id="wp"><Day dayType="Weekday" dayScheduleIdRef="dw"/><Day dayType="WeekendOrHoliday" dayScheduleIdRef="d0"/></WeekSchedule>
          <WeekSchedule id="wk"><Day dayType="All" dayScheduleIdRef="dk"/></WeekSchedule>
          <DaySchedule id="dw" type="Fraction">
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>1</ScheduleValue><ScheduleValue>1</ScheduleValue><ScheduleValue>1</ScheduleValue><ScheduleValue>1</ScheduleValue>
            <ScheduleValue>0.5</ScheduleValue><ScheduleValue>1</ScheduleValue><ScheduleValue>1</ScheduleValue><ScheduleValue>1</ScheduleValue>
            <ScheduleValue>1</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue></DaySchedule>
          <DaySchedule id="d0" type="Fraction">
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue>
            <ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue><ScheduleValue>0</ScheduleValue></DaySchedule>
          <DaySchedule id="dk" type="Temp">
            <ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue>
            <ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue>
            <ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue>
            <ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue><ScheduleValue>26</ScheduleValue></DaySchedule>
        </gbXML>
        """;

    /// <summary>
    /// Follows the same order as the other import tests: read, prefill, save the catalogue record,
    /// save its zones under the same name, take over. The calendar rows only exist after Aufnehmen.
    /// </summary>
    [Fact]
    public async Task Die_Aufnahme_setzt_Zeitplaene_und_Luftraten_der_Datei_als_Kalender_der_Zone()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Lasten')");
        string ordner = Directory.CreateTempSubdirectory("lasten-").FullName;
        File.WriteAllText(Path.Combine(ordner, "buero.xml"), GBXML);
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        // The result of the read is not checked here; the later assertions fail if it did not
        // succeed.
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            Path.Combine(ordner, "buero.xml"), new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        // The name matches the Building's Name in the file; the remaining positional arguments are
        // zeros, nulls, false and empty collections.
        var editor = weg.Vorbelegen(new(0, null, "Buero Sued", new Dictionary<string, bool>(), [], false,
            new Dictionary<string, int?>(), null, null, false, null, null, null, false, null, null, null, null))!;
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        var daten = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(daten, true, "").Erfolg);
        // Zones are saved under daten.Name, the name the catalogue record was just saved with, so
        // they attach to that record.
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, daten.Name).Ok);
        GebaeudeProjektZeile zeile = weg.Aufnehmen()!;

        // Personen: 2 × 100 W + 30 m² / 10 m² × 70 W = 410 W nach dem Plan „Buerozeit“ (werktags 8–17 Uhr, um 12 Uhr halb);
        // Lüftung: 30 m³/h × 5 Personen / 150 m³ = 1 1/h nach demselben Plan; Kühlsoll 26 °C nach dem Plan „Kuehlen“.
        string Woche(string groesse) => (string)DataRepository.ExecuteScalar("SELECT ifnull(k.\"Woche\", k.\"Wert\") FROM \"Tab_Konditionierungskalender\" k "
            + $"JOIN \"Tab_Zone\" z ON z.\"ID\" = k.\"ID_Zone\" WHERE z.\"ID_Gebaeude\" = {zeile.IdZ} AND z.\"Bezeichner\" = 'Bueros' AND k.\"Groesse\" = '{groesse}'").ToString()!;
        // Woche returns the Woche column, or Wert where Woche is null, as text of
        // semicolon-separated hourly values; the indices below read it as day × 24 + hour.
        string[] personen = Woche("PERSONEN").Split(';');
        // From DaySchedule dw, index 7 is the last zero before the ones from hour 8, and index 12
        // is the 0.5 at noon. Index 5 × 24 + 10 is hour 10 of the sixth day, which is expected as
        // 0 like the all-zero d0 used on WeekendOrHoliday days.
        Assert.Equal(("0", "1", "0.5", "0"), (personen[7], personen[8], personen[12], personen[5 * 24 + 10]));
        // This query has no zone filter, so its single result relies on only z1 yielding a
        // PERSONEN row, which the count on Lagerzone below confirms.
        Assert.Equal(410.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT k.\"Nennwert\" FROM \"Tab_Konditionierungskalender\" k "
            + $"JOIN \"Tab_Zone\" z ON z.\"ID\" = k.\"ID_Zone\" WHERE z.\"ID_Gebaeude\" = {zeile.IdZ} AND k.\"Groesse\" = 'PERSONEN'")));
        // The zone's fanSchedIdRef points at the same plan sp, so hour 7 is 0 and hour 9 is 1, as
        // in the people calendar.
        string[] lueftung = Woche("LUEFTUNG").Split(';');
        Assert.Equal(("0", "1"), (lueftung[7], lueftung[9]));
        // The cooling calendar comes from coolSchedIdRef sk, whose one day plan dk holds 26 for
        // every hour, so the first value is 26.
        Assert.Equal("26", Woche("KUEHLSOLL").Split(';')[0]);
        // Die Lagerzone trägt in der Datei keine Lasten: keine Kalender aus ihr.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Konditionierungskalender\" k "
            + $"JOIN \"Tab_Zone\" z ON z.\"ID\" = k.\"ID_Zone\" WHERE z.\"ID_Gebaeude\" = {zeile.IdZ} AND z.\"Bezeichner\" = 'Lagerzone'"));
    }

    /// <summary>
    /// Needs no database: the reader and the surcharge helpers work on the parsed file alone.
    /// </summary>
    [Fact]
    public void Brutto_Oeffnungs_und_Nettoflaeche_kommen_aus_der_Datei()
    {
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("flaechen-").FullName, "buero.xml");
        File.WriteAllText(pfad, GBXML);
        // The file has one building and one Surface, w1, with one Opening, so Single and index 0
        // both hold.
        AbbildBauteil wand = GbxmlLeser.Lesen(pfad).Gebaeude[0].Bauteile.Single();
        // Wand 5 m × 3 m = 15 m², Fenster nach seiner RectangularGeometry 2 m × 1,4 m = 2,8 m² (sein Umriss hat 3 m²), netto 12,2 m².
        Assert.Equal((15d, 2.8, 12.2), (wand.BruttoflaecheM2!.Value, Math.Round(wand.LochflaecheM2, 6), Math.Round(wand.NettoflaecheM2!.Value, 6)));
        // The surcharge takes the file's net area, 12.2 m², and the opening area from
        // RectangularGeometry, 2.8 m², not the 3 m² of the opening's polygon. Rounding to six
        // places absorbs the double error of 15 − 2.8.
        Assert.Equal((12.2, 2.8), (Math.Round(Waermebrueckenzuschlag.DateiflaecheM2(wand)!.Value, 6), Math.Round(Waermebrueckenzuschlag.Oeffnungsflaeche(wand), 6)));
    }
}
