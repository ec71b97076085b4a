using System;

namespace WindowsFormsApplication1;

/// <summary>Die Art eines Fehlers der Speicherauslegung nach Zapfprofil.</summary>
public enum ZapfAuslegungsfehler
{
    /// <summary>Eine Größe liegt außerhalb ihres zulässigen Bereichs.</summary>
    GroesseUngueltig,

    /// <summary>Der Wärmeübertrager lässt sich nicht bestimmen.</summary>
    UebertragerUnbestimmt,
}

/// <summary>Die Auslegung nach Zapfprofil ist nicht möglich; die Meldung ist der Klartext des Satzes.</summary>
public sealed class ZapfAuslegungException : Exception
{
    public ZapfAuslegungException(ZapfAuslegungsfehler fehler, ZapfSatz satz)
        : base(satz?.Klartext ?? "")
    {
        Fehler = fehler;
        Satz = satz;
    }

    public ZapfAuslegungsfehler Fehler { get; }

    public ZapfSatz Satz { get; }
}

/// <summary>Eine Zapfregel oder Bedarfstagsvorlage ist ungültig; die Meldung ist der Klartext des Satzes.</summary>
public sealed class TwwZapfregelException : Exception
{
    public TwwZapfregelException(ZapfSatz satz)
        : base(satz?.Klartext ?? "")
    {
        Satz = satz;
    }

    public ZapfSatz Satz { get; }
}

/// <summary>Warum ein Zapfprofil nicht gespeichert wurde.</summary>
public enum ZapfSpeicherfehler
{
    /// <summary>Die Eingaben der Zone sind unvollständig oder ungültig.</summary>
    Eingabe,

    /// <summary>Das Schreiben in die Datenbank schlug fehl.</summary>
    Datenbank,
}

/// <summary>Welche Eingabe einer Zone für das Zapfprofil fehlt.</summary>
public enum ZapfEingabefehler
{
    BezugsmengeFehlt,
    NutzungsartFehlt,
    TagesgangsatzFehlt,
}

/// <summary>Eine Zone, für die kein Zapfprofil gerechnet werden kann: ihr Name, der Fehler und der Satz dazu.</summary>
public sealed record ZapfAblehnung(string Zone, ZapfEingabefehler Fehler, ZapfSatz Satz);

/// <summary>Warum am Zapfpunkt Warmwasser bereitsteht oder nicht.</summary>
public enum ZapfVerfuegbarkeitsgrund
{
    /// <summary>Der Speicher deckt die Zapfung.</summary>
    Verfuegbar,

    /// <summary>Der Speicher ist erschöpft und muss nachgeladen werden.</summary>
    SpeicherErschoepft,
}
