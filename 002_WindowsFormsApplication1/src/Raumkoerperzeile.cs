namespace WindowsFormsApplication1 {
	// Eine Zeile der Tabelle tblRaumkoerper der .bag (Ebene3 Kap. 12).
	//
	// Der Raumkoerper des Raums ist der Rechenfall selber und steht als aktive Sicht
	// und im Arbeitsmodell (GebaeudeArbeitsmodell.Raumkoerper). In die .bag geht er
	// genauso, wie er von ASI kommt (LF_RK.md §6.7): die Dreiecke, die liegenden
	// Kanten je Dreieck, die Vereinfachung und die Herkunft. Gesichert wird er in
	// der .bag, nicht in der BESTAND (S. 73 des Berichts).
	//
	// eine Zeile je Raum, Raumkennung als Fremdschluessel in Raumblatt

	internal sealed record Raumkoerperzeile( string Raumkennung,  string DreieckeJson,  bool Vereinfacht) {
		/// <summary>
		/// Set separately from the constructor, so a row can exist without edge data.
		/// </summary>
		internal string KantenJson { get; init; }
	}
}
