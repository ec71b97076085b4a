/*
 * Immutable record of one indexed point; suffixes give units: metres, degrees Celsius, pascals.
 */
using System;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record FeuchtepunktDaten(
    int Index,
    string Ort,
    double X_M,
    double Sd_M,
    double Theta_C,
    double PSat_Pa,
    double P_Pa,
    bool Teilgrenze);
}
