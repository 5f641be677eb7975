#!/usr/bin/env bash
# Stand-in for the ERP's Oracle database: this machine's PostgreSQL, loaded with erp.sql into a fresh database.
set -e
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
service postgresql start
runuser -u postgres -- psql -qc "ALTER ROLE postgres PASSWORD 'postgres'"
runuser -u postgres -- dropdb --if-exists dalrazo
runuser -u postgres -- createdb dalrazo
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -d dalrazo < "$(dirname "$0")/erp.sql"
