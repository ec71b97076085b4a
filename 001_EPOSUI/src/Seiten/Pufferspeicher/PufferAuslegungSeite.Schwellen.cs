using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Standards;

namespace EPOS.UI.Seiten.Pufferspeicher;

public partial class PufferAuslegungSeite
{
    /// <summary>Die Einschaltschwelle in Prozent: die eingetragene, sonst die des Puffers.</summary>
    private double SchwelleEinProzent => _eingabe.SchwelleEinProzent ?? D.SchwelleEin * 100d;

    /// <summary>Die Ausschaltschwelle in Prozent: die eingetragene, sonst die des Puffers.</summary>
    private double SchwelleAusProzent => _eingabe.SchwelleAusProzent ?? D.SchwelleAus * 100d;

    /// <summary>
    /// Die Felder der Schwellen (Prozent der Kapazität, 0 bis 100). Ein leeres Feld lässt die des
    /// Puffers gelten, ohne sie die der Parameterdatei; eine Zahl außerhalb wird abgewiesen.
    /// </summary>
    private RenderFragment SchwellenFelder => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-pausl-zeile epos-pausl-schwellen");
        SchwelleFeld(builder, 2, Texte.SchwelleEin, _eingabe.SchwelleEinProzent ?? Vorhanden(D.SchwelleEin),
            w => _eingabe.SchwelleEinProzent = w);
        SchwelleFeld(builder, 3, Texte.SchwelleAus, _eingabe.SchwelleAusProzent ?? Vorhanden(D.SchwelleAus),
            w => _eingabe.SchwelleAusProzent = w);
        builder.CloseElement();
    };

    /// <summary>Eine Schwelle des Puffers als Prozentwert; 0 heißt: der Puffer trägt keine.</summary>
    private static double? Vorhanden(double anteil) => anteil > 0 ? anteil * 100d : null;

    private void SchwelleFeld(RenderTreeBuilder builder, int sequenz, string bezeichnung, double? wert, System.Action<double?> setzen)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Einheit", "%");
        builder.AddComponentParameter(3, "Wert", wert);
        builder.AddComponentParameter(4, "Platzhalter", Texte.LeerVorgabe);
        builder.AddComponentParameter(5, "Min", (double?)0d);
        builder.AddComponentParameter(6, "Max", (double?)100d);
        builder.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Zahl(() => setzen(w))));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
