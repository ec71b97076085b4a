/*
 * Draws the preview section. For experts, it shows number fields for the building's circulation
 * pipe length and loss per metre, with a hint on their defaults. Once the preview is current, it
 * adds a view picker, the key figure table and the daily profile chart of the chosen view.
 * Zirkulationsfeld is the shared number-field helper, and its changes go to the setter it is
 * given.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Vorschau: ab Experte die Zirkulation der Gebäudeangaben (Leitungslänge, Verlust je Meter) mit dem
    /// Hinweis auf ihre Vorgaben (Laufzeit); bei aktueller Vorschau die Wahl der Ansicht (Gebäude, Zonen), ihre
    /// Kennzahlen (<see cref="Kennzahlzeilen"/>) und ihr Tagesgang (<see cref="TagesgangBild"/>).
    /// </summary>
    private void VorschauZeichnen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-zapfprofil-vorschau");
        if (AbExperte)
        {
            // Both values feed ZirkulationKw of the building data when no manual power applies: 50
            // m at 10 W/m gives 50 · 10 / 1000 = 0.5 kW.
            Zirkulationsfeld(b, 2, Texte.LabelZirkLaenge, "m", G.ZirkLaengeM, v => Gebaeudeangabe(x => x.ZirkLaengeM = v, true));
            Zirkulationsfeld(b, 3, Texte.LabelZirkVerlust, "W/m", G.ZirkVerlustWJeM, v => Gebaeudeangabe(x => x.ZirkVerlustWJeM = v, true));
            b.OpenElement(4, "p");
            b.AddAttribute(5, "class", "epos-leisezeile epos-zapfprofil-zirkhinweis");
            b.AddContent(6, ZirkExperteHinweis);
            b.CloseElement();
        }
        // While the preview is out of date or no view exists, only the circulation fields are
        // drawn.
        if (_vorschauAktuell && Ansicht is { } a)
        {
            b.OpenComponent<Auswahlfeld>(7);
            b.AddComponentParameter(8, nameof(Auswahlfeld.Eintraege), (IReadOnlyList<(int Id, string Name)>)Ansichtswahl.Select(w => (w.Idx, w.Titel)).ToList());
            // The stored choice is clamped to the last view; for example, _ansicht 3 with two
            // views selects 1.
            b.AddComponentParameter(9, nameof(Auswahlfeld.Auswahl), (int?)Math.Min(_ansicht, _vorschau!.Ansichten.Count - 1));
            b.AddComponentParameter(10, nameof(Auswahlfeld.AuswahlChanged), EventCallback.Factory.Create<int?>(this, AnsichtWaehlen));
            b.CloseComponent();
            KennzahlTafel(b, 11, "epos-tabelle epos-zapfprofil-kennzahlen", a);
            b.OpenComponent<DiagrammSvg>(22);
            b.AddComponentParameter(23, nameof(DiagrammSvg.Modell), TagesgangBild(a));
            b.AddComponentParameter(24, nameof(DiagrammSvg.Kennung), "zapfprofil-tagesgang");
            b.AddComponentParameter(25, nameof(DiagrammSvg.Bezeichnung), a.Titel);
            b.CloseComponent();
        }
        b.CloseElement();
    }

    /// <summary>Ein Zahlenfeld der Gebäude- oder Zonenangaben (Zirkulation, Speicherverlust).</summary>
    private void Zirkulationsfeld(RenderTreeBuilder b, int folge, string bezeichnung, string einheit, double? wert, Action<double?> setzen)
    {
        // The region keeps the inner sequence numbers separate, so the calls with folge 2 and 3 do
        // not collide.
        b.OpenRegion(folge);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, nameof(Zahlenfeld.Bezeichnung), bezeichnung);
        b.AddComponentParameter(2, nameof(Zahlenfeld.Feldname), bezeichnung);
        b.AddComponentParameter(3, nameof(Zahlenfeld.Einheit), einheit);
        // The lower bound passed is 0, and the label above also serves as the field name.
        b.AddComponentParameter(4, nameof(Zahlenfeld.Min), (double?)0);
        b.AddComponentParameter(5, nameof(Zahlenfeld.Wert), wert);
        b.AddComponentParameter(6, nameof(Zahlenfeld.WertChanged), EventCallback.Factory.Create(this, setzen));
        b.CloseComponent();
        b.CloseRegion();
    }
}
