// Die Katalogliste (virtualisiertes Raster): die gewählte Zeile nach Index und Zeilenhöhe in
// Sicht rollen – die Zeile selbst steht vielleicht noch gar nicht auf der Seite.

// Die Hülle rollt selbst; sie bekommt den Fokus, damit die Pfeiltasten sie rollen.
export function anmelden(huelle) {
    if (huelle && !huelle.hasAttribute('tabindex')) huelle.setAttribute('tabindex', '-1');
}

export function zeileZeigen(huelle, index, zeilenhoehe) {
    if (!huelle || index < 0) return;
    const kopf = huelle.querySelector('thead');
    const oben = kopf ? kopf.getBoundingClientRect().height : 0;
    const y = index * zeilenhoehe;
    const sicht = huelle.clientHeight - oben;
    if (y < huelle.scrollTop) huelle.scrollTop = y;
    else if (y + zeilenhoehe > huelle.scrollTop + sicht) huelle.scrollTop = y + zeilenhoehe - sicht;
}
