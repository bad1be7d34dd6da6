#!/bin/bash
# scripts/site.sh start: builds the site, makes sure PostgreSQL runs and holds the schema
# (db/schema.sql), and serves src/ at http://127.0.0.1:8080/ through nginx and
# mono-fastcgi-server4; "start fresh" first drops the database. scripts/site.sh stop: stops
# what start started.
set -e
cd "$(dirname "$0")/.."
repo=$(pwd)
run=${TMPDIR:-/tmp}/elnofen-site
read -r pgversion pgcluster < <(pg_lsclusters -h | head -1 | cut -d' ' -f1,2)
case "$1" in
start)
    dotnet build src/ElnoFen.csproj -nologo -v q
    mkdir -p "$run/tmp"
    if ! pg_ctlcluster "$pgversion" "$pgcluster" status > /dev/null; then
        pg_ctlcluster "$pgversion" "$pgcluster" start
        touch "$run/pg-started"
    fi
    if [ "$2" = fresh ]; then
        su postgres -c "dropdb --if-exists elnofen"
    fi
    if [ -z "$(su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'elnofen'\"")" ]; then
        su postgres -c "psql -q -c \"CREATE ROLE elnofen LOGIN PASSWORD 'elnofen'\" -c 'CREATE DATABASE elnofen OWNER elnofen'" 2> /dev/null \
            || su postgres -c "psql -q -c 'CREATE DATABASE elnofen OWNER elnofen'"
        PGPASSWORD=elnofen psql -h 127.0.0.1 -U elnofen -d elnofen -q -f db/schema.sql
    fi
    nohup fastcgi-mono-server4 /applications=/:"$repo/src" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    nginx -p "$run" -c "$repo/deploy/nginx.conf"
    for i in $(seq 120); do
        curl -sf -m 60 -o /dev/null http://127.0.0.1:8080/Home/About && echo "site: http://127.0.0.1:8080/" && exit 0
        sleep 1
    done
    echo "the site did not answer; see $run/fastcgi.log" >&2
    exit 1
    ;;
stop)
    nginx -p "$run" -c "$repo/deploy/nginx.conf" -s stop 2> /dev/null || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2> /dev/null || true
    rm -f "$run/fastcgi.pid"
    if [ -f "$run/pg-started" ]; then
        pg_ctlcluster "$pgversion" "$pgcluster" stop
        rm "$run/pg-started"
    fi
    ;;
*)
    echo "usage: scripts/site.sh start|stop" >&2
    exit 2
    ;;
esac
