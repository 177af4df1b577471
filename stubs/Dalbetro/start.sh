#!/bin/bash
# Starts the Dalbetro stand-in (stubs/Dalbetro, a plain stand-in for the maker's account and sign-in
# service) under mono in the background and waits until its port answers.
# Usage: start.sh [PORT] [extra Dalbetro.exe arguments, e.g. --user ID,MAIL,PASSWORD]
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
PORT=${1:-8085}
[ $# -gt 0 ] && shift
EXE="$DIR/bin/Debug/Dalbetro.exe"
[ -f "$EXE" ] || dotnet build "$DIR/Dalbetro.csproj" -nologo -v q
mkdir -p "$DIR/bin/run"
nohup mono "$EXE" --port "$PORT" --data "$DIR/bin/run/dalbetro-users.txt" "$@" > "$DIR/bin/run/dalbetro.log" 2>&1 &
echo $! > "$DIR/bin/run/dalbetro.pid"
for i in $(seq 1 50); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
        echo "Dalbetro stand-in on http://127.0.0.1:$PORT/ (pid $(cat "$DIR/bin/run/dalbetro.pid"))"
        exit 0
    fi
    sleep 0.2
done
echo "Dalbetro stand-in did not start; see $DIR/bin/run/dalbetro.log" >&2
exit 1
