namespace WindowsFormsApplication1;

/// <summary>Der Kanal, den ein Betriebspunkt der R744-Wärmepumpe bedient; die Werte sind die Stellen der Kanalreihen.</summary>
public enum WaermepumpeR744Kanal
{
    Heizung = 0,
    Brauchwasser = 1,
    Prozess = 2,
    Kombi = 3,
}
