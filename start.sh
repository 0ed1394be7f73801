#!/usr/bin/env bash
# Starts the program: builds what is out of date, starts the controller stand-in on a free 127.0.0.1 port
# and opens dotnet pwsh with every built snap-in imported, the environment saying on-premises, and
# -AdminAddress defaulting to the stand-in. The stand-in stops when pwsh exits.
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet tool restore >/dev/null
dotnet build Obrotro.sln -c Release -v q -clp:NoSummary >/dev/null
out="${TMPDIR:-/tmp}/obrotro-start"; mkdir -p "$out"

port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/ControllerStandIn/bin/Release/net10.0/ControllerStandIn.dll --port "$port" >"$out/standin.log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
for _ in $(seq 50); do grep -q "listening" "$out/standin.log" 2>/dev/null && break; sleep 0.2; done
cat "$out/standin.log"

# 090 FmaEnv reads these: on-premises, not cloud.
export IsCloud=false IsCvadCloudSdk=false IsCloudConnector=false
# Each snap-in is imported from its own output folder, where its dependencies stand beside it.
modules=$(for p in 003_*/*.csproj 004_*/*.csproj 005_*/*.csproj 018_*/*.csproj 020_*/*.csproj 022_*/*.csproj \
    031_*/*.csproj 032_*/*.csproj 033_*/*.csproj 034_*/*.csproj 035_*/*.csproj 039_*/*.csproj; do
  name=$(sed -n 's:.*<AssemblyName>\(Obrotro\.[^<]*\)</AssemblyName>.*:\1:p' "$p")
  dll="$(dirname "$p")/bin/Release/net10.0/$name.dll"
  [ -n "$name" ] && [ -f "$dll" ] && echo "'$PWD/$dll'"
done | paste -sd, -)
dotnet pwsh -NoLogo -NoExit -Command "Import-Module $modules; \$PSDefaultParameterValues['*:AdminAddress'] = '127.0.0.1:$port'; Write-Host 'Snap-ins imported; -AdminAddress defaults to 127.0.0.1:$port (e.g. Get-AcctIdentityPool).'"
