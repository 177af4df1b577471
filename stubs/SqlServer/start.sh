#!/usr/bin/env bash
# Starts the SQL Server stand-in (built by `dotnet build`) in the background and waits until its
# port answers. Settings: SQLSERVER_LISTEN (default 127.0.0.1:1433) and SQLSERVER_MARIADB
# (default 127.0.0.1:3306); start MariaDB first.
set -u
HERE=$(cd "$(dirname "$0")" && pwd)
LISTEN=${SQLSERVER_LISTEN:-127.0.0.1:1433}
HOST=${LISTEN%:*}
PORT=${LISTEN##*:}
EXE=$HERE/bin/Debug/SqlServer.exe
[ -f "$EXE" ] || EXE=$HERE/bin/Release/SqlServer.exe
LOG=${TMPDIR:-/tmp}/sqlserver-standin.log

answers() { (exec 3<>"/dev/tcp/$HOST/$PORT") 2>/dev/null; }

if answers; then exit 0; fi
[ -f "$EXE" ] || { echo "SqlServer.exe is not built (dotnet build stubs/SqlServer)" >&2; exit 1; }
nohup mono "$EXE" >"$LOG" 2>&1 &
for i in $(seq 1 30); do
    if answers; then echo "SQL Server stand-in on $LISTEN (log: $LOG)"; exit 0; fi
    sleep 1
done
echo "The SQL Server stand-in did not answer on $LISTEN; see $LOG" >&2
exit 1
