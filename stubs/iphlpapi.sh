#!/usr/bin/env bash
# Builds the SendARP stand-in (iphlpapi.c) and maps Mono's DllImport("iphlpapi.dll") to it.
# Usage: bash iphlpapi.sh BINDIR...  (each folder holding Synenia.YapTools.dll gets
# libyap_iphlpapi.so and Synenia.YapTools.dll.config with the dllmap)
set -eu
src="$(dirname "$0")/iphlpapi.c"
for dir in "$@"; do
    gcc -shared -fPIC -O2 -o "$dir/libyap_iphlpapi.so" "$src"
    cat > "$dir/Synenia.YapTools.dll.config" <<CONFIG
<configuration>
  <dllmap dll="iphlpapi.dll" target="$(cd "$dir" && pwd)/libyap_iphlpapi.so" />
</configuration>
CONFIG
done
