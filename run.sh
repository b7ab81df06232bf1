#!/bin/bash
# The start: builds if needed, then starts the SQL Server stand-in (127.0.0.1:1433, data under $DATA),
# fastcgi-mono-server4 on web/ and nginx in front of it on http://127.0.0.1:$PORT/ (default 8080).
# Ctrl-C (or SIGTERM) stops all three.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
PORT=${PORT:-8080}
FCGI=${FCGI:-$((PORT + 1000))}
SQLPORT=${SQLPORT:-1433}
SMTPPORT=${SMTPPORT:-2525}
DATA=${DATA:-$ROOT/data}
RUN=$DATA/run
export MONO_IOMAP=all

[ -n "$NO_BUILD" ] || dotnet build TelreVo.csproj -c Release -nologo -v q -clp:ErrorsOnly
[ -n "$NO_BUILD" ] || dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q -clp:ErrorsOnly
[ -n "$NO_BUILD" ] || dotnet build stubs/Services/Services.csproj -c Release -nologo -v q -clp:ErrorsOnly

mkdir -p "$RUN" "$DATA/sql"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait 2>/dev/null' EXIT INT TERM

wait_port() { for _ in $(seq 1 300); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; return 1; }

dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port "$SQLPORT" --data "$DATA/sql" --master db/selmeliowebuser.sql >"$RUN/sqlserver.log" 2>&1 &
pids+=($!)
wait_port "$SQLPORT"

# the stand-ins of outside servers (mail server on $SMTPPORT, Web.config port1; messages kept in $DATA/mail)
dotnet stubs/Services/bin/Release/net10.0/Services.dll --data "$DATA" --smtp-port "$SMTPPORT" >"$RUN/services.log" 2>&1 &
pids+=($!)
wait_port "$SMTPPORT"

fastcgi-mono-server4 /applications=/:"$ROOT/web/" /socket=tcp:127.0.0.1:$FCGI /loglevels=Standard >"$RUN/fastcgi.log" 2>&1 &
pids+=($!)
wait_port "$FCGI"

sed -e "s#@PORT@#$PORT#g" -e "s#@FCGI@#$FCGI#g" -e "s#@WEB@#$ROOT/web#g" -e "s#@RUN@#$RUN#g" nginx.conf > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" -p "$RUN" &
pids+=($!)
wait_port "$PORT"
echo "The site is at http://127.0.0.1:$PORT/"
wait -n
