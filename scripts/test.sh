#!/bin/bash
# From a clean clone, as root, with no input: setup (scripts/setup.sh), then the NUnit tests under Mono,
# one process per test class, so that what one class leaves behind (open forms, threads) cannot reach another.
set -e
cd "$(dirname "$0")/.."
source scripts/setup.sh
RUNNER="$HOME/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
cd bin
set +e
# a message box of the programs' own code takes its default answer inside the test process
# (tests/TestDb.cs, MessageBoxAnswer)
rc=0; passed=0; failed=0
for f in ../tests/*Tests.cs; do
  cls=$(basename "$f" .cs)
  timeout 1200 mono "$RUNNER" Enterprise.Tests.dll --inprocess --noresult --labels=Off --where "class == Enterprise.Tests.$cls" > ../data/nunit.out 2>&1
  r=$?; [ $r -ne 0 ] && rc=$r
  cat ../data/nunit.out
  pkill -f "RalvoRo.exe" 2>/dev/null
  line=$(grep -m1 "Test Count:" ../data/nunit.out)
  p=$(echo "$line" | sed -nE 's/.*Passed: ([0-9]+).*/\1/p'); x=$(echo "$line" | sed -nE 's/.*Failed: ([0-9]+).*/\1/p')
  [ -z "$line" ] && x=1
  passed=$((passed + ${p:-0})); failed=$((failed + ${x:-0}))
done
echo "tests: $passed passed, $failed failed"
exit $rc
