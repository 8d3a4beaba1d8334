#!/usr/bin/env bash
# Starts the project's MariaDB (the stand-in for SQL Server) on 127.0.0.1:3407 and loads
# db/schema.sql into the database numbergen. Installs nothing; running it again does no harm.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data="$here/data"
sock="$data/mysqld.sock"
client() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }
if [ ! -d "$data/mysql" ]; then
  mariadb-install-db --defaults-file="$here/my.cnf" --datadir="$data" --user="$(id -un)" \
    --auth-root-authentication-method=socket --skip-test-db > "$data.install.log" 2>&1
fi
if ! client -e "SELECT 1" > /dev/null 2>&1; then
  setsid mariadbd --defaults-file="$here/my.cnf" --datadir="$data" --socket="$sock" --user="$(id -un)" \
    --pid-file="$data/mysqld.pid" --log-error="$data/error.log" < /dev/null > /dev/null 2>&1 &
  for i in $(seq 60); do
    client -e "SELECT 1" > /dev/null 2>&1 && break
    sleep 1
  done
  client -e "SELECT 1" > /dev/null 2>&1 || { tail -20 "$data/error.log"; exit 1; }
fi
client -e "CREATE DATABASE IF NOT EXISTS numbergen;
  CREATE USER IF NOT EXISTS 'ngen'@'127.0.0.1' IDENTIFIED BY 'ngen';
  GRANT ALL ON numbergen.* TO 'ngen'@'127.0.0.1';"
client numbergen < "$here/schema.sql"
client -e "GRANT SELECT ON sys.columns TO 'ngen'@'127.0.0.1';"
echo "MariaDB is up on 127.0.0.1:3407 (database numbergen)"
