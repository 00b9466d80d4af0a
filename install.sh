#!/usr/bin/env bash
# Install step: writes the registry values the client reads (INSTALLDIR, INSTALLVERSION, Country)
# for a build output, under the key that GeneralFunctions opens. Under Mono the registry is kept
# in files, so the values are written there.
# usage: bash install.sh [install dir]   (default: the client library's build output)
set -euo pipefail
cd "$(dirname "$0")"
dir=$(cd "${1:-001_MELRILIXDocument/bin/Debug}" && pwd)
key=$(grep -o 'OpenSubKey(@"SOFTWARE\\MELRILIX Incorporated\\[^"]*' 001_MELRILIXDocument/src/ClientLogic/Classes/GeneralFunctions.cs \
      | head -1 | sed 's/.*@"//; s|\\|/|g' | tr 'A-Z' 'a-z')
root=${MONO_REGISTRY_PATH:-/etc/mono/registry}
[ -n "${MONO_REGISTRY_PATH:-}" ] || [ -w /etc/mono ] || root=$HOME/.mono/registry
mkdir -p "$root/LocalMachine/$key"
cat > "$root/LocalMachine/$key/values.xml" <<XML
<values>
<value name="INSTALLDIR" type="string">$dir</value>
<value name="INSTALLVERSION" type="string">NONASP</value>
<value name="Country" type="string">USA</value>
</values>
XML
echo "installed: $dir"
