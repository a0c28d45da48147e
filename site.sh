#!/bin/bash
# Shared steps of start.sh and test.sh: install what a new machine lacks, build, load the schema, serve.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)

install_packages() {
  local need=""
  for p in mono-complete mono-fastcgi-server4 nginx-light mariadb-server tesseract-ocr; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
  done
  if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
  fi
}

build_site() {
  dotnet build "$ROOT/src/raltarex.csproj" -nologo -v q -clp:ErrorsOnly
}

# load_database NAME [fresh]: MariaDB on 127.0.0.1:3306 with the schema in db/ loaded into database NAME
load_database() {
  if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
  fi
  [ "$2" = fresh ] && mysql -e "DROP DATABASE IF EXISTS $1"
  mysql -e "CREATE DATABASE IF NOT EXISTS $1 CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'raltarex'@'localhost' IDENTIFIED BY 'raltarex';
    CREATE USER IF NOT EXISTS 'raltarex'@'127.0.0.1' IDENTIFIED BY 'raltarex';
    GRANT ALL ON $1.* TO 'raltarex'@'localhost'; GRANT ALL ON $1.* TO 'raltarex'@'127.0.0.1';"
  mysql "$1" < "$ROOT/db/schema.sql"
}

# serve SITE_DIR RUN_DIR PORT GAMESERVER_PORT: the game server stand-in, fastcgi-mono-server4 (on a socket in RUN_DIR) and nginx
serve() {
  local site=$1 run=$2
  mkdir -p "$run" "$site"/UploadImg/Tumh "$site"/UploadNewimg/Tumh "$site"/UploadGameImg/Tumh "$site"/Star/UploadImg "$site"/Star/StarImg/Tumh "$site"/UploadGame
  stop_serving "$run"
  rm -f "$run/fastcgi.sock"
  python3 "$ROOT/stubs/gameserver.py" "$4" > "$run/gameserver.log" 2>&1 &
  echo $! > "$run/gameserver.pid"
  MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site"/ /socket=unix:"$run/fastcgi.sock" > "$run/fastcgi.log" 2>&1 &
  echo $! > "$run/fastcgi.pid"
  cat > "$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$3;
    root $site;
    index Default.aspx;
    absolute_redirect off;
    location / {
      fastcgi_pass unix:$run/fastcgi.sock;
      fastcgi_index Default.aspx;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
  nginx -c "$run/nginx.conf" -p "$run" -g 'daemon on;'
  for i in $(seq 120); do case $(curl -s -o /dev/null -w "%{http_code}" "http://127.0.0.1:$3/") in 000|502) sleep 1;; *) break;; esac; done
}

stop_serving() {
  for f in "$1"/gameserver.pid "$1"/fastcgi.pid "$1"/nginx.pid; do
    if [ -f "$f" ]; then
      local pid=$(cat "$f")
      kill "$pid" 2>/dev/null || true
      for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
      rm -f "$f"
    fi
  done
  return 0
}
