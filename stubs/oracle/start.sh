#!/bin/bash
# Stand-in for the retail program's Oracle database: Debian's PostgreSQL, started here when it is not
# running, with the role "retail" (password "retail"), the database "retail" and the schema "retail"
# owned by that role, loaded anew from schema.sql and sample.sql on every run.
set -e
cd "$(dirname "$0")"
if ! pg_lsclusters -h | grep -q online; then
    pg_ctlcluster $(pg_lsclusters -h | head -1 | cut -d' ' -f1,2) start
fi
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE retail LOGIN PASSWORD ''retail''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'retail') \gexec
SELECT 'CREATE DATABASE retail OWNER retail' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'retail') \gexec
SQL
export PGPASSWORD=retail PGOPTIONS='-c search_path=retail -c client_min_messages=warning'
psql -q -v ON_ERROR_STOP=1 -h localhost -U retail -d retail \
    -c 'DROP SCHEMA IF EXISTS retail CASCADE' -c 'CREATE SCHEMA retail' -f schema.sql -f sample.sql
