/*
 * Builds, as a Blazor render tree, the annual-series section of the tap-profile dialog, and only
 * at expert stage or above when a stochastic calculation is possible. It shows a calculation-route
 * choice with locked entries and their hints. Seed and realization fields appear only for the
 * stochastic route. A button starts StochastikRechnen, next to a progress display with cancel and
 * an optional status line. Once a result exists, a key-figure table and consistency lines follow.
 * KennzahlTafel builds that table inside its own render region, so its inner sequence numbers stay
 * apart from the caller's.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Ab Experte die Jahresreihe, wenn das Programm eine stochastische Rechnung gibt: ihr Rechenweg
    /// (Normjahresgang, stochastisch, Typtage), stochastisch Seed und Jahre, der Knopf, der rechnet
    /// (<see cref="StochastikRechnen"/>: Jahresreihe und stochastische Auslegung), die Laufanzeige mit
    /// Abbrechen, die Statuszeile und die Kennzahlen der stochastischen Jahresreihe mit ihrem Abgleich.
    /// </summary>
    private void JahresreiheZeichnen(RenderTreeBuilder b)
    {
        // Returning before any element is opened leaves the whole section out of the tree, not
        // just hidden.
        if (!AbExperte || !StochastikMoeglich) return;
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-zapfprofil-jahresreihe");
        b.OpenComponent<Auswahlfeld>(2);
        b.AddComponentParameter(3, nameof(Auswahlfeld.Bezeichnung), Texte.LabelRechenwegJahresreihe);
        // The route list is rebuilt as (Wert, Anzeige) pairs on every render.
        b.AddComponentParameter(4, nameof(Auswahlfeld.Eintraege), (IReadOnlyList<(int Id, string Name)>)Jahresreihewege.Select(w => (w.Wert, w.Anzeige)).ToList());
        b.AddComponentParameter(5, nameof(Auswahlfeld.Auswahl), (int?)JahresreihewegWahl);
        b.AddComponentParameter(6, nameof(Auswahlfeld.AuswahlChanged), EventCallback.Factory.Create<int?>(this, JahresreihewegSetzen));
        // A null lock dictionary gives an empty locked-id list, so nothing is locked. Otherwise
        // its keys are the locked ids, and the same dictionary supplies the hints on the next
        // line.
        b.AddComponentParameter(7, nameof(Auswahlfeld.GesperrteEintraege), (IReadOnlyCollection<int>)(JahresreihewegSperren?.Keys.ToList() ?? new List<int>()));
        b.AddComponentParameter(8, nameof(Auswahlfeld.GesperrtHinweise), JahresreihewegSperren);
        b.CloseComponent();
        // Seed and number of years only matter for the stochastic route, so both fields are left
        // out for the other routes.
        if (_eingabe.JahresreiheStochastisch)
        {
            b.OpenComponent<Ganzzahlfeld>(9);
            b.AddComponentParameter(10, nameof(Ganzzahlfeld.Bezeichnung), Texte.LabelSeed);
            b.AddComponentParameter(11, nameof(Ganzzahlfeld.Feldname), Texte.LabelSeed);
            b.AddComponentParameter(12, nameof(Ganzzahlfeld.Wert), _eingabe.Seed);
            // The placeholder shows the default seed through Klammer while the field is empty.
            b.AddComponentParameter(13, nameof(Ganzzahlfeld.Platzhalter), Klammer(Daten.SeedVorgabe));
            b.AddComponentParameter(14, nameof(Ganzzahlfeld.WertChanged), EventCallback.Factory.Create<int?>(this, SeedSetzen));
            b.CloseComponent();
            b.OpenComponent<Ganzzahlfeld>(15);
            b.AddComponentParameter(16, nameof(Ganzzahlfeld.Bezeichnung), Texte.LabelRealisierungen);
            b.AddComponentParameter(17, nameof(Ganzzahlfeld.Feldname), Texte.LabelRealisierungen);
            b.AddComponentParameter(18, nameof(Ganzzahlfeld.Einheit), Texte.EinheitJahre);
            // The year count is bounded by the shared minimum and maximum from Daten.
            b.AddComponentParameter(19, nameof(Ganzzahlfeld.Min), Daten.RealisierungenMindestens);
            b.AddComponentParameter(20, nameof(Ganzzahlfeld.Max), Daten.RealisierungenHoechstens);
            b.AddComponentParameter(21, nameof(Ganzzahlfeld.Wert), _eingabe.Realisierungen);
            b.AddComponentParameter(22, nameof(Ganzzahlfeld.Platzhalter), Klammer(Daten.RealisierungenVorgabe));
            b.AddComponentParameter(23, nameof(Ganzzahlfeld.WertChanged), EventCallback.Factory.Create<int?>(this, RealisierungenSetzen));
            b.CloseComponent();
        }
        // The button is disabled while a run is in progress and when there are no zones, so a
        // second run cannot start on top of the first.
        Knopf(b, 24, Texte.OptionStochastisch, StochastikRechnen, !JahresreiheLaeuft && _eingabe.Zonen.Count > 0);
        b.OpenComponent<Fortschritt>(25);
        // The progress component is always emitted and only its visibility changes.
        b.AddComponentParameter(26, nameof(Fortschritt.Sichtbar), JahresreiheLaeuft);
        b.AddComponentParameter(27, nameof(Fortschritt.Text), JahresreiheLaufText);
        b.AddComponentParameter(28, nameof(Fortschritt.Abbrechen), (EventCallback?)EventCallback.Factory.Create(this, JahresreiheAbbrechen));
        b.CloseComponent();
        // The status paragraph appears only for a non-null, non-empty status.
        if (Status is { Length: > 0 } status)
        {
            b.OpenElement(29, "p");
            b.AddAttribute(30, "class", "epos-leisezeile epos-zapfprofil-status");
            b.AddAttribute(31, "role", "status");
            b.AddContent(32, status);
            b.CloseElement();
        }
        b.OpenElement(33, "h4");
        b.AddContent(34, StochastikKopf);
        b.CloseElement();
        b.OpenElement(35, "p");
        b.AddAttribute(36, "class", "epos-leisezeile epos-zapfprofil-stochastik-erklaerung");
        b.AddContent(37, StochastikErklaerung);
        b.CloseElement();
        // The table is drawn only once a calculation has run. It uses the sum view, or else the
        // first view. If both are missing, neither the table nor the consistency lines are drawn.
        if (StochastikGerechnet && (_stochastik!.Summe ?? _stochastik.Ansichten.FirstOrDefault()) is { } summe)
        {
            KennzahlTafel(b, 38, "epos-tabelle epos-zapfprofil-stochastik", summe);
            // Each consistency entry reuses sequence numbers 49 to 51.
            foreach (ZapfprofilKonsistenzDaten k in Konsistenzzeilen)
            {
                b.OpenElement(49, "p");
                b.AddAttribute(50, "class", "epos-leisezeile epos-zapfprofil-konsistenz");
                // Deviation and consistency text share one line, joined by a middle dot.
                b.AddContent(51, Abweichungstext(k) + " · " + Konsistenztext(k));
                b.CloseElement();
            }
        }
        b.CloseElement();
    }

    /// <summary>
    /// Die Tafel der Kennzahlen (<see cref="Kennzahlzeilen"/>) einer Ansicht mit der CSS-Klasse
    /// <paramref name="klasse"/>; Vorschau und Jahresreihe zeichnen sie gleich.
    /// </summary>
    private void KennzahlTafel(RenderTreeBuilder b, int sequenz, string klasse, ZapfprofilAnsichtDaten ansicht)
    {
        // The region lets the numbers 0 to 10 below restart, whatever sequence the caller passes
        // (38 here).
        b.OpenRegion(sequenz);
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", klasse);
        b.OpenElement(2, "tbody");
        // Each tuple becomes one row: label header, number cell styled as a figure, and note cell.
        foreach (var (kennzeichen, betrag, vermerk) in Kennzahlzeilen(ansicht))
        {
            b.OpenElement(3, "tr");
            b.OpenElement(4, "th");
            b.AddContent(5, kennzeichen);
            b.CloseElement();
            b.OpenElement(6, "td");
            b.AddAttribute(7, "class", "epos-zahl");
            b.AddContent(8, betrag);
            b.CloseElement();
            b.OpenElement(9, "td");
            b.AddContent(10, vermerk);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        b.CloseRegion();
    }
}
