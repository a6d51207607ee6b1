#!/usr/bin/env bash
# Installs and starts what the program needs (Mono, Xvfb, a MariaDB server on 127.0.0.1:3307 with
# the database hmis, its user and the schema), then runs the tests or starts the program:
#   bash scripts/run.sh test     builds and runs the tests under Xvfb
#   bash scripts/run.sh start    loads the sample patients, builds and opens the program
set -euo pipefail
cd "$(dirname "$0")/.."
mode=${1:-test}

packages="mono-complete xvfb xauth mariadb-server"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

db=${TMPDIR:-/tmp}/hmis-mariadb
sql() { mariadb --socket="$db/socket" -uroot "$@"; }
if ! mariadb-admin --socket="$db/socket" -uroot ping >/dev/null 2>&1; then
  mkdir -p "$db"
  [ -d "$db/data/mysql" ] || mariadb-install-db --user="$(id -un)" --datadir="$db/data" >"$db/install.log"
  mariadbd --user="$(id -un)" --datadir="$db/data" --socket="$db/socket" --pid-file="$db/pid" \
    --bind-address=127.0.0.1 --port=3307 --log-error="$db/error.log" </dev/null >/dev/null 2>&1 &
  for _ in $(seq 60); do mariadb-admin --socket="$db/socket" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
sql <<'SQL'
CREATE DATABASE IF NOT EXISTS hmis;
CREATE USER IF NOT EXISTS 'hmis'@'127.0.0.1' IDENTIFIED BY 'hmis';
GRANT ALL ON hmis.* TO 'hmis'@'127.0.0.1';
SQL
sql hmis < src/HMIS/Main/Registration_Comm/Registration.sql

if [ "$mode" = test ]; then
  xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests
else
  sql hmis < src/HMIS/Main/Registration_Comm/SampleData.sql
  dotnet build src/CustomeCrystalReportFields
  exe=src/CustomeCrystalReportFields/bin/Debug/net48/CustomeCrystalReportFields.exe
  if [ -n "${DISPLAY:-}" ]; then mono "$exe"; else xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"; fi
fi
