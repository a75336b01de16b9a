#!/usr/bin/env bash
# Starts everything the two web programs need: MariaDB, the SQL Server stand-in,
# fastcgi-mono-server4 and nginx. Stops them all on Ctrl-C (or SIGTERM).
#   ADMIN_PORT (8080)  recruitment admin, served at /Admin
#   WEB_PORT   (8081)  hospital admin, served at /
#   DATA_DIR   (./data) MariaDB files, mail pickup folder, logs
#   MARIADB_PORT (3306), SQLSTANDIN_PORT (14330)
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
ADMIN_PORT=${ADMIN_PORT:-8080}
WEB_PORT=${WEB_PORT:-8081}
DATA_DIR=$(mkdir -p "${DATA_DIR:-$ROOT/data}" && cd "${DATA_DIR:-$ROOT/data}" && pwd)
MARIADB_PORT=${MARIADB_PORT:-3306}
SQLSTANDIN_PORT=${SQLSTANDIN_PORT:-14330}
export MONO_IOMAP=all
mkdir -p "$DATA_DIR/mail" "$DATA_DIR/log" "$DATA_DIR/nginx" "$DATA_DIR/images" "$DATA_DIR/export" "$ROOT/src/Admin/Images/logo"
# Mono's OleDbConnection (the Excel uploads) throws from its finalizer; under the legacy policy
# the host logs such an exception instead of stopping.
sed 's#</configuration>#<runtime><legacyUnhandledExceptionPolicy enabled="1"/></runtime></configuration>#' \
  /etc/mono/config >"$DATA_DIR/mono.config"
export MONO_CONFIG="$DATA_DIR/mono.config"
[ "${NO_BUILD:-}" = 1 ] || dotnet build "$ROOT/Enterprise.sln" -v q -nologo >"$DATA_DIR/log/build.log" 2>&1 \
  || { echo "build failed: $DATA_DIR/log/build.log" >&2; exit 1; }
pids=()
stop() {
  trap - INT TERM EXIT
  for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
  wait 2>/dev/null || true
}
trap 'stop; exit 0' INT TERM
trap stop EXIT

wait_port() { # $1 port, $2 name
  for _ in $(seq 1 120); do
    (echo >/dev/tcp/127.0.0.1/"$1") 2>/dev/null && return 0
    sleep 0.5
  done
  echo "$2 did not start on port $1 (see $DATA_DIR/log)" >&2; exit 1
}

# MariaDB, created and loaded when the data folder is new
SOCK="$DATA_DIR/mysql.sock"
new=0
if [ ! -d "$DATA_DIR/mysql" ]; then
  mariadb-install-db --user=root --datadir="$DATA_DIR/mysql" --auth-root-authentication-method=normal \
    --skip-test-db >"$DATA_DIR/log/install-db.log" 2>&1
  new=1
fi
mariadbd --no-defaults --user=root --datadir="$DATA_DIR/mysql" --socket="$SOCK" --port="$MARIADB_PORT" \
  --bind-address=127.0.0.1 --lower_case_table_names=1 --character-set-server=utf8mb4 \
  --pid-file="$DATA_DIR/mysql.pid" --log-error="$DATA_DIR/log/mariadb.log" 2>>"$DATA_DIR/log/mariadb.log" &
pids+=($!)
wait_port "$MARIADB_PORT" MariaDB
if [ $new = 1 ]; then
  for db in admin his; do
    name=$([ $db = admin ] && echo Admin || echo His)
    mariadb --socket="$SOCK" -uroot -e "CREATE DATABASE IF NOT EXISTS $name CHARACTER SET utf8mb4"
    for f in "$ROOT"/db/$db/*.sql; do
      [ -e "$f" ] || continue
      mariadb --socket="$SOCK" -uroot --default-character-set=utf8mb4 "$name" <"$f"
    done
  done
fi

# SQL Server stand-in
STANDIN=$(ls -t "$ROOT"/stubs/SqlServer/bin/*/net10.0/SqlServer.dll 2>/dev/null | head -1 || true)
if [ -n "$STANDIN" ]; then
  MARIADB_PORT=$MARIADB_PORT dotnet "$STANDIN" "$SQLSTANDIN_PORT" \
    >"$DATA_DIR/log/sqlserver.log" 2>&1 &
  pids+=($!)
  wait_port "$SQLSTANDIN_PORT" "SQL Server stand-in"
fi

# Settings that follow the ports and the data folder (read through appSettings file=)
for app in Admin Web; do
  db=$([ $app = Admin ] && echo Admin || echo His)
  cat >"$ROOT/src/$app/local.config" <<EOF
<appSettings>
  <add key="ConnectionString" value="Server=127.0.0.1,$SQLSTANDIN_PORT;Database=$db;User ID=sa;Password=sa;" />
  <add key="LogDir" value="$DATA_DIR/log" />
  <add key="ExportDir" value="$DATA_DIR/export" />
</appSettings>
EOF
done

# fastcgi-mono-server4; it runs in the data folder, so the mail pickup folder "mail" lands there
FCGI="$DATA_DIR/fcgi.sock"
rm -f "$FCGI"
(cd "$DATA_DIR" && exec fastcgi-mono-server4 --socket=unix --filename="$FCGI" \
  --applications="*:$ADMIN_PORT:/Admin:$ROOT/src/Admin,*:$WEB_PORT:/:$ROOT/src/Web" \
  --logfile="$DATA_DIR/log/fastcgi.log" --loglevels=Standard >"$DATA_DIR/log/fastcgi.out" 2>&1) &
pids+=($!)
for _ in $(seq 1 60); do [ -S "$FCGI" ] && break; sleep 0.5; done
[ -S "$FCGI" ] || { echo "fastcgi-mono-server4 did not start (see $DATA_DIR/log)" >&2; exit 1; }

# nginx
cat >"$DATA_DIR/nginx/nginx.conf" <<EOF
daemon off;
$( [ "$(id -u)" = 0 ] && echo "user root;" )
worker_processes 1;
pid $DATA_DIR/nginx/nginx.pid;
error_log $DATA_DIR/log/nginx-error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_body_temp_path $DATA_DIR/nginx;
  client_max_body_size 20m;
  fastcgi_temp_path $DATA_DIR/nginx;
  proxy_temp_path $DATA_DIR/nginx;
  uwsgi_temp_path $DATA_DIR/nginx;
  scgi_temp_path $DATA_DIR/nginx;
  server {
    listen 127.0.0.1:$ADMIN_PORT;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass unix:$FCGI; root $ROOT/src; }
    charset utf-8;
  }
  server {
    listen 127.0.0.1:$WEB_PORT;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass unix:$FCGI; root $ROOT/src/Web; }
    charset utf-8;
  }
}
EOF
nginx -c "$DATA_DIR/nginx/nginx.conf" -p "$DATA_DIR/nginx" &
pids+=($!)
wait_port "$ADMIN_PORT" nginx

echo "Recruitment admin: http://127.0.0.1:$ADMIN_PORT/Admin/"
echo "Hospital admin:    http://127.0.0.1:$WEB_PORT/"
echo "Press Ctrl-C to stop."
wait
