#!/usr/bin/env bash
# ./run.sh start | stop | test
#   start: install what is missing, build, start MariaDB on a fresh database from db/ (every
#          db/**/*.sql, in the order of their paths), the SQL
#          Server stand-in, fastcgi-mono-server4 and nginx on 127.0.0.1, and print the address.
#   stop:  stop what start started.
#   test:  start, run the tests in tests/, stop; the last line is "N passed, N failed".
set -u
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
HTTP_PORT=${HTTP_PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000} TDS_PORT=${TDS_PORT:-14330} MYSQL_PORT=${MYSQL_PORT:-13306}   # TDS_PORT is in web/web.config
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

install_missing() {
  local need=()
  for p in mono-complete mono-fastcgi-server4 nginx mariadb-server; do
    dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
  done
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}" || exit 1
  fi
}

build() {
  dotnet build "$ROOT/Phoenix.csproj" -c Release -nologo -v q || exit 1
  dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -c Release -nologo -v q -o "$RUN/sqlserver" || exit 1
}

wait_port() { # port, what
  for _ in $(seq 1 120); do
    (echo >/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0
    sleep 0.5
  done
  echo "$2 did not start on port $1" >&2; exit 1
}

mysql_run() { mariadb --protocol=socket -S "$RUN/mysql.sock" -uroot "$@"; }

start() {
  stop >/dev/null 2>&1
  install_missing
  mkdir -p "$RUN/tmp"
  build
  # MariaDB on its own fresh data folder, loopback only.
  rm -rf "$RUN/mysql"
  mariadb-install-db --no-defaults --user=root --datadir="$RUN/mysql" --auth-root-authentication-method=normal >"$RUN/mysql-install.log" 2>&1 || { cat "$RUN/mysql-install.log"; exit 1; }
  mariadbd --no-defaults --user=root --datadir="$RUN/mysql" --socket="$RUN/mysql.sock" --pid-file="$RUN/mysql.pid" \
    --bind-address=127.0.0.1 --port=$MYSQL_PORT --lower-case-table-names=1 --log-error="$RUN/mysql.log" \
    --skip-name-resolve --tmpdir="$RUN/tmp" >/dev/null 2>&1 &
  wait_port $MYSQL_PORT MariaDB
  for f in $(cd "$ROOT" && find db -name '*.sql' | LC_ALL=C sort); do
    mysql_run < "$ROOT/$f" || { echo "db: $f failed" >&2; exit 1; }
  done
  # The SQL Server stand-in.
  nohup dotnet "$RUN/sqlserver/SqlServer.dll" --port $TDS_PORT \
    --mysql "Server=127.0.0.1;Port=$MYSQL_PORT;User ID=root;Password=" >"$RUN/sqlserver.log" 2>&1 &
  echo $! >"$RUN/sqlserver.pid"
  wait_port $TDS_PORT "SQL Server stand-in"
  # The site: fastcgi-mono-server4 behind nginx, which stands in for Windows sign-in.
  TMPDIR="$RUN/tmp" nohup fastcgi-mono-server4 /applications=/:"$ROOT/web/" /socket=tcp:127.0.0.1:$FCGI_PORT \
    /logfile="$RUN/fastcgi.log" /loglevels=Standard >"$RUN/fastcgi.out" 2>&1 &
  echo $! >"$RUN/fastcgi.pid"
  wait_port $FCGI_PORT fastcgi-mono-server4
  sed -e "s|@RUN@|$RUN|g" -e "s|@ROOT@|$ROOT|g" -e "s|@HTTP_PORT@|$HTTP_PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    "$ROOT/stubs/nginx.conf" >"$RUN/nginx.conf"
  nginx -c "$RUN/nginx.conf" -p "$RUN" || exit 1
  wait_port $HTTP_PORT nginx
  echo "Phoenix: http://127.0.0.1:$HTTP_PORT/sam.aspx (sign in as admin / phoenix)"
}

stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
  for s in fastcgi sqlserver; do
    [ -f "$RUN/$s.pid" ] && { pkill -P "$(cat "$RUN/$s.pid")" 2>/dev/null; kill "$(cat "$RUN/$s.pid")" 2>/dev/null; }
    rm -f "$RUN/$s.pid"
  done
  pkill -f "fastcgi-mono-server4.exe.*$ROOT/web" 2>/dev/null
  [ -f "$RUN/mysql.pid" ] && kill "$(cat "$RUN/mysql.pid")" 2>/dev/null
  sleep 1
}

run_tests() {
  dotnet build "$ROOT/tests/Phoenix.Tests.csproj" -nologo -v q || exit 1
  start || exit 1
  PHOENIX_URL=http://127.0.0.1:$HTTP_PORT/ dotnet test "$ROOT/tests/Phoenix.Tests.csproj" --no-build -nologo --logger "trx;LogFileName=results.trx" \
    --results-directory "$RUN/tests" 2>&1 | tee "$RUN/tests.log"
  stop
  local trx="$RUN/tests/results.trx" passed=0 failed=1
  if [ -f "$trx" ]; then
    passed=$(grep -o 'passed="[0-9]*"' "$trx" | head -1 | tr -dc 0-9)
    failed=$(grep -o 'failed="[0-9]*"' "$trx" | head -1 | tr -dc 0-9)
  fi
  echo "${passed:-0} passed, ${failed:-0} failed"
  [ "${failed:-1}" = 0 ] && [ "${passed:-0}" != 0 ]
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  test) rm -rf "$RUN/tests"; run_tests ;;
  *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
