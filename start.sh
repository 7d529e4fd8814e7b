#!/bin/sh
# The start: makes traveller.db from db/schema.sql and propsys.db (the property system's stand-in)
# from db/propsys_schema.sql when they are missing, then runs the host in this folder, which stands
# for the c:\ drive (visiondb.ini, ralririx.log).
# Example: ./start.sh ws_merit_action ws_test ann x1
cd "$(dirname "$0")"
[ -f traveller.db ] || sqlite3 traveller.db < db/schema.sql
[ -f propsys.db ] || sqlite3 propsys.db < db/propsys_schema.sql
exec mono host/bin/Debug/net48/host.exe "$@"
