#!/usr/bin/env bash
# Builds all three parts, starts the local Mediebank stand-in server, runs every test, stops the server.
set -euo pipefail
cd "$(dirname "$0")"
export MEDIEBANK_URL="${MEDIEBANK_URL:-http://127.0.0.1:5080/}"
dotnet build Mediebank.slnx
dotnet stubs/MediebankServer/bin/Debug/net10.0/MediebankServer.dll --urls "${MEDIEBANK_URL%/}" > /tmp/mediebank-server.log 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null || true' EXIT
for i in $(seq 60); do curl -s -o /dev/null "${MEDIEBANK_URL}media/v1/x/" && break; sleep 1; done
dotnet test --no-build 003_BrameNexMediebankApi/tests
dotnet test --no-build 001_QuaviMexAdaptiveImagesJalmeNiaCM/tests
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  002_QuaviMexAdaptiveImagesJalmeNiaCM/tests/bin/Debug/net48/QuaviMex.AdaptiveImages.JalmeNia.CMS11.Tests.dll
