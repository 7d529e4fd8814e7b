#!/bin/sh
# The start: makes traveller.db from db/schema.sql when it is missing, then runs the host in this
# folder, which stands for the c:\ drive (visiondb.ini, ralririx.log).
# Example: ./start.sh ws_merit_action ws_test ann x1
cd "$(dirname "$0")"
[ -f traveller.db ] || sqlite3 traveller.db < db/schema.sql
exec mono host/bin/Debug/net48/host.exe "$@"
