#!/bin/bash
# Stand-in for IIS: stops what start.sh <app-folder> <virtual-path> <port> started.
# usage: stop.sh <port>
RUN_DIR=/tmp/web-host-$1
if [ -f "$RUN_DIR/nginx.pid" ]; then
    nginx -p "$RUN_DIR" -c "$RUN_DIR/nginx.conf" -s stop 2>/dev/null || kill "$(cat "$RUN_DIR/nginx.pid")"
    rm -f "$RUN_DIR/nginx.pid"
fi
if [ -f "$RUN_DIR/fastcgi.pid" ]; then
    kill "$(cat "$RUN_DIR/fastcgi.pid")" 2>/dev/null
    rm -f "$RUN_DIR/fastcgi.pid"
fi
