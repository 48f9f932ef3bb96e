#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
root=$(pwd)
dotnet build Synenia.sln -c Release -nologo -v q || exit 1

mkdir -p "$root/.tmp"
export MONO_IOMAP=all LANG=pl_PL.UTF-8
# The stand-ins' environment (the README names each stand-in).
out="$root/tests/Synenia.Tests/bin/Release/net48"
export PATH="$root/stubs/windows:$PATH" XDG_CONFIG_HOME="$root/.tmp/smtp" MONO_EVENTLOG_TYPE="local:$root/.tmp/eventlog"
rm -rf "$root/.tmp/eventlog" && bash stubs/eventlog_setup.sh "$root/.tmp/eventlog" SyneniaTesty || exit 1
bash stubs/smtp_cert.sh "$XDG_CONFIG_HOME" && bash stubs/iphlpapi.sh "$out" || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mono "$runner" "$out/Synenia.Tests.dll" -noappdomain -parallel none -xml "$root/.tmp/xunit.xml" "$@" | tee "$root/.tmp/xunit.log"
python3 - "$root/.tmp/xunit.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
t = ET.parse(sys.argv[1]).getroot()
p = sum(int(a.get("passed")) for a in t.iter("assembly"))
f = sum(int(a.get("failed")) + int(a.get("errors", "0")) for a in t.iter("assembly"))
total = sum(int(a.get("total")) for a in t.iter("assembly"))
print("%d passed, %d failed" % (p, f))
sys.exit(1 if f or not total else 0)
PY
