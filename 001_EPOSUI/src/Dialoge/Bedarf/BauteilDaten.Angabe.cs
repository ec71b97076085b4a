using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class BauteilDaten
{
    /// <summary>Die Angaben des Bauteils für die Prüfung vor der Übernahme (<see cref="GebaeudeZonenCtrl.BauteilPruefen"/>).</summary>
    public Bauteilangabe Angabe() => new(Bezeichner ?? "", Bauteilart ?? "", Flaeche, UWert, MitAufbau);

    /// <summary>
    /// Die Bezeichnung des Bauteils mit einem Aufbau für Meldungen: der Bezeichner (ohne ihn die
    /// Bauteilart) und die Nummer des Aufbaus, etwa „Außenwand Nord / 12“.
    /// </summary>
    public string AngabeBezeichnung(int idAufbau) =>
        string.Format(CultureInfo.CurrentCulture, "{0} / {1}",
            string.IsNullOrWhiteSpace(Bezeichner) ? Bauteilart ?? "" : Bezeichner, idAufbau);
}
