#!/bin/bash
# Starts the stand-in for SQL Server: PostgreSQL with a fresh database (db/schema.sql, then sample.sql; named by the
# first argument, butsaalt when none) and the TDS listener, which opens the database that a login names.
set -e
PORT=14330
DB=${1:-butsaalt}
PASSWORD=postgres
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$HERE/../.."
pg_lsclusters -h | grep -q '^15 *main .*online' || pg_ctlcluster 15 main start
until su postgres -c "pg_isready -q -h 127.0.0.1"; do sleep 1; done
psql_() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*"; }
psql_ "-c \"ALTER ROLE postgres PASSWORD '$PASSWORD'\""
psql_ "-c 'SET client_min_messages=warning' -c 'DROP DATABASE IF EXISTS $DB WITH (FORCE)' -c 'CREATE DATABASE $DB'"
cat "$ROOT/db/schema.sql" "$HERE/sample.sql" | psql_ "-d $DB"
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
	dotnet build "$HERE/SqlServer.csproj" -v q -nologo -clp:NoSummary
	nohup dotnet "$HERE/bin/Debug/net10.0/SqlServer.dll" --port $PORT --pg "Host=127.0.0.1;Port=5432;Username=postgres;Password=$PASSWORD;Database=$DB" </dev/null >/tmp/sqlserver-stub.log 2>&1 &
	for i in $(seq 120); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.5; done
	(exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null || { cat /tmp/sqlserver-stub.log; exit 1; }
fi
echo "SQL Server stand-in on 127.0.0.1,$PORT (database $DB)"
