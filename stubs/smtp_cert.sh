#!/usr/bin/env bash
# Makes the certificate of the SMTP stand-in (smtp_starttls.py) for "localhost" and has Mono trust it.
# Usage: bash smtp_cert.sh DIR   (writes DIR/localhost.pem and DIR/localhost.key)
# The trust goes into DIR, not the user's own store: runs that send through the stand-in set
# XDG_CONFIG_HOME=DIR, where Mono looks for the user's certificate store (DIR/.mono).
set -eu
dir=$1
mkdir -p "$dir"
if [ ! -f "$dir/localhost.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
        -keyout "$dir/localhost.key" -out "$dir/localhost.pem" 2>/dev/null
fi
XDG_CONFIG_HOME="$dir" cert-sync --quiet --user "$dir/localhost.pem"
