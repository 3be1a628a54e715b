#!/usr/bin/env bash
# Stand-in for a real printer: starts CUPS (as root, no systemd) with a cups-pdf queue "PDF" as the
# default printer. Its PPD is the cups-pdf one with 1/6 inch of non-printable edge on every side,
# as an office printer has. Printed jobs land as PDF files in $PRINT_OUT (default /tmp/vbreport-print).
# Usage: stubs/start-cups.sh          starts cupsd, prints its pid on the last line
#        stubs/start-cups.sh stop     stops the cupsd this script started, and no other
set -e
out=${PRINT_OUT:-/tmp/vbreport-print}
pidfile=/tmp/vbreport-cupsd.pid
if [ "${1:-}" = stop ]; then
  [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
  rm -f "$pidfile"
  exit 0
fi
mkdir -p "$out" /run/cups
chmod 1777 "$out"
grep -q '^FileDevice Yes' /etc/cups/cups-files.conf || echo 'FileDevice Yes' >> /etc/cups/cups-files.conf
sed -i "s|^#\?Out .*|Out $out|" /etc/cups/cups-pdf.conf
if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
  setsid /usr/sbin/cupsd -f > /dev/null 2>&1 < /dev/null &
  echo $! > "$pidfile"
  for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
  sleep 1
fi
ppd=/tmp/vbreport-pdf.ppd
awk '/^\*ImageableArea /{ split($0, a, "\""); split(a[2], v, " "); printf "%s\"%d %d %d %d\"\n", a[1], v[1] + 12, v[2] + 12, v[3] - 12, v[4] - 12; next } { print }' \
  /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd > "$ppd"
lpadmin -p PDF -E -v cups-pdf:/ -P "$ppd"
lpadmin -d PDF
echo "printer PDF ready, output in $out"
cat "$pidfile" 2>/dev/null || true
