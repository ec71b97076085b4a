namespace WindowsFormsApplication1
{
    /// <summary>Umrechnungen beim Einlesen von Pufferspeichern.</summary>
    public static class PufferSpImport
    {
        /// <summary>
        /// Bereitschaftsverlust in kWh je 24 h aus dem Warmhalteverlust S des ErP-Labels in W
        /// (S · 24 h / 1000).
        /// </summary>
        public static double VerlustAusErp(double warmhalteverlustW) => warmhalteverlustW * 24.0 / 1000.0;
    }
}
