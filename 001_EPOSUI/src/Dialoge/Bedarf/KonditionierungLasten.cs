namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die am Baugruppenknoten erfassten Lastdaten.
    /// </summary>
    public sealed record KonditionierungLasten(
        double? Personenzahl,
        double LeistungJePersonW, double PersonenNennwertW, double PersonenJahresmittelW,
        double GeraeteNennwertW, double GeraeteJahresmittelW,
        double? NutzflaecheM2);
}
