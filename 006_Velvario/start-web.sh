#!/usr/bin/env bash
# Serves the web viewer (006) on 127.0.0.1 with Apache and mod_mono from Debian's packages
# (apache2, libapache2-mod-mono, mono-apache-server4; .ci/setup-web.sh installs them).
# xsp4 crashes at start with this Mono, so mod-mono-server4 is started here on a Unix socket for
# the application folder (and again whenever it ends), and an Apache of its own (own config and
# run folder, listening on 127.0.0.1:PORT, MonoRunXSP False) hands every request to it.
#   usage: start-web.sh [APPDIR] [PORT]     (APPDIR: the folder the build lays out, bin/web)
#          start-web.sh --stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=${WEB_RUN_DIR:-/tmp/velvario-web}
stop() {
  local pid=""
  [ -f "$run/apache.pid" ] && pid=$(cat "$run/apache.pid")
  [ -f "$run/apache.conf" ] && apache2 -f "$run/apache.conf" -k stop >/dev/null 2>&1 || true
  # Apache stops in the background: wait until it has gone and let its port go
  if [ -n "$pid" ]; then for _ in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done; fi
  [ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null || true
  rm -f "$run/mono.pid" "$run/mod_mono.sock"
}
if [ "${1:-}" = "--stop" ]; then stop; exit 0; fi
app=$(cd "${1:-$here/bin/web}" && pwd)
port=${2:-8080}
[ -f "$app/web.config" ] || { echo "start-web.sh: $app has no web.config (build 006 first)" >&2; exit 2; }
stop
mkdir -p "$run" "$app/Files/Mpp" "$app/Files/Cache"
sock=$run/mod_mono.sock
export MONO_IOMAP=all
# mod-mono-server4 ends when the application must start again (on a change of web.config, which
# the admin page's save writes): it is started again at once, its socket made writable for Apache
nohup bash -c 'trap "kill \$m; exit" TERM
  while :; do
    rm -f "$1"; mod-mono-server4 --filename "$1" --applications "/:$2" --nonstop & m=$!
    for _ in $(seq 100); do [ -S "$1" ] && break; sleep 0.2; done
    chmod 666 "$1"; wait $m
  done' restart "$sock" "$app" >"$run/mono.log" 2>&1 &
echo $! >"$run/mono.pid"
for _ in $(seq 100); do [ -S "$sock" ] && break; sleep 0.2; done
[ -S "$sock" ] || { echo "start-web.sh: mod-mono-server4 did not start (see $run/mono.log)" >&2; stop; exit 1; }
chmod 666 "$sock"
mods=/usr/lib/apache2/modules
user=$(id -un); group=$(id -gn); [ "$(id -u)" = 0 ] && user=www-data && group=www-data
cat >"$run/apache.conf" <<CONF
ServerName 127.0.0.1
Listen 127.0.0.1:$port
PidFile $run/apache.pid
ErrorLog $run/apache-error.log
User $user
Group $group
LoadModule mpm_prefork_module $mods/mod_mpm_prefork.so
LoadModule authz_core_module $mods/mod_authz_core.so
LoadModule mime_module $mods/mod_mime.so
LoadModule mono_module $mods/mod_mono.so
TypesConfig /etc/mime.types
DocumentRoot "$app"
MonoUnixSocket default $sock
MonoRunXSP default False
# one request at a time: Mono's InProc session store now and then gives a request of a live
# session a new, empty session while other requests of that browser run beside it
MonoMaxActiveRequests default 1
<Location />
  SetHandler mono
  Require all granted
</Location>
CONF
apache2 -f "$run/apache.conf" -k start
for _ in $(seq 50); do curl -s -o /dev/null "http://127.0.0.1:$port/" && break; sleep 0.2; done
echo "web viewer: http://127.0.0.1:$port/ (application folder $app)"
