#!/usr/bin/env bash
# The web viewer's host for the tests: Apache with mod_mono and the Mono ASP.NET server from
# Debian's packages, and jQuery for the pages (006_Velvario/start-web.sh starts them).
set -euo pipefail
need=(apache2 libapache2-mod-mono mono-apache-server4 libjs-jquery curl)
missing=()
for p in "${need[@]}"; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${missing[@]}" >/dev/null
fi
