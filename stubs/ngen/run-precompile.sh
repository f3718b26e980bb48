#!/usr/bin/env bash
# Runs PrecompileAssembly from the folder given (its build output, beside the executables to precompile) on a
# private copy of the .NET runtime whose directory holds the ngen stand-in, then prints the stand-in's record,
# which it keeps in ngen-calls.log in that folder.
# Usage: stubs/ngen/run-precompile.sh <folder>
set -euo pipefail
folder=$(cd "$1" && pwd)
here=$(cd "$(dirname "$0")" && pwd)
dotnet_root=$(dirname "$(readlink -f "$(command -v dotnet)")")
runtime=$(mktemp -d)
trap 'rm -rf "$runtime"' EXIT
mkdir -p "$runtime/shared"
cp -rl "$dotnet_root/shared/Microsoft.NETCore.App" "$runtime/shared/" 2>/dev/null || cp -r "$dotnet_root/shared/Microsoft.NETCore.App" "$runtime/shared/"
ln -s "$dotnet_root/host" "$runtime/host"
cp "$dotnet_root/dotnet" "$runtime/dotnet"
for version in "$runtime"/shared/Microsoft.NETCore.App/*/; do
    cp "$here/ngen.exe" "$version/ngen.exe"
    chmod +x "$version/ngen.exe"
done
rm -f "$folder/ngen-calls.log"
NGEN_RECORD="$folder/ngen-calls.log" "$runtime/dotnet" "$folder/PrecompileAssembly.dll"
echo "ngen stand-in record ($folder/ngen-calls.log):"
cat "$folder/ngen-calls.log" 2>/dev/null || echo "(no calls)"
