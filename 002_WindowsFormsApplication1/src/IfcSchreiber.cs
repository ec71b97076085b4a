using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Ausfuhr eines Gebäudes als IFC4 (STEP-Datei nach ISO 10303-21) mit dem Inhalt der gbXML-Ausfuhr
/// (<see cref="GbxmlSchreiber.Gebaeude"/>), ohne Geometrie, und ihre Zusage als IDS (Information Delivery
/// Specification von buildingSMART), die genau die Anforderungen nennt, die diese Datei erfüllt.
/// </summary>
internal static class IfcSchreiber
{
    /// <summary>Der Name der Mengen eines Raums, wie IFC4 ihn für Fläche und Volumen vorgibt.</summary>
    internal const string RAUMMENGEN = "Qto_SpaceBaseQuantities";

    /// <summary>
    /// Das Gebäude <paramref name="index"/> des Abbilds als IFC4-Text in SI-Einheiten: <c>IfcProject</c>
    /// mit dem Projektnamen, <c>IfcSite</c> mit der Postleitzahl des Standorts (<c>IfcPostalAddress</c>),
    /// <c>IfcBuilding</c> mit Name, Beschreibung und Art (<c>ObjectType</c>) und je Raum ein
    /// <c>IfcSpace</c> mit Name und den Mengen <c>NetFloorArea</c> [m²] und <c>NetVolume</c> [m³].
    /// Die Kennungen (<c>GlobalId</c>) folgen aus den Kennungen des Abbilds, bleiben also von Ausfuhr zu Ausfuhr gleich.
    /// </summary>
    internal static string Gebaeude(GebaeudeAbbild abbild, int index, string projekt, string dateiname)
    {
        AbbildGebaeude g = abbild.Gebaeude[index];
        string gebaeude = string.IsNullOrEmpty(g.Kennung) ? "gebaeude-" + (index + 1) : g.Kennung;
        var daten = new List<string>();
        int Satz(string zeile)
        {
            daten.Add("#" + (daten.Count + 1) + "=" + zeile + ";");
            return daten.Count;
        }

        int einheiten = Satz("IFCUNITASSIGNMENT((#" + Satz("IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.)") + ",#"
            + Satz("IFCSIUNIT(*,.AREAUNIT.,$,.SQUARE_METRE.)") + ",#" + Satz("IFCSIUNIT(*,.VOLUMEUNIT.,$,.CUBIC_METRE.)") + "))");
        int projektSatz = Satz("IFCPROJECT(" + Kennung(gebaeude + "/projekt") + ",$," + Text(projekt) + ",$,$,$,$,$,#" + einheiten + ")");
        string adresse = "$";
        if (!string.IsNullOrWhiteSpace(abbild.Plz))
            adresse = "#" + Satz("IFCPOSTALADDRESS($,$,$,$,$,$,$,$," + Text(abbild.Plz.Trim()) + ",$)");
        int ort = Satz("IFCSITE(" + Kennung(gebaeude + "/ort") + ",$," + Text(abbild.CampusKennung ?? "campus-1") + ",$,$,$,$,$,.ELEMENT.,$,$,$,$," + adresse + ")");
        int haus = Satz("IFCBUILDING(" + Kennung(gebaeude) + ",$," + Text(g.Anzeigename) + "," + Wahlweise(g.Beschreibung) + ","
            + Wahlweise(g.GebaeudeartDatei) + ",$,$,$,.ELEMENT.,$,$,$)");
        Satz("IFCRELAGGREGATES(" + Kennung(gebaeude + "/projekt-ort") + ",$,$,$,#" + projektSatz + ",(#" + ort + "))");
        Satz("IFCRELAGGREGATES(" + Kennung(gebaeude + "/ort-gebaeude") + ",$,$,$,#" + ort + ",(#" + haus + "))");
        var raeume = new List<string>();
        foreach (AbbildRaum r in g.Raeume)
        {
            int raum = Satz("IFCSPACE(" + Kennung(r.Kennung) + ",$," + Text(r.Name) + ",$,$,$,$,$,.ELEMENT.,.SPACE.,$)");
            raeume.Add("#" + raum);
            var mengen = new List<string>();
            if (r.FlaecheM2 is double a) mengen.Add("#" + Satz("IFCQUANTITYAREA('NetFloorArea',$,$," + Zahl(a) + ",$)"));
            if (r.VolumenM3 is double v) mengen.Add("#" + Satz("IFCQUANTITYVOLUME('NetVolume',$,$," + Zahl(v) + ",$)"));
            if (mengen.Count == 0) continue;
            int satz = Satz("IFCELEMENTQUANTITY(" + Kennung(r.Kennung + "/mengen") + ",$,'" + RAUMMENGEN + "',$,$,(" + string.Join(",", mengen) + "))");
            Satz("IFCRELDEFINESBYPROPERTIES(" + Kennung(r.Kennung + "/mengenbezug") + ",$,$,$,(#" + raum + "),#" + satz + ")");
        }
        if (raeume.Count > 0)
            Satz("IFCRELAGGREGATES(" + Kennung(gebaeude + "/raeume") + ",$,$,$,#" + haus + ",(" + string.Join(",", raeume) + "))");

        var sb = new StringBuilder();
        sb.Append("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('ViewDefinition [ReferenceView]'),'2;1');\n");
        sb.Append("FILE_NAME(" + Text(dateiname) + ",'" + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "',(''),(''),'','EPOS','');\n");
        sb.Append("FILE_SCHEMA(('IFC4'));\nENDSEC;\nDATA;\n");
        foreach (string zeile in daten) sb.Append(zeile).Append('\n');
        sb.Append("ENDSEC;\nEND-ISO-10303-21;\n");
        return sb.ToString();
    }

    /// <summary>
    /// Die Zusage der IFC-Ausfuhr als IDS 1.0 für IFC4: ein Projekt mit Name, ein Standort, genau ein
    /// <c>IfcBuilding</c> mit Name und Räume (<c>IfcSpace</c>) mit Name; Fläche und Volumen eines Raums
    /// stehen, wenn die Zone sie hat, als Mengen in <see cref="RAUMMENGEN"/>.
    /// </summary>
    internal static XDocument Zusage(string titel)
    {
        XNamespace ids = "http://standards.buildingsmart.org/IDS";
        XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
        XElement Wert(string name, string wert) => new(ids + name, new XElement(ids + "simpleValue", wert));
        XElement Vorgabe(string name, string entitaet, string min, string max, params XElement[] anforderungen) =>
            new(ids + "specification", new XAttribute("name", name), new XAttribute("ifcVersion", "IFC4"),
                new XElement(ids + "applicability", new XAttribute("minOccurs", min), new XAttribute("maxOccurs", max),
                    new XElement(ids + "entity", Wert("name", entitaet))),
                new XElement(ids + "requirements", anforderungen));
        XElement Attribut(string name) => new(ids + "attribute", new XAttribute("cardinality", "required"), Wert("name", name));
        XElement Menge(string name, string art) => new(ids + "property", new XAttribute("dataType", art), new XAttribute("cardinality", "optional"),
            Wert("propertySet", RAUMMENGEN), Wert("baseName", name));
        return new XDocument(new XElement(ids + "ids",
            new XAttribute(XNamespace.Xmlns + "ids", ids), new XAttribute(XNamespace.Xmlns + "xsi", xsi),
            new XAttribute(xsi + "schemaLocation", "http://standards.buildingsmart.org/IDS http://standards.buildingsmart.org/IDS/1.0/ids.xsd"),
            new XElement(ids + "info", new XElement(ids + "title", GbxmlSchreiber.Klartext(titel)),
                new XElement(ids + "date", DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))),
            new XElement(ids + "specifications",
                Vorgabe("Projekt mit Name", "IFCPROJECT", "1", "1", Attribut("Name"), Attribut("UnitsInContext")),
                Vorgabe("Standort", "IFCSITE", "1", "1", Attribut("Name")),
                Vorgabe("Gebäude mit Name", "IFCBUILDING", "1", "1", Attribut("Name")),
                Vorgabe("Räume mit Name, Fläche und Volumen", "IFCSPACE", "0", "unbounded", Attribut("Name"),
                    Menge("NetFloorArea", "IFCAREAMEASURE"), Menge("NetVolume", "IFCVOLUMEMEASURE")))));
    }

    /// <summary>
    /// Der Text als STEP-Zeichenkette: Apostroph und Rückstrich verdoppelt, alles außerhalb von ASCII
    /// als <c>\X2\…\X0\</c> (UTF-16, hexadezimal); Zeichen, die XML nicht trägt, fallen weg.
    /// </summary>
    internal static string Text(string text)
    {
        var sb = new StringBuilder("'");
        foreach (char c in GbxmlSchreiber.Klartext(text ?? ""))
        {
            if (c == '\'') sb.Append("''");
            else if (c == '\\') sb.Append("\\\\");
            else if (c >= ' ' && c <= '~') sb.Append(c);
            else sb.Append("\\X2\\").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture)).Append("\\X0\\");
        }
        return sb.Append('\'').ToString();
    }

    /// <summary>Ein leerer Text als <c>$</c> (nicht gesetzt), sonst <see cref="Text"/>.</summary>
    private static string Wahlweise(string text) => string.IsNullOrWhiteSpace(text) ? "$" : Text(text);

    /// <summary>Die Zahl wie in gbXML, als STEP-Realzahl immer mit Punkt.</summary>
    private static string Zahl(double wert)
    {
        string text = GbxmlSchreiber.Zahl(wert);
        return text.Contains('.') || text.Contains('E') ? text : text + ".";
    }

    /// <summary>
    /// Die <c>GlobalId</c> zur Kennung: die ersten 128 Bit ihres SHA-256 in den 22 Zeichen von
    /// <c>IfcGloballyUniqueId</c> (Basis 64 mit <c>0-9A-Za-z_$</c>).
    /// </summary>
    private static string Kennung(string kennung)
    {
        const string ZEICHEN = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(kennung ?? ""));
        var n = new BigInteger(hash.AsSpan(0, 16), isUnsigned: true, isBigEndian: true);
        var id = new char[22];
        for (int i = 21; i >= 0; i--)
        {
            id[i] = ZEICHEN[(int)(n % 64)];
            n /= 64;
        }
        return "'" + new string(id) + "'";
    }
}
