#!/bin/bash
# Starts the browser against the stand-ins on this machine: the BACnet device stand-in on
# 127.0.0.1:47809, the licence-server stand-in on 127.0.0.1:48100 and the SmartServer stand-ins
# of stubs/start-stand-ins.sh (the app images' downloads site for Help's installer). The browser's connection
# list is stubs/connectionsv2.xml (one Direct connection to the device stand-in, nothing
# broadcast), kept with the browser's other data under .run/ (XDG_DATA_HOME).
set -e
cd "$(dirname "$0")"
[ -d stubs/node_modules ] || (cd stubs && npm ci --silent)
dotnet build -v q -nologo BACnetBrowserBaseline/BACnetBrowserBaseline.csproj
export XDG_DATA_HOME="$PWD/.run" MONO_IOMAP=all
mkdir -p "$XDG_DATA_HOME/BACnet Browser"
[ -f "$XDG_DATA_HOME/BACnet Browser/connectionsv2.xml" ] || cp stubs/connectionsv2.xml "$XDG_DATA_HOME/BACnet Browser/"
node stubs/bacnet-device.js 47809 1234 > .run/device.log 2>&1 &
DEVICE=$!
python3 stubs/licence-server.py 48100 > .run/licence.log 2>&1 &
LICENCE=$!
export STAND_INS_DIR="$PWD/.run/smartserver"
stubs/start-stand-ins.sh || echo "SmartServer stand-ins not started (ports 21 and 80 need root)" >&2
trap 'kill $DEVICE $LICENCE 2>/dev/null; stubs/start-stand-ins.sh stop' EXIT
mono BACnetBrowserBaseline/bin/Debug/net48/BACnetBrowser.exe
