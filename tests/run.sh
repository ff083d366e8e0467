#!/usr/bin/env bash
# Builds and starts the site with start.sh on free loopback ports, runs the tests against it, and
# stops both servers whatever the result.
set -eu
cd "$(dirname "$0")/.."
read -r PORT FCGI_PORT < <(python3 -c 'import socket
s = [socket.socket() for _ in range(2)]
for x in s: x.bind(("127.0.0.1", 0))
print(*(x.getsockname()[1] for x in s))')
export PORT FCGI_PORT
./start.sh &
trap 'kill $!; wait' EXIT
url=http://127.0.0.1:$PORT/Default.aspx
for _ in $(seq 120); do curl -sf -o /dev/null "$url" && break; sleep 1; done
SITE_URL=$url dotnet test tests
