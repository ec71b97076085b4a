namespace WindowsFormsApplication1
{
    /// <summary>Woher die anwendbare Nutzung einer Zone stammt.</summary>
    public enum Profilherkunft
    {
        /// <summary>Aus dem gespeicherten Projekt.</summary>
        Projekt,
        /// <summary>Aus dem laufenden Arbeitsstand, noch nicht gespeichert.</summary>
        Arbeit,
        /// <summary>Ein Vorschlag, den noch niemand übernommen hat.</summary>
        Vorschlag,
    }
}
