#!/usr/bin/env bash
# Starts the stand-ins (SQL Server on 127.0.0.1:14330, the outside services on 127.0.0.1:5080 with
# HL7 on 2575), creates the message store and runs the web app on https://127.0.0.1:5000/obnotro/.
# Arguments go to the web app, e.g. ./start.sh --ObnotroEndpoints:Active=a1
set -euo pipefail
cd "$(dirname "$0")"

dotnet build Program.sln -v q -nologo
mkdir -p .run
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 14330 --data .run/sql > .run/sqlserver.log 2>&1 &
pids=$!
(cd stubs/ObnotroServices && exec dotnet bin/Debug/net10.0/ObnotroServices.dll) > .run/obnotroservices.log 2>&1 &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
bash stubs/wait-for-port.sh 14330 5080 2575

# The app serves https (its pages link over https); the development certificate stands in.
dotnet dev-certs https > /dev/null 2>&1 || true
dotnet run --project Telbezo.Obnotro.S0 --no-build -- migrate
echo "Program: https://127.0.0.1:5000/obnotro/  (see README.md for login URLs)"
dotnet run --project Telbezo.Obnotro.S0 --no-build -- "$@"
