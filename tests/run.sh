#!/usr/bin/env bash
# 测试命令：缺Mono或Xvfb时以apt-get装上，构建，启动SQL Server替身，在xvfb-run下跑全部测试，最后停掉替身。
set -e
cd "$(dirname "$0")/.."
bash build.sh
port=14331
data=$(mktemp -d)
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe $port sql/ai_contrast.sql "$data" &
server=$!
trap 'kill $server; rm -rf "$data"' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
export EXECL_SQL="Data Source=localhost,$port;Initial Catalog=Execl;User ID=execl;Password=execl;Encrypt=false"
export EXECL_SQL_DATA="$data"
xvfb-run -a dotnet test Execl.sln --no-build
