namespace EPOS.UI.Dialoge.Import
{
    /// <summary>
    /// Eintrag der Nord-Schnellwahl.
    /// </summary>
    /// <param name="Kuerzel">Kürzel des Eintrags.</param>
    /// <param name="Name">Bezeichnung in der Anzeige.</param>
    /// <param name="PlanoberseiteGrad">Winkel der Planoberseite in Grad.</param>
    public sealed record GebaeudeNordSchnellwahl(string Kuerzel, string Name, double PlanoberseiteGrad);
}
