using System.Globalization;
using System.Xml.Linq;
using static WindowsFormsApplication1.GbxmlZeitplanleser;

namespace WindowsFormsApplication1;

/// <summary>
/// Liest ein gbXML-Modell in ein <see cref="GbxmlAbbild"/>: Fassung und Einheiten der Wurzel, die
/// Postleitzahl des Campus und je <c>Building</c> ein Gebäude mit seinen Räumen (<c>Space</c>: Kennung,
/// Name, Fläche, Volumen, Geschoss). Elemente werden, wie beim <see cref="GbxmlZeitplanleser"/>,
/// nach ihrem lokalen Namen gefunden (mit dessen Kind, Attr und Text). Eine Datei, die kein XML ist, wirft; eine, deren Wurzel nicht
/// <c>gbXML</c> heißt, gibt ein Abbild ohne Gebäude.
/// </summary>
internal static class GbxmlLeser
{
    internal static GbxmlAbbild Lesen(string pfad)
    {
        XElement wurzel = XDocument.Load(pfad).Root!;
        var abbild = new GbxmlAbbild();
        if (wurzel.Name.LocalName != "gbXML") return abbild;
        abbild.Version = Attr(wurzel, "version");
        abbild.Laengeneinheit = Attr(wurzel, "lengthUnit");
        abbild.Flaecheneinheit = Attr(wurzel, "areaUnit");
        abbild.Volumeneinheit = Attr(wurzel, "volumeUnit");
        abbild.Temperatureinheit = Attr(wurzel, "temperatureUnit");
        XElement? campus = Kind(wurzel, "Campus");
        abbild.CampusKennung = Attr(campus, "id");
        XElement? ort = Kind(campus, "Location");
        abbild.Plz = Text(Kind(ort, "ZipcodeOrPostalCode"));
        foreach (XElement b in Kinder(campus, "Building"))
        {
            var gebaeude = new AbbildGebaeude
            {
                Kennung = Attr(b, "id") ?? "",
                GebaeudeartDatei = Attr(b, "buildingType"),
                Name = Text(Kind(b, "Name")),
                Beschreibung = Text(Kind(b, "Description")),
            };
            foreach (XElement s in Kinder(b, "Space"))
                gebaeude.Raeume.Add(new AbbildRaum
                {
                    Kennung = Attr(s, "id") ?? "",
                    Name = Text(Kind(s, "Name")) ?? Attr(s, "id") ?? "",
                    FlaecheM2 = Zahl(Kind(s, "Area")),
                    VolumenM3 = Zahl(Kind(s, "Volume")),
                    GeschossKennung = Attr(s, "buildingStoreyIdRef"),
                });
            abbild.Gebaeude.Add(gebaeude);
        }
        return abbild;
    }

    private static IEnumerable<XElement> Kinder(XElement? e, string name) =>
        e?.Elements().Where(k => k.Name.LocalName == name) ?? Enumerable.Empty<XElement>();

    private static double? Zahl(XElement? e) =>
        double.TryParse(Text(e), NumberStyles.Float, CultureInfo.InvariantCulture, out double w) ? w : null;
}
