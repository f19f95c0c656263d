#!/usr/bin/env bash
# ODBC for the sources tests: unixODBC with the SQLite ODBC driver. The driver is registered as
# "SQLite3" (used by the ODBC project database tests) and as "SQL Server", the driver name that the
# Project Server 2003 path puts into its connection string (its stand-in's database is SQLite too).
set -euo pipefail
need=(unixodbc libsqliteodbc)
missing=()
# a package removed but not purged still answers dpkg -s: ask for its status
for p in "${need[@]}"; do dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q ' installed$' || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${missing[@]}" >/dev/null
fi
lib=$(dpkg -L libsqliteodbc | grep '/libsqlite3odbc\.so$' | head -n1)
for name in "SQLite3" "SQL Server"; do
  odbcinst -q -d -n "$name" >/dev/null 2>&1 ||
    printf '[%s]\nDescription=SQLite3 ODBC driver\nDriver=%s\nSetup=%s\n' "$name" "$lib" "$lib" | odbcinst -i -d -r >/dev/null
done
