// Die Projektliste: die markierte Zeile (nach Index) an den oberen Rand der Hülle rollen.

export function zeileOben(huelle, index) {
    if (!huelle || index < 0) return;
    const zeilen = huelle.querySelectorAll('tbody tr, [role="row"], li');
    const zeile = zeilen[index];
    if (!zeile) return;
    const kopf = huelle.querySelector('thead');
    const versatz = kopf ? kopf.getBoundingClientRect().height : 0;
    huelle.scrollTop += zeile.getBoundingClientRect().top - huelle.getBoundingClientRect().top - versatz;
}
