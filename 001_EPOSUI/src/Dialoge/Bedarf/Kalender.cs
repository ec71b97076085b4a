namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zeilenschlüssel-Spalte: regeln, was auf einer Zeile liegt
/// (<c>Haus.Heiz_Saison</c>, <c>Ablese_Heizung</c>, …).
/// </summary>
public sealed record KalenderZeilenschluessel(string Name, int Beginn, int Ende, string Feiertagsregel = null)
{
    /// <summary>Die Zeile gilt, solange die Feiertagsregel hält; kein Wochentag.</summary>
    public bool IstFeiertag => Feiertagsregel is not null;

    /// <summary>
    /// Die Zeile fasst genau einen Tag: ein besonderer Tag (Silvester, Heiligabend) oder
    /// die Spalte einer Woche, die nur aus Feiertagen besteht.
    /// </summary>
    public bool IstEinzeltag => IstFeiertag || Beginn == Ende;
};

/// <summary>
/// Wie sich ein Tag verhält, den seine Zeilenschlüssel nicht erfassen. Aus dem Spaltenkopf (V2)
/// oder der Vorgabe der Satzart nach der Wirkung aufgeteilt:
/// <list type="bullet">
///   <item><description><c>Aus</c>: Spaltenkopf <c>AUS/OFF/nix</c>, die geschrieben liegen;</description></item>
///   <item><description><c>WieWochentag</c>: Spaltenkopf <c>E</c> oder nichts;</description></item>
///   <item><description><c>WieSonntag</c>, <c>Wert</c> und <c>Profil</c> folgen dem jeweiligen
///   Sammelsatz.</description></item>
/// </list>
/// </summary>
public enum KalenderWirkung { WieWochentag, Aus, WieSonntag, Wert, Wochenprofil }

/// <summary>
/// Eine Spalte des Spaltenkopfes. <c>Profil</c> gibt das Tagesprofil an. <c>Wochentag</c> wählt die
/// Spalte des Spaltenkopfes, deren Tage dieser Tag annimmt (<c>0</c> = So, <c>6</c> = Sa, <c>7</c> = wie
/// Sonntag), <c>Wert</c> ist ein selbst rechnender Zahlenwert je Tag und Stunde. So erscheint ein
/// Sammelsatz, in dem die Werktage in sechs Wochentagspalten liegen, als sieben Tage.
/// </summary>
public sealed record KalenderWirkungsangabe(
    KalenderWirkung Wirkung,
    string? Profil = null,
    int Wochentag = 7,
    double? Wert = null)
{
    public static KalenderWirkungsangabe WieSonntag { get; } = new(KalenderWirkung.WieWochentag);
    /// <summary>
    /// Records are immutable, so a single shared instance can serve every switched-off day.
    /// </summary>
    public static KalenderWirkungsangabe Abgeschaltet { get; } = new(KalenderWirkung.Aus);
}
