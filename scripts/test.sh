#!/bin/bash
# From a clean clone, as root, with no input: setup (scripts/setup.sh), then the NUnit tests under Mono.
set -e
cd "$(dirname "$0")/.."
source scripts/setup.sh
RUNNER="$HOME/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
cd bin
set +e
# safety net: a modal message box of the programs' own code takes its default answer
( while sleep 5; do xdotool key Return 2>/dev/null; done ) & dismisser=$!
timeout 3000 mono "$RUNNER" Enterprise.Tests.dll --noresult --labels=Off > ../data/nunit.out 2>&1
rc=$?
cat ../data/nunit.out
pkill -f "RalvoRo.exe" 2>/dev/null
kill $dismisser 2>/dev/null
line=$(grep -m1 "Test Count:" ../data/nunit.out)
passed=$(echo "$line" | sed -E 's/.*Passed: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
echo "tests: ${passed:-0} passed, ${failed:-0} failed"
exit $rc
