#!/usr/bin/env bash
# Starts Neo: MariaDB with the database, the SQL Server and Dalbetro stand-ins, then Neo.exe under
# Mono (on the current display, or a virtual one when there is none). Arguments go to Neo.exe
# (e.g. DEMO). Build first: dotnet build Neo.slnx && dotnet build 002_Neoforms/Neo.csproj
set -euo pipefail
cd "$(dirname "$0")"
sh 002_Neoforms/database/setup-mariadb.sh
bash stubs/SqlServer/start.sh
# The Dalbetro stand-in knows the seeded account (CALNEREN_DALBETROUSER_ID 1, login admin, empty password).
bash stubs/Dalbetro/start.sh 8085 --user 1,admin,
export MONO_IOMAP=all
# The program is written for a Spanish desktop: dates go to the database as day/month/year.
export LANG=${NEO_LANG:-es_ES.UTF-8}
cd 002_Neoforms/bin/Debug
if [ -n "${DISPLAY:-}" ]; then
  exec mono Neo.exe "$@"
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Neo.exe "$@"
fi
