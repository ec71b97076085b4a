namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Nutzungsprofil eines Puffers und die daraus abgeleiteten Leistungsreihen: welches Profil
    /// gilt, woher es stammt, ob es nur vorgegeben (nicht gepflegt) ist.
    /// </summary>
    public sealed record PufferNutzungsprofilAbleitung
    {
        /// <summary>Der Name des Nutzungsprofils; leer ohne eines.</summary>
        public string Nutzungsprofil { get; init; } = "";

        /// <summary>Woher das Profil stammt (Textbaustein der Herkunft).</summary>
        public Textbaustein Herkunft { get; init; } = Textbaustein.Leer;

        /// <summary>Das Profil ist nur die Vorgabe, nicht am Projekt gepflegt.</summary>
        public bool Vorgabe { get; init; }

        /// <summary>Die abgeleiteten Leistungsreihen; <c>null</c>, wenn sie nicht gebildet werden konnten.</summary>
        public PufferAuslegungReihen? Reihen { get; init; }
    }
}
