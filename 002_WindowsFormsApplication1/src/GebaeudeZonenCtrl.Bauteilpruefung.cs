using System;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Angaben eines Bauteils, die vor seiner Übernahme in eine Zone geprüft werden: Bezeichnung,
    /// Bauteilart, Fläche, der eingetragene U-Wert und ob ein Aufbau zugeordnet ist.
    /// </summary>
    public sealed record Bauteilangabe(string Bezeichner, string Bauteilart, double? Flaeche, double? UWert, bool MitAufbau);

    public partial class GebaeudeZonenCtrl
    {
        /// <summary>Der größte U-Wert in W/(m²K), den ein Bauteil tragen darf.</summary>
        public const double U_HOECHSTENS = 20.0;

        /// <summary>
        /// Prüft ein Bauteil vor der Übernahme: eine Fläche über 0, ein eingetragener U-Wert über 0
        /// und höchstens <see cref="U_HOECHSTENS"/>, und ohne U-Wert ein zugeordneter Aufbau.
        /// <c>null</c> ohne Einwand, sonst die Meldung des ersten Einwands.
        /// </summary>
        public static string BauteilPruefen(Bauteilangabe angabe)
        {
            ArgumentNullException.ThrowIfNull(angabe);
            if (!(angabe.Flaeche > 0) || double.IsInfinity(angabe.Flaeche.Value)) return Resource.BTE_MSG_FLAECHE_FEHLT;
            if (angabe.UWert is double u)
                return u > 0 && u <= U_HOECHSTENS ? null : Resource.BTI_U_UNGUELTIG;
            return angabe.MitAufbau ? null : Resource.BTI_U_UNGUELTIG;
        }
    }
}
