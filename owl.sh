#!/usr/bin/env bash
# OWL's commands:  ./owl.sh test            builds everything and runs the tests
#                  ./owl.sh manager         starts OWL Manager
#                  ./owl.sh walker FOLDER   starts Walker on a survey folder
set -u
cd "$(dirname "$0")"

# the WCF endpoints name walker.example and manager.example: both must be this machine, on two loopback addresses,
# as both services listen on port 808
for pair in walker.example=127.0.0.1 manager.example=127.0.0.2; do
  host=${pair%=*}; address=${pair#*=}
  if [ "$(getent hosts "$host" | awk '{print $1}')" != "$address" ]; then
    line="$address $host"
    if [ -w /etc/hosts ]; then echo "$line" >> /etc/hosts; else echo "$line" | sudo tee -a /etc/hosts >/dev/null; fi
  fi
done

# without a display, run under a virtual one
display() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }

case "${1:-}" in
  test)
    dotnet build OWL.sln || exit 1
    # the runner sits beside the tests, so that Application.StartupPath is where the programs' data files are copied;
    # no domain of its own (-noappdomain), as Mono's unload of a domain that held a WCF service can hang or crash the run
    cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* bin/OWL.Tests/
    display mono bin/OWL.Tests/xunit.console.exe bin/OWL.Tests/OWL.Tests.dll -noappdomain ;;
  manager)
    # the Manager opens folders with Windows' EXPLORER.EXE: here the stand-in in stubs/Explorer
    PATH="$PWD/stubs/Explorer:$PATH" display mono bin/OWLManager/OWLManager.exe ;;
  walker)
    shift; display mono bin/Walker/Walker.exe "$@" ;;
  *)
    echo "usage: $0 test | manager | walker FOLDER"; exit 2 ;;
esac
