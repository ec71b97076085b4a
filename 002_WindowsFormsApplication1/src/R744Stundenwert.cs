#nullable disable
namespace WindowsFormsApplication1;

/// <summary>Die R744-Werte einer Betriebsstunde der Kältemaschine: die Stunde des Kreisprozesses.</summary>
public sealed record R744Stundenwert(R744Stunde Stunde);
