#!/usr/bin/env bash
# Builds the solution and the stand-ins of this folder into stubs/bin (see README).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
out="$root/stubs/bin"
mkdir -p "$out"
gcc -shared -fPIC -o "$out/libuser32.dll.so" "$root/stubs/native/user32.c" -lgdiplus
cp "$out/libuser32.dll.so" "$out/libGdi32.dll.so"
dotnet build "$root/MellaBex.slnx" -nologo -v q -clp:ErrorsOnly
