#!/usr/bin/env bash
# 启动命令：缺Mono或Xvfb时以apt-get装上，构建，SQL Server替身未运行时在后台启动它（数据在data/），再启动程序。
# 没有显示器的机器上：xvfb-run -a bash start.sh
set -e
cd "$(dirname "$0")"
bash build.sh
mkdir -p data
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  nohup mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 sql/ai_contrast.sql data > data/SqlServer.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
exec mono src/bin/Debug/net48/Execl.exe
