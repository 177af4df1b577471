#!/usr/bin/env bash
# Builds the whole solution, starts the services the tests need (where their parts have landed)
# and runs every test project under a virtual display. Prints "N passed, N failed" at the end.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Neo.slnx -nologo -v q || exit 1
for s in 002_Neoforms/database/setup-mariadb.sh stubs/SqlServer/start.sh stubs/Dalbetro/start.sh tests/Services.Tests/setup-ldap.sh; do
  if [ -f "$s" ]; then bash "$s" || exit 1; fi
done
out=$(mktemp)
xvfb-run -a dotnet test Neo.slnx --no-build -nologo -m:1 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
passed=$(grep -oE 'Passed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
echo "$passed passed, $failed failed"
exit $rc
