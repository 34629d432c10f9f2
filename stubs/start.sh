#!/bin/bash
# Starts the program: builds it when needed, sets up the printer's stand-in, joins the radio's
# stand-in to a pseudo-terminal with socat (it registers that port for the status bar), and runs
# the program under mono with the serial-line stand-in preloaded. The radio's stand-in keeps its
# memory in stubs/bin/radio.mem and stops when the program ends.
set -e
cd "$(dirname "$0")/.."
bash stubs/setup.sh
port=/tmp/ttyRadio
socat PTY,link=$port,raw,echo=0 EXEC:"mono stubs/RadioStandIn/bin/Debug/net48/RadioStandIn.exe stubs/bin/radio.mem $port" &
radio=$!
# Killed, socat closes the stand-in's input, and the stand-in removes its port before it ends.
trap 'kill -KILL $radio; rm -f $port' EXIT
sleep 2
LD_PRELOAD=$PWD/stubs/bin/libserialline.so mono src/bin/Debug/net48/wfintegrationFramework.exe
