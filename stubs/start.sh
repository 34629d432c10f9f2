#!/bin/bash
# Starts the program: builds it when needed, sets up the printer's stand-in and runs it
# under mono.
set -e
cd "$(dirname "$0")/.."
bash stubs/setup.sh
mono src/bin/Debug/net48/wfintegrationFramework.exe
