using EPOS.UI.Standards;

using KiKern;

using WindowsFormsApplication1;

using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Deckungsart des Projekts: zentral, oder splitgeregelt mit einem oder zwei
/// EER-Punkten. Eine reine Datenhaltung wie WAB/ErdreichAuskunft: kein Dialog.
/// <para>
/// Die Felder folgen <see cref="Z_ProjektKaeltebedarfModel"/>; <see cref="AlsModell"/>,
/// <see cref="Aus"/> und <see cref="InModell"/> bilden den Deckungsteil darauf ab.
/// </para>
/// </summary>
public sealed class DeckungsartDaten
{
    /// <summary>Splitting-Deckung: EER des ersten Punktes.</summary>
    public const double VORGABE_EER_1 = 3.0;
    /// <summary>Splitting-Deckung: Taussen des ersten Punktes.</summary>
    public const double VORGABE_TAUSSEN_1 = 35.0;
    /// <summary>Splitting-Deckung, linear: EER des zweiten Punktes.</summary>
    public const double VORGABE_EER_2 = 4.0;
    /// <summary>Splitting-Deckung, linear: Taussen des zweiten Punktes.</summary>
    public const double VORGABE_TAUSSEN_2 = 25.0;

    /// <summary>zentral | split.</summary>
    public string Deckungsart { get; set; } = "zentral";

    /// <summary>fest | linear (nur bei splitgeregelter Deckung).</summary>
    public string EerWeg { get; set; }

    /// <summary>EER des ersten Splitting-Punktes; null → leerer Wert im Feld.</summary>
    public double? Eer1 { get; set; }

    /// <summary>Taussen des ersten Splitting-Punktes; null → leerer Wert im Feld.</summary>
    public double? Taussen1 { get; set; }

    /// <summary>EER des zweiten Splitting-Punktes (linear); null → leerer Wert im Feld.</summary>
    public double? Eer2 { get; set; }

    /// <summary>Taussen des zweiten Splitting-Punktes (linear); null → leerer Wert im Feld.</summary>
    public double? Taussen2 { get; set; }

    /// <summary>Kühlmittel der splitgeregelten Deckung.</summary>
    public int? KuehlIdCarrier { get; set; }

    /// <summary>Eigener Kältezähler der splitgeregelten Deckung.</summary>
    public bool KuehlEigenerZaehler { get; set; }

    /// <summary>Splitgeregelte Deckung (Spaltenname <c>Deckungsart</c>).</summary>
    public bool IstSplit => Deckungsart == "split";

    /// <summary>Linearer EER-Weg.</summary>
    public bool IstLinear => IstSplit && EerWeg == "linear";

    /// <summary>Stellt die Deckungsart um UND belegt die ungesetzten Felder mit ihren Vorgaben vor.
    /// Ein ungültiger EER-Weg fällt dabei auf fest. Belegte Felder bleiben, auch über den Wechsel
    /// zurück. Ungültige Werte fallen auf zentral.</summary>
    public void DeckungSetzen(string deckung)
    {
        // Any value other than "split", including null or a typo, selects central cooling, so
        // callers never need to validate the input first.
        Deckungsart = deckung == "split" ? "split" : "zentral";
        if (!IstSplit)
            return;

        // A null or unknown EER path is reset to fixed, so after the switch IstLinear only holds
        // for an explicit "linear".
        if (EerWeg != "fest" && EerWeg != "linear")
            EerWeg = "fest";
        // The ??= only fills fields that are empty, so values the user typed survive a switch to
        // central and back, for example 3.2 stays 3.2 and is not reset to 3.0.
        Eer1 ??= VORGABE_EER_1;
        Taussen1 ??= VORGABE_TAUSSEN_1;
        if (IstLinear)
            PunktZweiVorbelegen();
    }

    /// <summary>Stellt den EER-Weg um und belegt einen ungesetzten zweiten Punkt mit seiner Vorgabe
    /// vor — nur beim Linearen gibt es einen zweiten. Ungültige Werte fallen auf fest.</summary>
    public void EerWegSetzen(string weg)
    {
        // This switches the mode but never clears point two: going back to fixed keeps Eer2 and
        // Taussen2, and AlsModell and InModell still carry them.
        EerWeg = weg == "linear" ? "linear" : "fest";
        if (IstLinear)
            PunktZweiVorbelegen();
    }

    /// <summary>
    /// Point two gets its defaults (EER 4.0 at 25 °C) only where it is still null.
    /// </summary>
    private void PunktZweiVorbelegen()
    {
        Eer2 ??= VORGABE_EER_2;
        Taussen2 ??= VORGABE_TAUSSEN_2;
    }

    /// <summary>Punkt eins steht auf den Vorgaben (nur bei splitgeregelter Deckung).</summary>
    public bool PunktEinsIstVorgabe =>
        IstSplit
        && Eer1 == VORGABE_EER_1
        && Taussen1 == VORGABE_TAUSSEN_1;

    /// <summary>Punkt zwei steht auf den Vorgaben (nur beim linearen EER-Weg).</summary>
    public bool PunktZweiIstVorgabe =>
        IstLinear
        && Eer2 == VORGABE_EER_2
        && Taussen2 == VORGABE_TAUSSEN_2;

    /// <summary>Prüfgrund der Kältedeckungsregel für den Deckungsteil
    /// (<see cref="Z_ProjektKaeltebedarfCtrl.Deckungspruefung(Z_ProjektKaeltebedarfModel)"/>).</summary>
    public string Pruefgrund() =>
        Z_ProjektKaeltebedarfCtrl.Deckungspruefung(AlsModell());

    /// <summary>Der Deckungsteil als Modell.</summary>
    public WindowsFormsApplication1.Z_ProjektKaeltebedarfModel AlsModell()
    {
        return new WindowsFormsApplication1.Z_ProjektKaeltebedarfModel
        {
            Deckung = Deckungsart,
            EerWeg = EerWeg,
            Eer1 = Eer1,
            Taussen1 = Taussen1,
            Eer2 = Eer2,
            Taussen2 = Taussen2,
            KuehlIdCarrier = KuehlIdCarrier,
            KuehlEigenerZaehler = KuehlEigenerZaehler,
        };
    }

    /// <summary>Anzeigetext der Deckungsart für die Zusammenfassung — bei splitgeregelter Deckung
    /// mit EER und Taussen des ersten, beim Linearen auch des zweiten Punktes.</summary>
    public string Zusammenfassung()
    {
        // A missing value is shown as a dash instead of failing. EER is printed with two decimals,
        // for example 3.0 at 35 °C gives "3,00 (35 °C)" in a German locale.
        static string Punkt(double? eer, double? t) =>
            (eer is null ? "–" : Zahlen.Anzeigetext(eer, 2)) + " (" + (t is null ? "–" : Zahlen.Anzeigetext(t)) + " °C)";

        // This relies on the order of Deckungsarten: index 0 is central and index 1 is split.
        // Reordering that list swaps the labels.
        var text = Deckungsarten[IstSplit ? 1 : 0].Text;
        if (!IstSplit)
            return text;
        // For linear split both points are joined with an ellipsis, for example "EER 3,00 (35 °C)
        // … 4,00 (25 °C)".
        var detail = $"{DECK_LBL_EER} {Punkt(Eer1, Taussen1)}";
        if (IstLinear)
            detail += $" … {Punkt(Eer2, Taussen2)}";
        return $"{text} · {detail}";
    }

    /// <summary>Sicherung beim Öffnen (WAB-Muster).</summary>
    public DeckungsartDaten Kopie() => (DeckungsartDaten)MemberwiseClone();

    /// <summary>Übernahme beim Schließen (WAB-Muster).</summary>
    public void Uebernehmen(DeckungsartDaten von)
    {
        // This copies every field, including the point values that are hidden while the mode is
        // central, so a restore brings back the complete state. Any new field must be added here,
        // in AlsModell, in Aus and in InModell.
        Deckungsart = von.Deckungsart;
        EerWeg = von.EerWeg;
        Eer1 = von.Eer1;
        Taussen1 = von.Taussen1;
        Eer2 = von.Eer2;
        Taussen2 = von.Taussen2;
        KuehlIdCarrier = von.KuehlIdCarrier;
        KuehlEigenerZaehler = von.KuehlEigenerZaehler;
    }

    /// <summary>
    /// An empty or null Deckung loads as central. Other values, including unknown ones, are taken
    /// over without checking, so IstSplit only holds for exactly "split".
    /// </summary>
    public static DeckungsartDaten Aus(Z_ProjektKaeltebedarfModel m) => new()
    {
        Deckungsart = string.IsNullOrEmpty(m.Deckung) ? "zentral" : m.Deckung,
        EerWeg = m.EerWeg,
        Eer1 = m.Eer1,
        Taussen1 = m.Taussen1,
        Eer2 = m.Eer2,
        Taussen2 = m.Taussen2,
        KuehlIdCarrier = m.KuehlIdCarrier,
        KuehlEigenerZaehler = m.KuehlEigenerZaehler,
    };

    public void InModell(Z_ProjektKaeltebedarfModel m)
    {
        // Saving writes central in place of an empty type, which mirrors the fallback in Aus.
        m.Deckung = string.IsNullOrEmpty(Deckungsart) ? "zentral" : Deckungsart;
        m.EerWeg = EerWeg;
        m.Eer1 = Eer1;
        m.Taussen1 = Taussen1;
        m.Eer2 = Eer2;
        m.Taussen2 = Taussen2;
        m.KuehlIdCarrier = KuehlIdCarrier;
        m.KuehlEigenerZaehler = KuehlEigenerZaehler;
    }

    /// <summary>Die Deckungsarten lokalisiert.</summary>
    public static IReadOnlyList<(string Wert, string Text)> Deckungsarten =>
        [("zentral", DECK_ART_ZENTRAL), ("split", DECK_ART_SPLIT)];

    /// <summary>EER-Wege lokalisiert.</summary>
    public static IReadOnlyList<(string Wert, string Text)> EerWege =>
        [("fest", DECK_EER_FEST), ("linear", DECK_EER_LINEAR)];

    /// <summary>
    /// This keeps the order of the list, so the positions in Deckungsarten and EerWege still hold
    /// in the result.
    /// </summary>
    internal static IReadOnlyList<KiWahleintrag> KiEintraege(IReadOnlyList<(string Wert, string Text)> liste) =>
        [.. liste.Select(e => new KiWahleintrag(e.Wert, e.Text))];
}
