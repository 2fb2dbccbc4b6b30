#!/usr/bin/env bash
# Waits (up to 60 s each) until something listens on each given 127.0.0.1 port.
for port in "$@"; do
  for _ in $(seq 1 120); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && continue 2
    sleep 0.5
  done
  echo "nothing listens on 127.0.0.1:$port" >&2; exit 1
done
