namespace WindowsFormsApplication1
{
    /// <summary>Wie das Nachladen einer Region ausging (eine Zeile von <see cref="KlimaNachladeErgebnis"/>).</summary>
    public enum KlimaNachladeAusgang
    {
        /// <summary>Die Quelle passte; Rohwerte und Lücken sind geschrieben.</summary>
        Geschrieben,
        /// <summary>Die Temperaturen der Quelle weichen von der gespeicherten Reihe ab; nichts geschrieben.</summary>
        Abweichung,
        /// <summary>Die Region hat keine vollständige Jahresreihe zu 8760 Stunden.</summary>
        OhneReihe,
        /// <summary>Die Region ist nicht bekannt.</summary>
        Unbekannt,
        /// <summary>Die Region stammt aus einer EPW-Datei, für die es keinen Abrufweg gibt.</summary>
        Dateiquelle,
        /// <summary>Keine Quelle ließ sich lesen.</summary>
        Quellfehler,
        /// <summary>Das Schreiben scheiterte und wurde zurückgenommen.</summary>
        Schreibfehler,
        /// <summary>Der Lauf wurde vor dieser Region abgebrochen.</summary>
        Abgebrochen,
    }
}
