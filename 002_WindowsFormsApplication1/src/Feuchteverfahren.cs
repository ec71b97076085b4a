namespace WindowsFormsApplication1
{
    /// <summary>Das Verfahren eines Feuchtenachweises.</summary>
    public enum Feuchteverfahren
    {
        /// <summary>Periodenbilanz nach Glaser (DIN 4108-3).</summary>
        Glaser,
        /// <summary>Monatsbilanz nach DIN EN ISO 13788.</summary>
        Monatsbilanz13788,
    }

    /// <summary>Die Lage des Bauteils im Glaser-Verfahren; sie bestimmt die Randbedingungen.</summary>
    public enum GlaserBauteillage
    {
        /// <summary>Wand oder Decke unter Normklima.</summary>
        WandOderDecke,
        /// <summary>Unverschattetes Dach mit dunkler Oberfläche (erhöhte Oberflächentemperatur).</summary>
        DachUnverschattetDunkel,
    }

    /// <summary>Das Urteil eines Feuchtenachweises.</summary>
    public enum Feuchteurteil
    {
        /// <summary>Der Nachweis wurde nicht gerechnet.</summary>
        NichtBerechnet,
        /// <summary>Es fällt kein Tauwasser aus.</summary>
        Tauwasserfrei,
        /// <summary>Tauwasser fällt aus, die Grenzen sind eingehalten (Glaser).</summary>
        Eingehalten,
        /// <summary>Tauwasser fällt aus, die Grenzen sind nicht eingehalten (Glaser).</summary>
        NichtEingehalten,
        /// <summary>Die Monatsbilanz ist zulässig.</summary>
        Zulaessig,
        /// <summary>Die Monatsbilanz ist nicht zulässig.</summary>
        NichtZulaessig,
    }

    /// <summary>Die Hinweise eines Feuchtenachweises.</summary>
    public enum Feuchtehinweis
    {
        /// <summary>Das Tauwasser kann ablaufen.</summary>
        Ablaufgefahr,
        /// <summary>Die nationalen Klimawerte fehlen.</summary>
        NationaleKlimawerteFehlen,
        /// <summary>Ein Nachweis nach Anhang D ist erforderlich.</summary>
        AnhangDErforderlich,
        /// <summary>Das Gefach ist für den Nachweis maßgebend.</summary>
        GefachMassgebend,
        /// <summary>Die Holzfeuchte lässt sich nicht bestimmen.</summary>
        HolzfeuchteNichtBestimmbar,
        /// <summary>Die Saugfähigkeit einer Schicht ist unbekannt.</summary>
        SaugfaehigkeitUnbekannt,
        /// <summary>An der Oberfläche fällt Tauwasser aus.</summary>
        Oberflaechentauwasser,
        /// <summary>Die Grenzen der DIN 4108-3 sind überschritten.</summary>
        GrenzenDin4108Ueberschritten,
        /// <summary>Für das Dach gilt ein Abschlag.</summary>
        Dachabschlag,
        /// <summary>Gerechnet wurde nur mit homogenen Schichten.</summary>
        NurHomogeneSchichten,
    }

    /// <summary>Die Holzart einer Schicht; sie bestimmt die zulässige Holzfeuchte.</summary>
    public enum Holzart
    {
        /// <summary>Kein Holz.</summary>
        Keine,
        /// <summary>Vollholz.</summary>
        Holz,
        /// <summary>Holzwerkstoff.</summary>
        Holzwerkstoff,
    }
}
