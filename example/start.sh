#!/usr/bin/env bash
# Starts the example site: builds the grid into example/bin, then serves example/ with Mono's
# fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on http://127.0.0.1:8080/. Stop with: example/start.sh stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=/tmp/ultrawebgrid-example
if [ "${1:-}" = "stop" ]; then
	[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
	[ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null || true
	exit 0
fi
if ! command -v fastcgi-mono-server4 >/dev/null 2>&1 || ! command -v nginx >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
fi
dotnet build "$here/../src/UltraWebGrid.csproj" -c Release -nologo -v:q
mkdir -p "$run"
sed "s#@EXAMPLE@#$here#" "$here/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$here" /socket=tcp:127.0.0.1:9000 /printlog=False > "$run/mono.log" 2>&1 &
echo $! > "$run/mono.pid"
nginx -c "$run/nginx.conf"
echo "example: http://127.0.0.1:8080/Default.aspx"
