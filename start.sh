#!/usr/bin/env bash
# Builds the site and serves src/ at http://127.0.0.1:$PORT/Default.aspx (fastcgi-mono-server4
# behind nginx) until stopped; both servers stop with it.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
dotnet build src --nologo -v q
run=$(mktemp -d)
sed -e "s|@RUN@|$run|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" -e "s|@SITE@|$PWD/src|g" nginx.conf > "$run/nginx.conf"
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 1' INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
nginx -c "$run/nginx.conf" -e "$run/error.log" &
echo "Serving http://127.0.0.1:$PORT/Default.aspx"
wait -n
