#!/usr/bin/env bash
# Stands in for an installer that registers an event source on Windows: for Mono's local event log
# (MONO_EVENTLOG_TYPE=local:DIR) it makes the source NAME in the log NAME, the log
# YapDziennikZdarzenWindowsKontroler writes to. With the source there, the code never reaches
# Utworz (Mono cannot set its size policy).
# Usage: bash eventlog_setup.sh DIR NAME   then run with MONO_EVENTLOG_TYPE=local:DIR
set -eu
mkdir -p "$1/$2/$2"
