namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        /// <summary>
        /// Identifier column for rows whose view names each row by its own mark (for example
        /// "Wirkungen[]", "Zonen[]" or "Zeilen[]" of the editors): the row property "Kennzeichen".
        /// </summary>
        private const string WIRKUNGSKENNZEICHEN = "Kennzeichen";
    }
}
