#!/bin/bash
# The start: builds if needed, then starts the SQL Server stand-in (127.0.0.1:1433, data under $DATA),
# fastcgi-mono-server4 on web/ and nginx in front of it on http://127.0.0.1:$PORT/ (default 8080).
# Ctrl-C (or SIGTERM) stops everything it started.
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
# the simulated Pro2k terminals (stubs/DoNetDrive): one folder per terminal under $DATA/pro2k
export PRO2K_DATA=$DATA/pro2k

[ -n "$NO_BUILD" ] || dotnet build TelreVo.csproj -c Release -nologo -v q -clp:ErrorsOnly
[ -n "$NO_BUILD" ] || dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q -clp:ErrorsOnly
[ -n "$NO_BUILD" ] || dotnet build stubs/Services/Services.csproj -c Release -nologo -v q -clp:ErrorsOnly
[ -n "$NO_BUILD" ] || dotnet build stubs/Terminals/Terminals.csproj -c Release -nologo -v q -clp:ErrorsOnly

mkdir -p "$RUN" "$DATA/sql" "$PRO2K_DATA" web/UploadedFiles
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait 2>/dev/null' EXIT INT TERM

wait_port() { for _ in $(seq 1 300); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; return 1; }

# the SQL Server stand-in; it creates the master database and the dget service's AttendanceDb from their scripts when absent
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port "$SQLPORT" --data "$DATA/sql" --master db/selmeliowebuser.sql --db db/AttendanceDb.sql >"$RUN/sqlserver.log" 2>&1 &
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
# the simulated terminals (stubs/Terminals), one program, its files under $DATA/terminals:
# - a WebSocket terminal (serial $TERMINAL_SN): it connects to Web.config's FingerDevicePort
#   (WebSocketLoader) and sends its face log to FaceDevicePort (LogServer); its users and logs are files in $DATA/terminals/<serial>
# - an FK face/finger terminal (serial $FK_SERIAL) working through the master database's command tables (on $SQLPORT);
#   its users and punch log are files in $DATA/terminals/fk-<serial>
setting() { sed -n "s/.*name=\"$1\" connectionString=\"\([0-9]*\)\".*/\1/p" web/Web.config; }
dotnet stubs/Terminals/bin/Release/net10.0/Terminals.dll --data "$DATA/terminals" --sn "${TERMINAL_SN:-T52SIM01}" \
  --finger-port "$(setting FingerDevicePort)" --face-port "$(setting FaceDevicePort)" \
  --sql-port "$SQLPORT" --fk-serial "${FK_SERIAL:-FKSIM0001}" >"$RUN/terminals.log" 2>&1 &
pids+=($!)
echo "The site is at http://127.0.0.1:$PORT/"
wait -n
