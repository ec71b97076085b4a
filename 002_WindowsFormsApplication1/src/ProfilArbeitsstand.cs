namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der noch nicht gespeicherte Arbeitsstand eines Bedarfsprofils, mit dem die Vorschau am
    /// Projekt rechnet: Monats- und Wochenwerte, Kalender, Gebäude-Ferien, Eingabeart und Typtage.
    /// Ein Wert mit <c>null</c> lässt den gespeicherten stehen.
    /// </summary>
    internal sealed class ProfilArbeitsstand
    {
        /// <summary>Die zwölf Monatsanteile.</summary>
        public double[] Monatswerte { get; init; }

        /// <summary>Die 168 Stundenwerte der Woche.</summary>
        public double[] Wochenwerte { get; init; }

        /// <summary>Gilt <see cref="KalenderId"/> statt des gespeicherten Kalenders?</summary>
        public bool KalenderGesetzt { get; init; }

        /// <summary>Der Betriebskalender; 0 ohne eigenen Kalender.</summary>
        public int KalenderId { get; init; }

        /// <summary>Gilt <see cref="GebaeudeFerienId"/> statt der gespeicherten Wahl?</summary>
        public bool GebaeudeFerienGesetzt { get; init; }

        /// <summary>Das Gebäude, dessen Ferien gelten.</summary>
        public int? GebaeudeFerienId { get; init; }

        /// <summary>Die Eingabeart des Profils.</summary>
        public string Eingabeart { get; init; }

        /// <summary>Die Typtage der Eingabe.</summary>
        public KaeltetyptagEingabe Typtage { get; init; }
    }
}
