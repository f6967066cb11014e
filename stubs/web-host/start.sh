#!/bin/bash
# Stand-in for IIS: serves an ASP.NET application folder on 127.0.0.1 through nginx and fastcgi-mono-server4.
# usage: start.sh <app-folder> <virtual-path> <port> [fastcgi-port]
#   e.g. start.sh /work/main/025_PridavexVSA2Web/site /knd 8080   ->  http://127.0.0.1:8080/knd/...
# Stop with stop.sh <port>. Logs and pid files are in /tmp/web-host-<port>/.
set -e
if [ $# -lt 3 ]; then
    echo "usage: $0 <app-folder> <virtual-path> <port> [fastcgi-port]" >&2
    exit 2
fi
HERE=$(cd "$(dirname "$0")" && pwd)
APP=$(cd "$1" && pwd)
VPATH=$2
PORT=$3
FCGI_PORT=${4:-$((PORT + 1000))}
RUN_DIR=/tmp/web-host-$PORT

case "$VPATH" in
    /) ;;
    /*) VPATH=${VPATH%/} ;;
    *) VPATH=/${VPATH%/} ;;
esac

if ! command -v nginx >/dev/null 2>&1 || ! command -v fastcgi-mono-server4 >/dev/null 2>&1; then
    echo "installing nginx-light and mono-fastcgi-server4..."
    export DEBIAN_FRONTEND=noninteractive
    apt-get install -y nginx-light mono-fastcgi-server4 >/dev/null 2>&1 \
        || { apt-get update >/dev/null && apt-get install -y nginx-light mono-fastcgi-server4 >/dev/null; }
fi

"$HERE/stop.sh" "$PORT" >/dev/null 2>&1 || true
mkdir -p "$RUN_DIR"

# nginx sees the virtual path as a folder of its document root: a link to the app folder
if [ "$VPATH" = "/" ]; then
    DOC_ROOT=$APP
    LOCATION=/
else
    DOC_ROOT=$RUN_DIR/root
    mkdir -p "$DOC_ROOT$(dirname "$VPATH")"
    ln -sfn "$APP" "$DOC_ROOT$VPATH"
    LOCATION=$VPATH/
fi

sed -e "s|@RUN_DIR@|$RUN_DIR|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    -e "s|@DOC_ROOT@|$DOC_ROOT|g" -e "s|@LOCATION@|$LOCATION|g" \
    "$HERE/nginx.conf.template" > "$RUN_DIR/nginx.conf"

# the application runs with its own folder as the current directory (it reads its config files from there)
cd "$APP"
nohup fastcgi-mono-server4 --applications="$VPATH:$APP" --socket=tcp:127.0.0.1:$FCGI_PORT \
    --logfile="$RUN_DIR/fastcgi.log" --loglevels=Standard > "$RUN_DIR/fastcgi.out" 2>&1 &
echo $! > "$RUN_DIR/fastcgi.pid"

nginx -p "$RUN_DIR" -c "$RUN_DIR/nginx.conf" -g "user root;"

# wait until the FastCGI server accepts connections
i=0
while [ $i -lt 30 ]; do
    if (exec 3<>/dev/tcp/127.0.0.1/$FCGI_PORT) 2>/dev/null; then
        break
    fi
    sleep 1
    i=$((i + 1))
done
echo "serving $APP at http://127.0.0.1:$PORT${VPATH%/}/ (logs in $RUN_DIR)"
