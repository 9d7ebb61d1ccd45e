#!/usr/bin/env bash
# Builds the solution and the stand-ins of this folder into stubs/bin (see README).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
out="$root/stubs/bin"
mkdir -p "$out"
gcc -shared -fPIC -o "$out/libuser32.dll.so" "$root/stubs/native/user32.c" -lgdiplus
cp "$out/libuser32.dll.so" "$out/libGdi32.dll.so"
sn -q -e /usr/lib/mono/4.5/System.ServiceProcess.dll "$out/ServiceProcess.pub"
dotnet build "$root/stubs/ServiceProcess" -nologo -v q -clp:ErrorsOnly
dotnet build "$root/MellaBex.slnx" -nologo -v q -clp:ErrorsOnly
