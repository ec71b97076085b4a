using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der <b>Umstellweg</b> am Gebäudebereich: Werte eines Eintrags lesen und
/// geändert zurückspeichern.
/// </summary>
public sealed record GebaeudeBestaetigungsweg(
	Func<int, IReadOnlyDictionary<string, string>> Lesen,
	Func<int, IReadOnlyDictionary<string, string>, string> Speichern);
