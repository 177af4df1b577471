#!/usr/bin/env bash
# Builds the whole solution, starts the services the tests need and runs every test project of
# the solution under a virtual display, one at a time. A test host that Mono brings down before
# the run ends ("Test Run Aborted"), or that has not ended within 20 minutes, is started up to
# twice more, each time on a freshly loaded database. Mono's crash handler forks for a gdb
# backtrace, which deadlocks when the crash came from inside malloc (libgdiplus freeing a font
# twice), so it is told not to. Prints "N passed, N failed" at the end.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace
dotnet build Neo.slnx -nologo -v q || exit 1
bash 002_Neoforms/database/setup-mariadb.sh --reset || exit 1
for s in stubs/SqlServer/start.sh tests/Services.Tests/setup-ldap.sh; do
  if [ -f "$s" ]; then bash "$s" || exit 1; fi
done
# The Dalbetro stand-in knows the seeded account (CALNEREN_DALBETROUSER_ID 1, login admin, empty password).
bash stubs/Dalbetro/start.sh 8085 --user 1,admin, || exit 1
out=$(mktemp)
rc=0
for proj in $(grep -o 'tests/[^"]*\.csproj' Neo.slnx); do
  for try in 1 2 3; do
    log=$(mktemp)
    timeout -k 30 1200 xvfb-run -a dotnet test "$proj" --no-build -nologo 2>&1 | tee "$log"
    r=${PIPESTATUS[0]}
    case $r in 124|137) echo "Test Run Aborted: no end within 1200 s" | tee -a "$log";; esac
    grep -q "Test Run Aborted" "$log" && [ $try != 3 ] && { bash 002_Neoforms/database/setup-mariadb.sh --reset >/dev/null || exit 1; continue; }
    break
  done
  cat "$log" >> "$out"
  [ "$r" = 0 ] || rc=1
done
passed=$(grep -oE 'Passed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
echo "$passed passed, $failed failed"
exit $rc
