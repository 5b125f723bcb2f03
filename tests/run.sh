#!/bin/bash
# Builds the whole solution and runs the tests under Mono inside Xvfb. Ends with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
dotnet build Version2_0.slnx -nologo -v q -clp:NoSummary
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
OUT=tests/bin/Debug/net48
export HOME="$(mktemp -d)" MONO_IOMAP=all BROWSER="$PWD/stubs/browser.sh" BROWSER_LOG="$(mktemp)"
rm -f "$OUT/results.xml"
set +e
timeout 900 xvfb-run -a -s "-screen 0 1024x768x24" mono --debug "$RUNNER" "$OUT/Version2_0.Tests.dll" -noshadow -parallel none -verbose -xml "$OUT/results.xml"
set -e
python3 - "$OUT/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
total, failed = int(a.get("total")), int(a.get("failed")) + int(a.get("errors", 0))
print(f"{total - failed - int(a.get('skipped'))} passed, {failed} failed")
sys.exit(1 if failed or total == 0 else 0)
PY
