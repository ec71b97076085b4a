// Der 3D-Körper des Gebäudes: einen Renderer gibt es hier nicht. erzeugen antwortet false, die
// Ansicht zeigt dann ihre übrigen Darstellungen.

export function erzeugen(canvas, szene, rueckweg, bytes) {
    return false;
}

export function aktualisieren(szene, bytes) {
}

export function durchscheinend(an) {
    return false;
}

export function entsorgen() {
}
