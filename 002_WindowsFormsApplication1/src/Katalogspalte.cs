namespace WindowsFormsApplication1
{
    /// <summary>Wie eine Katalogspalte ihre Werte führt: als Text oder als Zahl.</summary>
    public enum Katalogspaltenart
    {
        Text,
        Zahl,
    }

    /// <summary>
    /// Wie wichtig eine Spalte für die Anzeige ist. <see cref="Normal"/> trägt keinen Rang; sonst
    /// blendet die Liste bei wenig Platz zuerst <see cref="BeiPlatz"/>, dann
    /// <see cref="Tertiaer"/> und <see cref="Sekundaer"/> aus; <see cref="Immer"/> bleibt stehen.
    /// </summary>
    public enum Katalogspaltenrang
    {
        Normal,
        Immer,
        Primaer,
        Sekundaer,
        Tertiaer,
        BeiPlatz,
    }

    /// <summary>
    /// Eine Spalte eines Katalogfilter-Profils: Schlüssel des Wertes in der
    /// <see cref="Katalogfilterzeile"/>, Kopf- und Langtext, Art und ob nach ihr sortiert und
    /// gefiltert werden darf.
    /// </summary>
    /// <param name="Schluessel">Schlüssel des Wertes in der Katalogzeile.</param>
    /// <param name="Kopftext">Text im Spaltenkopf.</param>
    /// <param name="Langtext">Ausführlicher Name; leer, wenn der Kopftext genügt.</param>
    /// <param name="Art">Text- oder Zahlspalte.</param>
    /// <param name="Sortierbar">Ob die Liste nach dieser Spalte sortiert werden kann.</param>
    /// <param name="Filterbar">Ob die Spalte einen Filter trägt.</param>
    /// <param name="Rang">Anzeigerang bei knappem Platz.</param>
    /// <param name="StandardAus">Ob die Spalte ohne eigene Spaltenwahl verborgen ist.</param>
    /// <param name="Einheit">Einheit der Zahlen; leer bei Textspalten.</param>
    public sealed record Katalogspalte(
        string Schluessel,
        string Kopftext,
        string Langtext,
        Katalogspaltenart Art,
        bool Sortierbar,
        bool Filterbar,
        Katalogspaltenrang Rang = Katalogspaltenrang.Normal,
        bool StandardAus = false,
        string Einheit = "")
    {
        /// <summary>Ob ein eigener Langtext vorliegt, der vom Kopftext abweicht.</summary>
        public bool HatLangtext => !string.IsNullOrWhiteSpace(Langtext) && Langtext != Kopftext;

        /// <summary>Zahlen stehen rechtsbündig.</summary>
        public bool Rechtsbuendig => Art == Katalogspaltenart.Zahl;
    }
}
