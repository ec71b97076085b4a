using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil hält den Zustand: den Arbeitsstand, die
/// bearbeitete Zone (ohne Zone das Gebäude), den Weg zum Rufer, die Texte; er liest und setzt
/// die Zellen der Matrix, führt die Anker der Felder und ihre Meldungen und weiß, welche Werte
/// von Hand und welche aus einer Vorlage stammen.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private static readonly KonditionierungWeg OHNE_WEG = new();

    private readonly Func<KonditionierungWeg?> _weg;
    private readonly Func<KonditionierungTexte> _texte;
    private readonly Func<KonditionierungFragetexte?>? _fragen;
    private readonly Dictionary<string, string> _meldungen = new(StringComparer.Ordinal);
    private readonly HashSet<string> _vonHand = new(StringComparer.Ordinal);
    private readonly HashSet<string> _ausVorlage = new(StringComparer.Ordinal);

    /// <summary>Die Bearbeitung der Konditionierung des Gebäudes.</summary>
    public KonditionierungBearbeitung(GebaeudeArbeitsstand arbeit, Func<KonditionierungWeg?> weg,
        Func<KonditionierungTexte> texte, Func<KonditionierungFragetexte?>? fragen = null)
        : this(arbeit, null, weg, texte, fragen)
    {
    }

    /// <summary>Die Bearbeitung der Konditionierung einer Zone; ohne Zone die des Gebäudes.</summary>
    public KonditionierungBearbeitung(GebaeudeArbeitsstand arbeit, ZoneDaten? zone, Func<KonditionierungWeg?> weg,
        Func<KonditionierungTexte> texte, Func<KonditionierungFragetexte?>? fragen = null)
    {
        Arbeit = arbeit ?? throw new ArgumentNullException(nameof(arbeit));
        Zone = zone;
        _weg = weg ?? throw new ArgumentNullException(nameof(weg));
        _texte = texte ?? throw new ArgumentNullException(nameof(texte));
        _fragen = fragen;
    }

    /// <summary>Der Arbeitsstand des Gebäudes.</summary>
    public GebaeudeArbeitsstand Arbeit { get; }

    /// <summary>Die bearbeitete Zone; null beim Gebäude.</summary>
    public ZoneDaten? Zone { get; }

    /// <summary>Ob eine Zone (und nicht das Gebäude) bearbeitet wird.</summary>
    public bool IstZone => Zone != null;

    /// <summary>Die Kennung der bearbeiteten Zone; null beim Gebäude.</summary>
    public int? ZonenId => Zone?.Id;

    /// <summary>Ob der Rufer einen Weg gibt; ohne ihn gilt nur der alte Weg.</summary>
    public bool MitWeg => _weg() != null;

    /// <summary>Der Weg zum Rufer; ohne ihn ein leerer Weg, der nichts anbietet.</summary>
    public KonditionierungWeg Weg => _weg() ?? OHNE_WEG;

    /// <summary>Die Texte der Konditionierung.</summary>
    private KonditionierungTexte Texte => _texte();

    /// <summary>Meldet einen Text mit seiner Stufe an den Rufer.</summary>
    public Action<string, WarnStufe>? Melden { get; set; }

    /// <summary>Die laufende Sammelübernahme auf mehrere Zonen; null ohne.</summary>
    public Sammelauftrag? Sammel { get; set; }

    /// <summary>Der Stand der übernommenen Vorgaben; null, solange keine übernommen sind.</summary>
    public Vorgabenherkunft? Herkunftsstand { get; set; }

    /// <summary>Der Name einer Größe aus den Texten dieser Bearbeitung.</summary>
    public string Groessenname(KonditionierungGroesse g) => Groessenname(Texte, g);

    // ------------------------------------------------------------------ Anker

    /// <summary>Der Anfang der Anker dieser Bearbeitung: <c>nutzung</c>, in einer Zone <c>nutzung.zoneN</c>.</summary>
    public string Ankeranfang => Zone is { } z
        ? "nutzung.zone" + z.Id.ToString(CultureInfo.InvariantCulture)
        : "nutzung";

    /// <summary>
    /// Der Anker eines Prüfankers in dieser Bearbeitung: in einer Zone wird aus
    /// <c>nutzung.heizen.tag</c> <c>nutzung.zoneN.heizen.tag</c>; beim Gebäude bleibt er.
    /// </summary>
    public string Anker(string pruefanker) =>
        Zone != null && pruefanker.StartsWith("nutzung.", StringComparison.Ordinal)
            ? Ankeranfang + pruefanker.Substring("nutzung".Length)
            : pruefanker;

    /// <summary>
    /// Der Anker und die Größe zu einem Feldnamen der Matrix (Zelle, Nachtfenster oder
    /// Nachtauskühlung); null, wenn das Feld nicht zur Matrix gehört.
    /// </summary>
    public (string Anker, KonditionierungGroesse Groesse)? AnkerZumFeld(string feld)
    {
        var t = Texte;
        foreach (var g in KonditionierungDaten.Alle)
        {
            foreach (var z in Zeilen)
            {
                if (Gibt(g, z) && string.Equals(Feldname(t, g, z), feld, StringComparison.Ordinal))
                    return (Anker(Pruefanker(g, z)), g);
            }
            if (string.Equals(Fensterfeldname(t, g), feld, StringComparison.Ordinal))
                return (Anker(FensterPruefanker(g)), g);
        }
        if (string.Equals(DeltaTFeldname(t), feld, StringComparison.Ordinal))
            return (Anker("nutzung.lueftung.nachtauskuehlung"), KonditionierungGroesse.Lueftung);
        return null;
    }

    /// <summary>Ob ein Feldname zur Matrix gehört.</summary>
    public bool IstMatrixfeld(string feld) => AnkerZumFeld(feld) != null;

    /// <summary>Die Meldung eines Feldes; null ohne.</summary>
    public string? Feldmeldung(string feld) => _meldungen.TryGetValue(feld, out var m) ? m : null;

    /// <summary>Setzt die Meldung eines Feldes; ohne Meldung entfällt sie.</summary>
    public void FeldmeldungSetzen((string Feld, string? Meldung) e)
    {
        if (string.IsNullOrEmpty(e.Meldung))
            _meldungen.Remove(e.Feld);
        else
            _meldungen[e.Feld] = e.Meldung;
    }

    /// <summary>Ob der Wert am Anker von Hand gesetzt ist.</summary>
    public bool VonHand(string anker) => _vonHand.Contains(anker);

    /// <summary>Ob der Wert am Anker aus der übernommenen Vorlage stammt (und seither nicht von Hand gesetzt ist).</summary>
    public bool AusVorlage(string anker) =>
        !_vonHand.Contains(anker)
        && (_ausVorlage.Contains(anker) || Herkunftsstand is { } h && h.Gesetzt.Contains(anker));

    // ---------------------------------------------------------------- Zellen

    /// <summary>Die bearbeitete Konditionierung; null, solange sie nicht angelegt ist.</summary>
    internal KonditionierungDaten? Daten => Zone is { } z ? z.Konditionierung : Arbeit.Stand.Konditionierung;

    /// <summary>Die bearbeitete Konditionierung, bei Bedarf angelegt.</summary>
    private KonditionierungDaten DatenAngelegt()
    {
        if (Daten is { } d)
            return d;
        var neu = new KonditionierungDaten();
        if (Zone is { } z)
            z.Konditionierung = neu;
        else
            Arbeit.Stand.Konditionierung = neu;
        return neu;
    }

    /// <summary>Die eigene Spalte einer Größe; null ohne.</summary>
    private KonditionierungSpalte? Spalte(KonditionierungGroesse g) => Daten?.Spalte(g);

    /// <summary>Die eigene Spalte einer Größe, bei Bedarf angelegt.</summary>
    private KonditionierungSpalte SpalteAngelegt(KonditionierungGroesse g)
    {
        if (DatenAngelegt().Spalte(g) is { } s)
            return s;
        var neu = new KonditionierungSpalte();
        SpalteSetzen(g, neu);
        return neu;
    }

    /// <summary>
    /// Setzt die eigene Spalte einer Größe. Die Daten tragen ihre Spalten unveränderlich; sie
    /// werden darum mit allen übrigen Spalten und ihrer Fassung neu gebildet.
    /// </summary>
    private void SpalteSetzen(KonditionierungGroesse g, KonditionierungSpalte spalte)
    {
        var d = DatenAngelegt();
        var spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte>();
        foreach (var a in Enum.GetValues<KonditionierungGroesse>())
        {
            if (d.Spalte(a) is { } vorhanden)
                spalten[a] = vorhanden;
        }
        spalten[g] = spalte;
        var ersatz = new KonditionierungDaten(spalten) { Fassung = d.Fassung, Wochenendtage = d.Wochenendtage };
        if (Zone is { } z)
            z.Konditionierung = ersatz;
        else
            Arbeit.Stand.Konditionierung = ersatz;
    }

    /// <summary>Die Spalte des Gebäudes zu einer Größe; null ohne.</summary>
    private KonditionierungSpalte? Gebaeudespalte(KonditionierungGroesse g) => Arbeit.Stand.Konditionierung?.Spalte(g);

    /// <summary>Zählt die Fassung der Konditionierung nach einer Änderung hoch.</summary>
    private void Geaendert() => DatenAngelegt().Fassung++;

    /// <summary>Der Wert einer Zelle; NaN, wenn sie aus ist; null ohne Wert.</summary>
    public double? Wert(KonditionierungGroesse g, KonditionierungZeile z)
    {
        if (!Gibt(g, z) || Spalte(g) is not { } s)
            return null;
        var zelle = s.Zelle(z);
        return zelle.Aus ? double.NaN : zelle.Wert;
    }

    /// <summary>
    /// Setzt den Wert einer Zelle (NaN schaltet sie aus, null leert sie) und merkt ihn als von
    /// Hand gesetzt. Eine Zelle, die es nicht gibt, bleibt unberührt.
    /// </summary>
    public void WertSetzen(KonditionierungGroesse g, KonditionierungZeile z, double? wert)
    {
        if (!Gibt(g, z))
            return;
        Merken();
        var zelle = SpalteAngelegt(g).Zelle(z);
        bool aus = wert is double w && double.IsNaN(w) && MitAus(g, z);
        zelle.Aus = aus;
        zelle.Wert = aus || wert is double n && double.IsNaN(n) ? null : wert;
        _vonHand.Add(Anker(Pruefanker(g, z)));
        Geaendert();
    }

    /// <summary>Das Zeitfenster einer Zelle (Stunden der Nacht bzw. Tage der Saison).</summary>
    public (int? Beginn, int? Ende) Zeiten(KonditionierungGroesse g, KonditionierungZeile z)
    {
        if (!Gibt(g, z) || Spalte(g) is not { } s)
            return (null, null);
        var zelle = s.Zelle(z);
        return (zelle.Von, zelle.Bis);
    }

    /// <summary>Setzt das Zeitfenster einer Zelle und merkt es als von Hand gesetzt.</summary>
    public void ZeitenSetzen(KonditionierungGroesse g, KonditionierungZeile z, int? von, int? bis)
    {
        if (!Gibt(g, z))
            return;
        Merken();
        var zelle = SpalteAngelegt(g).Zelle(z);
        zelle.Von = von;
        zelle.Bis = bis;
        _vonHand.Add(Anker(z == KonditionierungZeile.Nacht ? FensterPruefanker(g) : Pruefanker(g, z)));
        Geaendert();
    }

    /// <summary>Das Nachtfenster des Gebäudes, das eine Zone erbt; beim Gebäude leer.</summary>
    public (int? Beginn, int? Ende) Erbfenster(KonditionierungGroesse g)
    {
        if (!IstZone || Gebaeudespalte(g) is not { } s)
            return (null, null);
        return (s.Nacht.Von, s.Nacht.Bis);
    }

    /// <summary>
    /// Der Platzhalter einer leeren Zelle einer Zone: der Wert des Gebäudes, den sie erbt; null
    /// beim Gebäude oder wenn das Gebäude keinen Wert trägt.
    /// </summary>
    public string? Erbplatzhalter(KonditionierungGroesse g, KonditionierungZeile z)
    {
        if (!IstZone || !Gibt(g, z) || Gebaeudespalte(g) is not { } s)
            return null;
        var zelle = s.Zelle(z);
        if (zelle.Aus)
            return Texte.ZelleAus;
        return zelle.Wert is double w
            ? Zahlen.Anzeigetext(w) + (IstAnteil(g, z) ? " %" : "")
            : null;
    }

    /// <summary>Der Zustand des Kalenders einer Größe; ohne eigene Spalte wie beim Gebäude.</summary>
    private KonditionierungZustand Kalenderzustand(KonditionierungGroesse g) =>
        Spalte(g)?.Kalender.Zustand ?? KonditionierungZustand.VomGebaeude;

    /// <summary>Ob die Größe einer Zone den Kalender des Gebäudes übernimmt; beim Gebäude nie.</summary>
    public bool VomGebaeude(KonditionierungGroesse g) =>
        IstZone && Kalenderzustand(g) == KonditionierungZustand.VomGebaeude;

    /// <summary>Ob die Größe einen eigenen, angelegten Kalender hat.</summary>
    public bool Angelegt(KonditionierungGroesse g) => Kalenderzustand(g) == KonditionierungZustand.Angelegt;

    /// <summary>
    /// Ob die Zelle hier bearbeitbar ist: es gibt sie, und ohne Weg nur, wenn der alte Weg sie
    /// liest.
    /// </summary>
    public bool Bearbeitbar(KonditionierungGroesse g, KonditionierungZeile z) =>
        Gibt(g, z) && (MitWeg || LiestAltweg(g, z));

    /// <summary>Ob der Weg die Handlung anbietet; ohne Weg keine.</summary>
    public bool Bietet(KonditionierungHandlung h) => _weg() is { } w && w.Bietet(h);
}
