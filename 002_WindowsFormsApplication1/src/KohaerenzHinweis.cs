namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Hinweis der Kohärenzprüfung eines Wirtschaftlichkeitslaufs (z. B. doppelt gepflegte
    /// Positionen): Schwere ("WARNUNG", "BESTAETIGUNG" oder ein Hinweis), Text und der betroffene Betrag.
    /// </summary>
    public class KohaerenzHinweis
    {
        public string Schwere = "";
        public string Text = "";
        public double? Betrag;
    }
}
