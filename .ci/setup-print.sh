#!/usr/bin/env bash
# Print tests: Mono's PageSettings throws without a printer, and the print test checks the pages of
# a real print job. Installs CUPS with the cups-pdf driver and poppler-utils (pdfinfo, pdftoppm),
# starts cupsd and makes a queue "PDF" the default; cups-pdf writes each job to
# /var/spool/cups-pdf/out/job_<id>-<title>.pdf. Idempotent; run as root on Debian.
set -euo pipefail

need=(cups cups-client printer-driver-cups-pdf poppler-utils)
missing=()
for p in "${need[@]}"; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${missing[@]}" >/dev/null
fi

# every job lands in one folder, whoever prints, in a file named after its job id
conf=/etc/cups/cups-pdf.conf
mkdir -p /var/spool/cups-pdf/out
chmod 1777 /var/spool/cups-pdf/out
for setting in 'Out /var/spool/cups-pdf/out' 'Label 2'; do
  if ! grep -qx "$setting" "$conf"; then
    sed -i "/^${setting%% *} /d" "$conf"
    echo "$setting" >> "$conf"
  fi
done

# cupsd without systemd: start it when it does not answer
if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
  mkdir -p /run/cups
  cupsd
  for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
fi

if ! lpstat -p PDF >/dev/null 2>&1; then
  ppd=$(lpinfo -m 2>/dev/null | awk '/CUPS-PDF/ {print $1; exit}')
  lpadmin -p PDF -E -v cups-pdf:/ -m "${ppd:-lsb/usr/cups-pdf/CUPS-PDF_opt.ppd}"
fi
cupsenable PDF
cupsaccept PDF
lpadmin -d PDF
lpstat -d
