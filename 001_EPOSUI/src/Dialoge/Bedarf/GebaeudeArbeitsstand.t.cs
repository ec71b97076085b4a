using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Die Wärmeübergabe rechnet: der Heizkreis ist eingeschaltet und seine Übergabeart rechnet
    /// einen Kreis (nicht ideal). Erst dann gelten Auslegung, Heizkurve und Band.
    /// </summary>
    public bool UebergabeAktiv => Stand.HeizkreisAktiv && Waermeuebergabevorgaben.ArtRechnet(Stand.UebergabeArt);

    /// <summary>
    /// Die wirksame Kälteübergabe: Kühlung und Kälteübergabe sind eingeschaltet und die
    /// Kälteübergabeart rechnet einen Kreis. Der Schalter allein (<see cref="GebaeudeKatalogDaten.KuehluebergabeAktiv"/>)
    /// lässt nur die Wahl der Art zu.
    /// </summary>
    public bool KuehlUebergabeAktiv => Stand.KuehlungAktiv && Stand.KuehluebergabeAktiv
        && Waermeuebergabevorgaben.KuehlArtRechnet(Stand.KuehlUebergabeArt);
}
