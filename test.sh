#!/usr/bin/env bash
# Installs what this machine lacks (Debian packages), starts the database, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for p in mono-devel xvfb xauth mariadb-server; do
  dpkg -s "$p" > /dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
bash db/start.sh
# a test left waiting on a window must not hold the run forever
timeout 30m xvfb-run -a dotnet test tests/NumberGenerator.Tests
