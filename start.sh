#!/bin/sh
# Starts Shuriken (built into out/) under Mono with the stand-ins of stubs/: explorer.exe on PATH,
# the shell's special folders under SHURIKEN_SHELL_ROOT (default ~/ShurikenShell), backslash paths
# mapped (MONO_IOMAP), and the registry Run key that Windows always has.
here="$(cd "$(dirname "$0")" && pwd)"
export SHURIKEN_SHELL_ROOT="${SHURIKEN_SHELL_ROOT:-$HOME/ShurikenShell}"
export PATH="$here/stubs/bin:$PATH"
export MONO_IOMAP=all
for folder in "Start Menu" "Common Start Menu" "Favorites" "Common Favorites" "Control Panel" "Desktop"; do
    mkdir -p "$SHURIKEN_SHELL_ROOT/$folder"
done
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
exec mono "$here/out/Shuriken.exe" "$@"
