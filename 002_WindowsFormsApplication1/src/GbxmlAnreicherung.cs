using System.Globalization;
using System.Xml.Linq;
using PELLABEX.Kern;
using static WindowsFormsApplication1.GbxmlZeitplanleser;

namespace WindowsFormsApplication1;

/// <summary>
/// Reichert eine gbXML-Originaldatei mit dem Gebäude des Programms an: alles, was die Datei trägt
/// (Flächen, Öffnungen, Aufbauten, Zeitpläne, Geschosse), bleibt, wie es steht; das Programm setzt die
/// Postleitzahl des Campus, die Art (<c>buildingType</c>, nur ein Wert von <c>buildingTypeEnum</c>) und
/// die Beschreibung des Gebäudes und je Zone Fläche und Volumen des gleichnamigen <c>Space</c>; eine Zone
/// ohne gleichnamigen Raum kommt als neuer <c>Space</c> dazu. Das Gebäude der Datei ist das gleichnamige,
/// sonst das erste. Fläche und Volumen gehen in SI hinaus; eine Datei mit anderen Flächen- oder
/// Volumeneinheiten wird nicht angereichert.
/// </summary>
internal static class GbxmlAnreicherung
{
    /// <summary>
    /// Warum die Datei nicht angereichert werden kann: keine gbXML-Wurzel, kein Gebäude, eine Flächen-
    /// oder Volumeneinheit außer SI; <c>null</c>, wenn sie es kann.
    /// </summary>
    internal static string? Sperrgrund(XDocument original)
    {
        XElement? wurzel = original.Root;
        if (wurzel?.Name.LocalName != "gbXML") return "gbXML";
        if (Gebaeude(wurzel, null) is null) return "Building";
        // gbXML nennt SI als Vorgabe; ohne Angabe gilt sie.
        string flaeche = Attr(wurzel, "areaUnit") ?? "SquareMeters", volumen = Attr(wurzel, "volumeUnit") ?? "CubicMeters";
        if (flaeche != "SquareMeters") return "areaUnit=" + flaeche;
        if (volumen != "CubicMeters") return "volumeUnit=" + volumen;
        return null;
    }

    /// <summary>
    /// Das angereicherte Dokument, eine Abschrift des Originals; das Original bleibt unberührt. Raum und
    /// Zone finden sich über den Namen (ohne Rand, ohne Rücksicht auf Groß- und Kleinschreibung), ein Raum
    /// höchstens einmal.
    /// </summary>
    internal static XDocument Anreichern(XDocument original, AbbildGebaeude gebaeude, string? plz)
    {
        var dokument = new XDocument(original);
        XElement wurzel = dokument.Root!;
        XNamespace ns = wurzel.Name.Namespace;
        XElement campus = Kind(wurzel, "Campus")!;
        if (!string.IsNullOrWhiteSpace(plz))
        {
            XElement ort = Kind(campus, "Location") ?? Vorn(campus, new XElement(ns + "Location"));
            Setzen(ort, ns, "ZipcodeOrPostalCode", GbxmlSchreiber.Klartext(plz.Trim()));
        }
        XElement b = Gebaeude(wurzel, gebaeude.Name)!;
        if (GbxmlVokabular.Gebaeudearten.Contains(gebaeude.GebaeudeartDatei)) b.SetAttributeValue("buildingType", gebaeude.GebaeudeartDatei);
        if (!string.IsNullOrWhiteSpace(gebaeude.Beschreibung)) Setzen(b, ns, "Description", GbxmlSchreiber.Klartext(gebaeude.Beschreibung));

        var frei = b.Elements().Where(e => e.Name.LocalName == "Space").ToList();
        foreach (AbbildRaum r in gebaeude.Raeume)
        {
            XElement? raum = frei.FirstOrDefault(s => Gleich(Text(Kind(s, "Name")), r.Name));
            if (raum is null)
            {
                raum = new XElement(ns + "Space", new XAttribute("id", r.Kennung), new XElement(ns + "Name", GbxmlSchreiber.Klartext(r.Name)));
                b.Add(raum);
            }
            else frei.Remove(raum);
            if (r.FlaecheM2 is double a) Setzen(raum, ns, "Area", GbxmlSchreiber.Zahl(a));
            if (r.VolumenM3 is double v) Setzen(raum, ns, "Volume", GbxmlSchreiber.Zahl(v));
        }
        return dokument;
    }

    /// <summary>Das Gebäude des Campus mit diesem Namen, sonst das erste; <c>null</c> ohne.</summary>
    private static XElement? Gebaeude(XElement wurzel, string? name)
    {
        var alle = Kind(wurzel, "Campus")?.Elements().Where(e => e.Name.LocalName == "Building").ToList() ?? [];
        return alle.FirstOrDefault(g => Gleich(Text(Kind(g, "Name")), name)) ?? alle.FirstOrDefault();
    }

    private static bool Gleich(string? a, string? b) =>
        a is not null && b is not null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

    /// <summary>Setzt den Text des Kindes; ein fehlendes Kind kommt hinter den Namen, sonst an den Anfang.</summary>
    private static void Setzen(XElement e, XNamespace ns, string name, string wert)
    {
        if (Kind(e, name) is { } k) { k.Value = wert; return; }
        var neu = new XElement(ns + name, wert);
        if (Kind(e, "Name") is { } n) n.AddAfterSelf(neu);
        else Vorn(e, neu);
    }

    private static XElement Vorn(XElement e, XElement kind)
    {
        e.AddFirst(kind);
        return kind;
    }
}
