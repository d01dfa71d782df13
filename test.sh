#!/bin/bash
# Installs what is missing, builds the program and its tests, and runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null && [ -d /usr/lib/mono/4.8-api ] || need="$need mono-complete"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v mysqld >/dev/null || [ -x /usr/sbin/mariadbd ] || need="$need mariadb-server"
if [ -n "$need" ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null 2>&1 || true
dotnet build tests/App.Tests/App.Tests.csproj -nologo -v q -clp:NoSummary
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" tests/App.Tests/bin/Debug/net48/App.Tests.dll -noshadow -noappdomain -xml /tmp/app-tests.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('/tmp/app-tests.xml').getroot().find('assembly')
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $rc
