#!/usr/bin/env bash
# The web viewer's host for the tests: Apache with mod_mono and the Mono ASP.NET server from
# Debian's packages, curl (start-web.sh waits for the host with it), jQuery for the pages, and
# headless Chromium, the browser of the web client tests (tests/Web/WebClientTests.cs).
# 006_Velvario/start-web.sh starts an Apache of its own on 127.0.0.1; the system's Apache that the
# package starts is left as it is.
set -euo pipefail
need=(apache2 libapache2-mod-mono mono-apache-server4 libjs-jquery curl chromium-headless-shell)
missing=()
# a package removed but not purged still answers dpkg -s: ask for its status
for p in "${need[@]}"; do dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q ' installed$' || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${missing[@]}" >/dev/null
fi
