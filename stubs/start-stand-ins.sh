#!/bin/bash
# Starts (or stops) the SmartServer stand-ins, all on 127.0.0.1:
#   FTP   port 21    stubs/ftp-server.py: pyftpdlib (Debian's python3-pyftpdlib), user "ilon", password "standin", over
#                    a fresh copy of stubs/ftp-root (config/, lonWorks/, modules/)
#   SOAP  port 80    stubs/ilon-soap.py, the SmartServer's SOAP web service
#   SOAP  port 8080  stubs/ilon-soap.py again, the LNS server's proxy web service (same API)
#   HTTP  port 8931  python3 -m http.server over stubs/app-images, the downloads web site
# The library reaches the SmartServer's FTP and SOAP on their standard ports, hence 21 and 80
# (run as root). The downloads site is the downloadsAddress setting (http://127.0.0.1:8931/).
#
#   stubs/start-stand-ins.sh          start them (those already listening are left alone)
#   stubs/start-stand-ins.sh stop     stop the ones this script started
# STAND_INS_DIR (default /tmp/smartserver-stand-ins) holds the FTP root, the logs and the pids.
set -euo pipefail
cd "$(dirname "$0")"
run="${STAND_INS_DIR:-/tmp/smartserver-stand-ins}"

listening() {
    python3 -c "import socket,sys; socket.create_connection(('127.0.0.1', $1), 1)" 2>/dev/null
}

start() {   # name port command...
    local name=$1 port=$2
    shift 2
    if listening "$port"; then
        echo "$name: 127.0.0.1:$port already answers"
        return
    fi
    "$@" >"$run/$name.log" 2>&1 &
    echo $! >"$run/$name.pid"
    for _ in $(seq 50); do
        listening "$port" && { echo "$name: 127.0.0.1:$port (pid $(cat "$run/$name.pid"))"; return; }
        sleep 0.1
    done
    echo "$name did not start, see $run/$name.log" >&2
    exit 1
}

if [ "${1:-start}" = stop ]; then
    for f in "$run"/*.pid; do
        [ -e "$f" ] || continue
        kill "$(cat "$f")" 2>/dev/null || true
        rm -f "$f"
    done
    exit 0
fi

mkdir -p "$run"
if ! listening 21; then
    rm -rf "$run/ftp-root"
    cp -r ftp-root "$run/ftp-root"
fi
start ftp 21 /usr/bin/python3 ftp-server.py -i 127.0.0.1 -p 21 -w -u ilon -P standin -d "$run/ftp-root"
start soap 80 python3 ilon-soap.py 80
start lns 8080 python3 ilon-soap.py 8080
start http 8931 python3 -m http.server 8931 --bind 127.0.0.1 --directory app-images
