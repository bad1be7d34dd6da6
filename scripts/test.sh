#!/bin/bash
# Builds the site and the tests, starts PostgreSQL and the site on a fresh database, runs every
# test under mono with xunit's console runner, and stops what it started.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/ElnoFen.Tests.csproj -nologo -v q
scripts/site.sh start fresh
trap 'scripts/site.sh stop' EXIT
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
log=$(mktemp)
set +e
mono "$packages/xunit.runner.console/2.4.1/tools/net472/xunit.console.exe" tests/bin/Debug/net48/ElnoFen.Tests.dll -noshadow -parallel none | tee "$log"
status=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: [0-9]*, Failed: \([0-9]*\).*/\1 \2/p' "$log" | awk '{print "tests: " $1-$2 " passed, " $2 " failed"}'
exit $status
