#!/bin/bash
# Builds the solution and the serial-line stand-in (serialline.c), and sets up the printer's
# stand-in when it is missing: Debian's CUPS with the cups-pdf printer as the default printer
# (no code). Used by start.sh and .ci/run.
set -e
cd "$(dirname "$0")/.."
dotnet build wfintegrationFramework.slnx -nologo -v q
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/libserialline.so stubs/serialline.c -ldl
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
    lpadmin -d PDF
fi
