/*
 * Declares four immutable sealed records that only carry values; they hold no logic and compare by
 * value, as records do.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record TauwasserebeneDaten(
        string Ort,
        double Sd_M,
        double Mc_KgM2,
        double Mev_KgM2,
        int GrenzeVon,
        int GrenzeBis);

    /// <summary>
    /// Ma_KgM2 is a list reference, so record equality compares the reference and not its elements:
    /// two instances holding equal numbers in separate lists are unequal.
    /// </summary>
    public sealed record FeuchtemonatDaten(
        int Monat,
        string Name,
        double ThetaE_C,
        double PE_Pa,
        double ThetaI_C,
        double PI_Pa,
        IReadOnlyList<double> Ma_KgM2);

    /// <summary>
    /// Mue and Sd_M are nullable, so either may be absent for a layer.
    /// </summary>
    public sealed record FeuchteschichtDaten(
        int Nummer,
        string Bezeichnung,
        double DickeMm,
        double? Mue,
        double? Sd_M,
        string Saugfaehigkeit);

    public sealed record FeuchteabschnittDaten(
        int? Abschnitt,
        string Urteil,
        string Urteiltext,
        string Kennwert);
}
