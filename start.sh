#!/bin/bash
# Starts the site on http://127.0.0.1:8080/ (MariaDB, the game server stand-in, fastcgi-mono-server4, nginx).
set -e
source "$(dirname "$0")/site.sh"
install_packages
build_site
load_database raltarex
serve "$ROOT/src" /tmp/raltarex-run 8080 8088
echo "http://127.0.0.1:8080/"
