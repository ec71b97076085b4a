namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die allgemeinen Kopplungsangaben eines Erzeugersatzes (Kältemaschine, Wärmepumpe), auf
/// denen die Kopplungsgruppe, die Kopplungsziele und die Hinweisregeln arbeiten. Die Ziele
/// stehen als Blattkennung; <c>null</c> oder leer heißt: nicht gewählt.
/// </summary>
public interface IKopplungEingaben
{
    /// <summary>Die Kopplung ist eingeschaltet.</summary>
    bool KopplungAktiv { get; set; }

    /// <summary>Führung der Kopplung (<c>KAELTE</c>, <c>WAERME</c>, leer = Schnittmenge).</summary>
    string? KopplungFuehrung { get; set; }

    /// <summary>Höchster Kondensator-Vorlauf [°C].</summary>
    double? KopplungKondVorlaufMax { get; set; }

    /// <summary>Grädigkeit [K].</summary>
    double? KopplungGraedigkeitK { get; set; }

    /// <summary>Wärmeziel (<c>Heizkreis</c>, <c>Prozesswaerme</c>).</summary>
    string? KopplungWaermeziel { get; set; }

    /// <summary>Bedarfsart des Heizkreises (<c>Beides</c>, <c>Heizung</c>, <c>Warmwasser</c>).</summary>
    string? KopplungWaermeBedarfsart { get; set; }

    /// <summary>Kälteziel (<c>Raumkuehlung</c>, <c>Prozesskaelte</c>).</summary>
    string? KopplungKaelteziel { get; set; }

    /// <summary>Die Temperaturen kommen als eigenes Temperaturpaar.</summary>
    bool KopplungTemperaturpaar { get; set; }
}

/// <summary>
/// Die Überschussbindung einer Kopplung: wärmeseitig als Schlüssel
/// (<c>UMWELT</c>, <c>QUELLE</c>, leer = begrenzt), quellenseitig als Schalter
/// (<c>null</c> = ja, <c>false</c> = nein).
/// </summary>
public interface IKopplungUeberschuss
{
    /// <summary>Schlüssel der wärmeseitigen Überschussbindung.</summary>
    string? KopplungWaermeUeberschuss { get; set; }

    /// <summary>Quellenseitige Überschussbindung; nur „nein“ wird gespeichert.</summary>
    bool? KopplungQuelleUeberschuss { get; set; }
}
