#!/usr/bin/env bash
# Installs what is missing, builds both programs, the tests and the keyboard-hook stand-in.
#   ./start.sh        starts the stand-in servers when they are not running and then ShareCapture
#   ./start.sh test   runs the tests
set -e
cd "$(dirname "$0")"
packages="mono-devel libgdiplus xvfb xauth xdotool xclip trayer gcc libx11-dev python3-pyftpdlib"
if ! dpkg -s $packages > /dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages
fi
dotnet build tests
for out in ShareCapture/bin/Debug/net48 tests/bin/Debug/net48; do
  gcc -shared -fPIC -o $out/libuser32.so stubs/user32/user32.c -lX11 -lpthread
done
# Mono's registry starts empty; Windows always has the Run key that optionsForm opens
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
export MONO_IOMAP=all
if [ "$1" = test ]; then
  exec xvfb-run -a dotnet test tests --no-build
fi

listening() { (exec 3<> /dev/tcp/127.0.0.1/$1) 2> /dev/null; }
mkdir -p run/share run/ftp/www
listening 8080 || python3 stubs/server.py 8080 run/share > run/share.log 2>&1 &
listening 2121 || /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -u sharecapture -P sharecapture -d run/ftp -w > run/ftp.log 2>&1 &
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 1280x800x24 > run/xvfb.log 2>&1 &
  sleep 1
  trayer --edge top --align right --widthtype request --height 24 > run/trayer.log 2>&1 &
fi
cd ShareCapture/bin/Debug/net48
exec mono ShareCapture.exe
