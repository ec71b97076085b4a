namespace WindowsFormsApplication1
{
    /// <summary>Die Typen der Energieerzeuger, wie sie <c>Tab_Energieanlagen.ID_Type</c> führt.</summary>
    internal static class WErzeugerTypCtrl
    {
        /// <summary>Die Schlüssel der Erzeugertypen.</summary>
        internal enum Erzeugertyp
        {
            Waermepumpe = 1,
            Pufferspeicher = 12,
            Kaelteerzeugung = 13,
        }
    }
}
