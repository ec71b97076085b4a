namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Ein Sperrfenster der Betriebszeiten: Beginn und Dauer in Stunden, die Wochentage als
/// Bitmaske (Bit 0 bis 6) und ob der Heizstab mitgesperrt ist.
/// </summary>
public sealed class SperrfensterZeile
{
    /// <summary>Beginn [h].</summary>
    public double? VonH { get; set; }

    /// <summary>Dauer [h].</summary>
    public double? DauerH { get; set; }

    /// <summary>Wochentage als Bitmaske; 127 = alle sieben Tage.</summary>
    public int Wochentage { get; set; } = 127;

    /// <summary>Der Heizstab ist im Fenster mitgesperrt.</summary>
    public bool HeizstabGesperrt { get; set; } = true;

    /// <summary>Ob das Fenster am Wochentag gilt (0 = Montag … 6 = Sonntag): ob sein Bit gesetzt ist.</summary>
    public bool GiltAm(int tag) => tag is >= 0 and < 7 && (Wochentage & (1 << tag)) != 0;

    /// <summary>Unabhängige Kopie des Fensters.</summary>
    public SperrfensterZeile Kopie() => (SperrfensterZeile)MemberwiseClone();
}
