#!/bin/bash
# Installs what a new machine lacks, builds, serves a copy of the site on its own database
# (raltarex_test, http://127.0.0.1:8081/) and runs the tests; the last line is "N passed, N failed".
source "$(dirname "$0")/site.sh"
install_packages || exit 1
build_site || exit 1
load_database raltarex_test fresh || exit 1
work=/tmp/raltarex-test
rm -rf "$work/site" && mkdir -p "$work" && cp -r "$ROOT/src" "$work/site" && rm -rf "$work/site/obj"
sed -i 's/Database=raltarex;/Database=raltarex_test;/; s|127.0.0.1:8088/Server|127.0.0.1:8089/Server|' "$work/site/web.config"
serve "$work/site" "$work/run" 8081 8089
RALTAREX_URL=http://127.0.0.1:8081 dotnet test "$ROOT/tests/Tests.csproj" $TEST_FILTER --logger "console;verbosity=normal" 2>&1 | tee "$work/test.log"
stop_serving "$work/run"
passed=$(grep -oE "Passed: +[0-9]+" "$work/test.log" | grep -oE "[0-9]+" | tail -1)
failed=$(grep -oE "Failed: +[0-9]+" "$work/test.log" | grep -oE "[0-9]+" | tail -1)
if [ -z "$passed" ]; then passed=0; failed=${failed:-1}; fi
echo "${passed} passed, ${failed:-0} failed"
[ "${failed:-0}" = 0 ] && [ "$passed" -gt 0 ]
