namespace WindowsFormsApplication1
{
    /// <summary>
    /// Temperaturen einer neuen Anlage, die aus den Gerätedaten vorbelegt werden.
    /// </summary>
    public static class AnlagenTemperaturen
    {
        /// <summary>
        /// Setzt den Kühlvorlauf der Wärmepumpen-Anlage aus den Kühlkenndaten ihres Gerätes
        /// (<see cref="WErzeugerModel.ID_WP"/>), nach der Regel des Bezugspunktes
        /// (<see cref="KuehlerzeugerKatalogCtrl.Bezugspunkt"/>): 7 °C, wenn die Kennlinien ihn
        /// einschließen, sonst der Vorlauf der gebildeten Kennlinie. Ein schon gesetzter Vorlauf
        /// bleibt, ebenso ohne Kenndaten.
        /// </summary>
        public static void VorlaufAusKennlinien(WErzeugerModel m)
        {
            if (m == null || m.KuehlVorlauf != null || m.ID_WP <= 0) return;
            var bezug = KuehlerzeugerKatalogCtrl.Bezugspunkt(KenndatenKuehlungCtrl.ZeilenProjekt(m.ID_WP), m.Typ);
            if (bezug != null) m.KuehlVorlauf = bezug.KaltwasserC;
        }
    }
}
