#!/usr/bin/env bash
# Builds the library and runs every test.
set -euo pipefail
cd "$(dirname "$0")"
dotnet test tests/SshKa.App.Tests
