namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Planwert (kW), den eine Ladegruppe in Viertelstunde <paramref name="k"/> zusätzlich
    /// zum Überschuss aus dem Netz bezieht (siehe <see cref="Ladeplan.Netzanteil"/>).
    /// </summary>
    public delegate double Netzplan(Ladegruppe gruppe, Ladefahrplan fahrplan, double[] ueberschussKw,
                                    int k, double standKwh, double pUebKw);

    /// <summary>Die prognostizierte Überschussleistung (kW) in Viertelstunde <paramref name="i"/>.</summary>
    public delegate double Prognosequelle(double[] ueberschussKw, int i);
}
