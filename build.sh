#!/usr/bin/env bash
# 缺Mono或Xvfb时以apt-get装上，再构建全部项目；start.sh与tests/run.sh都先跑它。
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update && DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y mono-complete xvfb
fi
dotnet build Execl.sln
