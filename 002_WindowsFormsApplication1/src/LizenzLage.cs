namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wie dringend die Lizenzmeldung ist; die Oberfläche zeigt eine hohe Dringlichkeit als
    /// Warnung, jede andere als Hinweis.
    /// </summary>
    public enum LizenzDringlichkeit
    {
        /// <summary>Ein Hinweis, etwa auf einen fernen Ablauf.</summary>
        Normale,

        /// <summary>Eine Warnung, etwa bei nahem Ablauf oder im Lesemodus.</summary>
        Hohe
    }

    /// <summary>
    /// Die Lizenzlage des Rechners, wie die Oberfläche sie zeigt: ob und mit welchem Text eine
    /// Lizenzmeldung steht, wie dringend sie ist und ob das Programm im Lesemodus läuft. Jeder
    /// Wert stammt aus der Lizenzprüfung, die die Lage bildet; die Lage selbst prüft nichts und
    /// gibt nichts frei.
    /// </summary>
    /// <param name="WarnungZeigen">Ob eine Lizenzmeldung erscheint.</param>
    /// <param name="Text">Der Text der Lizenzmeldung.</param>
    /// <param name="Dringlichkeit">Wie dringend die Meldung ist.</param>
    /// <param name="Lesemodus">Ob die Prüfung das Programm in den Lesemodus gesetzt hat; die
    /// Meldung bleibt dann stehen.</param>
    public sealed record LizenzLage(
        bool WarnungZeigen,
        string Text,
        LizenzDringlichkeit Dringlichkeit,
        bool Lesemodus);
}
