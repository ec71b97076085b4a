using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Die Zapfkategorien einer Zone, deren Anteile zusammen die Zapfung ausmachen.</summary>
internal sealed record Zapfkategoriensatz(IReadOnlyList<Zapfkategorie> Kategorien);
