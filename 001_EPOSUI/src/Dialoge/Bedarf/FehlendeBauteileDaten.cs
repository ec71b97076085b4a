using EPOS.UI.Bausteine;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
/// <summary>
/// Eine Sammelgruppe von Flächen ohne Bauteil: ihre Zeilen, die Gesamtfläche, der Vorschlag und die Vorbelegungen.
/// </summary>
public sealed record FehlbtSammelgruppe(
    string Schluessel, string Text, IReadOnlyList<FlaecheOhneBauteilZeile> Zeilen,
    double FlaecheM2, Aehnlichkeitsvorschlag? Vorschlag,
    IReadOnlyList<Bauteilvorbelegung> Vorbelegungen)
{
    /// <summary>
    /// Counts the rows of the group, not the distinct areas, so Anzahl equals the number of rows in
    /// Zeilen.
    /// </summary>
    public int Anzahl => Zeilen.Count;
    /// <summary>
    /// Without a proposal the default value 0 of Annahmeart applies, so Wirkung, Vorbildname and
    /// Ziel fall through to the copy or new-component branches.
    /// </summary>
    public Annahmeart Annahme => Vorschlag?.Annahme ?? 0;

    /// <summary>Die Merkschlüssel der Flächen dieser Gruppe.</summary>
    public IReadOnlyList<string> Merkschluessel =>
        Zeilen.Select(FehlendeBauteileWeg.Merkschluessel).ToList();

    /// <summary>
    /// Wohin sie zeigt: <c>"Z:"</c>+Id = Anhang an das Zuschlagsbauteil, <c>"K:"</c>+Id = Kopie des Vorbilds.
    /// Nur <c>"K:"</c> = ohne Vorbild.
    /// </summary>
    public string Ziel => Annahme == Annahmeart.Zuschlag && Vorschlag?.IdZuschlag is { } z
        ? "Z:" + z.ToString(System.Globalization.CultureInfo.InvariantCulture)
        : "K:" + (Vorschlag is { Stufe: not Aehnlichkeitsstufe.Keine }
            ? Vorschlag.IdVorbild?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "" : "");

    /// <summary>Die Sicherheit, die der Kasten zeigt. Eine unplausible Anfrage geht allem anderen vor.</summary>
    public Sammelsicherheit Sicherheit =>
        Vorschlag?.Unplausibel is { Length: > 0 } ? Sammelsicherheit.Unplausibel
        : Annahme == Annahmeart.Zuschlag ? Sammelsicherheit.Sicher
        : Vorschlag?.Stufe switch
        {
            Aehnlichkeitsstufe.Moeglich => Sammelsicherheit.Moeglich,
            Aehnlichkeitsstufe.Sicher => Sammelsicherheit.Sicher,
            _ => Sammelsicherheit.OhneVorbild,
        };

    /// <summary>Die Folge in einem Satz.</summary>
    public string Wirkung
    {
        get
        {
            // "1 Fläche" or "n Flächen" in the current language is built once and used by all
            // three sentence variants.
            var n = Flaechenzahl(Anzahl);
            // Attaching needs both the Zuschlag mode and an IdZuschlag; Zuschlag mode without an
            // id falls back to the copy or new-component texts below.
            if (Annahme == Annahmeart.Zuschlag && Vorschlag?.IdZuschlag is not null)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.FBT_GRP_WIRKUNG_ZUSCHLAG, n, Zuschlagname);
            // A proposal of stage Keine counts the same as no proposal, so the text announces a
            // new component and never names an empty Vorbild.
            return Vorschlag is not { Stufe: not Aehnlichkeitsstufe.Keine }
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.FBT_GRP_WIRKUNG_NEU, n)
                : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.FBT_GRP_WIRKUNG_KOPIE, n, Vorschlag.Vorbild);
        }
    }

    /// <summary>"1 Fläche" / "2 Flächen" — in der eigenen Sprache.</summary>
    public static string Flaechenzahl(int n) => Mehrzahl.Text(n,
        MyResource.Resource.FBT_FLAECHE_EINS, MyResource.Resource.FBT_FLAECHE_MEHR);

    /// <summary>Der genannte Name des Vorbilds. Kopie: der des Vorbilds. Anhang: der des Anhangsziels.</summary>
    public string Vorbildname =>
        Annahme == Annahmeart.Zuschlag && Vorschlag?.IdZuschlag is not null ? Zuschlagname
        : Vorschlag is not { Stufe: not Aehnlichkeitsstufe.Keine } ? "" : Vorschlag.Vorbild;

    /// <summary>
    /// Takes the first target among all rows whose IdBauteil matches IdZuschlag and keeps only the
    /// text before the first " · ". Example: "Dach Nord · 42 m²" gives "Dach Nord". With no match
    /// the name is empty.
    /// </summary>
    private string Zuschlagname =>
        Zeilen.SelectMany(z => z.Ziele).FirstOrDefault(t => t.IdBauteil == Vorschlag?.IdZuschlag)?.Text
            .Split(" · ")[0] ?? "";

    /// <summary>Die Gruppe als Sammelgruppe für die Anzeige.</summary>
    public Bausteine.Sammelgruppe AlsSammelgruppe() => new(
        Schluessel, Text, Anzahl,
        FlaecheM2 > 0 ? FlaecheM2.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture) + " m²" : "",
        Vorbildname is { Length: > 0 } v ? string.Format(
            System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.FBT_GRP_WIE, v) : "",
        Vorschlag?.Merkmalzeile is { Length: > 0 } m ? m : Vorschlag is not null ? Vorschlag.Begruendung : "",
        Sicherheit, Ziel, Wirkung, Merkschluessel, Vorschlag?.Punkte,
        Annahme == Annahmeart.Zuschlag ? Bausteine.Sammelannahme.Zuschlag : Bausteine.Sammelannahme.Kopie);
}

/// <summary>Die Zähler im Kopf der Lücken-Tage — reine Arithmetik.</summary>
public sealed record Lueckenzaehler(
    int FlaechenOhneBauteil, double FlaechenOhneBauteilM2, int Gruppen, int DateiMehr)
{
    /// <summary>Die Zahl der Innenflächen.</summary>
    public int Innenflaechen { get; init; }

    /// <summary>
    /// A single shared instance with all counters at zero and Innenflaechen also zero. Since the
    /// record is immutable, sharing it is harmless.
    /// </summary>
    public static Lueckenzaehler Leer { get; } = new(0, 0, 0, 0);
    /// <summary>
    /// The envelope counts as complete only when no area is missing a component. The area in m²,
    /// the groups and DateiMehr do not enter this test.
    /// </summary>
    public bool HuelleVollstaendig => FlaechenOhneBauteil == 0;
    /// <summary>Der Zähler in Kurzform.</summary>
    public string Kurztext => string.Format(System.Globalization.CultureInfo.CurrentCulture,
        MyResource.Resource.FBT_SAMMEL_ZAEHLER, FehlbtSammelgruppe.Flaechenzahl(FlaechenOhneBauteil),
        Mehrzahl.Text(Gruppen, MyResource.Resource.SAMZ_GRUPPE_EINS, MyResource.Resource.SAMZ_GRUPPE_MEHR));
    /// <summary>
    /// Uses the same format as Kurztext but with the "ohne" wording for the area count. Both texts
    /// must keep the same two placeholders, first the area count and then the group count.
    /// </summary>
    public string Text => string.Format(System.Globalization.CultureInfo.CurrentCulture,
        MyResource.Resource.FBT_SAMMEL_ZAEHLER,
        Mehrzahl.Text(FlaechenOhneBauteil,
            MyResource.Resource.FBT_FLAECHE_OHNE_EINS, MyResource.Resource.FBT_FLAECHE_OHNE_MEHR),
        Mehrzahl.Text(Gruppen, MyResource.Resource.SAMZ_GRUPPE_EINS, MyResource.Resource.SAMZ_GRUPPE_MEHR));
}

/// <summary>Der ganze Stand eines Lücken-Tages.</summary>
public sealed record FehlendeBauteileStand(
    string Kopf, IReadOnlyList<HuellLueckenZeile> Luecken,
    IReadOnlyList<FlaecheOhneBauteilZeile> Flaechen, bool MitQuelle);

/// <summary>Was der Tag am Ausgang lässt — eine Antwort, kein Ereignis.</summary>
public sealed record FehlendeBauteileAusgang(bool Ok, string Meldung, FehlendeBauteileStand? Stand = null);
}
