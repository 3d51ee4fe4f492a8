#!/usr/bin/env bash
# Starts the tool under Mono against the radio module stand-in (stubs/RadioModule): socat links a
# pseudo-terminal pair, the tool's end at PORT, a name that Mono's SerialPort.GetPortNames lists,
# and the stand-in's end in FOLDER, where it also keeps its save file and received images. The
# tool runs with the preload of stubs/ptyioctl, so that it can open the pseudo-terminal.
# Usage, after dotnet build LinkManager.slnx: bash stubs/start.sh [PORT] [FOLDER]
set -u
cd "$(dirname "$0")/.."
port=${1:-/dev/ttyUSB0}
folder=${2:-/tmp/radio-module}
mkdir -p "$folder"
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$folder/module.pty" &
socat_pid=$!
trap 'kill $socat_pid $module_pid 2>/dev/null' EXIT
for i in $(seq 50); do [ -e "$folder/module.pty" ] && break; sleep 0.1; done
mono stubs/RadioModule/bin/Debug/net48/RadioModule.exe "$folder/module.pty" "$folder" &
module_pid=$!
LD_PRELOAD=$PWD/src/bin/Debug/net48/libptyioctl.so mono src/bin/Debug/net48/IAPTool.exe
