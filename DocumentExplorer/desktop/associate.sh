#!/usr/bin/env bash
# The desktop's file association the client opens documents through (Process.Start on a file
# path goes to xdg-open under Mono): the seed's .txt and .csv files open in xedit, the help PDF
# in xpdf. Installed for every user under /usr/local/share/applications (or PREFIX).
# usage: bash associate.sh [prefix]    needs: xdg-utils x11-apps xpdf
set -euo pipefail
apps=${1:-/usr/local}/share/applications
mkdir -p "$apps"
install -m 644 "$(dirname "$0")/document-editor.desktop" "$apps/"
cat > "$apps/mimeapps.list" <<LIST
[Default Applications]
text/plain=document-editor.desktop
text/csv=document-editor.desktop
application/pdf=xpdf.desktop
LIST
echo "associated: $(xdg-mime query default text/plain) $(xdg-mime query default text/csv) $(xdg-mime query default application/pdf)"
