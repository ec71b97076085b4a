namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wie ein Feld beim Zuordnen verglichen wird: als Text oder als Zahl mit Toleranz.
    /// </summary>
    public enum ZuordnungsVergleich
    {
        Text,
        Zahl,
    }
}
