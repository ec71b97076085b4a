namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wie weit das Programm sich öffnet, aufsteigend: nur die Teile der Grundausstattung, der
    /// volle Umfang für den Anwender, dazu die Entwicklerbereiche.
    /// </summary>
    public enum Freigabestufe
    {
        NurTeile,
        Anwender,
        Entwickler,
    }
}
