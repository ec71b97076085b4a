using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using PELLABEX.Kern;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Schreibregeln der gbXML-Ausgabe für Texte und Zahlen, die die Schreiber der Zeitpläne und
/// der Restdaten teilen.
/// </summary>
internal static class GbxmlSchreiber
{
    /// <summary>
    /// Der Text ohne die Zeichen, die XML 1.0 nicht tragen kann (Steuerzeichen außer Tabulator und
    /// Zeilenende, einzelne Ersatzzeichen-Hälften, U+FFFE/U+FFFF); ein gültiges Ersatzzeichenpaar bleibt.
    /// </summary>
    internal static string Klartext(string text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        var sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
            {
                sb.Append(c).Append(text[++i]);
                continue;
            }
            if (XmlConvert.IsXmlChar(c)) sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Die Zahl kulturunabhängig mit höchstens sechs Nachkommastellen, ohne Tausendertrennung; −0
    /// wird 0.
    /// </summary>
    internal static string Zahl(double wert)
    {
        string text = wert.ToString("0.######", CultureInfo.InvariantCulture);
        return text == "-0" ? "0" : text;
    }
    /// <summary>
    /// Das Gebäude <paramref name="index"/> des Abbilds als gbXML-Dokument in SI-Einheiten, wie es
    /// <see cref="GbxmlLeser"/> wieder liest: Campus mit der Postleitzahl des Standorts, das Gebäude mit Art
    /// (<c>buildingTypeEnum</c>, sonst <c>Unknown</c>), Name und Beschreibung und je Raum ein
    /// <c>Space</c> mit Name, beheizt (<c>conditionType</c> <c>Heated</c>, sonst <c>Unconditioned</c>), Fläche und Volumen.
    /// </summary>
    internal static XDocument Gebaeude(GebaeudeAbbild abbild, int index)
    {
        XNamespace ns = "http://www.gbxml.org/schema";
        AbbildGebaeude g = abbild.Gebaeude[index];
        XElement ort = new(ns + "Location");
        if (!string.IsNullOrWhiteSpace(abbild.Plz)) ort.Add(new XElement(ns + "ZipcodeOrPostalCode", Klartext(abbild.Plz.Trim())));
        XElement gebaeude = new(ns + "Building",
            new XAttribute("id", string.IsNullOrEmpty(g.Kennung) ? "gebaeude-" + (index + 1) : g.Kennung),
            new XAttribute("buildingType", GbxmlVokabular.Gebaeudearten.Contains(g.GebaeudeartDatei) ? g.GebaeudeartDatei : "Unknown"),
            new XElement(ns + "Name", Klartext(g.Anzeigename)));
        if (!string.IsNullOrWhiteSpace(g.Beschreibung)) gebaeude.Add(new XElement(ns + "Description", Klartext(g.Beschreibung)));
        foreach (AbbildRaum r in g.Raeume)
        {
            XElement raum = new(ns + "Space", new XAttribute("id", r.Kennung), new XAttribute("conditionType", r.Beheizt ? "Heated" : "Unconditioned"),
                new XElement(ns + "Name", Klartext(r.Name)));
            if (r.FlaecheM2 is double a) raum.Add(new XElement(ns + "Area", Zahl(a)));
            if (r.VolumenM3 is double v) raum.Add(new XElement(ns + "Volume", Zahl(v)));
            gebaeude.Add(raum);
        }
        return new XDocument(new XElement(ns + "gbXML",
            new XAttribute("version", "6.01"), new XAttribute("useSIUnitsForResults", "true"),
            new XAttribute("temperatureUnit", "C"), new XAttribute("lengthUnit", "Meters"),
            new XAttribute("areaUnit", "SquareMeters"), new XAttribute("volumeUnit", "CubicMeters"),
            new XElement(ns + "Campus", new XAttribute("id", abbild.CampusKennung ?? "campus-1"), ort, gebaeude)));
    }
}
