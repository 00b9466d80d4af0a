#!/usr/bin/env bash
# Install step: writes the registry values the client reads (INSTALLDIR, INSTALLVERSION, Country)
# for a build output, under the key that GeneralFunctions opens, and for 010 the practice program's
# PrClient.dll (its stand-in built beside the wrapper) with TimeEntryDll under the current user's key
# PrClient opens. Under Mono the registry is kept in files ($MONO_REGISTRY_PATH, or /etc/mono/registry),
# so the values are written there.
# usage: bash install.sh [install dir]   (default: the client library's build output)
set -euo pipefail
cd "$(dirname "$0")"
dir=$(cd "${1:-MELRILIX.Document.ClientLogic/bin/Debug}" && pwd)
key=$(grep -o 'OpenSubKey(@"SOFTWARE\\MELRILIX Incorporated\\[^"]*' MELRILIX.Document.ClientLogic/src/ClientLogic/Classes/GeneralFunctions.cs \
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

pr=PrClientWrapper/bin/Debug
if [ -e "$pr/libPrClient.so" ]; then
    ln -sf libPrClient.so "$pr/PrClient.dll"
    prkey=$(grep -o 'PracticeRegistryKey = @"[^"]*' PrClientWrapper/src/PrClient.cs | sed 's/.*@"//; s|\\|/|g' | tr 'A-Z' 'a-z')
    mkdir -p "$HOME/.mono/registry/CurrentUser/$prkey"
    cat > "$HOME/.mono/registry/CurrentUser/$prkey/values.xml" <<XML
<values>
<value name="TimeEntryDll" type="string">$(cd "$pr" && pwd)/PrClient.dll</value>
</values>
XML
    echo "installed: $(cd "$pr" && pwd)/PrClient.dll"
fi
